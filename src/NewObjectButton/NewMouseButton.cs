/*
 * A fixed-size button. On click it opens MouseForm for a new animal. Only when the dialog returns
 * OK does it build the animal, add it to this cage, log the addition, and redraw the new animal's
 * panel and the cage icons. A cancelled dialog leaves the cage and the log unchanged.
 */
using MouseJ.NewObjectForm;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using System;
using System.Collections.Generic;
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
            // Passing null as the animal leaves both kind radios enabled and starts the form as a
            // mouse. The using block disposes the form after the dialog closes.
            using (MouseForm form = new MouseForm(window.Data, null))
            {
                if (form.ShowDialog(window) != DialogResult.OK)
                    return;
                Animal animal = form.CreateAnimal();
                cage.AddAnimal(animal);

                TupleList<Memento, Memento> tAction = new TupleList<Memento, Memento>();
                // Nothing existed before, so the first slot is null. The index is the animal's
                // place as the last of cage.Mice.
                tAction.Add(null, new Memento(animal, cage.Mice.Count - 1));
                window.ActionLogs.AddAction(tAction);

                // Only the new animal's panel is repainted; the cage icons are updated in a
                // separate call.
                window.Renderer.RepaintMousePanels(new List<Animal> { animal });
                window.Renderer.UpdateCageIcons();
            }
        }
    }
}
