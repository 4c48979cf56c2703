/*
 * Abstract button whose constructor sends drag-over, mouse-up and mouse-move to the owning
 * window's handlers and routes clicks to the subclass's OnClick.
 */
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using System;
using System.Windows.Forms;

namespace MouseJ.NewObjectButton
{
    public abstract class NewObjectButton : Button
    {
        protected Window window;

        public NewObjectButton(Window window)
        {
            this.window = window;
            BackgroundImageLayout = ImageLayout.Stretch;
            // Because these are the window's own handlers, pointer and drag events over the button
            // reach the same code as events over the window.
            DragOver += window.Window_DragOver;
            MouseUp += window.Window_MouseUp;
            MouseMove += window.Window_MouseMove;
            Click += OnClick;
        }

        protected abstract void OnClick(Object sender, EventArgs e);
    }
}
