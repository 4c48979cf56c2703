using System;
using System.Windows.Forms;

namespace MouseJ
{
    public partial class Window
    {
        public void sacButton_Click(object sender, EventArgs e) { }
        private void sacListMenuItem_Click(object sender, EventArgs e) { }
        private void searchMenuItem_Click(object sender, EventArgs e) { }
        private void helpMenuItem_Click(object sender, EventArgs e) { }
    }
}
