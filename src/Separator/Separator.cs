/*
 * Abstract, transparent drop-target panel that keeps a renderer, a position index and an action
 * log for subclasses. The constructor enables dropping and hooks the four drag events to
 * overridable methods. Subclasses must handle enter and drop. By default, drag-over does nothing
 * and leave clears any highlight image.
 */
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Separator
{
    public abstract class Separator : Panel
    {
        protected Renderer renderer;
        protected int index;
        protected ActionLog actionLog;

        public Separator(Renderer renderer, int index, Point location, ActionLog actionLog)
        {
            this.index = index;
            this.renderer = renderer;
            this.actionLog = actionLog;
            Location = location;

            DragEnter += OnDragEnter;
            DragDrop += OnDragDrop;
            DragOver += OnDragOver;
            DragLeave += OnDragLeave;

            BackgroundImageLayout = ImageLayout.Stretch;
            BackColor = Color.Transparent;
            // Without AllowDrop the panel never raises DragEnter or DragDrop.
            AllowDrop = true;
        }

        protected abstract void OnDragEnter(object sender, DragEventArgs e);
        protected abstract void OnDragDrop(object sender, DragEventArgs e);
        protected virtual void OnDragOver(object sender, DragEventArgs e) { }
        protected virtual void OnDragLeave(object sender, EventArgs e)
        {
            BackgroundImage = null;
        }
    }
}
