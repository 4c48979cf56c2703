using MouseJ.Serializable;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.NewObjectButton
{
    /// <summary>
    /// The last slot of a cage in the mouse area: adds a mouse or a litter to it.
    /// </summary>
    public class NewMouseButton : NewObjectButton
    {
        public static int WIDTH = 133;
        public static int HEIGHT = 92;
        private Cage cage;

        public NewMouseButton(Window window, Cage cage) : base(window)
        {
            this.cage = cage;
            Size = new Size(WIDTH, HEIGHT);
            BackgroundImage = Util.ImageLib.CageButtonBG;
            ToolTip tooltip = new ToolTip();
            tooltip.SetToolTip(this, "Add a new mouse or litter");
        }

        protected override void OnClick(object sender, EventArgs e)
        {
        }
    }
}
