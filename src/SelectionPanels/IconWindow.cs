using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.SelectionPanels
{
    /// <summary>
    /// A small window at a cage's notification button that shows all of its status icons, each
    /// with its tooltip.
    /// </summary>
    public class IconWindow : Form
    {
        private const int ICON_SIZE = 24;

        public IconWindow(Point location, List<PanelIcon> icons)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Text = "Status";
            ClientSize = new Size(icons.Count * (ICON_SIZE + 4) + 4, ICON_SIZE + 8);
            for (int i = 0; i < icons.Count; i++)
            {
                icons[i].Size = new Size(ICON_SIZE, ICON_SIZE);
                icons[i].Location = new Point(4 + i * (ICON_SIZE + 4), 4);
                Controls.Add(icons[i]);
            }
        }

        /// <summary>
        /// Closed by its user, the window only hides: its badge shows it again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
