using System;
using System.Windows.Forms;

namespace MouseJ.SelectionPanels {
	/// <summary>
	/// Small picture box for one cage status. Mouse and drag events are forwarded to the owning
	/// panel, so clicking or dragging the icon acts like the panel.
	/// </summary>
	public class PanelIcon : PictureBox {

		private SelectablePanel parent;
		private string toolTip;
		private System.Windows.Forms.ToolTip tip;
		public System.Drawing.Image image;

		public PanelIcon(string toolTip, SelectablePanel parent, System.Drawing.Bitmap image) {
			this.toolTip = toolTip;
			this.parent = parent;
			SetStyle(ControlStyles.Selectable, true);

			this.image = image;
			this.Image = image;
			this.SizeMode = PictureBoxSizeMode.StretchImage;

			this.MouseHover += OnMouseHover;
			this.MouseDown += parent.OnMouseDown;
			this.MouseEnter += parent.OnMouseEnter;
			this.MouseLeave += parent.OnMouseLeave;
			this.MouseUp += parent.OnMouseUp;
			this.MouseMove += parent.OnMouseMove;

			this.DragOver += parent.OnDragOver;
		}

		/// <summary>
		/// The ToolTip that shows this icon's text is created on the first hover and reused, and
		/// goes with the icon.
		/// </summary>
		private void OnMouseHover(object sender, EventArgs e) {
			if (tip == null) {
				tip = new System.Windows.Forms.ToolTip();
				Disposed += (s, a) => tip.Dispose();
			}
			tip.SetToolTip(this, toolTip);
		}
	}
}
