/*
 * A fixed-size button. On click it adds a cage named "New Cage" to its mouseline through the
 * window's data, records the addition in the action log, redraws the new cage, and puts the cage's
 * title label into edit mode so the name can be typed at once. The steps rely on this order: the
 * log and the repaint need the cage already added, and the label lookup needs the cage's panel.
 */
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MouseJ.NewObjectButton
{
    /// <summary>
    /// The last slot of a mouseline: adds a cage to it.
    /// </summary>
    public class NewCageButton : NewObjectButton
    {
        /// <summary>
        /// WIDTH and HEIGHT are public, static and not readonly; the constructor reads them to set
        /// Size.
        /// </summary>
        public static int WIDTH = 90;
        public static int HEIGHT = 30;
        private Project project;

        public NewCageButton(Window window, Project project) : base(window)
        {
            this.project = project;
            Size = new Size(WIDTH, HEIGHT);
            BackgroundImage = Util.ImageLib.CageButtonBG;
            ToolTip tooltip = new ToolTip();
            tooltip.SetToolTip(this, "Add a new cage");
        }

        protected override void OnClick(object sender, EventArgs e)
        {
            // Data.AddCage makes the id unique across the colony: "New Cage", "New Cage (1)", ...
            Cage cage = new Cage("New Cage", project.id, "");
            window.Data.AddCage(cage);

            TupleList<UserActionLogs.Memento, UserActionLogs.Memento> tAction
                = new TupleList<UserActionLogs.Memento, UserActionLogs.Memento>();
            // The pair has no "before" state. Its "after" state is the cage at index
            // project.cages.Count - 1, which is the last place in the project's list.
            tAction.Add(null, new UserActionLogs.Memento(cage, project.cages.Count - 1));
            window.ActionLogs.AddAction(tAction);

            window.Renderer.RepaintAll(new List<SerializableObject> { cage });

            // Find gives null when no panel holds the cage, and First throws when the panel has no
            // PanelLabel, so this step comes after the repaint.
            PanelLabel label = window.State.CagePanels
                .Find(cp => cp.Cage == cage).Controls.OfType<PanelLabel>().First();
            label.Focus();
            label.SetEditable(true);
        }
    }
}
