/*
 * Drop target that accepts a dragged ProjectPanel and moves that panel's project to this
 * separator's index in the project list, then repaints and logs the move. A ProjectPanel entering
 * the separator shows the separator image as a highlight. The base class clears the highlight on
 * leave, and this class clears it on a drop that changes nothing. Height follows the
 * CagesPerColumn setting.
 */
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using MouseJ.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MouseJ.Separator
{
    public class ProjectSeparator : Separator
    {
        public const int WIDTH = 4;
        /// <summary>
        /// One row more than CagesPerColumn, 32 pixels each: 5 cages per column gives (5 + 1) * 32
        /// = 192. Being static, it is computed once from settings.
        /// </summary>
        public static int HEIGHT = (Properties.Settings.Default.CagesPerColumn + 1) * 32;
        /// <summary>
        /// Holds the caller's list reference, so the reorder in OnDragDrop changes that same list.
        /// </summary>
        private List<Project> projects;

        public ProjectSeparator(
            Renderer renderer,
            int index,
            Point location,
            List<Project> projects,
            ActionLog actionLog
        ) : base(renderer, index, location, actionLog)
        {
            this.projects = projects;
            Size = new Size(WIDTH, HEIGHT);
        }

        protected override void OnDragDrop(object sender, DragEventArgs e)
        {
            // GetData returns null when the drag carries no ProjectPanel, so any other drop is
            // ignored.
            ProjectPanel pp = (ProjectPanel)e.Data.GetData(typeof(ProjectPanel));
            if (pp == null)
                return;
            Project project = pp.project;

            TupleList<Memento, Memento> tAction = new TupleList<Memento, Memento>();

            if (pp.Index != index)
            {
                // The index applies after removal: in [A, B, C], dropping A (index 0) on separator
                // 2 gives [B, C] and then [B, C, A].
                projects.RemoveAt(pp.Index);
                projects.Insert(index, project);
                renderer.RepaintAll();

                // The move is logged as two pairs: removal from the old index, then insertion at
                // the new one.
                tAction.Add(new Memento(project, pp.Index), null);
                tAction.Add(null, new Memento(project, index));
                actionLog.AddAction(tAction);                
            } else
            {
                // Dropping a panel at its own index leaves the list alone, and only the highlight
                // set on drag enter is cleared.
                BackgroundImage = null;
            }
        }

        protected override void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(ProjectPanel)) != null)
            {
                // Only ProjectPanel data gets the Move effect and highlight, and any other data
                // leaves Effect unchanged.
                e.Effect = DragDropEffects.Move;
                BackgroundImage = ImageLib.Separator;
            }
                
        }
    }
}
