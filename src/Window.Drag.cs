using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Separator;

namespace MouseJ
{
    public partial class Window
    {
        /// <summary>
        /// Tracks the drag; once a mouseline is dragged, separators are placed between the mouselines.
        /// </summary>
        public void Window_DragOver(object sender, DragEventArgs e)
        {
            TrackDrag(new Point(e.X, e.Y));
            ProjectPanel dragged = (ProjectPanel)e.Data.GetData(typeof(ProjectPanel));
            if (dragged != null && State.Overlay == null)
                PlaceSeparators(dragged.Index);
        }

        public void Window_MouseUp(object sender, MouseEventArgs e)
        {
            State.DragAmount = 0;
        }

        /// <summary>
        /// A panel's right press sets the window's menu for that press; it is shown at once, and only
        /// once (Mono would show the one set by the press before, and loses the release of a press
        /// that selects).
        /// </summary>
        private void Window_ContextMenuStripChanged(object sender, EventArgs e)
        {
            ContextMenuStrip menu = ContextMenuStrip;
            if (menu != null)
                BeginInvoke((Action)(() =>
                {
                    ContextMenuStrip = null;
                    menu.Show(MousePosition);
                }));
        }

        public void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                TrackDrag(((Control)sender).PointToScreen(e.Location));
        }

        /// <summary>
        /// Called when a drag ends: counts the way to where the pointer was let go (over no panel
        /// there is no DragOver) and takes away the sheet that holds the separators.
        /// </summary>
        public void ErasePlexiglass()
        {
            TrackDrag(MousePosition);
            State.Overlay?.Dispose();
            State.Overlay = null;
        }

        /// <summary>
        /// Adds the way from the last point seen. A press sets DragPt to MouseOrigin and the count
        /// to 0.
        /// </summary>
        private void TrackDrag(Point screenPt)
        {
            State.DragAmount += Math.Abs(screenPt.X - State.DragPt.X) + Math.Abs(screenPt.Y - State.DragPt.Y);
            State.DragPt = screenPt;
        }

        /// <summary>
        /// Puts a separator before each mouseline and after the last one, on a sheet behind the panels.
        /// Each separator holds the place in Data.projects that the dragged mouseline takes when dropped
        /// there, so the two beside the dragged one hold its own place.
        /// </summary>
        private void PlaceSeparators(int dragged)
        {
            Panel sheet = new Panel { Size = cageContainer.Panel2.ClientSize };
            for (int k = 0; k <= Data.projects.Count; k++)
            {
                Control next = k < Data.projects.Count ? State.ProjectPanels.First(pp => pp.project == Data.projects[k]) : (Control)State.NewProjButton;
                Point location = new Point(next.Left - ProjectSeparator.WIDTH, next.Top);
                sheet.Controls.Add(new CustomOrderSeparator(this, k <= dragged ? k : k - 1, location));
            }
            cageContainer.Panel2.Controls.Add(sheet);
            sheet.SendToBack();
            State.Overlay = sheet;
        }

        /// <summary>
        /// A separator whose drop first sets the mouselines to the "Custom" order, which is not
        /// sorted, so that the new order stands.
        /// </summary>
        private class CustomOrderSeparator : ProjectSeparator
        {
            private Window window;

            public CustomOrderSeparator(Window window, int index, Point location)
                : base(window.Renderer, index, location, window.Data.projects, window.ActionLogs)
            {
                this.window = window;
            }

            protected override void OnDragDrop(object sender, DragEventArgs e)
            {
                ProjectPanel pp = (ProjectPanel)e.Data.GetData(typeof(ProjectPanel));
                if (pp != null && pp.Index != index)
                    window.sortProjectCombo.SelectedItem = "Custom";
                base.OnDragDrop(sender, e);
                window.Renderer.UpdatePanelVisible();
            }
        }
    }
}
