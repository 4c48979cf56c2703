using System;
using System.Windows.Forms;

namespace MouseJ
{
    public partial class Window
    {
        public void editCageButton_Click(object sender, EventArgs e) { }
        public void deleteCageButton_Click(object sender, EventArgs e) { }
        private void deleteProjectButton_Click(object sender, EventArgs e) { }
        public void editMouseButton_Click(object sender, EventArgs e) { }
        public void deleteMouseButton_Click(object sender, EventArgs e) { }
        private void fatherLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
        private void motherLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { }
    }
}
