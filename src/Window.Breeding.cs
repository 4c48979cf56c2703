/*
 * Breeding-related handlers of the main window: weight records, injections, new litters, mating,
 * weaning, and the postweanling and pregnant flags. Each handler finds its targets through the
 * current selection, usually waits for a dialog to return OK, changes the model objects, and then
 * records one undoable action. That action is a list of (before, after) Memento pairs: a null
 * before marks something created, and a null after marks something removed. The list goes to
 * ActionLogs.AddAction, after which Renderer is asked to refresh the affected icons or panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Comparers;
using MouseJ.Forms;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using MouseJ.Windows.Dialogs;

namespace MouseJ
{
    public partial class Window
    {
        /// <summary>
        /// The selected single mice; litters are left out.
        /// </summary>
        private List<Mouse2> SelectedSingleMice()
        {
            // OfType keeps only Mouse2 entries, so a PupLitter in the selection is silently
            // skipped.
            return State.SelectedMice.Select(mp => mp.Animal).OfType<Mouse2>().ToList();
        }

        private Cage CageOf(Animal animal)
        {
            // Matches on both cage id and project, since ids alone may repeat across projects.
            // First throws if no cage matches.
            return Data.projects.SelectMany(p => p.cages).First(c => c.id == animal.cageNum && c.project == animal.project);
        }

        /// <summary>
        /// Takes the animal itself out of its cage, by reference (Mouse2.Equals matches look-alike
        /// mice), and returns the place it had there.
        /// </summary>
        private int TakeOutOfCage(Animal animal)
        {
            List<Animal> mice = CageOf(animal).Mice;
            // The animal must be in its cage; otherwise FindIndex gives -1 and RemoveAt throws.
            int index = mice.FindIndex(a => a == animal);
            mice.RemoveAt(index);
            return index;
        }

        public void recordButton_Click(object sender, EventArgs e)
        {
            Animal anim = State.GetFirstSelectedMouse().Animal;
            using (RecordDialog dialog = new RecordDialog(ActionLogs, Data, anim))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The cast throws if the first selected animal is a litter, so this action expects
                // a single mouse to be selected.
                Mouse2 mouse = (Mouse2)anim;
                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                // The before memento is built from a clone taken before the weight is added, and
                // the after memento from the live mouse.
                log.Add(new Memento((Mouse2)mouse.Clone()), new Memento(mouse));
                mouse.WeightRecords.Add(new WeightRecord(dialog.Weight, dialog.WeightDate));
                // The last weight is the latest by date.
                mouse.WeightRecords.Sort(new RecordComparer());
                ActionLogs.AddAction(log);
            }
        }

        public void injectionButton_Click(object sender, EventArgs e)
        {
            using (InjectionForm form = new InjectionForm(Renderer, State, Data.injectionColors, ActionLogs))
                form.ShowDialog(this);
        }

        /// <summary>
        /// The first selected female has a litter in her cage, fathered by her last mated partner.
        /// </summary>
        public void newPupButton_Click(object sender, EventArgs e)
        {
            // Picks the first selected female and throws before any dialog opens if none is
            // selected.
            Mouse2 mother = SelectedSingleMice().First(m => m.gender == Gender.Female);
            using (NewPupsDialog dialog = new NewPupsDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Cage cage = CageOf(mother);
                PupLitter pups = new PupLitter(dialog.Dob, mother.fur, cage.id, mother.LastMatedPartner, mother, dialog.Count, mother.project);
                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                log.Add(new Memento((Mouse2)mother.Clone()), new Memento(mother));
                mother.isPregnant = false;
                cage.AddAnimal(pups);
                // Null before marks the litter as newly created. Its index is read as the last
                // slot of the cage list right after AddAnimal.
                log.Add(null, new Memento(pups, cage.Mice.Count - 1));
                ActionLogs.AddAction(log);
                Renderer.RepaintMousePanels(new List<Animal> { pups });
                Renderer.UpdateCageIcons();
            }
        }

        /// <summary>
        /// Each selected male gets a record naming the selected females, and each female one
        /// naming the males.
        /// </summary>
        public void matingButton_Click(object sender, EventArgs e)
        {
            using (MatingDialog dialog = new MatingDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                List<Mouse2> mice = SelectedSingleMice();
                List<Mouse2> males = mice.Where(m => m.gender == Gender.Male).ToList();
                List<Mouse2> females = mice.Where(m => m.gender == Gender.Female).ToList();
                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                foreach (Mouse2 m in males.Concat(females))
                {
                    log.Add(new Memento((Mouse2)m.Clone()), new Memento(m));
                    // A fresh list per record keeps the records from sharing one list. With 2
                    // males and 3 females selected, each male lists the 3 females, each female
                    // lists the 2 males, and 5 pairs are logged.
                    List<Mouse2> partners = new List<Mouse2>(m.gender == Gender.Male ? females : males);
                    m.matingRecords.Add(new MatingRecord(dialog.MatingDate, dialog.HasPlug, partners));
                }
                ActionLogs.AddAction(log);
                Renderer.UpdateMouseIcons();
            }
        }

        /// <summary>
        /// The first selected litter becomes one newly weaned mouse per row of the dialog, in its
        /// cage or in a new cage of its mouseline.
        /// </summary>
        public void weanButton_Click(object sender, EventArgs e)
        {
            // Throws if the selection holds no litter.
            PupLitter litter = State.SelectedMice.Select(mp => mp.Animal).OfType<PupLitter>().First();
            using (WeanDialog dialog = new WeanDialog(litter.count, litter.cageNum))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Cage cage = CageOf(litter);
                Cage target = cage;
                TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
                if (dialog.NewCage)
                {
                    target = new Cage(dialog.CageID, litter.project, "");
                    Data.AddCage(target);
                    // The new cage is logged first, at its position in its project's cage list, so
                    // the later entries refer to a cage that already exists.
                    log.Add(null, new Memento(target, Data.GetProject(target.project).cages.IndexOf(target)));
                }
                // The index is read before Remove, while the litter is still in the list. Null
                // after marks the litter as removed.
                log.Add(new Memento(litter, cage.Mice.IndexOf(litter)), null);
                cage.Mice.Remove(litter);
                foreach (DataGridViewRow row in dialog.grid.Rows)
                {
                    // Cell 0 gives the id and cell 1 the sex text. Concatenating with "" turns a
                    // null cell value into an empty string. Dob, fur, parents and notes all come
                    // from the litter.
                    Mouse2 mouse = new Mouse2("" + row.Cells[0].Value, Mouse2.GetGender("" + row.Cells[1].Value), litter.dob,
                        litter.project, "", target.id, litter.fur, litter.father, litter.mother, litter.notes, true);
                    target.AddAnimal(mouse);
                    log.Add(null, new Memento(mouse, target.Mice.Count - 1));
                }
                ActionLogs.AddAction(log);
                Renderer.RepaintAll(new List<SerializableObject> { target });
                Renderer.UpdateCageIcons();
                Renderer.UpdatePanelVisible();
            }
        }

        /// <summary>
        /// Checked ends the postweanling state of the mice in the selected cages; unchecked
        /// restores it.
        /// </summary>
        public void postweanlingCheck_CheckedChanged(object sender, EventArgs e)
        {
            TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
            // Only Mouse2 entries in the selected cages are changed; litters are skipped.
            foreach (Mouse2 m in State.SelectedCages.SelectMany(cp => cp.Cage.Mice).OfType<Mouse2>())
            {
                log.Add(new Memento((Mouse2)m.Clone()), new Memento(m));
                // Checked means postweanling is done, so the flag is the inverse. CheckedChanged
                // also fires when code sets Checked, and that also logs an action.
                m.isNewlyWeaned = !postweanlingCheck.Checked;
            }
            ActionLogs.AddAction(log);
            Renderer.UpdateCageIcons();
        }

        public void pregnantBox_CheckedChanged(object sender, EventArgs e)
        {
            TupleList<Memento, Memento> log = new TupleList<Memento, Memento>();
            // Males among the selected mice are left unchanged.
            foreach (Mouse2 m in SelectedSingleMice().Where(m => m.gender == Gender.Female))
            {
                log.Add(new Memento((Mouse2)m.Clone()), new Memento(m));
                m.isPregnant = pregnantBox.Checked;
            }
            ActionLogs.AddAction(log);
            Renderer.UpdateMouseIcons();
            Renderer.UpdateCageIcons();
            Renderer.UpdatePanelVisible();
        }
    }
}
