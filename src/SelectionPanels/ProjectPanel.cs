/*
 * A selectable row for one project. It shows a full-width label and swaps its background image for
 * normal, hovered and selected states. Selection state lives in the shared state object
 * (SelectedProjects, ProjectSelectionOrigin, the Ctrl and Shift flags) and is changed through
 * SelectPanel and Deselect. A panel can be paired with one other ProjectPanel through LinkPanel.
 * The pair then mirrors selection and hover visuals, while only the panel acted on joins
 * SelectedProjects.
 */
using MouseJ.Serializable;
using System;
using System.Drawing;
using System.Windows.Forms;
using MouseJ.Util;

namespace MouseJ.SelectionPanels {
    public class ProjectPanel : SelectablePanel {
        public const int HEIGHT = 30;
        public const int OFFSET_X = 10;
        public const int OFFSET_Y = 40;
        private const int LABEL_OFFSET_X = 0;
        private const int LABEL_OFFSET_Y = 0;

        /// <summary>
        /// With both offsets at zero, the label fills the whole panel. These read the current Size,
        /// so the constructor must set Size before sizing the label.
        /// </summary>
        private int LABEL_WIDTH {
            get {
                return Width - LABEL_OFFSET_X;
            }
        }
        private int LABEL_HEIGHT {
            get {
                return Height - LABEL_OFFSET_Y;
            }
        }

        public MouseJ.Serializable.Project project { get; private set; }
        public PanelLabel Label { get; private set; }
        public ProjectPanel LinkedPanel { get; set; }

        public ProjectPanel(Window window, MouseJ.Serializable.Project project, Point location, int index, int width) : base(window, project, location, index) {
            this.project = project;

            this.BackgroundImage = ImageLib.ProjectBG;

            this.Size = new Size(width, HEIGHT);

            Label = new PanelLabel(renderer, this, true, state, window.Data, window.ActionLogs, project.id);
            Label.Size = new Size(LABEL_WIDTH, LABEL_HEIGHT);
            Label.SetText(project.id);
            Label.Location = new Point(LABEL_OFFSET_X, LABEL_OFFSET_Y);
            this.Controls.Add(Label);
        }

        /// <summary>
        /// The link is two-way: each panel's LinkedPanel points at the other. Linking a third panel
        /// overwrites only the pointers set in that call.
        /// </summary>
        public void LinkPanel(ProjectPanel panel) {
            this.LinkedPanel = panel;
            panel.LinkedPanel = this;
        }

        public override void Deselect() {
            // Guarding on Selected keeps a second call from removing the panel from
            // SelectedProjects again or repeating base work.
            if (!Selected)
                return;
            base.Deselect();
            this.BorderStyle = BorderStyle.None;
            this.BackgroundImage = ImageLib.ProjectBG;
            state.SelectedProjects.Remove(this);
            // The partner only gets its flag and visuals cleared directly, without calling its
            // Deselect. This code therefore leaves the partner's own SelectedProjects entry as it
            // is.
            if (LinkedPanel != null) {
                LinkedPanel.Selected = false;
                LinkedPanel.BorderStyle = BorderStyle.None;
                LinkedPanel.BackgroundImage = ImageLib.ProjectBG;
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e) {
            base.OnMouseDown(sender, e);
            // Pressing an already selected panel starts a move drag. DoDragDrop blocks until the
            // drop ends. If the pointer moved more than 10 in state.DragAmount, the press counts
            // as a drag and the selection is left unchanged.
            if (Selected) {
                this.DoDragDrop(this, DragDropEffects.Move);
                window.ErasePlexiglass();
                if (state.DragAmount > 10)
                    return;
            }
            // Ctrl-click toggles just this panel and makes it the anchor for a later Shift-click
            // range.
            if (state.CtrlMode) {
                state.ProjectSelectionOrigin = Index;
                if (Selected)
                    Deselect();
                else
                    SelectPanel();
            }
            else if (state.ShiftMode) {
                // Cage selections are cleared, while existing project selections stay. The range
                // includes both ends in either direction. If the anchor is this panel, only it is
                // selected.
                renderer.DeselectAllCages();
                // Example: anchor 2 and click on 5 select panels 2, 3, 4 and 5. Anchor 5 and click
                // on 2 select the same four panels through the second loop. Indexes are used
                // directly into state.ProjectPanels, so they must be valid positions in that list.
                if (state.ProjectSelectionOrigin <= Index) {
                    for (int i = state.ProjectSelectionOrigin; i <= Index; i++) {
                        state.ProjectPanels[i].SelectPanel();
                    }
                }
                else if (state.ProjectSelectionOrigin > Index) {
                    for (int i = Index; i <= state.ProjectSelectionOrigin; i++) {
                        state.ProjectPanels[i].SelectPanel();
                    }
                }
            }
            else {
                // A plain click clears every selection, then selects only this panel and makes it
                // the new anchor.
                renderer.DeselectAll();
                state.ProjectSelectionOrigin = Index;
                SelectPanel();
            }
            renderer.RepaintMousePanels();
        }

        public override void OnMouseEnter(object sender, EventArgs e) {
            Hovered = true;
            // A selected panel keeps its selection background, so hover does not replace it.
            if (Selected)
                return;

            this.BackgroundImage = ImageLib.ProjectHoverBG;
            if (LinkedPanel != null && !LinkedPanel.Selected) {
                LinkedPanel.BackgroundImage = ImageLib.ProjectHoverBG;
            }
        }

        public override void OnMouseLeave(object sender, EventArgs e) {
            Panel panel2 = window.cageContainer.Panel2;
            // When the pointer is still inside this panel and inside the cage container's second
            // pane, the leave is ignored and hover stays. This is the case, for example, when the
            // pointer only moved onto the child label.
            if (Selected || (this.ClientRectangle.Contains(this.PointToClient(MousePosition))
                && panel2.ClientRectangle.Contains(panel2.PointToClient(MousePosition))))
                return;
            Hovered = false;
            this.BackgroundImage = ImageLib.ProjectBG;
            if (LinkedPanel != null && !LinkedPanel.Selected) {
                LinkedPanel.BackgroundImage = ImageLib.ProjectBG;
            }
        }

        public override void SelectPanel() {
            // Guarding on Selected stops a repeated select from adding this panel to
            // SelectedProjects twice.
            if (Selected)
                return;
            base.SelectPanel();
            this.BackgroundImage = ImageLib.ProjectSelectionBG;
            state.SelectedProjects.Add(this);
            if (LinkedPanel != null) {
                // Like Deselect, the partner gets only its flag and background set here, and this
                // code does not add it to SelectedProjects.
                LinkedPanel.Selected = true;
                LinkedPanel.BackgroundImage = ImageLib.ProjectSelectionBG;
            }

            renderer.UpdatePanelVisible();
        }
    }
}
