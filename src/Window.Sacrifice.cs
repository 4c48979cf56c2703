using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MouseJ.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using MouseJ.Windows.Dialogs;

namespace MouseJ
{
    public partial class Window
    {
        /// <summary>
        /// Moves the selected mice to the sacrificed list with the day and reason asked for; a
        /// litter becomes one sacrificed mouse per pup.
        /// </summary>
        public void sacButton_Click(object sender, EventArgs e)
        {
            using (SacrificeDialog dialog = new SacrificeDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                TupleList<Memento, Memento> actions = new TupleList<Memento, Memento>();
                foreach (MousePanel panel in State.SelectedMice)
                {
                    Animal animal = panel.Animal;
                    actions.Add(new Memento(animal, TakeOutOfCage(animal)), null);
                    List<SacrificedMouse2> sacMice = animal is PupLitter pups
                        ? pups.ToSacrificedMice(pups, dialog.SacDate, dialog.SacReason)
                        : new List<SacrificedMouse2> { new SacrificedMouse2((Mouse2)animal, dialog.SacDate, dialog.SacReason) };
                    foreach (SacrificedMouse2 sacMouse in sacMice)
                    {
                        Data.SacrificedMice2.Add(sacMouse);
                        actions.Add(null, new Memento(sacMouse, Data.SacrificedMice2.Count - 1));
                    }
                }
                ActionLogs.AddAction(actions);
                Renderer.RepaintMousePanels();
                Renderer.UpdateCageIcons();
                Renderer.UpdatePanelVisible();
            }
        }

        /// <summary>
        /// Opens the sacrificed list. An undo or redo there changes the colony, so the view is
        /// rebuilt after it.
        /// </summary>
        private void sacListMenuItem_Click(object sender, EventArgs e)
        {
            using (SacListForm form = new SacListForm(Renderer, State, Data, ActionLogs))
            {
                DataGridView grid = (DataGridView)form.Controls["sacGrid"];
                KeyEventHandler showData = (s, a) =>
                {
                    if (a.Control && (a.KeyCode == Keys.Z || a.KeyCode == Keys.Y))
                    {
                        ShowData();
                        // Mono starts an edit of the current cell also as Z or Y comes up, Ctrl let go
                        // or not: the rebuilt grid is left without one.
                        grid.CurrentCell = null;
                    }
                };
                form.KeyDown += showData;
                grid.KeyDown += showData;
                // Mono lets Ctrl with a letter key start an edit.
                grid.CellBeginEdit += (s, a) => a.Cancel = (ModifierKeys & Keys.Control) != 0;
                // Mono raises CellClick before it selects and not for row headers, so the restore
                // button also follows the selection.
                grid.SelectionChanged += (s, a) => form.Controls["restoreButton"].Enabled = grid.CurrentRow != null && grid.CurrentRow.Selected;
                // Mono's grid deletes rows without raising UserDeletingRow and fails on several
                // rows, so there the Delete key is handled here first.
                if (Type.GetType("Mono.Runtime") != null)
                    grid.KeyDown += (s, a) =>
                    {
                        if (a.KeyCode != Keys.Delete)
                            return;
                        foreach (DataGridViewRow row in grid.SelectedRows)
                        {
                            typeof(DataGridView).GetMethod("OnUserDeletingRow", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(grid, new object[] { new DataGridViewRowCancelEventArgs(row) });
                            grid.Rows.Remove(row);
                        }
                    };
                form.ShowDialog(this);
            }
        }

        private void searchMenuItem_Click(object sender, EventArgs e)
        {
            using (SearchForm form = new SearchForm(this))
                form.ShowDialog(this);
        }

        private void helpMenuItem_Click(object sender, EventArgs e)
        {
            using (HelpForm form = new HelpForm())
                form.ShowDialog(this);
        }
    }
}
