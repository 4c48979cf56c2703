using System;
using System.Windows.Forms;

namespace MouseJ
{
    public partial class Window
    {
        public void recordButton_Click(object sender, EventArgs e) { }
        public void injectionButton_Click(object sender, EventArgs e) { }
        public void newPupButton_Click(object sender, EventArgs e) { }
        public void matingButton_Click(object sender, EventArgs e) { }
        public void weanButton_Click(object sender, EventArgs e) { }
        public void postweanlingCheck_CheckedChanged(object sender, EventArgs e) { }
        public void pregnantBox_CheckedChanged(object sender, EventArgs e) { }
    }
}
