/*
 * A red flat badge button whose text is the number of icons in the list it is given. Its first
 * click creates an IconWindow for that list, placed at the parent location offset by the badge's
 * own position. Every later click only flips that window's visibility, so the window is built at
 * most once per badge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.SelectionPanels {
    public class NotificationButton : Button {
        private System.Collections.Generic.List<PanelIcon> iconList;
        private IconWindow iconWindow;
        private Point parentLocation;

        public NotificationButton(Point parentLocation, System.Collections.Generic.List<PanelIcon> iconList) {
            this.ForeColor = Color.White;
            this.BackColor = Color.Red;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FlatStyle = FlatStyle.Flat;
            this.Text = "" + iconList.Count;
            this.Font = new Font("Arial", 5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // Centres the badge in the cage panel's row, in its icon column.
            this.Location = new Point(CagePanel.ICON_OFFSET_X, (CagePanel.HEIGHT - this.Height) / 2);
            // The list is kept by reference, so IconWindow gets the same list object the badge
            // counted when it was built.
            this.iconList = iconList;
            this.parentLocation = parentLocation;
            this.Click += NotificationButton_Click;
            this.iconWindow = null;
        }

        private void NotificationButton_Click(object sender, EventArgs e) {
            // The window is created lazily. Its position is worked out once, from the parent
            // location passed to the constructor plus this button's Location at the moment of the
            // first click.
            if (iconWindow == null) {
                iconWindow = new IconWindow(Point.Add(parentLocation, new Size(this.Location)), this.iconList);
                iconWindow.Show();
            }
            else {
                // The window is never recreated after this, so a later change in parentLocation
                // does not move it.
                iconWindow.Visible = !iconWindow.Visible;
            }
        }
    }
}
