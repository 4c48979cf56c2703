/*
 * Runs the breeding workflow end to end through a real Window. Every test builds one cage with
 * Colony, selects panels by simulated clicks, then presses a button or menu item while
 * TestUtil.Answer fills in whatever modal form opens. Assertions check the data model and the
 * status-icon tooltips, which are read by reflection. Most tests also call the window's undo and
 * redo handlers to confirm the change is reversed and replayed. Every test disposes its window at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.Windows.Dialogs;
using Xunit;

namespace MouseJ.Tests
{
    public class BreedingTests
    {
        static Mouse2 NewMouse(string id, Gender gender, int age)
        {
            // The birth date is age days before today, so an age of 80 gives the P80 tooltip seen
            // in the mating test.
            return new Mouse2(id, gender, DateTime.Today.AddDays(-age), "P", "wt", "", Fur.Black, null, null, "", false);
        }

        /// <summary>
        /// A shown window whose one cage C1 holds the animals and is selected, with the given
        /// animals of it selected too.
        /// </summary>
        static Window Colony(Animal[] animals, params Animal[] selected)
        {
            Window window = TestUtil.NewWindow();
            Cage cage = new Cage("C1", "P", "");
            // The cage must get its animals before ShowData builds the panels, and the clicks must
            // come after it.
            window.Data.AddCage(cage);
            foreach (Animal a in animals)
                cage.AddAnimal(a);
            window.ShowData();
            // A plain click on the cage panel comes before any mouse click.
            TestUtil.Click(window.State.CagePanels[0]);
            // CtrlMode is turned on so each click adds its animal to the selection, then turned
            // off so later clicks in a test select one panel.
            window.State.CtrlMode = true;
            foreach (Animal a in selected)
                TestUtil.Click(Panel(window, a));
            window.State.CtrlMode = false;
            return window;
        }

        static MousePanel Panel(Window window, Animal a)
        {
            // First throws when no panel shows the animal, so a missing panel fails the test at
            // once.
            return window.State.MousePanels.First(p => p.Animal == a);
        }

        /// <summary>
        /// The tooltips of the status icons on a panel or window.
        /// </summary>
        static List<string> Tips(Control parent)
        {
            // The tip text is read from PanelIcon's non-public instance field toolTip; renaming
            // that field breaks every Tips call.
            FieldInfo tip = typeof(PanelIcon).GetField("toolTip", BindingFlags.Instance | BindingFlags.NonPublic);
            // Only direct children are read, in the order of parent.Controls, so the asserted
            // lists follow that order.
            return parent.Controls.OfType<PanelIcon>().Select(i => (string)tip.GetValue(i)).ToList();
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // AllControls searches nested controls too; the cast throws if the named control is of
            // another type.
            return (T)TestUtil.AllControls(form).First(c => c.Name == name);
        }

        static void Undo(Window window)
        {
            // Runs the window's undo menu handler by name with no sender, the same path a menu
            // choice takes.
            TestUtil.Call(window, "undoMenuItem_Click", null, EventArgs.Empty);
        }

        static void Redo(Window window)
        {
            TestUtil.Call(window, "redoMenuItem_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void MateFromTheContextMenuRecordsPartnersAndShowsMatingAndPlugIcons()
        {
            Mouse2 male = NewMouse("M1", Gender.Male, 80);
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            Window window = Colony(new Animal[] { male, female }, male, female);
            // The right-click opens the window's context menu, which offers Mate for the
            // selection.
            TestUtil.Click(Panel(window, female), MouseButtons.Right);
            ToolStripItem mate = window.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Mate");
            // The answer sets a mating two days ago with a plug, then accepts.
            TestUtil.Answer(mate.PerformClick, (Func<Form, DialogResult>)(f =>
            {
                MatingDialog d = (MatingDialog)f;
                d.datePicker.Value = DateTime.Today.AddDays(-2);
                d.plugCheck.Checked = true;
                return DialogResult.OK;
            }));
            // Both animals are selected, so each one records the other as its partner.
            Assert.Equal(new[] { female }, male.LastMatingRecord.MatingPartners);
            Assert.Same(male, female.LastMatedPartner);
            Assert.True(female.RecentlyMated && female.HasPlug);
            // Tips come in icon order: age, time since mating, then the plug date, one day after
            // the mating day (today −2 + 1 = today −1).
            Assert.Equal(new[] { "P80", "Mated 2 days ago", "Plug Date: " + DateTime.Today.AddDays(-1).ToShortDateString() }, Tips(Panel(window, female)));
            Undo(window);
            // Undo removes the record from both animals, not only from the one clicked.
            Assert.Empty(male.matingRecords);
            Assert.Empty(female.matingRecords);
            Redo(window);
            Assert.Same(male, female.LastMatedPartner);
            window.Dispose();
        }

        [Fact]
        public void PregnantBoxMarksFemalesAndShowsDeliveryIconsWhenDue()
        {
            Mouse2 male = NewMouse("M1", Gender.Male, 80);
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            female.matingRecords.Add(new MatingRecord(DateTime.Today.AddDays(-19), false, new List<Mouse2> { male }));
            Window window = Colony(new Animal[] { female }, female);
            // Setting Checked runs the box's handler directly; no click is needed.
            window.pregnantBox.Checked = true;
            Assert.True(female.isPregnant);
            // At 19 days after mating the panel shows the delivery icon in place of any Pregnant
            // tip, and the cage shows its own delivery notice.
            Assert.Contains("Pup Delivery", Tips(Panel(window, female)));
            Assert.DoesNotContain(Tips(Panel(window, female)), t => t.StartsWith("Pregnant"));
            Assert.Equal(new[] { "Close to pup delivery" }, Tips(window.State.CagePanels[0]));
            Assert.True(window.newPupButton.Enabled);
            Undo(window);
            Assert.False(female.isPregnant);
            Redo(window);
            Assert.True(female.isPregnant);
            window.Dispose();
        }

        [Fact]
        public void NewPupsMakeALitterOfTheMotherAndHerLastPartner()
        {
            Mouse2 male = NewMouse("M1", Gender.Male, 80);
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            female.matingRecords.Add(new MatingRecord(DateTime.Today.AddDays(-20), false, new List<Mouse2> { male }));
            // Pregnancy is set directly; the mating record supplies the father for the litter.
            female.isPregnant = true;
            Window window = Colony(new Animal[] { male, female }, female);
            TestUtil.Answer(window.newPupButton.PerformClick, (Func<Form, DialogResult>)(f =>
            {
                NewPupsDialog d = (NewPupsDialog)f;
                // Six pups born yesterday.
                d.countUpDown.Value = 6;
                d.datePicker.Value = DateTime.Today.AddDays(-1);
                return DialogResult.OK;
            }));
            // Colony made a single cage, so this is C1.
            Cage cage = window.Data.projects[0].cages[0];
            PupLitter pups = cage.Mice.OfType<PupLitter>().Single();
            Assert.Equal(6, pups.count);
            Assert.Equal(DateTime.Today.AddDays(-1), pups.dob);
            Assert.Same(female, pups.mother);
            // The father is taken from the mother's last mating partner.
            Assert.Same(male, pups.father);
            Assert.Equal("C1", pups.cageNum);
            Assert.False(female.isPregnant);
            Undo(window);
            Assert.Empty(cage.Mice.OfType<PupLitter>());
            Assert.True(female.isPregnant);
            Redo(window);
            // Redo restores the same litter object, not an equal copy.
            Assert.Same(pups, cage.Mice.OfType<PupLitter>().Single());
            Assert.False(female.isPregnant);
            window.Dispose();
        }

        [Fact]
        public void WeanTurnsALitterIntoNewlyWeanedMiceInANewCage()
        {
            Mouse2 male = NewMouse("M1", Gender.Male, 80);
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            // A 22-day-old litter of 2, so the wean grid opens with two rows.
            PupLitter pups = new PupLitter(DateTime.Today.AddDays(-22), Fur.Agouti, "", male, female, 2, "P");
            Window window = Colony(new Animal[] { female, pups }, pups);
            TestUtil.Answer(window.weanButton.PerformClick, (Func<Form, DialogResult>)(f =>
            {
                WeanDialog d = (WeanDialog)f;
                d.grid.Rows[0].Cells[0].Value = "W1";
                d.grid.Rows[0].Cells[1].Value = "m";
                d.grid.Rows[1].Cells[0].Value = "W2";
                d.grid.Rows[1].Cells[1].Value = "f";
                // The cage ID box keeps the suggestion the window passed in.
                d.newCageCheck.Checked = true;
                return DialogResult.OK;
            }));
            Project project = window.Data.projects[0];
            // The suggested ID for the new cage is derived from the source cage: C1 gives "C1
            // (1)".
            Assert.Equal(new[] { "C1", "C1 (1)" }, project.cages.Select(c => c.id));
            Assert.Equal(new Animal[] { female }, project.cages[0].Mice);
            // The order of animals in the cage is not asserted, so the list is sorted by ID first.
            List<Mouse2> weaned = project.cages[1].Mice.Cast<Mouse2>().OrderBy(m => m.id).ToList();
            Assert.Equal(new[] { "W1", "W2" }, weaned.Select(m => m.id));
            Assert.Equal(Gender.Male, weaned[0].gender);
            Assert.Equal(Gender.Female, weaned[1].gender);
            // Every weaned mouse takes the litter's parents, fur and birth date.
            Assert.All(weaned, m => Assert.True(m.isNewlyWeaned && m.mother == female && m.father == male && m.fur == Fur.Agouti && m.dob == pups.dob));
            Undo(window);
            // Undo removes the new cage and puts the litter back into C1.
            Assert.Equal(new[] { "C1" }, project.cages.Select(c => c.id));
            Assert.Contains(pups, project.cages[0].Mice);
            Redo(window);
            Assert.Equal(2, project.cages[1].Mice.Count);
            Assert.DoesNotContain(pups, project.cages[0].Mice);
            window.Dispose();
        }

        [Fact]
        public void PostweanlingBoxEndsAndRestoresThePostweanlingState()
        {
            // 40 days old and still flagged newly weaned.
            Mouse2 weaned = NewMouse("W1", Gender.Male, 40);
            weaned.isNewlyWeaned = true;
            // No animal is selected; only the cage is.
            Window window = Colony(new Animal[] { weaned });
            Assert.False(window.postweanlingCheck.Checked);
            // The period ended 12 days ago: 40 − 12 puts its end at day 28 of age.
            Assert.Equal(new[] { "Passed postweanling period on " + DateTime.Today.AddDays(-12).ToShortDateString() }, Tips(window.State.CagePanels[0]));
            window.postweanlingCheck.Checked = true;
            Assert.False(weaned.isNewlyWeaned);
            Assert.Empty(Tips(window.State.CagePanels[0]));
            // Unchecking the box restores the flag, and that toggle is a separate undoable action.
            window.postweanlingCheck.Checked = false;
            Assert.True(weaned.isNewlyWeaned);
            // Undo reverts only the last toggle, the uncheck, so the flag is false again.
            Undo(window);
            Assert.False(weaned.isNewlyWeaned);
            Redo(window);
            Assert.True(weaned.isNewlyWeaned);
            window.Dispose();
        }

        [Fact]
        public void RecordListsRecordsInDateOrderAndAddsAWeight()
        {
            Mouse2 male = NewMouse("M1", Gender.Male, 80);
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            MatingRecord mating = new MatingRecord(DateTime.Today.AddDays(-1), false, new List<Mouse2> { male });
            InjectionRecord injection = new InjectionRecord("Tam", DateTime.Today.AddDays(-10));
            WeightRecord weight = new WeightRecord(20, DateTime.Today.AddDays(-3));
            // The records are added out of date order (−1, −10, −3) so that the sort is exercised.
            female.matingRecords.Add(mating);
            female.injectionRecords.Add(injection);
            female.WeightRecords.Add(weight);
            Window window = Colony(new Animal[] { female }, female);
            List<string> shown = null;
            TestUtil.Answer(window.recordButton.PerformClick, (Func<Form, DialogResult>)(f =>
            {
                RecordDialog d = (RecordDialog)f;
                // The list is captured while the dialog is still open.
                shown = d.recordList.Items.Cast<string>().ToList();
                // The date picker stays at its default of today.
                d.weightUpDown.Value = 21.5m;
                return DialogResult.OK;
            }));
            // Oldest first: the injection at −10, the weight at −3, the mating at −1.
            Assert.Equal(new[] { injection.ToString(), weight.ToString(), mating.ToString() }, shown);
            WeightRecord last = female.WeightRecords.Last();
            Assert.Equal(21.5, last.weight);
            Assert.Equal(DateTime.Today, last.date);
            Undo(window);
            // Undo removes only the new weight; the seeded one stays.
            Assert.Single(female.WeightRecords);
            Redo(window);
            Assert.Equal(2, female.WeightRecords.Count);
            window.Dispose();
        }

        [Fact]
        public void ReminderDayThatIsNotANumberShowsTheNumberErrorAndAddsNothing()
        {
            Mouse2 female = NewMouse("F1", Gender.Female, 80);
            Window window = Colony(new Animal[] { female }, female);
            TestUtil.Answer(window.recordButton.PerformClick, (Func<Form, DialogResult>)(record =>
            {
                // The reminder form opens from inside the record dialog, so its answer is nested
                // in the outer one.
                TestUtil.Answer(((RecordDialog)record).reminderButton.PerformClick, (Func<Form, DialogResult>)(reminders =>
                {
                    Find<TextBox>(reminders, "dayText").Text = "ten";
                    // Add raises a message box for the bad day, which is answered OK.
                    TestUtil.Answer(Find<Button>(reminders, "addButton").PerformClick, DialogResult.OK);
                    return DialogResult.Cancel;
                }));
                return DialogResult.Cancel;
            }));
            // Answered keeps one text per answered box; the last is the number error with its
            // button.
            Assert.Equal("Invalid Number: Please enter a valid number. OK", TestUtil.Answered.Last());
            Assert.Empty(female.AgeReminders);
            // A rejected reminder logs no user action, so there is nothing to undo.
            Assert.Null(window.ActionLogs.GetLastUserAction());
            window.Dispose();
        }

        [Fact]
        public void InjectAddsARecordAndItsColourIcon()
        {
            Mouse2 mouse = NewMouse("M1", Gender.Male, 80);
            Window window = Colony(new Animal[] { mouse }, mouse);
            TestUtil.Answer(window.injectionButton.PerformClick, (Func<Form, DialogResult>)(f =>
            {
                Find<TextBox>(f, "nameText").Text = "Tamoxifen";
                Find<ComboBox>(f, "colorCombo").SelectedItem = "Green";
                // The form's own ok button is clicked so its handler runs; the returned OK then
                // answers ShowDialog.
                Find<Button>(f, "ok").PerformClick();
                return DialogResult.OK;
            }));
            Assert.Equal("Tamoxifen", mouse.injectionRecords.Single().name);
            // The colour is stored per injection name, not per record.
            Assert.Equal("Green", window.Data.injectionColors.Get("Tamoxifen"));
            // An injection given today shows as "0 day ago".
            Assert.Contains("Tamoxifen 0 day ago", Tips(Panel(window, mouse)));
            Undo(window);
            Assert.Empty(mouse.injectionRecords);
            Redo(window);
            Assert.Single(mouse.injectionRecords);
            window.Dispose();
        }

        [Fact]
        public void SeveralCageIconsShowANotificationButtonThatOpensTheIconWindow()
        {
            List<Animal> animals = new List<Animal> { NewMouse("M1", Gender.Male, 80), NewMouse("F1", Gender.Female, 80) };
            // Four 30-day-old females plus M1 and F1 bring the cage to six mice before the litter
            // is added.
            for (int i = 0; i < 4; i++)
                animals.Add(NewMouse("Y" + i, Gender.Female, 30));
            // A 21-day-old litter is due for weaning today.
            animals.Add(new PupLitter(DateTime.Today.AddDays(-21), Fur.Black, "", null, null, 3, "P"));
            Window window = Colony(animals.ToArray());
            NotificationButton button = window.State.CagePanels[0].Controls.OfType<NotificationButton>().Single();
            // The button shows the number of cage icons, three here, matching the three tips
            // asserted below.
            Assert.Equal("3", button.Text);
            button.PerformClick();
            // The icon window is not modal, so it is found among the open forms.
            IconWindow icons = Application.OpenForms.OfType<IconWindow>().Single();
            Assert.Equal(new[] { "Weanling on " + DateTime.Today.ToShortDateString(), "Overcrowded", "Breeding cage" }, Tips(icons));
            icons.Close();
            button.PerformClick();
            // After Close, a second click shows the same IconWindow instance again, so the button
            // reuses it.
            Assert.True(icons.Visible);
            icons.Dispose();
            window.Dispose();
        }
    }
}
