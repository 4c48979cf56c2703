/*
 * Drives the sacrifice workflow and the sacrificed-mice list through the real window, using
 * TestUtil to click panels, call private handlers and answer modal dialogs. Each test builds a
 * fresh colony with NewColony and selects an animal with Select. It then either answers the
 * SacrificeDialog with Sacrifice or works inside the list or search form via InForm. Dialog
 * answers are registered before the call that opens the dialog, because a modal dialog blocks that
 * call until it is answered. The tests check the data, the panels and undo/redo, and each one ends
 * by disposing its window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using MouseJ.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.Windows.Dialogs;
using Xunit;

namespace MouseJ.Tests
{
    public class SacrificeTests
    {
        /// <summary>
        /// Birth date given to every animal the helpers create, so mice built here differ only in
        /// the fields a test sets apart.
        /// </summary>
        static readonly DateTime Born = new DateTime(2024, 1, 10);

        /// <summary>
        /// Mouseline P: cage C1 with father F1, female M1 (ko) and a litter of 3; cage C2 with M2 (ko).
        /// </summary>
        static Window NewColony()
        {
            Window window = TestUtil.NewWindow();
            Cage c1 = new Cage("C1", "P", "");
            Cage c2 = new Cage("C2", "P", "");
            window.Data.AddCage(c1);
            window.Data.AddCage(c2);
            // F1 has no parents; M1 names F1 as father, which lets the tests check that parent
            // links survive a sacrifice.
            Mouse2 father = new Mouse2("F1", Gender.Male, Born, "P", "wt", "C1", Fur.Black, null, null, "", false);
            Mouse2 m1 = new Mouse2("M1", Gender.Female, Born, "P", "ko", "C1", Fur.Black, father, null, "", false);
            c1.AddAnimal(father);
            c1.AddAnimal(m1);
            // A litter of 3 with F1 and M1 as parents; the context-menu test expects one
            // sacrificed record per pup from this count.
            c1.AddAnimal(new PupLitter(Born, Fur.Agouti, "C1", father, m1, 3, "P"));
            c2.AddAnimal(new Mouse2("M2", Gender.Male, Born, "P", "ko", "C2", Fur.Black, null, null, "", false));
            // Called after every animal is added, so the cage and mouse panels that Select
            // searches include the whole colony.
            window.ShowData();
            return window;
        }

        static Cage CageOf(Window window, string id)
        {
            // Searches the cages of all projects in project order and returns the first match, so
            // when two mouselines share a cage id the earlier project's cage is returned.
            return window.Data.projects.SelectMany(p => p.cages).First(c => c.id == id);
        }

        static MousePanel Select(Window window, string cageId, Func<Animal, bool> which, MouseButtons button = MouseButtons.Left)
        {
            // The cage panel is clicked first, then the first mouse panel whose animal passes the
            // predicate is clicked with the given button; a right click also opens the window's
            // context menu.
            CagePanel cage = window.State.CagePanels.First(p => p.Cage.id == cageId);
            TestUtil.Click(cage);
            MousePanel panel = window.State.MousePanels.First(p => which(p.Animal));
            TestUtil.Click(panel, button);
            return panel;
        }

        /// <summary>
        /// Answers a message box with OK after noting its text (Mono's box draws the text itself).
        /// </summary>
        static Func<Form, DialogResult> Note(List<string> said)
        {
            return box =>
            {
                // The text is read by reflection from a non-public field; if the box type has no
                // such field, GetField returns null and this line throws, failing the test.
                said.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                return DialogResult.OK;
            };
        }

        /// <summary>
        /// Fills the dialog with 2 March 2024 and the given reason and accepts it; the tests assert
        /// against that fixed date.
        /// </summary>
        static Func<Form, DialogResult> Sacrifice(string reason)
        {
            return form =>
            {
                SacrificeDialog dialog = (SacrificeDialog)form;
                dialog.datePicker.Value = new DateTime(2024, 3, 2);
                dialog.reasonText.Text = reason;
                return DialogResult.OK;
            };
        }

        static void Undo(Window window, string action = "undo")
        {
            // Builds the private handler name, so the default calls undoMenuItem_Click and "redo"
            // calls redoMenuItem_Click.
            TestUtil.Call(window, action + "MenuItem_Click", null, EventArgs.Empty);
        }

        static void Key(Control control, Keys keys)
        {
            // Calls the control's protected OnKeyDown directly, so the key reaches only that
            // control's own handler and skips the message loop.
            TestUtil.Call(control, "OnKeyDown", new KeyEventArgs(keys));
        }

        /// <summary>
        /// Opens a form from the menu item handler and acts on it while it is shown; then closes it.
        /// </summary>
        static void InForm(Window window, string handler, Action<Form> act)
        {
            // Exceptions thrown by the action, including failed assertions, are kept here instead
            // of escaping the dialog callback, so the form is still answered with Cancel and
            // closes.
            Exception error = null;
            TestUtil.Answer(() => TestUtil.Call(window, handler, null, EventArgs.Empty), (Func<Form, DialogResult>)(form =>
            {
                try { act(form); }
                catch (Exception e) { error = e; }
                return DialogResult.Cancel;
            }));
            // The stored exception is rethrown after the form has closed; ExceptionDispatchInfo
            // keeps its original stack trace.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static DataGridView Grid(Form form)
        {
            return (DataGridView)form.Controls["sacGrid"];
        }

        static SacrificedMouse2 AddSacrificed(Window window, string id, string project, string cage, DateTime date)
        {
            // Puts a male wt record with reason "old" straight into the list without any dialog,
            // so the record exists before the test's first step.
            SacrificedMouse2 sac = new SacrificedMouse2(new Mouse2(id, Gender.Male, Born, project, "wt", cage, Fur.Black, null, null, "", false), date, "old");
            window.Data.SacrificedMice2.Add(sac);
            return sac;
        }

        [Fact]
        public void SacrificeMovesTheSelectedMouseToTheListKeepingItsParents()
        {
            Window window = NewColony();
            Cage c1 = CageOf(window, "C1");
            Mouse2 m1 = (Mouse2)Select(window, "C1", a => a is Mouse2 m && m.id == "M1").Animal;
            // The position is kept so that undo can be checked to put M1 back at the same index,
            // not at the end.
            int index = c1.Mice.IndexOf(m1);
            TestUtil.Answer(() => window.sacButton.PerformClick(), Sacrifice("tumor"));
            SacrificedMouse2 sac = Assert.Single(window.Data.SacrificedMice2);
            Assert.Equal("M1", sac.id);
            Assert.Equal(new DateTime(2024, 3, 2), sac.SacDate);
            Assert.Equal("tumor", sac.SacReason);
            Assert.Same(m1.father, sac.father);
            Assert.Equal("C1", sac.cageNum);
            Assert.DoesNotContain(m1, c1.Mice);
            Assert.DoesNotContain(window.State.MousePanels, p => p.Animal == m1);
            // The sacrifice must be logged as a single user action holding exactly one entry whose
            // second item is null.
            Assert.Equal(1, window.ActionLogs.GetLastUserAction().LogTupleList.Count(t => t.Item2 == null));

            Undo(window);
            Assert.Equal(index, c1.Mice.IndexOf(m1));
            Assert.Empty(window.Data.SacrificedMice2);
            // Redo must bring back the same record object that the sacrifice created, not an equal
            // copy.
            Undo(window, "redo");
            Assert.DoesNotContain(m1, c1.Mice);
            Assert.Same(sac, Assert.Single(window.Data.SacrificedMice2));
            window.Dispose();
        }

        [Fact]
        public void SacrificeTakesTheChosenOfTwoLookAlikeMice()
        {
            Window window = NewColony();
            Cage c2 = CageOf(window, "C2");
            Animal first = c2.Mice[0];
            // This mouse matches M2 in id, gender, birth, line, genotype and cage and differs only
            // in its notes, so the sacrifice must remove the selected instance by reference.
            Mouse2 second = new Mouse2("M2", Gender.Male, Born, "P", "ko", "C2", Fur.Black, null, null, "second", false);
            c2.AddAnimal(second);
            Select(window, "C2", a => a == second);
            TestUtil.Answer(() => window.sacButton.PerformClick(), Sacrifice("cull"));
            Assert.Same(first, Assert.Single(c2.Mice));
            // Undo has to restore both mice in their original order, with the untouched one first.
            Undo(window);
            Assert.Same(first, c2.Mice[0]);
            Assert.Same(second, c2.Mice[1]);
            window.Dispose();
        }

        [Fact]
        public void SacrificingALitterFromTheContextMenuGivesOneMousePerPup()
        {
            Window window = NewColony();
            Cage c1 = CageOf(window, "C1");
            // A right click selects the litter and opens the context menu; the menu item is then
            // found by its text.
            PupLitter pups = (PupLitter)Select(window, "C1", a => a is PupLitter, MouseButtons.Right).Animal;
            ToolStripItem item = window.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Sacrifice");
            TestUtil.Answer(() => item.PerformClick(), Sacrifice("cull"));
            // The litter's count of 3 becomes three records, each with unknown gender and the
            // litter's mother.
            Assert.Equal(3, window.Data.SacrificedMice2.Count);
            Assert.All(window.Data.SacrificedMice2, s =>
            {
                Assert.Equal(Gender.Unknown, s.gender);
                Assert.Same(pups.mother, s.mother);
                Assert.Equal("cull", s.SacReason);
            });
            Assert.DoesNotContain(pups, c1.Mice);

            // Undo puts back the litter object itself and removes all three records together.
            Undo(window);
            Assert.Contains(pups, c1.Mice);
            Assert.Empty(window.Data.SacrificedMice2);
            window.Dispose();
        }

        [Fact]
        public void RestoringARowRecreatesItsMouselineAndCageAndCtrlZUndoesItInTheWindowToo()
        {
            Window window = NewColony();
            // Neither project Q nor cage C8 exists in the colony, so restoring this record has to
            // create both.
            AddSacrificed(window, "S1", "Q", "C8", new DateTime(2024, 5, 5));
            // The checks inside the form only set these flags, and the flags are asserted after
            // the form has closed.
            bool restored = false, undone = false, redone = false;
            InForm(window, "sacListMenuItem_Click", form =>
            {
                DataGridView grid = Grid(form);
                grid.Rows[0].Selected = true;
                ((Button)form.Controls["restoreButton"]).PerformClick();
                // After the restore, S1 must be the only mouse in the new cage C8, project Q must
                // exist, the list and grid must be empty, and S1 must be the selected mouse.
                restored = CageOf(window, "C8").Mice.Cast<Mouse2>().Single().id == "S1" && window.Data.GetProject("Q") != null
                    && window.Data.SacrificedMice2.Count == 0 && grid.Rows.Count == 0
                    && ((Mouse2)window.State.SelectedMice.Single().Animal).id == "S1";
                // Ctrl+Z pressed in the list's grid must also undo the restore in the main window:
                // Q goes away, the record and its row come back, and the C8 panel is dropped.
                Key(grid, Keys.Control | Keys.Z);
                undone = window.Data.GetProject("Q") == null && window.Data.SacrificedMice2.Count == 1 && grid.Rows.Count == 1
                    && window.State.CagePanels.All(p => p.Cage.id != "C8");
                // Ctrl+Y in the grid redoes the restore, bringing back the C8 cage, its mouse and
                // its panel.
                Key(grid, Keys.Control | Keys.Y);
                redone = CageOf(window, "C8").Mice.Count == 1 && window.Data.SacrificedMice2.Count == 0
                    && window.State.CagePanels.Any(p => p.Cage.id == "C8");
            });
            Assert.True(restored);
            Assert.True(undone);
            Assert.True(redone);
            window.Dispose();
        }

        [Fact]
        public void AMouseRestoredToACageIdThatAnotherMouselineAlsoHasIsSelectedAndSacrificedFromItsOwnCage()
        {
            Window window = NewColony();
            // Project P already has a cage C1 holding F1, M1 and the litter, and S1 is restored
            // into a new C1 under Q.
            AddSacrificed(window, "S1", "Q", "C1", new DateTime(2024, 5, 5));
            InForm(window, "sacListMenuItem_Click", form =>
            {
                Grid(form).Rows[0].Selected = true;
                ((Button)form.Controls["restoreButton"]).PerformClick();
            });
            // The restore leaves S1 selected, so the sacrifice button must take it from Q's C1;
            // P's C1 keeps all 3 of its animals.
            TestUtil.Answer(() => window.sacButton.PerformClick(), Sacrifice("cull"));
            Assert.Empty(window.Data.GetProject("Q").cages.Single().Mice);
            Assert.Equal(3, CageOf(window, "C1").Mice.Count);
            window.Dispose();
        }

        [Fact]
        public void ADateCellIsEditedWithADatePicker()
        {
            Window window = NewColony();
            SacrificedMouse2 sac = AddSacrificed(window, "S1", "P", "C1", new DateTime(2024, 5, 5));
            Control editor = null;
            InForm(window, "sacListMenuItem_Click", form =>
            {
                DataGridView grid = Grid(form);
                // Starting an edit on a date cell must give a focused CalendarEditingControl, a
                // DateTimePicker whose value is written to the record when the edit ends.
                grid.CurrentCell = grid.Rows[0].Cells["sacDate"];
                grid.BeginEdit(true);
                editor = grid.EditingControl;
                Assert.True(editor.Focused);
                ((DateTimePicker)grid.EditingControl).Value = new DateTime(2024, 6, 7);
                grid.EndEdit();
            });
            Assert.IsType<CalendarEditingControl>(editor);
            Assert.Equal(new DateTime(2024, 6, 7), sac.SacDate);
            // The date edit is undone from the main window's menu, not from the list form.
            Undo(window);
            Assert.Equal(new DateTime(2024, 5, 5), sac.SacDate);
            window.Dispose();
        }

        [Fact]
        public void CtrlZThenCtrlYInTheListRestoresAnEditAndAnEditThatChangesNothingKeepsTheRedo()
        {
            Window window = NewColony();
            SacrificedMouse2 sac = AddSacrificed(window, "S1", "P", "C1", new DateTime(2024, 5, 5));
            string[] reasons = new string[2];
            InForm(window, "sacListMenuItem_Click", form =>
            {
                DataGridView grid = Grid(form);
                grid.CurrentCell = grid.Rows[0].Cells["sacReason"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "study end X";
                grid.EndEdit();
                // Real keys: Mono also sees Z and Y come up, after Ctrl.
                grid.Focus();
                // Real keystrokes are sent with xdotool, 300 ms apart, to the focused grid, so
                // undo and then redo of the reason edit go through actual key input.
                Process xdo = Process.Start("xdotool", "key --delay 300 ctrl+z ctrl+y");
                Assert.True(TestUtil.WaitFor(() => xdo.HasExited));
                // The condition is never true, so this only waits 500 ms for the key events to be
                // handled; its result is ignored.
                TestUtil.WaitFor(() => false, 500);
                reasons[0] = sac.SacReason;
                // Ctrl+Z undoes the reason edit; the date edit that follows changes nothing and
                // must not clear the redo, so Ctrl+Y restores the reason again.
                Key(grid, Keys.Control | Keys.Z);
                grid.CurrentCell = grid.Rows[0].Cells["sacDate"];
                grid.BeginEdit(true);
                grid.EndEdit();
                Key(grid, Keys.Control | Keys.Y);
                reasons[1] = sac.SacReason;
            });
            Assert.Equal(new[] { "study end X", "study end X" }, reasons);
            window.Dispose();
        }

        [Fact]
        public void TheDeleteKeyRemovesTheSelectedRecords()
        {
            Window window = NewColony();
            AddSacrificed(window, "S1", "P", "C1", new DateTime(2024, 5, 5));
            SacrificedMouse2 s2 = AddSacrificed(window, "S2", "P", "C1", new DateTime(2024, 5, 6));
            AddSacrificed(window, "S3", "P", "C1", new DateTime(2024, 5, 7));
            int rows = -1;
            InForm(window, "sacListMenuItem_Click", form =>
            {
                DataGridView grid = Grid(form);
                grid.CurrentCell = grid.Rows[0].Cells["id"];
                // Rows 0 and 2 (S1 and S3) are selected, so Delete removes both and only S2 stays.
                grid.Rows[0].Selected = true;
                grid.Rows[2].Selected = true;
                Key(grid, Keys.Delete);
                rows = grid.Rows.Count;
            });
            Assert.Equal(1, rows);
            Assert.Same(s2, Assert.Single(window.Data.SacrificedMice2));
            // The deletion is undone from the main window's menu.
            Undo(window);
            Assert.Equal(2, window.Data.SacrificedMice2.Count);
            window.Dispose();
        }

        [Fact]
        public void CleanUpRemovesTheRecordsBeforeTheDate()
        {
            Window window = NewColony();
            AddSacrificed(window, "S1", "P", "C1", new DateTime(2020, 5, 5));
            SacrificedMouse2 kept = AddSacrificed(window, "S2", "P", "C1", new DateTime(2024, 5, 6));
            InForm(window, "sacListMenuItem_Click", form =>
            {
                ((DateTimePicker)form.Controls["cleanUpDatePicker"]).Value = new DateTime(2024, 1, 1);
                TestUtil.Answer(() => TestUtil.Call(form, "cleanUpButton_Click", null, EventArgs.Empty), DialogResult.Yes);
            });
            Assert.Same(kept, Assert.Single(window.Data.SacrificedMice2));
            window.Dispose();
        }

        [Fact]
        public void TheFatherLinkOpensTheFathersDetails()
        {
            Window window = NewColony();
            Select(window, "C1", a => a is Mouse2 m && m.id == "M1");
            // Sacrificing M1 gives the list one row whose father is F1.
            TestUtil.Answer(() => window.sacButton.PerformClick(), Sacrifice("tumor"));
            string[] titles = null;
            InForm(window, "sacListMenuItem_Click", form =>
            {
                // Simulates a click on the father cell of row 0 by calling the grid handler
                // directly; this must open a detail form titled with F1's id.
                TestUtil.Call(form, "sacGrid_CellContentClick", Grid(form), new DataGridViewCellEventArgs(Grid(form).Columns["father"].Index, 0));
                titles = Application.OpenForms.OfType<MouseDetailForm>().Select(f => f.Text).ToArray();
            });
            Assert.Equal(new[] { "Mouse F1" }, titles);
            // The detail forms stay open after the list form closes, so they are disposed here.
            Application.OpenForms.OfType<MouseDetailForm>().ToList().ForEach(f => f.Dispose());
            window.Dispose();
        }

        [Fact]
        public void EachSearchSelectsTheNextMatchThenTheEndIsSaid()
        {
            Window window = NewColony();
            string[] seen = new string[3];
            List<string> said = new List<string>();
            InForm(window, "searchMenuItem_Click", form =>
            {
                Control text = form.Controls.Find("searchText", true)[0];
                // The first search, with no filter changed, matches every animal.
                for (int i = 0; i < 3; i++)
                {
                    // Each Enter selects the next match; after the first search the filter becomes
                    // "ko", which leaves M1 and then M2 as the next matches.
                    Key(text, Keys.Enter);
                    // Exactly one cage and one mouse must be selected after each search, recorded
                    // as cage/mouse.
                    seen[i] = window.State.SelectedCages.Single().Cage.id + "/" + ((Mouse2)window.State.SelectedMice.Single().Animal).id;
                    if (i == 0)
                        text.Text = "ko";
                }
                // A fourth Enter finds no further match and shows a message box, whose text Note
                // records.
                TestUtil.Answer(() => Key(text, Keys.Enter), Note(said));
            });
            Assert.Equal(new[] { "C1/F1", "C1/M1", "C2/M2" }, seen);
            Assert.Equal(new[] { "End of search results." }, said);
            window.Dispose();
        }

        [Fact]
        public void ASearchWithoutMatchesSaysSoAndKeepsTheSelection()
        {
            Window window = NewColony();
            // The predicate accepts anything, so the first panel in C2, holding M2, is selected.
            MousePanel selected = Select(window, "C2", a => true);
            List<string> said = new List<string>();
            InForm(window, "searchMenuItem_Click", form =>
            {
                form.Controls.Find("searchText", true)[0].Text = "zzz";
                // The search button handler is called directly; with no match it must leave the
                // earlier cage and mouse selection in place.
                TestUtil.Answer(() => TestUtil.Call(form, "searchButton_Click", null, EventArgs.Empty), Note(said));
            });
            Assert.Equal(new[] { "No results found." }, said);
            Assert.Same(selected, window.State.SelectedMice.Single());
            Assert.Equal("C2", window.State.SelectedCages.Single().Cage.id);
            window.Dispose();
        }

        [Fact]
        public void HelpOpensTheHelpForm()
        {
            Window window = NewColony();
            TestUtil.Answer(() => window.helpMenuItem.PerformClick(), DialogResult.OK);
            // The recorded text of the last answered dialog must begin with "Help:".
            Assert.StartsWith("Help:", TestUtil.Answered.Last());
            window.Dispose();
        }
    }
}
