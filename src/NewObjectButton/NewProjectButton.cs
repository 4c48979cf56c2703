/*
 * When clicked, the button adds a project with a unique default name to the window's data and
 * records the addition in the action log. It then repaints with the new project selected and opens
 * that project's panel label for editing. The logged index is projects.Count - 1, read after
 * AddProject, so the log entry is built only once the project is in the list.
 */
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.NewObjectButton
{
    public class NewProjectButton : NewObjectButton
    {
        public static int WIDTH = 90;
        public static int HEIGHT = 30;
        public NewProjectButton(Window window) : base(window)
        {
            Size = new Size(WIDTH, HEIGHT);
            BackgroundImage = Util.ImageLib.CageButtonBG;
            ToolTip tooltip = new ToolTip();
            tooltip.SetToolTip(this, "Add a new mouseline");
        }

        protected override void OnClick(object sender, EventArgs e)
        {
            Data data = window.Data;

            string name = "New Mouseline";
            int c = 1;
            // Tries numbered suffixes until a name is free: if "New Mouseline" and "New Mouseline
            // (1)" are taken, the first pass yields "(1)" and the second pass yields "(2)", which
            // ends the loop.
            while (data.ExistsProject(name))
            {
                name = "New Mouseline (" + c++ + ")";
            }
            Project project = new Project(name);
            data.AddProject(project);

            TupleList<UserActionLogs.Memento, UserActionLogs.Memento> tAction
                = new TupleList<UserActionLogs.Memento, UserActionLogs.Memento>();

            // The pair holds null first and, second, the new project with the index taken from the
            // count after AddProject.
            tAction.Add(null, new UserActionLogs.Memento(project, data.projects.Count - 1));
            window.ActionLogs.AddAction(tAction);

            List<SerializableObject> selectedObjects = new List<SerializableObject>();
            selectedObjects.Add(project);

            window.Renderer.RepaintAll(selectedObjects);

            // List.Find returns null when no panel holds this project, and reading Label would
            // then throw NullReferenceException.
            PanelLabel label = window.State.ProjectPanels
                .Find(pp => pp.project == project).Label;
            label.Focus();
            label.SetEditable(true);
        }
    }
}
