/*
 * Tests drag and drop in the colony window: moving mice between cages and mouselines, merging
 * cages, reordering mouselines over the overlay's separators, and telling a real drag from a
 * click. Each test builds a fresh window with NewColony and selects panels through Press, which
 * sets CtrlMode before raising a left press. Early tests pass a DragEventArgs straight to the
 * panel handlers. Later tests drive real pointer and key events through xdotool. Several tests
 * then undo and redo through the window's menu handlers, and every test ends by disposing its
 * window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MouseJ.Properties;
using MouseJ.SelectionPanels;
using MouseJ.Separator;
using MouseJ.Serializable;
using Xunit;

namespace MouseJ.Tests
{
    public class DragTests
    {
        /// <summary>
        /// Alpha: A1 (a1, a2), A2 (a3), A3 (empty); Beta: B1 (b1); Gamma: G1 (empty).
        /// </summary>
        private static Window NewColony(int betaCages = 1)
        {
            Window window = TestUtil.NewWindow();
            // Mouselines are added before any cage because AddCage finds the cage's mouseline
            // through GetProject by id.
            foreach (string line in new[] { "Alpha", "Beta", "Gamma" })
                window.Data.projects.Add(new Project(line));
            AddCage(window, "A1", "Alpha", "a1", "a2");
            AddCage(window, "A2", "Alpha", "a3");
            AddCage(window, "A3", "Alpha");
            AddCage(window, "B1", "Beta", "b1");
            // With betaCages = 16 this adds B2 to B16, so Beta holds 16 cages; with the default of
            // 1 the loop body never runs.
            for (int i = 2; i <= betaCages; i++)
                AddCage(window, "B" + i, "Beta");
            AddCage(window, "G1", "Gamma");
            // Panels are built only once all cages and mice are in, so the panel lookups below see
            // the whole colony.
            window.ShowData();
            return window;
        }

        private static void AddCage(Window window, string id, string line, params string[] mice)
        {
            Cage cage = new Cage(id, line, "");
            window.Data.GetProject(line).cages.Add(cage);
            // Each mouse is a thirty-day-old black female whose mouseline and cage number match
            // its cage, so MiceOf tells them apart only by id.
            foreach (string m in mice)
                cage.AddAnimal(new Mouse2(m, Gender.Female, DateTime.Today.AddDays(-30), line, "", id, Fur.Black, null, null, "", false));
        }

        /// <summary>
        /// First throws when no panel has that cage id, so a cage removed by a merge can no longer
        /// be looked up here.
        /// </summary>
        private static CagePanel CagePanel(Window w, string id) => w.State.CagePanels.First(cp => cp.Cage.id == id);
        /// <summary>
        /// The ids come in the cage's Mice order, which the order-sensitive asserts such as b1, a1,
        /// a2 compare against; the cast throws on an animal that is not a Mouse2.
        /// </summary>
        private static List<string> MiceOf(Window w, string id) => CagePanel(w, id).Cage.Mice.Select(m => ((Mouse2)m).id).ToList();
        private static List<string> Lines(Window w) => w.Data.projects.Select(p => p.id).ToList();
        /// <summary>
        /// The dragged object (a list of animals, a list of cages, or a panel) is wrapped at point
        /// 0, 0 with no key state; Move is the allowed effect and the starting effect is None.
        /// </summary>
        private static DragEventArgs DragArgs(object data) => new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
        /// <summary>
        /// Drops on a cage at the end of a drag that moved (a press that does not move drops nothing).
        /// </summary>
        private static void Drop(CagePanel cage, DragEventArgs e)
        {
            ((Window)cage.FindForm()).State.DragAmount = 100;
            // The handler is called directly with the cage as sender, after DragAmount is set well
            // above the 10 that the real-drag test checks.
            cage.OnDragDrop(cage, e);
        }

        /// <summary>
        /// Both call the window's menu handlers by name through TestUtil.Call, with a null sender.
        /// </summary>
        private static void Undo(Window w) => TestUtil.Call(w, "undoMenuItem_Click", null, EventArgs.Empty);
        private static void Redo(Window w) => TestUtil.Call(w, "redoMenuItem_Click", null, EventArgs.Empty);

        /// <summary>
        /// A left press on an unselected panel (on a selected one it starts a real drag).
        /// </summary>
        private static void Press(SelectablePanel panel, bool ctrl = false)
        {
            ((Window)panel.FindForm()).State.CtrlMode = ctrl;
            // CtrlMode is set before the press so the handler reads it; a ctrl press adds the
            // panel to the selection, which is how two cages or several mice get selected
            // together.
            panel.OnMouseDown(panel, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>
        /// Raises a drag event on a control as the drag and drop loop does.
        /// </summary>
        private static void Raise(Control control, string method, DragEventArgs e)
        {
            // OnDragEnter and OnDragDrop are protected on Control, so they are looked up as
            // non-public instance methods taking one DragEventArgs; invoking them runs the
            // control's overrides on the same event object.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DragEventArgs) }, null).Invoke(control, new object[] { e });
        }

        private static List<Animal> SelectMice(Window w, params string[] ids)
        {
            // The matching panels are copied with ToList before any press, and each gets a ctrl
            // press so the mice build one selection.
            foreach (MousePanel mp in w.State.MousePanels.Where(mp => ids.Contains(((Mouse2)mp.Animal).id)).ToList())
                Press(mp, true);
            // The selected animals, in SelectedMice order, become the data a test drags.
            return w.State.SelectedMice.Select(mp => mp.Animal).ToList();
        }

        [Fact]
        public void MovingMiceToAnotherMouselineAsksToContinueAndUndoesAtOnce()
        {
            Window w = NewColony();
            Press(CagePanel(w, "A1"));
            List<Animal> mice = SelectMice(w, "a1", "a2");
            CagePanel b1 = CagePanel(w, "B1");
            DragEventArgs e = DragArgs(mice);
            // Entering a cage of another mouseline sets the effect to Move.
            b1.OnDragEnter(b1, e);
            Assert.Equal(DragDropEffects.Move, e.Effect);

            // A first drop answered with Cancel leaves both mice in A1.
            TestUtil.Answer(() => Drop(b1, e), DialogResult.Cancel);
            Assert.Equal(new[] { "a1", "a2" }, MiceOf(w, "A1"));

            List<string> captions = null;
            // The second box is inspected: WaitFor polls up to 2000 until a Continue button
            // appears, the captions are recorded, and OK is returned to go ahead.
            TestUtil.Answer(() => Drop(b1, e), new Func<Form, DialogResult>(box =>
            {
                List<Button> buttons = TestUtil.AllControls(box).OfType<Button>().ToList();
                TestUtil.WaitFor(() => buttons.Any(b => b.Text == "Continue"), 2000);
                captions = buttons.Select(b => b.Text).ToList();
                return DialogResult.OK;
            }));
            Assert.Equal(new[] { "Continue", "Cancel" }, captions);
            Assert.Empty(MiceOf(w, "A1"));
            // Dropped mice are appended after B1's own mouse, and each takes Beta as its
            // mouseline.
            Assert.Equal(new[] { "b1", "a1", "a2" }, MiceOf(w, "B1"));
            Assert.All(mice, m => Assert.Equal("Beta", m.project));

            // One Undo puts both mice back, and one Redo repeats the whole move.
            Undo(w);
            Assert.Equal(new[] { "a1", "a2" }, MiceOf(w, "A1"));
            Assert.Equal(new[] { "b1" }, MiceOf(w, "B1"));
            Redo(w);
            Assert.Equal(new[] { "b1", "a1", "a2" }, MiceOf(w, "B1"));
            w.Dispose();
        }

        [Fact]
        public void MiceFromTwoSelectedCagesLeaveEachTheirOwnCage()
        {
            Window w = NewColony();
            Press(CagePanel(w, "A1"));
            Press(CagePanel(w, "A2"), true);
            // A1 and A2 are both selected; a2 comes from A1 and a3 from A2.
            List<Animal> mice = SelectMice(w, "a2", "a3");
            CagePanel a3 = CagePanel(w, "A3");
            Drop(a3, DragArgs(mice));
            // Each mouse leaves its own cage: A1 keeps a1, A2 ends empty, and A3 receives a2 then
            // a3.
            Assert.Equal(new[] { "a1" }, MiceOf(w, "A1"));
            Assert.Empty(MiceOf(w, "A2"));
            Assert.Equal(new[] { "a2", "a3" }, MiceOf(w, "A3"));

            Undo(w);
            Assert.Equal(new[] { "a1", "a2" }, MiceOf(w, "A1"));
            Assert.Equal(new[] { "a3" }, MiceOf(w, "A2"));
            Assert.Empty(MiceOf(w, "A3"));
            w.Dispose();
        }

        [Fact]
        public void MergingCagesAsksThenMovesTheAnimalsAndRemovesTheCages()
        {
            Window w = NewColony();
            // Here the dragged data is a list of cages rather than animals, which makes the drop a
            // merge.
            List<Cage> cages = new List<Cage> { CagePanel(w, "A1").Cage, CagePanel(w, "A2").Cage };
            Press(CagePanel(w, "A1"));
            Press(CagePanel(w, "A2"), true);
            CagePanel b1 = CagePanel(w, "B1");
            // Answering No leaves all three Alpha cages in place.
            TestUtil.Answer(() => Drop(b1, DragArgs(cages)), DialogResult.No);
            Assert.Equal(3, w.Data.GetProject("Alpha").cages.Count);

            TestUtil.Answer(() => Drop(b1, DragArgs(cages)), DialogResult.Yes);
            // Yes moves every animal of A1 and A2 into B1 after b1 and removes both cages, leaving
            // only A3 in Alpha.
            Assert.Equal(new[] { "b1", "a1", "a2", "a3" }, MiceOf(w, "B1"));
            Assert.Equal(new[] { "A3" }, w.Data.GetProject("Alpha").cages.Select(c => c.id));
            Assert.True(w.colonyInfoPanel.Visible);

            // Undo restores both cages in their old order together with their mice.
            Undo(w);
            Assert.Equal(new[] { "A1", "A2", "A3" }, w.Data.GetProject("Alpha").cages.Select(c => c.id));
            Assert.Equal(new[] { "a1", "a2" }, MiceOf(w, "A1"));
            Assert.Equal(new[] { "b1" }, MiceOf(w, "B1"));
            Redo(w);
            Assert.Equal(new[] { "A3" }, w.Data.GetProject("Alpha").cages.Select(c => c.id));
            Assert.Equal(new[] { "b1", "a1", "a2", "a3" }, MiceOf(w, "B1"));
            w.Dispose();
        }

        [Fact]
        public void CageDroppedOnItselfIsRefused()
        {
            Window w = NewColony();
            DragEventArgs e = DragArgs(new List<Cage> { CagePanel(w, "A1").Cage });
            // The same list gets None over its own cage and Move over any other cage; a null
            // sender is accepted.
            CagePanel(w, "A1").OnDragEnter(null, e);
            Assert.Equal(DragDropEffects.None, e.Effect);
            CagePanel(w, "A2").OnDragEnter(null, e);
            Assert.Equal(DragDropEffects.Move, e.Effect);
            w.Dispose();
        }

        [Fact]
        public void DraggedMouselineMovesToTheSeparatorItIsDroppedOn()
        {
            // The sort direction is a stored user setting, so its value is kept and restored in
            // the finally block whatever the test does.
            bool ascending = Settings.Default.ProjectSortAscending;
            // Descending order puts the mouselines as Gamma, Beta, Alpha.
            Settings.Default.ProjectSortAscending = false;
            try
            {
                Window w = NewColony(16);
                w.Width = 400;
                // DoEvents lets the narrower window lay out its panels before they are counted.
                Application.DoEvents();
                // Beta's 16 cages wrap onto the next row, so Beta has two panels.
                Assert.Equal(4, w.State.ProjectPanels.Count);
                Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, Lines(w));
                // The last panel is Alpha's because Alpha sorts last in descending order.
                ProjectPanel alpha = w.State.ProjectPanels.Last();
                Press(alpha);
                DragEventArgs e = DragArgs(alpha);
                // A window DragOver carrying a mouseline panel raises the overlay with its
                // separators.
                w.Window_DragOver(alpha, e);

                List<ProjectSeparator> separators = w.State.Overlay.Controls.OfType<ProjectSeparator>().ToList();
                // Four separators for four panels; the second lies WIDTH to the left of Beta's
                // first panel, marking the gap before Beta.
                Assert.Equal(4, separators.Count);
                ProjectSeparator beforeBeta = separators[1];
                Assert.Equal(w.State.ProjectPanels.First(pp => pp.project.id == "Beta").Left - ProjectSeparator.WIDTH, beforeBeta.Left);
                Raise(beforeBeta, "OnDragEnter", e);
                Raise(beforeBeta, "OnDragDrop", e);
                // Erasing the overlay disposes every separator and clears State.Overlay.
                w.ErasePlexiglass();
                Assert.Null(w.State.Overlay);
                Assert.True(separators.All(s => s.IsDisposed));
                // Dropping Alpha before Beta gives Gamma, Alpha, Beta and switches the sort combo
                // to Custom.
                Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, Lines(w));
                Assert.Equal("Custom", w.sortProjectCombo.Text);
                Assert.True(w.colonyInfoPanel.Visible);

                Undo(w);
                Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, Lines(w));
                Redo(w);
                Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, Lines(w));
                // Distinct merges Beta's two panels, so the panel order must match the mouseline
                // order.
                Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, w.State.ProjectPanels.Select(pp => pp.project.id).Distinct());
                Assert.True(Settings.Default.ProjectSortAscending);
                // In the custom order the order button leaves the mouselines as they are.
                TestUtil.Call(w, "projectOrderButton_Click", null, EventArgs.Empty);
                // With the order button pressed under the custom order, rebuilding keeps Gamma,
                // Alpha, Beta.
                w.ShowData();
                Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, Lines(w));
                w.Dispose();
            }
            finally
            {
                Settings.Default.ProjectSortAscending = ascending;
            }
        }

        [Fact]
        public void MouselineDroppedOnItsOwnPlaceChangesNothing()
        {
            Window w = NewColony();
            // With one cage per mouseline the panels run Alpha, Beta, Gamma, so index 1 is Beta.
            ProjectPanel beta = w.State.ProjectPanels[1];
            DragEventArgs e = DragArgs(beta);
            w.Window_DragOver(beta, e);
            // Skip(1).Take(2) picks the separators on either side of Beta, so each drop targets
            // Beta's own place.
            foreach (ProjectSeparator own in w.State.Overlay.Controls.OfType<ProjectSeparator>().Skip(1).Take(2))
            {
                Raise(own, "OnDragEnter", e);
                Raise(own, "OnDragDrop", e);
                // A drop on Beta's own place leaves no background image on the separator.
                Assert.Null(own.BackgroundImage);
            }
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Lines(w));
            // No user action is logged and the sort stays Name, so there is nothing to undo.
            Assert.Null(w.ActionLogs.GetLastUserAction());
            Assert.Equal("Name", w.sortProjectCombo.Text);
            w.Dispose();
        }

        /// <summary>
        /// Runs xdotool, which makes real X events, and pumps messages until it is done.
        /// </summary>
        private static void Xdo(string args)
        {
            // WaitFor asserts that xdotool exits, then DoEvents handles the events it produced.
            Process xdo = Process.Start("xdotool", args);
            Assert.True(TestUtil.WaitFor(() => xdo.HasExited));
            Application.DoEvents();
        }

        private static string MoveTo(Control control, int x, int y)
        {
            Point p = control.PointToScreen(new Point(x, y));
            // The point is given in the control's client coordinates; the fragment ends with a
            // space so callers can append commands, and the 0.3 s sleep lets the window catch up.
            return $"mousemove {p.X} {p.Y} sleep 0.3 ";
        }

        /// <summary>
        /// Presses the left button on the panel, moves it by dx and dy and lets it go.
        /// </summary>
        private static void RealDrag(Control panel, int dx, int dy = 0)
        {
            // The press lands at x 45, half way down the panel, and the pointer moves in two steps
            // before release; integer halving makes a dx of 5 move 2 and then 5.
            Point p = panel.PointToScreen(new Point(45, panel.Height / 2));
            Xdo($"mousemove {p.X} {p.Y} sleep 0.3 mousedown 1 sleep 0.3 mousemove {p.X + dx / 2} {p.Y + dy / 2} sleep 0.3 mousemove {p.X + dx} {p.Y + dy} sleep 0.3 mouseup 1");
        }

        [Fact]
        public void LongDragKeepsTheSelectionButAShortPressOnASelectedCageSelectsIt()
        {
            Window w = NewColony();
            Press(CagePanel(w, "A1"));
            Press(CagePanel(w, "A2"), true);
            // Ctrl mode is cleared so the real drag is a plain one.
            w.State.CtrlMode = false;
            // A 300-pixel drag raises DragAmount above 10 and keeps both cages selected.
            RealDrag(CagePanel(w, "A1"), 300);
            Assert.True(w.State.DragAmount > 10);
            Assert.Equal(new[] { "A1", "A2" }, w.State.SelectedCages.Select(cp => cp.Cage.id));

            // A 4-pixel move counts as a press, so A1 alone ends up selected.
            RealDrag(CagePanel(w, "A1"), 4);
            Assert.Equal(new[] { "A1" }, w.State.SelectedCages.Select(cp => cp.Cage.id));
            w.Dispose();
        }

        [Fact]
        public void AClickAfterADropMovesNothingAndASecondClickOnACageIdRenamesIt()
        {
            Window w = NewColony();
            Press(CagePanel(w, "A1"));
            Press(CagePanel(w, "A2"), true);
            w.State.CtrlMode = false;
            MousePanel a1 = w.State.MousePanels.First(mp => ((Mouse2)mp.Animal).id == "a1");
            Press(a1);
            // The drop point is 45, 20 inside A2, so the delta carries a1 from its press point
            // onto that cage.
            Point from = a1.PointToScreen(new Point(45, a1.Height / 2)), to = CagePanel(w, "A2").PointToScreen(new Point(45, 20));
            RealDrag(a1, to.X - from.X, to.Y - from.Y);
            // a1 lands in A2 after a3.
            Assert.Equal(new[] { "a3", "a1" }, MiceOf(w, "A2"));

            PanelLabel label = CagePanel(w, "A1").Controls.OfType<PanelLabel>().Single();
            // A click on A1 just after the drop moves nothing more and selects only A1.
            Xdo(MoveTo(CagePanel(w, "A1"), 45, 20) + "click 1");
            Assert.Equal(new[] { "a3", "a1" }, MiceOf(w, "A2"));
            Assert.Equal(new[] { "A1" }, w.State.SelectedCages.Select(cp => cp.Cage.id));
            // Two clicks on the cage label start a rename that takes the typed keys, so the window
            // stops responding to keys until Return.
            Xdo(MoveTo(label, 5, 5) + "click 1 sleep 0.3 click 1 sleep 0.3 type Cx");
            Assert.False(w.State.RespondsKeys);
            Xdo("key Return");
            // Return commits the new id of A1, the first Alpha cage.
            Assert.Equal("Cx", w.Data.GetProject("Alpha").cages[0].id);
            w.Dispose();
        }

        [Fact]
        public void ARightClickRightAfterTheClickThatSelectedAMouseShowsItsMenu()
        {
            Window w = NewColony();
            Press(CagePanel(w, "A1"));
            MousePanel a2 = w.State.MousePanels.First(mp => ((Mouse2)mp.Animal).id == "a2");
            ContextMenuStrip shown = null;
            // Only the first menu set on the window is kept, so later changes do not replace it.
            w.ContextMenuStripChanged += (s, e) => shown = shown ?? w.ContextMenuStrip;
            // A left click on a2 is followed 0.3 s later by a right click; the menu must show
            // within 3000, with a2 the only selected mouse.
            Xdo(MoveTo(a2, 100, 80) + "click 1 sleep 0.3 click 3");
            Assert.True(TestUtil.WaitFor(() => shown != null && shown.Visible, 3000));
            Assert.Same(a2, w.State.SelectedMice.Single());
            shown.Close();
            w.Dispose();
        }

        [Fact]
        public void KeysReachTheWindowAfterARenameWithReturnAndAfterThePanelsAreRebuilt()
        {
            Window w = TestUtil.NewWindow();
            // The new mouseline button starts a rename; A is typed with the pointer at 600, 600 of
            // the window, and Return commits it.
            w.State.NewProjButton.PerformClick();
            Xdo(MoveTo(w, 600, 600) + "type A");
            Xdo("key Return");
            Assert.Equal("A", w.Data.projects.Single().id);
            Assert.True(CtrlReachesTheWindow(w));

            // Focusing a label and then rebuilding the panels must still let Ctrl reach the
            // window.
            w.State.ProjectPanels[0].Label.label.Focus();
            w.ShowData();
            Assert.True(CtrlReachesTheWindow(w));

            // A message box that takes the release of Ctrl leaves no Ctrl mode behind.
            w.State.CtrlMode = true;
            // Raising Idle while CtrlMode is set and Ctrl is not held must clear the mode.
            Application.RaiseIdle(EventArgs.Empty);
            Assert.False(w.State.CtrlMode);
            w.Dispose();
        }

        private static bool CtrlReachesTheWindow(Window w)
        {
            // Idle is raised first; the result is whether Ctrl mode was on between a real Ctrl
            // down and up.
            Application.RaiseIdle(EventArgs.Empty);
            Xdo("keydown ctrl");
            bool seen = w.State.CtrlMode;
            Xdo("keyup ctrl");
            return seen;
        }
    }
}
