using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.SelectionPanels
{
    /// <summary>
    /// A frame captioned with a cage id around that cage's mice when several cages are shown.
    /// </summary>
    public class BorderLabel : GroupBox
    {
        public BorderLabel(string text, Point location)
        {
            Text = text;
            Location = location;
        }
    }
}
