/*
 * Handlers that edit and delete cages, mouselines, mice and litters. Each one changes Data in
 * place, records the change as pairs of before and after Mementos in one TupleList, and gives that
 * list to ActionLogs.AddAction, so the whole change is logged as one action. It then asks the
 * Renderer to repaint what changed. A deletion pairs the old object and its index with null. An
 * addition pairs null with the new object and its index. An edit clones the object before changing
 * it, so the before side keeps the old values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Forms;
using MouseJ.NewObjectForm;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;

namespace MouseJ
{
    public partial class Window
    {
        /// <summary>
        /// Edits the first selected cage. A cage given another mouseline moves there, which is made
        /// when missing.
        /// </summary>
        public void editCageButton_Click(object sender, EventArgs e)
        {
            CagePanel panel = State.GetFirstSelectedCage();
            // With no cage selected, an error is shown and nothing changes.
            if (panel == null)
            {
                Message.ShowCageSelectionError("Edit Cage");
                return;
            }
            Cage cage = panel.Cage;
            using (CageForm form = new CageForm(Data, cage))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // The clone is taken before Set overwrites the fields, and index is the cage's
                // place in its old mouseline's list, so the before Memento can put it back exactly
                // there.
                Cage before = (Cage)cage.Clone();
                List<Cage> cages = Data.GetProject(cage.project).cages;
                int index = cages.IndexOf(cage);
                cages.RemoveAt(index);
                // This is checked before AddCage, which makes a missing mouseline, so that
                // afterwards the mouseline is always found.
                bool newProject = !Data.ExistsProject(form.projectCombo.Text);
                // DateCreated is carried over so that an edit does not reset when the cage was
                // made.
                cage.Set(new Cage(form.idText.Text, form.projectCombo.Text, form.notesText.Text) { DateCreated = cage.DateCreated });
                // Taken out first, the cage keeps its id unless another cage has it.
                Data.AddCage(cage);

                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                if (newProject)
                    log.Add(null, new Memento(Data.GetProject(cage.project), Data.projects.Count - 1));
                // The edited cage is logged at the end of its mouseline's cage list, where AddCage
                // put it.
                log.Add(new Memento(before, index), new Memento(cage, Data.GetProject(cage.project).cages.Count - 1));
                ActionLogs.AddAction(log);
                // Only this cage is passed, so only its panel is repainted.
                Renderer.RepaintAll(new List<SerializableObject> { cage });
                Renderer.UpdatePanelVisible();
            }
        }

        /// <summary>
        /// Deletes the selected cages with their animals.
        /// </summary>
        public void deleteCageButton_Click(object sender, EventArgs e)
        {
            if (State.SelectedCages.Count == 0)
            {
                Message.ShowCageSelectionError("Delete Cage");
                return;
            }
            if (MessageBox.Show("Do you want to delete the selected cages and their mice?", "Delete Cage",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
            foreach (CagePanel panel in State.SelectedCages.ToList())
            {
                List<Cage> cages = Data.GetProject(panel.Cage.project).cages;
                // Each index is read just before its own removal, after any earlier removals.
                // Deleting the cages at 1 and 2, in that order, logs index 1 both times.
                int index = cages.IndexOf(panel.Cage);
                cages.RemoveAt(index);
                // Only the cage is logged, and its animals go with it.
                log.Add(new Memento(panel.Cage, index), null);
            }
            ActionLogs.AddAction(log);
            Renderer.RepaintAll();
            Renderer.UpdatePanelVisible();
        }

        /// <summary>
        /// Deletes the selected mouselines with their cages.
        /// </summary>
        private void deleteProjectButton_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one returns without an error message when nothing is
            // selected.
            if (State.SelectedProjects.Count == 0)
                return;
            if (MessageBox.Show("Do you want to delete the selected mouselines and their cages?", "Delete Mouseline",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
            foreach (ProjectPanel panel in State.SelectedProjects.ToList())
            {
                // As with cages, the index reflects the mouselines already removed in this loop.
                int index = Data.projects.IndexOf(panel.project);
                Data.RemoveProject(panel.project);
                log.Add(new Memento(panel.project, index), null);
            }
            ActionLogs.AddAction(log);
            Renderer.RepaintAll();
            Renderer.UpdatePanelVisible();
        }

        /// <summary>
        /// Edits the first selected mouse or litter.
        /// </summary>
        public void editMouseButton_Click(object sender, EventArgs e)
        {
            MousePanel panel = State.GetFirstSelectedMouse();
            if (panel == null)
            {
                Message.ShowMouseSelectionError("Edit Mouse");
                return;
            }
            Animal animal = panel.Animal;
            using (MouseForm form = new MouseForm(Data, animal))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // The clone is taken before SetAnimal copies the form's values in. The Mementos
                // carry no index because the animal stays where it is.
                Animal before = (Animal)animal.Clone();
                form.SetAnimal(animal);
                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                log.Add(new Memento(before), new Memento(animal));
                ActionLogs.AddAction(log);
                Renderer.RepaintMousePanels(new List<Animal> { animal });
                // Cage icons are refreshed because the edit can change what a cage shows.
                Renderer.UpdateCageIcons();
            }
        }

        /// <summary>
        /// Deletes the selected mice and litters from their cages.
        /// </summary>
        public void deleteMouseButton_Click(object sender, EventArgs e)
        {
            if (State.SelectedMice.Count == 0)
            {
                Message.ShowMouseSelectionError("Delete Mouse");
                return;
            }
            if (MessageBox.Show("Do you want to delete the selected mice?", "Delete Mouse",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
            foreach (MousePanel panel in State.SelectedMice.ToList())
            {
                // TakeOutOfCage removes the animal and returns the index that is logged for undo.
                log.Add(new Memento(panel.Animal, TakeOutOfCage(panel.Animal)), null);
            }
            ActionLogs.AddAction(log);
            Renderer.RepaintMousePanels();
            Renderer.UpdatePanelVisible();
            Renderer.UpdateCageIcons();
        }

        private void fatherLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This opens a form that is not modal, for the father of the first selected mouse.
            new MouseDetailForm(State.GetFirstSelectedMouse().Animal.father).Show();
        }

        private void motherLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new MouseDetailForm(State.GetFirstSelectedMouse().Animal.mother).Show();
        }
    }
}
