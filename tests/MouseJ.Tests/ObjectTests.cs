/*
 * Tests the window's jobs that add, edit and delete mice, cages and mouselines. Each test builds a
 * small colony with Colony, selects panels by clicking them, and answers the form or message box a
 * button opens through TestUtil.Answer. A form is filled inside the callback that Fill builds.
 * Results are checked on the data and on the window's panels and labels. Most changes are then
 * undone and redone through the window's menu handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Forms;
using MouseJ.NewObjectButton;
using MouseJ.NewObjectForm;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using Xunit;

namespace MouseJ.Tests
{
    /// <summary>
    /// Adding, editing and deleting mice, cages and mouselines, and undoing it.
    /// </summary>
    public class ObjectTests
    {
        /// <summary>
        /// Mouseline A with cage 1 (male M1, female F1) and mouseline B with cage 2.
        /// </summary>
        private static Window Colony()
        {
            Window window = TestUtil.NewWindow();
            Cage cage = new Cage("1", "A", "");
            // No mouseline is added beforehand; tests later find A and B, so the data's AddCage
            // creates them.
            window.Data.AddCage(cage);
            // M1 is added before F1, so it comes first in the cage's Mice list.
            cage.AddAnimal(new Mouse2("M1", Gender.Male, DateTime.Today.AddDays(-60), "A", "wt", "1", Fur.Black, null, null, "", false));
            cage.AddAnimal(new Mouse2("F1", Gender.Female, DateTime.Today.AddDays(-50), "A", "wt", "1", Fur.Black, null, null, "", false));
            window.Data.AddCage(new Cage("2", "B", ""));
            window.ShowData();
            return window;
        }

        private static Cage SelectCage(Window window, string id)
        {
            CagePanel panel = window.State.CagePanels.First(cp => cp.Cage.id == id);
            // Tests select the cage before its mice, then look the mice up in State.MousePanels.
            TestUtil.Click(panel);
            return panel.Cage;
        }

        private static Mouse2 SelectMouse(Window window, string id)
        {
            // The as cast skips animals that are not Mouse2, such as a PupLitter, instead of
            // throwing.
            MousePanel panel = window.State.MousePanels.First(mp => (mp.Animal as Mouse2)?.id == id);
            TestUtil.Click(panel);
            return (Mouse2)panel.Animal;
        }

        /// <summary>
        /// The shown form is cast to T, so a form of another type throws; the test fills or checks
        /// its fields, and OK is returned to accept it.
        /// </summary>
        private static Func<Form, DialogResult> Fill<T>(Action<T> fill) where T : Form
        {
            return form =>
            {
                fill((T)form);
                return DialogResult.OK;
            };
        }

        private static void Undo(Window window)
        {
            TestUtil.Call(window, "undoMenuItem_Click", null, EventArgs.Empty);
        }

        private static void Redo(Window window)
        {
            TestUtil.Call(window, "redoMenuItem_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Every cage of the colony has exactly one panel.
        /// </summary>
        private static void AssertPanelsMatch(Window window)
        {
            // Both sides are sorted by id so order does not matter; a cage without a panel, or
            // with two, makes the sequences differ.
            Assert.Equal(window.Data.projects.SelectMany(p => p.cages).OrderBy(c => c.id),
                window.State.CagePanels.Select(cp => cp.Cage).OrderBy(c => c.id));
        }

        [Fact]
        public void NewMouseButtonAddsAMouseToItsCage()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            Mouse2 father = cage.Mice.OfType<Mouse2>().First(m => m.id == "M1");
            // Single throws unless Panel1 holds exactly one NewMouseButton.
            NewMouseButton button = window.mouseContainer.Panel1.Controls.OfType<NewMouseButton>().Single();
            TestUtil.Answer(() => button.PerformClick(), Fill<MouseForm>(form =>
            {
                form.idText.Text = "M2";
                // The gender combo's index is the Gender enum value.
                form.genderCombo.SelectedIndex = (int)Gender.Male;
                form.genotypeText.Text = "ko";
                // Index 1 picks M1 as father, as the assert below confirms; the mother combo is
                // left alone, so mother stays null.
                form.fatherCombo.SelectedIndex = 1;
            }));

            Mouse2 mouse = cage.Mice.OfType<Mouse2>().Single(m => m.id == "M2");
            Assert.Equal(Gender.Male, mouse.gender);
            Assert.Same(father, mouse.father);
            Assert.Null(mouse.mother);
            // The new mouse takes the cage number and mouseline of the selected cage and becomes
            // the selected mouse.
            Assert.Equal("1", mouse.cageNum);
            Assert.Equal("A", mouse.project);
            Assert.Same(mouse, window.State.GetFirstSelectedMouse().Animal);
            Undo(window);
            Assert.DoesNotContain(mouse, cage.Mice);
            Redo(window);
            Assert.Contains(mouse, cage.Mice);
            window.Dispose();
        }

        [Fact]
        public void NewMouseButtonAddsALitter()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            NewMouseButton button = window.mouseContainer.Panel1.Controls.OfType<NewMouseButton>().Single();
            TestUtil.Answer(() => button.PerformClick(), Fill<MouseForm>(form =>
            {
                // Choosing litter disables the id box but keeps the notes box.
                form.litterRadio.Checked = true;
                Assert.False(form.idText.Enabled);
                Assert.True(form.notesText.Enabled);
                form.countUpDown.Value = 6;
                form.motherCombo.SelectedIndex = 1;
                form.notesText.Text = "pups";
            }));

            PupLitter litter = cage.Mice.OfType<PupLitter>().Single();
            Assert.Equal(6, litter.count);
            Assert.Equal("F1", litter.mother.id);
            Assert.Equal("1", litter.cageNum);
            // The two mice plus one litter give three mouse panels.
            Assert.Equal(3, window.State.MousePanels.Count);
            Assert.Equal("pups", window.notesLabel.Text);
            // The new litter is the selected animal, so editing opens a MouseForm already showing
            // its notes.
            TestUtil.Answer(() => window.editMouseButton_Click(null, EventArgs.Empty), Fill<MouseForm>(form =>
            {
                Assert.Equal("pups", form.notesText.Text);
                form.notesText.Text = "fostered";
            }));
            Assert.Equal("fostered", litter.notes);
            window.Dispose();
        }

        [Fact]
        public void EditMouseChangesTheSelectedMouse()
        {
            Window window = Colony();
            SelectCage(window, "1");
            Mouse2 mouse = SelectMouse(window, "M1");
            TestUtil.Answer(() => window.editMouseButton_Click(null, EventArgs.Empty), Fill<MouseForm>(form =>
            {
                Assert.Equal("M1", form.idText.Text);
                // An existing mouse has its litter option disabled.
                Assert.False(form.litterRadio.Enabled);
                form.genotypeText.Text = "ko";
                form.furCombo.SelectedIndex = (int)Fur.Agouti;
            }));

            Assert.Equal("ko", mouse.genotype);
            Assert.Equal(Fur.Agouti, mouse.fur);
            // The window's genotype label follows the edit.
            Assert.Equal("ko", window.genotypeLabel.Text);
            Undo(window);
            Assert.Equal("wt", mouse.genotype);
            Redo(window);
            Assert.Equal("ko", mouse.genotype);
            window.Dispose();
        }

        [Fact]
        public void EditCageMovesItToAnotherMouseline()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            TestUtil.Answer(() => window.editCageButton_Click(null, EventArgs.Empty), Fill<CageForm>(form =>
            {
                // Typing B into the mouseline combo moves the cage to B.
                form.projectCombo.Text = "B";
                form.notesText.Text = "moved";
            }));

            Assert.Empty(window.Data.GetProject("A").cages);
            Assert.Contains(cage, window.Data.GetProject("B").cages);
            // Each mouse of the cage takes B as its mouseline.
            Assert.All(cage.Mice, m => Assert.Equal("B", m.project));
            Assert.Equal("moved", window.cageNotesLabel.Text);
            AssertPanelsMatch(window);
            Undo(window);
            Assert.Equal(new[] { cage }, window.Data.GetProject("A").cages);
            // Undo restores the notes as well as the mouseline.
            Assert.Equal("", cage.notes);
            Assert.All(cage.Mice, m => Assert.Equal("A", m.project));
            Redo(window);
            Assert.Contains(cage, window.Data.GetProject("B").cages);
            window.Dispose();
        }

        [Fact]
        public void EditCageShowsTheNewIdOnItsPanel()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            TestUtil.Answer(() => window.editCageButton_Click(null, EventArgs.Empty), Fill<CageForm>(form => form.idText.Text = "1x"));
            Assert.Equal("1x", window.State.CagePanels.Single(cp => cp.Cage == cage).Controls.OfType<PanelLabel>().Single().label.Text);
            window.Dispose();
        }

        [Fact]
        public void EditCageToANewMouselineMakesItAndKeepsIdsUnique()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            TestUtil.Answer(() => window.editCageButton_Click(null, EventArgs.Empty), Fill<CageForm>(form =>
            {
                // Id 2 is already used by cage 2 in B, so the cage becomes 2 (1); C does not exist
                // yet, so it is created.
                form.idText.Text = "2";
                form.projectCombo.Text = "C";
            }));

            Assert.Equal(new[] { cage }, window.Data.GetProject("C").cages);
            Assert.Equal("2 (1)", cage.id);
            // The mice take the renamed cage number too.
            Assert.All(cage.Mice, m => Assert.Equal("2 (1)", m.cageNum));
            AssertPanelsMatch(window);
            Undo(window);
            // Undo removes C again and gives the cage back its id.
            Assert.False(window.Data.ExistsProject("C"));
            Assert.Equal("1", cage.id);
            Assert.Contains(cage, window.Data.GetProject("A").cages);
            Redo(window);
            Assert.Equal(new[] { cage }, window.Data.GetProject("C").cages);
            window.Dispose();
        }

        [Fact]
        public void DeleteMouseRemovesItAndUndoPutsItBack()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            Mouse2 mouse = SelectMouse(window, "F1");
            // The index is kept to check that Undo puts F1 back at its old place.
            int index = cage.Mice.IndexOf(mouse);
            TestUtil.Answer(() => window.deleteMouseButton_Click(null, EventArgs.Empty), DialogResult.Yes);

            Assert.DoesNotContain(mouse, cage.Mice);
            // Only M1's panel remains.
            Assert.Single(window.State.MousePanels);
            Undo(window);
            Assert.Equal(index, cage.Mice.IndexOf(mouse));
            Redo(window);
            Assert.DoesNotContain(mouse, cage.Mice);
            window.Dispose();
        }

        [Fact]
        public void DeleteCageAsksFirstAndUndoPutsItBack()
        {
            Window window = Colony();
            Cage cage = SelectCage(window, "1");
            // Answering No keeps the cage and logs no user action.
            TestUtil.Answer(() => window.deleteCageButton_Click(null, EventArgs.Empty), DialogResult.No);
            Assert.Contains(cage, window.Data.GetProject("A").cages);
            Assert.Null(window.ActionLogs.GetLastUserAction());

            TestUtil.Answer(() => window.deleteCageButton_Click(null, EventArgs.Empty), DialogResult.Yes);
            Assert.Empty(window.Data.GetProject("A").cages);
            AssertPanelsMatch(window);
            Undo(window);
            Assert.Equal(new[] { cage }, window.Data.GetProject("A").cages);
            Redo(window);
            Assert.Empty(window.Data.GetProject("A").cages);
            window.Dispose();
        }

        [Fact]
        public void DeleteMouselineRemovesItAndUndoPutsItBack()
        {
            Window window = Colony();
            Project project = window.Data.GetProject("A");
            TestUtil.Click(window.State.ProjectPanels.First(pp => pp.project == project));
            // The delete handler is called by name and answered Yes.
            TestUtil.Answer(() => TestUtil.Call(window, "deleteProjectButton_Click", null, EventArgs.Empty), DialogResult.Yes);

            Assert.False(window.Data.ExistsProject("A"));
            Assert.DoesNotContain(window.State.ProjectPanels, pp => pp.project == project);
            Undo(window);
            // Undo puts A back first in the list, together with its one cage.
            Assert.Equal(0, window.Data.projects.IndexOf(project));
            Assert.Single(project.cages);
            Redo(window);
            Assert.False(window.Data.ExistsProject("A"));
            window.Dispose();
        }

        [Fact]
        public void WithNothingSelectedEachJobSaysSoAndChangesNothing()
        {
            Window window = Colony();
            // As the expected strings show, Answered records each box as its title, text and the
            // button pressed.
            TestUtil.Answer(() => window.editMouseButton_Click(null, EventArgs.Empty), DialogResult.OK);
            Assert.Equal("Edit Mouse: Please select a mouse. OK", TestUtil.Answered.Last());
            TestUtil.Answer(() => window.deleteMouseButton_Click(null, EventArgs.Empty), DialogResult.OK);
            Assert.Equal("Delete Mouse: Please select a mouse. OK", TestUtil.Answered.Last());
            TestUtil.Answer(() => window.editCageButton_Click(null, EventArgs.Empty), DialogResult.OK);
            Assert.Equal("Edit Cage: Please select a cage. OK", TestUtil.Answered.Last());
            TestUtil.Answer(() => window.deleteCageButton_Click(null, EventArgs.Empty), DialogResult.OK);
            Assert.Equal("Delete Cage: Please select a cage. OK", TestUtil.Answered.Last());
            // None of the four jobs logged an action or touched the mice.
            Assert.Null(window.ActionLogs.GetLastUserAction());
            Assert.Equal(2, window.Data.GetProject("A").cages[0].Mice.Count);
            window.Dispose();
        }

        [Fact]
        public void FatherLinkShowsTheFather()
        {
            Window window = Colony();
            Cage cage = window.Data.GetProject("A").cages[0];
            Mouse2 father = cage.Mice.OfType<Mouse2>().First(m => m.id == "M1");
            // K1 is added straight to the data, with M1 as father and no mother.
            cage.AddAnimal(new Mouse2("K1", Gender.Male, DateTime.Today.AddDays(-5), "A", "wt", "1", Fur.Black, father, null, "", false));
            SelectCage(window, "1");
            SelectMouse(window, "K1");
            // Only the link for the parent K1 has is enabled.
            Assert.True(window.fatherLink.Enabled);
            Assert.False(window.motherLink.Enabled);

            // The link handler opens one MouseDetailForm, titled with M1's id.
            TestUtil.Call(window, "fatherLink_LinkClicked", window.fatherLink, null);
            MouseDetailForm detail = Application.OpenForms.OfType<MouseDetailForm>().Single();
            Assert.Equal("Mouse M1", detail.Text);
            detail.Dispose();
            window.Dispose();
        }
    }
}
