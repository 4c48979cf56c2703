/*
 * Searches the animals in the window's cage panels by text, gender, age and, when enabled,
 * advanced criteria, then steps through the matches one per search press. Each filter control's
 * handler only sets criteriaChanged. Search rebuilds the result list when that flag is set, and
 * otherwise moves to the next match. For each match it selects the cage panel and the mouse panels
 * that hold that animal. After the last match the form resets, so the next press rebuilds the list
 * from the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MouseJ.SelectionPanels;
using MouseJ.Forms;
using MouseJ.Serializable;

namespace MouseJ.Forms
{
    /// <summary>
    /// Search options and forms
    /// Needs to interact with window in order to generate results.
    /// </summary>
    public partial class SearchForm : Form
    {
        /// <summary>
        /// Supplies Data for the injection names, State for the cage and mouse panels, and Renderer
        /// for selection and repainting.
        /// </summary>
        private Window window;
        /// <summary>
        /// Pairs each matching animal with the cage panel it was found in, so selecting a result
        /// needs no second lookup.
        /// </summary>
        private List<Tuple<CagePanel, Animal>> results;
        int selectedIndex;          // index in results list
        /// <summary>
        /// Set by every filter handler and by the advanced toggle, and cleared only when the
        /// results are rebuilt.
        /// </summary>
        bool criteriaChanged;
        /// <summary>
        /// Mirrors advancedPanel.Visible; while false the plug, pregnant, injection and
        /// recently-mated filters are ignored.
        /// </summary>
        bool advanced;
        public SearchForm(Window window) {
            InitializeComponent();
            this.window = window;
            this.results = new List<Tuple<CagePanel, Animal>>();
            this.selectedIndex = 0;
            // The first search builds the list even when no filter was changed.
            this.criteriaChanged = true;
            this.advanced = false;
            // Only non-null injection names are listed; the combo is a DropDownList, so it stays
            // at index -1 (no injection filter) until the user picks one.
            foreach (Serializable.MyTuple<String, String> p in
                 window.Data.injectionColors) {
                if (p.Item1 != null)
                    injectionCombo.Items.Add(p.Item1);
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        // main search function, invoked by pressing Enter or Seach button
        private void Search() {
            // if criteria changed, load new results
            if (criteriaChanged) {
                results.Clear();
                criteriaChanged = false;
                selectedIndex = 0;

                // load new results based on new criteria
                foreach (CagePanel cp in window.State.CagePanels) {
                    foreach (Animal m in cp.Cage.Mice) {
                        // search either by cage id or mouse id
                        bool idMatch = false, genderMatch = false, ageMatch, advMatch = false;
                        // Litters match on cage number or notes only, pass any gender setting, and
                        // are excluded whenever advanced mode is on.
                        if (m is PupLitter) {
                            // case of litter
                            // should not do gender search in this case
                            PupLitter p = (PupLitter)m;
                            idMatch = p.cageNum.Contains(searchText.Text) || 
                                (p.notes != null && p.notes.Contains(searchText.Text)) ||
                                searchText.Text == "";
                            genderMatch = true;
                            advMatch = !advanced;
                        } else {
                            // case of mouse
                            Mouse2 mouse = (Mouse2)m;
                            idMatch = mouse.id.Contains(searchText.Text) ||
                                mouse.cageNum.Contains(searchText.Text) ||
                                (mouse.notes != null && mouse.notes.Contains(searchText.Text)) ||
                                mouse.genotype.Contains(searchText.Text) || 
                                searchText.Text == "";
                            // With no gender button checked, every gender passes; e.g. a Female
                            // mouse with only Male checked fails.
                            genderMatch = (mouse.gender == Gender.Male && maleButton.Checked) ||
                                (mouse.gender == Gender.Female && femaleButton.Checked) ||
                                (mouse.gender == Gender.Unknown && unspecifiedButton.Checked) ||
                                (!maleButton.Checked && !femaleButton.Checked 
                                    && !unspecifiedButton.Checked);     // make no difference

                            // check for injection
                            bool injMatch = false;
                            // Index -1 means no injection was chosen; otherwise any one record
                            // whose name equals the selected item is enough.
                            if (injectionCombo.SelectedIndex == -1) {
                                injMatch = true;
                            } else {
                                foreach (InjectionRecord ir in mouse.injectionRecords)
                                    if (ir.name == injectionCombo.SelectedItem.ToString())
                                        injMatch = true;
                            }

                            // check further assertions
                            advMatch = !advanced || (
                                    (mouse.HasPlug || !plugBox.Checked) &&
                                    (mouse.isPregnant || !pregnantBox.Checked) &&
                                    injMatch && (mouse.RecentlyMated || !recentMateBox.Checked)
                                    );
                        }
                        // search by pup and adult buttons
                        ageMatch = (m is PupLitter && pupsButton.Checked) ||
                            (!(m is PupLitter) && adultButton.Checked) ||
                                (!pupsButton.Checked &&
                                !adultButton.Checked);

                        // concatenate results of all searches
                        if (advMatch && genderMatch && ageMatch && idMatch)
                            results.Add(new Tuple<CagePanel, Animal>(cp, m));
                    }
                }
            } else if (selectedIndex == results.Count - 1) {
                // reset 
                System.Windows.Forms.MessageBox.Show("End of search results.",
                    "Search", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reached when the previous press showed the last match; e.g. with 3 results,
                // presses show indexes 0, 1, 2, then this message, then a fresh rebuild at index
                // 0. Returns without selecting anything.
                selectedIndex = 0;
                criteriaChanged = true;
                return;
            } else {
                // if criteria is same, just move on to next
                selectedIndex++;
            }

            // Checked after both the rebuild and the increment, so an empty list is never indexed.
            if (results.Count == 0) {
                System.Windows.Forms.MessageBox.Show("No results found.",
                    "Search", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // now get to business
            // deselect all
            window.Renderer.DeselectAll();

            // selectedIndex is within range here: it is 0 after a rebuild, or one past a shown
            // index that was below Count - 1.
            Tuple<CagePanel, Animal> curMouse = results[selectedIndex];
            CagePanel curCP = curMouse.Item1;
            Animal m1 = curMouse.Item2;

            // Selection is cleared beforehand by DeselectAll, so only the current match stays
            // highlighted.
            curCP.SelectAndRepaint();

            // find and select corresponding mouse panel
            foreach (MousePanel mousePanel in window.State.MousePanels)
                if (mousePanel.Animal == m1) {
                    // Compared by reference, so every panel showing this exact animal object is
                    // selected.
                    mousePanel.SelectPanel();
                }
            // show the info pane for the new selection
            window.Renderer.UpdatePanelVisible();
        }

        /// <summary>
        /// Filter handlers only mark the criteria dirty; the results are rebuilt lazily on the next
        /// search.
        /// </summary>
        private void pregnantBox_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void plugBox_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void recentMateBox_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void searchText_TextChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void femaleButton_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void maleButton_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void adultButton_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        private void pupsButton_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        /// <summary>
        /// Toggling advanced changes which filters apply, so the old results are discarded; the
        /// arrows show whether the panel is open.
        /// </summary>
        private void advancedButton_Click(object sender, EventArgs e) {
            criteriaChanged = true;
            advancedPanel.Visible = !advancedPanel.Visible;
            advanced = !advanced;
            advancedButton.Text = "Advanced " + (advanced ? "<<" : ">>");
        }

        /// <summary>
        /// Enter runs the same search as the button, so pressing it repeatedly walks through the
        /// matches.
        /// </summary>
        private void searchText_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                Search();
            }
        }

        private void unspecifiedButton_CheckedChanged(object sender, EventArgs e) {
            criteriaChanged = true;
        }

        /// <summary>
        /// SelectionChangeCommitted fires on user choice, marking the injection filter as changed.
        /// </summary>
        private void injectionCombo_SelectionChangeCommitted(object sender, EventArgs e) {
            criteriaChanged = true;
        }
    }
}
