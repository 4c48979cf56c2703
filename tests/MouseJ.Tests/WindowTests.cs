/*
 * Drives the main window the way a user would and checks the colony data, panels, labels and title
 * that result. Clicks and key presses go through PerformClick or through TestUtil.Call on the
 * private handlers, and modal boxes are answered by TestUtil.Answer, which also logs their text in
 * TestUtil.Answered. Tests that need a filled colony write SerializerTests.Colony to a temporary
 * XML file and open it in a fresh window; each test disposes its window and deletes the files it
 * wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using Xunit;

namespace MouseJ.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Returns a shown window that has opened the sample colony, and hands back the file path
        /// so the caller can delete it.
        /// </summary>
        private static Window OpenColony(out string file)
        {
            file = TestUtil.TempFile(".xml");
            Window saver = new Window();
            // A separate window only serializes the colony; its file is closed and the window
            // disposed before the window under test opens the file.
            saver.Serializer.Serialize(SerializerTests.Colony(), file, saver.State);
            saver.Serializer.CloseCurrentFile();
            saver.Dispose();
            Window window = TestUtil.NewWindow();
            window.Open(file);
            return window;
        }

        /// <summary>
        /// Puts the panel's label into edit mode, types the text and commits it by passing Return
        /// to the text box's key handler with a null sender.
        /// </summary>
        private static void Rename(SelectablePanel panel, string text)
        {
            PanelLabel label = panel.Controls.OfType<PanelLabel>().Single();
            label.SetEditable(true);
            label.Controls.OfType<TextBox>().Single().Text = text;
            TestUtil.Call(label, "textbox_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Clicks the menu item that the shortcut Ctrl+key stands for.
        /// </summary>
        private static void Shortcut(Window window, Keys key)
        {
            // Looks only one level down, at the items of each top menu; Single throws if no item,
            // or more than one, has that shortcut.
            window.menuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.ShortcutKeys == (Keys.Control | key)).PerformClick();
        }

        /// <summary>
        /// Invokes a menu handler by name with a null sender, as its Click event would.
        /// </summary>
        private static void Menu(Window window, string handler)
        {
            TestUtil.Call(window, handler, null, EventArgs.Empty);
        }

        [Fact]
        public void StartsOnAnEmptyColonyWithTheNewMouselineButton()
        {
            Window window = TestUtil.NewWindow();
            // A new window is named colony1 and shows only the button that adds a mouseline.
            Assert.Equal("colony1 - MouseJ", window.Text);
            Assert.Empty(window.Data.projects);
            Assert.Contains(window.State.NewProjButton, window.cageContainer.Panel2.Controls.Cast<object>());
            window.Dispose();
        }

        [Fact]
        public void NewMouselineAndCageButtonsAddThemAndRenamingKeepsNamesUnique()
        {
            Window window = TestUtil.NewWindow();
            window.State.NewProjButton.PerformClick();
            // RespondsKeys is false straight after the click and true again once the renames are
            // committed.
            Assert.False(window.State.RespondsKeys);
            Rename(window.State.ProjectPanels.Single(), "A");
            window.State.NewProjButton.PerformClick();
            // The second mouseline still has the default name; renaming it to A yields A (1)
            // because A is taken.
            Rename(window.State.ProjectPanels.Single(p => p.project.id == "New Mouseline"), "A");
            Assert.Equal(new[] { "A", "A (1)" }, window.Data.projects.Select(p => p.id));

            window.State.NewCageButtons[0].PerformClick();
            window.State.NewCageButtons[0].PerformClick();
            Assert.Equal(new[] { "New Cage", "New Cage (1)" }, window.Data.projects[0].cages.Select(c => c.id));
            // Renaming the second cage to the first cage's name leaves it with the suffixed name.
            Rename(window.State.CagePanels[1], "New Cage");
            Assert.Equal("New Cage (1)", window.Data.projects[0].cages[1].id);
            Assert.True(window.State.RespondsKeys);
            // The (*) in the title marks unsaved changes.
            Assert.Equal("colony1 (*) - MouseJ", window.Text);
            window.Dispose();
        }

        [Fact]
        public void UndoAndRedoPutBackAddedAndRenamedMouselinesAndCages()
        {
            Window window = TestUtil.NewWindow();
            window.State.NewProjButton.PerformClick();
            Rename(window.State.ProjectPanels.Single(), "A");
            window.State.NewCageButtons[0].PerformClick();
            Rename(window.State.CagePanels.Single(), "C1");

            // Four actions were recorded (add mouseline, rename, add cage, rename), and each undo
            // takes back the newest one.
            Menu(window, "undoMenuItem_Click");
            Assert.Equal("New Cage", window.Data.projects[0].cages[0].id);
            Menu(window, "undoMenuItem_Click");
            Assert.Empty(window.Data.projects[0].cages);
            Menu(window, "undoMenuItem_Click");
            Assert.Equal("New Mouseline", window.Data.projects[0].id);
            Menu(window, "undoMenuItem_Click");
            Assert.Empty(window.Data.projects);
            Assert.Empty(window.State.ProjectPanels);

            // Four redos replay all of them in order; the cage's project field then also carries
            // the redone mouseline name A.
            for (int i = 0; i < 4; i++)
                Menu(window, "redoMenuItem_Click");
            Assert.Equal("A", window.Data.projects.Single().id);
            Assert.Equal("C1", window.Data.projects[0].cages.Single().id);
            Assert.Equal("C1", window.State.CagePanels.Single().Cage.id);
            Assert.Equal("A", window.Data.projects[0].cages[0].project);
            window.Dispose();
        }

        [Fact]
        public void InfoPaneFollowsTheSelection()
        {
            string file;
            Window window = OpenColony(out file);
            // With nothing selected the colony pane shows the sample colony's 2 mouselines and 3
            // cages.
            Assert.True(window.colonyInfoPanel.Visible);
            Assert.Equal("2", window.projectCountLabel.Text);
            Assert.Equal("3", window.cageCountLabel.Text);

            // TestUtil.Click calls OnMouseDown directly at point (5, 5), so no real input is
            // needed.
            TestUtil.Click(window.State.CagePanels.Single(c => c.Cage.id == "C2"));
            Assert.True(window.cageInfoPanel.Visible);
            Assert.Equal("C2", window.cageIDLabel.Text);
            Assert.Equal(2, window.State.MousePanels.Count);

            TestUtil.Click(window.State.MousePanels.Single(m => m.Animal is Mouse2));
            Assert.True(window.mouseInfoPanel.Visible);
            Assert.Equal("M2", window.mouseIDLabel.Text);
            Assert.Equal("M1 (wt)", window.fatherLink.Text);

            TestUtil.Click(window.State.ProjectPanels[0]);
            Assert.True(window.projInfoPanel.Visible);
            Assert.Equal("A", window.projectNameLabel.Text);
            Assert.Equal("2", window.totalMalesLabel.Text);
            window.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void ARightPressShowsThatPanelsMenuAtOnce()
        {
            string file;
            Window window = OpenColony(out file);
            TestUtil.Click(window.State.CagePanels[1], MouseButtons.Right);
            // The menu is read from the window right after the press; once it is visible the
            // window no longer holds it.
            ContextMenuStrip menu = window.ContextMenuStrip;
            Assert.True(TestUtil.WaitFor(() => menu.Visible, 5000));
            Assert.Null(window.ContextMenuStrip);
            Assert.Equal(new[] { "Edit", "Delete" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));

            // Edit opens a modal box, cancelled here; its logged text starts with its caption.
            TestUtil.Answer(() => menu.Items[0].PerformClick(), DialogResult.Cancel);
            Assert.StartsWith("Edit Cage", TestUtil.Answered.Last());
            menu.Close();
            window.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void NewAsksBeforeDroppingUnsavedChanges()
        {
            Window window = TestUtil.NewWindow();
            window.State.NewProjButton.PerformClick();
            Assert.Equal("colony1 (*) - MouseJ", window.Text);

            // Answering No to the question keeps the project; Yes then empties the colony and
            // clears the (*) mark.
            TestUtil.Answer(() => Menu(window, "newMenuItem_Click"), DialogResult.No);
            Assert.Contains("Continue", TestUtil.Answered.Last());
            Assert.Single(window.Data.projects);

            TestUtil.Answer(() => Menu(window, "newMenuItem_Click"), DialogResult.Yes);
            Assert.Empty(window.Data.projects);
            Assert.Equal("colony1 - MouseJ", window.Text);
            window.Dispose();
        }

        [Fact]
        public void KeysSetSelectionModesAndUndoOnlyWhileNoTextBoxTakesThem()
        {
            Window window = TestUtil.NewWindow();
            // Control and Shift in the key data set both selection modes; releasing ControlKey
            // clears both.
            TestUtil.Call(window, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control | Keys.Shift));
            Assert.True(window.State.CtrlMode && window.State.ShiftMode);
            TestUtil.Call(window, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            Assert.False(window.State.CtrlMode || window.State.ShiftMode);

            window.State.NewProjButton.PerformClick();
            // While the new mouseline's name is still being edited, Ctrl sets no mode and the
            // Ctrl+Z menu item undoes nothing, so the project stays.
            TestUtil.Call(window, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Assert.False(window.State.CtrlMode);
            Shortcut(window, Keys.Z);
            Assert.Single(window.Data.projects);
            window.Dispose();
        }

        [Fact]
        public void SortCombosAndOrderButtonsResortTheView()
        {
            string file;
            Window window = OpenColony(out file);
            // Ascending by number of mice C1 comes before C2; the order button reverses the cages
            // within the mouseline, while C3 of the second mouseline stays after them in the
            // panels.
            window.sortCageCombo.SelectedItem = "Number of Mice";
            Assert.Equal(new[] { "C1", "C2" }, window.Data.projects[0].cages.Select(c => c.id));
            window.cageOrderButton.PerformClick();
            Assert.Equal(new[] { "C2", "C1" }, window.Data.projects[0].cages.Select(c => c.id));
            Assert.Equal(new[] { "C2", "C1", "C3" }, window.State.CagePanels.Select(c => c.Cage.id));
            // A second press restores ascending order for the steps below.
            window.cageOrderButton.PerformClick();

            // Mouselines that still have the default name come last.
            window.Data.AddProject(new Project("New Mouseline"));
            window.Data.AddProject(new Project("Zeta"));
            // Selecting another item first makes the selection of Name a change, so the mouselines
            // are sorted again.
            window.sortProjectCombo.SelectedItem = "Date Created";
            window.sortProjectCombo.SelectedItem = "Name";
            Assert.Equal(new[] { "A", "B", "Zeta", "New Mouseline" }, window.Data.projects.Select(p => p.id));
            window.projectOrderButton.PerformClick();
            // Reversing flips the whole list, so the default-named mouseline now comes first.
            Assert.Equal(new[] { "New Mouseline", "Zeta", "B", "A" }, window.Data.projects.Select(p => p.id));
            window.projectOrderButton.PerformClick();

            // Selecting C1 shows its mice, which the mouse sort then orders.
            TestUtil.Click(window.State.CagePanels.Single(c => c.Cage.id == "C1"));
            window.sortMouseCombo.SelectedItem = "ID";
            Assert.Equal(new[] { "F1", "M1" }, window.State.MousePanels.Select(m => ((Mouse2)m.Animal).id));
            window.mouseOrderButton.PerformClick();
            Assert.Equal(new[] { "M1", "F1" }, window.State.MousePanels.Select(m => ((Mouse2)m.Animal).id));
            window.mouseOrderButton.PerformClick();
            window.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void OpeningAFileThatIsNotAColonyKeepsTheOpenColony()
        {
            string file;
            Window window = OpenColony(out file);
            Data before = window.Data;
            string bad = TestUtil.TempFile(".xml");
            File.WriteAllText(bad, "not a colony");

            // The error box is answered with OK; afterwards the window still holds the same Data
            // object and its title names the first file.
            TestUtil.Answer(() => window.Open(bad), DialogResult.OK);
            Assert.StartsWith("Read File", TestUtil.Answered.Last());
            Assert.Same(before, window.Data);
            Assert.Equal(Path.GetFileNameWithoutExtension(file) + " - MouseJ", window.Text);
            window.Dispose();
            File.Delete(file);
            File.Delete(bad);
        }
    }
}
