using System;
using System.Windows.Forms;

namespace MouseJ
{
    public partial class Window
    {
        public void Window_DragOver(object sender, DragEventArgs e) { }
        public void Window_MouseUp(object sender, MouseEventArgs e) { }
        public void Window_MouseMove(object sender, MouseEventArgs e) { }
        public void ErasePlexiglass() { }
    }
}
