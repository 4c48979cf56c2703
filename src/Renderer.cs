/*
 * Lays out and refreshes the colony view of the main window: project panels, cage panels and
 * new-cage/new-project buttons in the cage container, mouse panels for the selected cages in the
 * mouse container, and the menu and info panels that describe the current selection. All panel
 * lists and selections live in the shared WindowState taken from the window, and the methods here
 * read and change them in place. RepaintAll rebuilds the layout shown before the last user action
 * (GetShownProjects) and compares it with the freshly sorted data. It disposes and recreates only
 * the panels whose position or identity changed, then calls RepaintMousePanels, which rebuilds
 * every mouse panel from scratch. UpdatePanelVisible picks which info panel to show, in the
 * priority order projects, mice, cages, colony, and fills it with values shared by the whole
 * selection or "-" where they differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MouseJ.Serializable;
using MouseJ.SelectionPanels;
using Microsoft.Win32;
using MouseJ.Comparers;
using MouseJ.NewObjectForm;
using MouseJ.Properties;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MouseJ.UserActionLogs;
using NewMouseButton = MouseJ.NewObjectButton.NewMouseButton;
using NewCageButton = MouseJ.NewObjectButton.NewCageButton;
using NewProjectButton = MouseJ.NewObjectButton.NewProjectButton;

namespace MouseJ
{
    public class Renderer
    {
        Window window;
        /// <summary>
        /// Captured once in the constructor, so it keeps referring to whatever window.State held at
        /// that moment.
        /// </summary>
        WindowState state;

        const int MENU_BAR_HEIGHT = 25;
        /// <summary>
        /// Gap between stacked cage borders in the mouse area; it is also trimmed off each border's
        /// width so neighbouring borders do not touch.
        /// </summary>
        const int MOUSE_SEPARATION = 2;
        const int MOUSE_OFFSET_X = 5;
        /// <summary>
        /// Top margin shared by the mouse rows and by the project-label rows in the cage area.
        /// </summary>
        const int MOUSE_OFFSET_Y = 40;
        public const int CAGE_SEPARATION_Y = 2;
        /// <summary>
        /// Horizontal gap added between column blocks when a project panel spans several blocks.
        /// </summary>
        public const int CAGE_SEPARATION_X = 4;

        /// <summary>
        /// Height of one row of project blocks: 75 px above the first cage, 32 px per cage slot and
        /// a 5 px gap. With CagesPerColumn = 10 this gives 75 + 320 + 5 = 400. The setting is read
        /// on every access, so a changed value takes effect at the next repaint.
        /// </summary>
        public int BLOCK_OFFSET_Y { get { return 75 + 32 * Settings.Default.CagesPerColumn + 5; } }

        public Renderer(Window window)
        {
            this.window = window;
            this.state = window.State;
        }

        public void UpdateWindowText()
        {
            // The read-only marker takes precedence over the unsaved-changes marker " (*)", so at
            // most one of them appears between the file name and the program name.
            window.Text = window.Serializer.GetFileName() + (state.ReadOnly ? " (Read-Only)" : state.IsDataDirty ? " (*)" : "") + " - " + Program.Name;
        }

        public void DeselectAll()
        {
            DeselectAllCages();
            DeselectAllMice();
        }

        /// <summary>
        /// Clears project panel selections as well as cage selections.
        /// </summary>
        public void DeselectAllCages()
        {
            foreach (CagePanel u in state.CagePanels)
                u.Deselect();
            foreach (ProjectPanel u in state.ProjectPanels)
                u.Deselect();
        }
        public void UpdateCageIcons()
        {
            foreach (CagePanel u in state.CagePanels)
                u.UpdateIcons();
        }
        public void UpdateMouseIcons()
        {
            foreach (MousePanel u in state.MousePanels)
                u.UpdateIcons();
        }

        /// <summary>
        /// Shows the one menu panel and the one info panel matching the type, and hides the rest.
        /// Colony has no menu panel, so all three menu panels are hidden for it. The matching info
        /// panel is then refilled so it reflects the current selection.
        /// </summary>
        private void SetPanelVisible(PanelType type)
        {
            window.cageMenuPanel.Visible = type == PanelType.Cage;
            window.projMenuPanel.Visible = type == PanelType.Project;
            window.mouseMenuPanel.Visible = type == PanelType.Mouse;
            window.colonyInfoPanel.Visible = type == PanelType.Colony;
            window.cageInfoPanel.Visible = type == PanelType.Cage;
            window.projInfoPanel.Visible = type == PanelType.Project;
            window.mouseInfoPanel.Visible = type == PanelType.Mouse;
            switch (type)
            {
                case PanelType.Colony: UpdateColonyInfo(); break;
                case PanelType.Mouse: UpdateMouseInfo(); break;
                case PanelType.Cage: UpdateCageInfo(); break;
                case PanelType.Project: UpdateProjectInfo(); break;
            }
        }
        public void UpdatePanelVisible()
        {
            // Selected projects win over selected mice, and mice win over cages. For example, a
            // cage selected together with some of its mice shows mouse info.
            if (state.SelectedProjects.Count > 0)
                SetPanelVisible(PanelType.Project);
            else if (state.SelectedMice.Count > 0)
                SetPanelVisible(PanelType.Mouse);
            else if (state.SelectedCages.Count > 0)
                SetPanelVisible(PanelType.Cage);
            else
                SetPanelVisible(PanelType.Colony);
        }

        public void DeselectAllMice()
        {
            foreach (MousePanel u in state.MousePanels)
                u.Deselect();
        }

        private void UpdateColonyInfo()
        {
            // Shows the project count and the total number of cages across all projects.
            window.projectCountLabel.Text = "" + window.Data.projects.Count;
            window.cageCountLabel.Text = "" + window.Data.projects.Sum(proj => proj.cages.Count);

            // The caption labels are placed 15 px after the right edge of their count labels, so
            // they follow the width of the number just written.
            window.projectsLabel.Left = window.projectCountLabel.Right + 15;
            window.cagesLabel.Left = window.cageCountLabel.Right + 15;
            // The colony view has no single creation date, so the date panel is hidden here and
            // re-shown by the other info updates.
            window.dateCreatedPanel.Visible = false;
        }
        private void UpdateProjectInfo()
        {
            // With nothing selected, the labels keep their previous text.
            if (state.SelectedProjects.Count > 0)
            {
                window.dateCreatedPanel.Visible = true;
                List<Project> projList = state.SelectedProjects.Select(pp => pp.project).ToList();
                bool id = true;
                // Starts false when the first project has no creation date, so "-" is shown even
                // if all selected projects share that default value.
                bool dateCreated = projList[0].DateCreated != default;
                int males = 0;
                int females = 0;
                // Counts adults by gender across every cage of every selected project. Only Mouse2
                // animals are counted, so litters add nothing, and genders other than Male and
                // Female are skipped.
                foreach (Project p in projList)
                {
                    foreach (Cage c in p.cages)
                    {
                        foreach (Animal a in c.Mice)
                        {
                            if (a is Mouse2 m)
                            {
                                if (m.gender == Gender.Male)
                                    males++;
                                else if (m.gender == Gender.Female)
                                    females++;
                            }
                        }
                    }
                }
                window.totalFemalesLabel.Text = "" + females;
                window.totalMalesLabel.Text = "" + males;
                Project firstProject = state.GetFirstSelectedProject().project;
                foreach (ProjectPanel pp in state.SelectedProjects)
                {
                    Project p = pp.project;
                    // Each flag stays true only while every selected project matches the first
                    // one; a single mismatch turns the label into "-".
                    id &= p.id == firstProject.id;
                    dateCreated &= p.DateCreated == firstProject.DateCreated;
                }
                window.projectNameLabel.Text = (id ? firstProject.id : "-");
                window.dateCreatedLabel.Text = (!dateCreated ? "-" : firstProject.DateCreated.ToShortDateString());

            }
        }
        private void UpdateCageInfo()
        {
            if (state.SelectedCages.Count > 0)
            {
                window.dateCreatedPanel.Visible = true;

                Cage firstCage = state.GetFirstSelectedCage().Cage;
                bool id = true;
                bool project = true;
                bool notes = true;
                bool weanLabel = true;
                bool overcrowded = true;
                // Unlike the other flags, this one starts false and is OR-ed, so it becomes true
                // if any selected cage has passed postweanling.
                bool cagePostweanling = false;
                bool dateCreated = firstCage.DateCreated != default;
                foreach (CagePanel cp in state.SelectedCages)
                {
                    Cage c = cp.Cage;
                    id &= c.id == firstCage.id;
                    project &= c.project == firstCage.project;
                    notes &= c.notes == firstCage.notes;
                    // The weaning date is shown only if every selected cage holds a PupLitter and
                    // shares the first cage's weanling date. A single cage without a litter hides
                    // it.
                    weanLabel &= c.Mice.Any(m => m is PupLitter) && c.WeanlingDate == firstCage.WeanlingDate;
                    overcrowded &= c.Overcrowded == firstCage.Overcrowded;
                    cagePostweanling |= c.PassedPostweanling;
                    dateCreated &= c.DateCreated == firstCage.DateCreated;
                }

                window.weanlingPanel.Visible = weanLabel;
                window.weanlingLabel.Text = !weanLabel ? "" : firstCage.WeanlingDate.ToShortDateString();
                // Shown only when all selected cages agree and the first one is overcrowded, which
                // means all of them are overcrowded.
                window.overcrowdedPanel.Visible = overcrowded && firstCage.Overcrowded;
                // Differing ids show "000000" here rather than the "-" used by the other labels.
                window.cageIDLabel.Text = id ? firstCage.id : "000000";
                window.cageProjLabel.Text = project ? firstCage.project : "-";
                window.cageNotesLabel.Text = notes ? firstCage.notes : "-";
                window.dateCreatedLabel.Text = (!dateCreated ? "-" : firstCage.DateCreated.ToShortDateString());

                if (window.postweanlingCheck.Visible)
                {
                    // The handler is detached while Checked is set, so this programmatic update
                    // does not run the user's change handler. The box ends up checked only when no
                    // selected cage has passed postweanling.
                    window.postweanlingCheck.CheckedChanged -= window.postweanlingCheck_CheckedChanged;
                    window.postweanlingCheck.Checked = !cagePostweanling;
                    window.postweanlingCheck.CheckedChanged += window.postweanlingCheck_CheckedChanged;
                }
            }
        }
        private void UpdateMouseInfo()
        {
            if (state.SelectedMice.Count > 0)
            {
                window.dateCreatedPanel.Visible = true;
                // Both type-specific label panels are hidden first, and at most one of them is
                // shown again below.
                window.adultLabelPanel.Visible = false;
                window.pupLabelPanel.Visible = false;

                Animal firstMouse = state.GetFirstSelectedMouse().Animal;
                bool allSameType = true;
                bool project = true;
                bool dob = true;
                bool notes = true;
                bool dams = true;
                bool sires = true;
                bool cageNum = true;
                bool dateCreated = firstMouse.DateCreated != default;
                bool fursSame = true;
                // These record whether the first mouse has parents at all, so the comparisons
                // below can require a parent on both sides.
                bool mouseHasFather = firstMouse.father != null;
                bool mouseHasMother = firstMouse.mother != null;
                bool gendersSame = true;
                // Only the first mouse is checked here; the loop ORs in the rest. pregnant,
                // pregnancyEditable and the two gender flags stay false unless the adult branch
                // below sets them.
                bool anyAdultSelected = !(firstMouse is PupLitter);
                bool pregnant = false;
                bool pregnancyEditable = false;
                bool maleIsSelected = false;
                bool femaleIsSelected = false;
                foreach (MousePanel mp in state.SelectedMice)
                {
                    Animal m = mp.Animal;
                    // This is a reference comparison, so the loop skips the first mouse itself.
                    // With a single selection, every "same" flag therefore stays true.
                    if (m != firstMouse)
                    {
                        // The adult branch relies on allSameType to cast every selection to
                        // Mouse2.
                        allSameType &= m.GetType() == firstMouse.GetType();
                        project &= m.project == firstMouse.project;
                        dob &= m.dob == firstMouse.dob;
                        notes &= m.notes == firstMouse.notes;
                        // Turns false as soon as any compared mouse, or the first mouse, lacks a
                        // father, or the fathers differ. A multi-selection with no recorded
                        // fathers therefore shows "-".
                        sires &= m.father != null && mouseHasFather && m.father.Equals(firstMouse.father);
                        dams &= m.mother != null && mouseHasMother && m.mother.Equals(firstMouse.mother);
                        cageNum &= m.cageNum == firstMouse.cageNum;
                        // Also requires a non-default date on every mouse, so one undated mouse
                        // turns the label into "-".
                        dateCreated &= m.DateCreated != default && dateCreated && m.DateCreated == firstMouse.DateCreated;
                        fursSame &= m.fur == firstMouse.fur;
                        anyAdultSelected |= !(m is PupLitter);
                    }
                }
                // Weaning is offered only when every selected animal is a litter.
                window.weanButton.Enabled = allSameType && firstMouse is PupLitter;
                if (allSameType)
                {
                    if (firstMouse is PupLitter pups)
                    {
                        window.pupLabelPanel.Visible = true;
                        // The count shows only when every litter has the same size.
                        bool countsSame = state.SelectedMice.All(mp => ((PupLitter)mp.Animal).count == pups.count);
                        window.pupCountLabel.Text = "" + (countsSame ? "" + pups.count : "-");
                    }
                    else
                    {
                        Mouse2 m = (Mouse2)firstMouse;
                        bool genotypesSame = true;
                        bool idsSame = true;
                        pregnant = m.isPregnant;
                        // Unlike the first loop, this one includes the first mouse, so the gender
                        // flags cover every selected adult. pregnant ends true only if all of them
                        // are pregnant.
                        foreach (MousePanel mp in state.SelectedMice)
                        {
                            Mouse2 m2 = (Mouse2)mp.Animal;
                            gendersSame &= m2.gender == m.gender;
                            genotypesSame &= m2.genotype == m.genotype;
                            idsSame &= m2.id == m.id;
                            pregnant &= m2.isPregnant;
                            maleIsSelected |= m2.gender == Gender.Male;
                            femaleIsSelected |= m2.gender == Gender.Female;
                        }
                        // Pregnancy can be edited only when every selected adult is female.
                        pregnancyEditable = gendersSame && m.gender == Gender.Female;
                        window.adultLabelPanel.Visible = true;
                        window.mouseIDLabel.Text = idsSame ? m.id : "-";
                        window.genderLabel.Text = gendersSame ? m.GetGenderSymbol() : "-";
                        window.genotypeLabel.Text = genotypesSame ? m.genotype : "-";
                    }
                }
                // New pups can be added only when every selected animal is a pregnant adult.
                // Litters, or a mix of litters and adults, leave pregnant false.
                window.newPupButton.Enabled = pregnant;
                window.pregnantBox.Enabled = pregnancyEditable;
                // The handler is detached while Checked is set, so refreshing the box does not
                // count as a user edit.
                window.pregnantBox.CheckedChanged -= window.pregnantBox_CheckedChanged;
                window.pregnantBox.Checked = pregnant;
                window.pregnantBox.CheckedChanged += window.pregnantBox_CheckedChanged;
                window.recordButton.Enabled = anyAdultSelected;
                // Needs at least one male and one female among same-type adults. Such a selection
                // also leaves gendersSame false, so the pregnancy box stays disabled.
                window.matingButton.Enabled = maleIsSelected && femaleIsSelected;
                window.furLabel.Text = fursSame ? firstMouse.fur.ToString() : "-";
                window.mouseProjLabel.Text = project ? firstMouse.project : "-";
                window.dobLabel.Text = !dob ? "-" : firstMouse.dob.ToShortDateString();
                window.notesLabel.Text = notes ? firstMouse.notes : "-";
                window.cageLabel.Text = cageNum ? firstMouse.cageNum : "-";
                window.dateCreatedLabel.Text = !dateCreated ? "-" : firstMouse.DateCreated.ToShortDateString();

                // With a single selection, sires is still true from its start value, so the first
                // mouse's own father decides what is shown. The link shows the father's id and
                // genotype and is disabled with "-" otherwise.
                if (sires && firstMouse.father != null)
                {
                    window.fatherLink.Text = firstMouse.father.id + " (" + firstMouse.father.genotype + ")";
                    window.fatherLink.Enabled = true;
                }
                else
                {
                    window.fatherLink.Text = "-";
                    window.fatherLink.Enabled = false;
                }
                // Same rule as the father link, applied to the mother.
                if (dams && firstMouse.mother != null)
                {
                    window.motherLink.Text = firstMouse.mother.id + " (" + firstMouse.mother.genotype + ")";
                    window.motherLink.Enabled = true;
                }
                else
                {
                    window.motherLink.Text = "-";
                    window.motherLink.Enabled = false;
                }
            }
        }

        private List<Project> GetShownProjects()
        {
            // Cages whose project or id changed in the last user action are regrouped under their
            // old project with their old id. This rebuilds the layout as it was before the edit so
            // it can be diffed against the new one.
            UserAction lastAction = window.ActionLogs.GetLastUserAction();
            // Keyed by the cage's new id and holding its saved earlier state. Dictionary.Add
            // throws if two changes in the same action end with the same id.
            Dictionary<string, Cage> cagesToUpdate = new Dictionary<string, Cage>();
            if (lastAction != null)
            {
                foreach (MyTuple<Memento, Memento> logTuple in lastAction.LogTupleList)
                {
                    SerializableObject before = logTuple.Item1?.Obj;
                    SerializableObject after = logTuple.Item2?.Obj;
                    if (before is Cage && after is Cage)
                    {
                        Cage b = (Cage)before;
                        Cage a = (Cage)after;
                        if (b.project != a.project || b.id != a.id)
                            cagesToUpdate.Add(a.id, b);
                    }
                }
            }
            List<Project> projects = new List<Project>();
            foreach (ProjectPanel pp in state.ProjectPanels)
            {
                // A project wrapped across rows owns more than one panel, so ids are deduplicated.
                // Each entry is a new Project holding only the id, and cages are added in panel
                // order.
                if (projects.All(p => p.id != pp.project.id))
                    projects.Add(new Project(pp.project.id));
            }
            foreach (CagePanel cp in state.CagePanels)
            {
                Cage c = cp.Cage;
                string id = c.id;
                if (cagesToUpdate.ContainsKey(id))
                {
                    // The saved state stands in for the live cage: its panel still shows the old
                    // id, and it holds the same animals, so the cage counts stay comparable.
                    c = cagesToUpdate[id];
                }

                // A cage whose project has no panel is dropped, because Find returns null and the
                // conditional call skips it.
                Project parentProject = projects.Find(p => p.id == c.project);
                parentProject?.cages.Add(c);
            }
            return projects;
        }

        public void RepaintAll()
        {
            RepaintAll(new List<SerializableObject>());
        }
        public void RepaintAll(List<SerializableObject> objectsToSelect)
        {
            // Compares what the panels currently show with the data after it has been sorted in
            // place below.
            List<Project> previousState = GetShownProjects();
            SortProjectsAndCages();
            List<Project> projects = window.Data.projects;
            // Project entries are positions in the project list. Cage entries are flat positions
            // counted across all projects in order: the remove sets index the old layout and the
            // make sets index the new one.
            HashSet<int> projPanelsToRemove = new HashSet<int>();
            HashSet<int> projPanelsToMake = new HashSet<int>();
            HashSet<int> cagePanelsToRemove = new HashSet<int>();
            HashSet<int> cageButtonsToRemove = new HashSet<int>();
            HashSet<int> cagePanelsToMake = new HashSet<int>();
            HashSet<int> cageButtonsToMake = new HashSet<int>();

            // max and min simply cover the longer and shorter list.
            bool projectsRemoved = previousState.Count > projects.Count;
            int max = projectsRemoved ? previousState.Count : projects.Count;
            int min = projectsRemoved ? projects.Count : previousState.Count;
            // Running flat cage positions in the old and new layouts, advanced together with i and
            // c.
            int previousCageIndex = 0;
            int afterCageIndex = 0;
            // Once true, every project from this one onward is rebuilt, because everything after
            // it may have moved.
            bool finalized = false;
            for (int i = 0; i < max; i++)
            {
                // Sticky from the first position where the project ids differ or one list has run
                // out. For example, old [A, B, C] against new [A, C] sets it at i = 1, so B and C
                // are removed and C is remade.
                finalized |= i >= min || previousState[i].id != projects[i].id;
                if (finalized)
                {
                    // All of the old project's cage panels, its project panel and its new-cage
                    // button are marked for removal.
                    if (i < previousState.Count)
                    {
                        Project p = previousState[i];
                        for (int c = 0; c < p.cages.Count; c++)
                        {
                            cagePanelsToRemove.Add(previousCageIndex);
                            previousCageIndex++;
                        }
                        projPanelsToRemove.Add(i);
                        cageButtonsToRemove.Add(i);
                    }
                    if (i < projects.Count)
                    {
                        Project p = projects[i];
                        for (int c = 0; c < p.cages.Count; c++)
                        {
                            cagePanelsToMake.Add(afterCageIndex);
                            afterCageIndex++;
                        }
                        cageButtonsToMake.Add(i);
                        projPanelsToMake.Add(i);
                    }
                }
                else
                {
                    Project curPreviousProj = previousState[i];
                    Project curAfterProj = projects[i];
                    int oldCageCount = curPreviousProj.cages.Count;
                    int newCageCount = curAfterProj.cages.Count;
                    // With the same cage count the block keeps its size, so only cages whose id
                    // changed at the same slot are replaced. The project panel and the new-cage
                    // button stay.
                    if (oldCageCount == newCageCount)
                    {
                        int cageMax = oldCageCount;
                        for (int c = 0; c < cageMax; c++)
                        {
                            if (curPreviousProj.cages[c].id != curAfterProj.cages[c].id)
                            {
                                cagePanelsToRemove.Add(previousCageIndex);
                                cagePanelsToMake.Add(afterCageIndex);
                            }
                            previousCageIndex++;
                            afterCageIndex++;
                        }
                    }
                    else
                    {
                        bool cagesRemoved = oldCageCount > newCageCount;
                        int cageMax = oldCageCount > newCageCount ? oldCageCount : newCageCount;
                        int cageMin = cagesRemoved ? newCageCount : oldCageCount;
                        int cagesPerColumn = Settings.Default.CagesPerColumn;
                        // Compares the number of full columns. With 5 cages per column, going from
                        // 4 to 5 cages gives 0 against 1, so the block gains a column (the
                        // new-cage button needs the next slot) and everything after it shifts.
                        // Going from 6 to 7 gives 1 against 1, so nothing is finalized.
                        finalized |= !(oldCageCount / cagesPerColumn == newCageCount / cagesPerColumn);
                        bool hasChanged = false;
                        for (int c = 0; c < cageMax; c++)
                        {
                            // hasChanged is sticky from the first differing or missing slot,
                            // because every later cage of this project shifts position too. When
                            // the layout is finalized, all of the project's cages are replaced
                            // anyway.
                            if (c >= cageMin || curPreviousProj.cages[c].id != curAfterProj.cages[c].id)
                                hasChanged |= !finalized;

                            if (c < oldCageCount)
                            {
                                if (hasChanged | finalized)
                                    cagePanelsToRemove.Add(previousCageIndex);
                                previousCageIndex++;
                            }
                            if (c < newCageCount)
                            {
                                if (hasChanged | finalized)
                                    cagePanelsToMake.Add(afterCageIndex);
                                afterCageIndex++;
                            }
                        }
                        // A count change always reaches a slot at or past cageMin, so the new-cage
                        // button is always rebuilt in this case. The project panel is rebuilt only
                        // when its width may change.
                        if (hasChanged | finalized)
                        {
                            if (finalized)
                            {
                                projPanelsToRemove.Add(i);
                                projPanelsToMake.Add(i);
                            }
                            cageButtonsToRemove.Add(i);
                            cageButtonsToMake.Add(i);
                        }
                    }
                }
            }
            Panel cageContainer = window.cageContainer.Panel2;

            // Drawing and layout are suspended so the removals and insertions below appear as a
            // single update.
            DrawingHelper.SuspendDrawing(cageContainer);
            cageContainer.SuspendLayout();
            // Selections are cleared before panels are disposed, so no disposed panel stays
            // selected.
            DeselectAllCages();
            // Each index refers to the list as it was before any removal, so removals run from the
            // back; otherwise each RemoveAt would shift the positions still to be removed.
            foreach (int i in cagePanelsToRemove.Reverse())
            {
                CagePanel c = state.CagePanels[i];
                state.CagePanels.RemoveAt(i);
                c.Dispose();
            }
            foreach (int i in cageButtonsToRemove.Reverse())
            {
                NewCageButton n = state.NewCageButtons[i];
                state.NewCageButtons.RemoveAt(i);
                n.Dispose();
            }
            // Project panels are matched by their Index (the project's position), not by list
            // position, because a wrapped project owns several list entries.
            for (int i = state.ProjectPanels.Count - 1; i >= 0; i--)
            {
                ProjectPanel p = state.ProjectPanels[i];
                if (projPanelsToRemove.Contains(p.Index))
                {
                    state.ProjectPanels.RemoveAt(i);
                    p.Dispose();
                }
            }
            // The new-project button follows the last project, so it moves only when the layout
            // from the first changed project onward was rebuilt; with no projects it is made anew.
            if ((finalized || projects.Count == 0) && state.NewProjButton != null)
            {
                state.NewProjButton.Dispose();
                state.NewProjButton = null;
            }

            int projectSpotsSoFar = 0;
            int extraBlockCount = 0;
            int cagesPerCol = Settings.Default.CagesPerColumn;
            int cageSpotsSoFar = 0;
            int projectShownCount = 0;
            // Number of 94 px column blocks that fit across the window after a 20 px margin and
            // the scroll bar. For a window 1000 px wide with a 17 px scroll bar, (1000 - 20 - 17)
            // / 94 = 10.
            int projectsPerRow = (window.Width - 20 - SystemInformation.VerticalScrollBarWidth) / 94;
            int rowNum = projectSpotsSoFar / projectsPerRow;
            for (int p = 0; p < projects.Count; p++)
            {
                Project proj = projects[p];
                Point labelLoc = new Point();
                if (projPanelsToMake.Contains(p))
                {
                    // Positions subtract the current scroll offset because controls are placed
                    // relative to the visible area.
                    labelLoc = new Point((projectSpotsSoFar % projectsPerRow) * 94 + 10,
                    rowNum * BLOCK_OFFSET_Y + MOUSE_OFFSET_Y - cageContainer.VerticalScroll.Value);
                }
                ProjectPanel projPanel = null;
                // Runs one step past the last cage; that extra slot holds the new-cage button.
                for (int c = 0; c <= proj.cages.Count; c++)
                {
                    // Every cagesPerCol slots the project moves on to a new column block.
                    if (c > 0 && c % cagesPerCol == 0)
                    {
                        projectSpotsSoFar++;
                        int row = projectSpotsSoFar / projectsPerRow;
                        bool isNewRow = rowNum != row;
                        rowNum = row;
                        // When a project's blocks wrap to the next row, the part already laid out
                        // gets its own panel spanning extraBlockCount + 1 blocks. The label then
                        // restarts at x = 10 on the new row, and projectShownCount shifts later
                        // list inserts past the extra panel.
                        if (isNewRow)
                        {
                            if (projPanelsToMake.Contains(p))
                            {
                                // 90 px per block plus the gaps between blocks. Three blocks give
                                // 3 * 90 + 2 * 4 = 278.
                                int width = (extraBlockCount + 1) * 90 + extraBlockCount * CAGE_SEPARATION_X;
                                projPanel = new ProjectPanel(window, proj, labelLoc, p, width);
                                cageContainer.Controls.Add(projPanel);
                                state.ProjectPanels.Insert(p + projectShownCount++, projPanel);
                                labelLoc = new Point(10,
                                rowNum * BLOCK_OFFSET_Y + MOUSE_OFFSET_Y - cageContainer.VerticalScroll.Value);
                                if (objectsToSelect.Contains(proj))
                                    projPanel.SelectPanel();
                            }
                            extraBlockCount = 0;
                        }
                        else
                            extraBlockCount++;
                    }
                    int cx = (projectSpotsSoFar % projectsPerRow) * 94 + 10;
                    // 32 px per cage slot, starting 75 px below the top of the block row.
                    int cy = (c % cagesPerCol) * 32 + 75 + rowNum * BLOCK_OFFSET_Y - cageContainer.VerticalScroll.Value;

                    if (c == proj.cages.Count)
                    {
                        if (cageButtonsToMake.Contains(p))
                        {
                            NewCageButton newCageButton = new NewCageButton(window, proj)
                            {
                                Location = new Point(cx, cy)
                            };
                            state.NewCageButtons.Insert(p, newCageButton);
                            cageContainer.Controls.Add(newCageButton);
                        }
                    }
                    else
                    {
                        // Kept panels remain in flat order after the removals, so the panel
                        // already at this position is reused unless the position is marked to be
                        // made. A new panel is inserted at the same position.
                        CagePanel panel = cageSpotsSoFar < state.CagePanels.Count ? state.CagePanels[cageSpotsSoFar] : null;
                        if (cagePanelsToMake.Contains(cageSpotsSoFar))
                        {
                            panel = new CagePanel(cageSpotsSoFar, new Point(cx, cy), proj.cages[c], window, c);
                            state.CagePanels.Insert(cageSpotsSoFar, panel);
                            cageContainer.Controls.Add(panel);
                        }
                        if (objectsToSelect.Contains(panel.Cage))
                            panel.SelectPanel();
                        cageSpotsSoFar++;
                    }
                }
                if (projPanelsToMake.Contains(p))
                {
                    // The last or only panel of the project covers the blocks on the final row. If
                    // the project wrapped, it is linked to the panel made for the earlier row.
                    int width = (extraBlockCount + 1) * 90 + extraBlockCount * CAGE_SEPARATION_X;
                    ProjectPanel pPanel = new ProjectPanel(window, proj, labelLoc, p, width);
                    if (projPanel != null)
                        pPanel.LinkPanel(projPanel);
                    cageContainer.Controls.Add(pPanel);
                    state.ProjectPanels.Insert(p + projectShownCount, pPanel);
                    if (objectsToSelect.Contains(proj))
                        pPanel.SelectPanel();
                }
                else if (state.ProjectPanels[p + projectShownCount].LinkedPanel != null)
                {
                    projectShownCount++;
                }
                // The next project always starts in a fresh block.
                extraBlockCount = 0;
                projectSpotsSoFar++;
                rowNum = projectSpotsSoFar / projectsPerRow;
            }
            // The new-project button goes in the block after the last project. It is recreated
            // only when it was disposed above.
            if (finalized || projects.Count == 0)
            {
                NewProjectButton newProjectButton = new NewProjectButton(window);
                newProjectButton.Location = new Point((projectSpotsSoFar % projectsPerRow) * 94 + 10, rowNum * BLOCK_OFFSET_Y + MOUSE_OFFSET_Y - cageContainer.VerticalScroll.Value);
                state.NewProjButton = newProjectButton;
                cageContainer.Controls.Add(newProjectButton);
            }
            // Sorting is enabled only when there is more than one panel to order; project panels
            // of wrapped projects are counted individually.
            bool cageCombosEnabled = state.ProjectPanels.Count > 1;
            bool mouseCombosEnabled = state.CagePanels.Count > 1;
            window.sortProjectCombo.Enabled = cageCombosEnabled;
            window.projectOrderButton.Enabled = cageCombosEnabled;
            window.sortCageCombo.Enabled = mouseCombosEnabled;
            window.cageOrderButton.Enabled = mouseCombosEnabled;
            window.lastModifiedLabel.Text = window.Data.lastModified.ToString() + " by " + window.Data.lastModifiedUser;
            DrawingHelper.ResumeDrawing(cageContainer);
            cageContainer.ResumeLayout();
            // Mouse panels follow the selected cages, which were cleared above, so they are
            // rebuilt last.
            RepaintMousePanels();
        }

        private void SortProjectsAndCages()
        {
            List<Project> projects = window.Data.projects;
            // Sorts the shared data lists in place. Descending order is produced by reversing the
            // list after the sort.
            switch (window.sortProjectCombo.SelectedItem.ToString())
            {
                case "Name":
                    projects.Sort(new ProjectIDComparer());
                    break;
                case "Date Created":
                    projects.Sort(new CreationDateComparer());
                    break;
            }
            if (!Settings.Default.ProjectSortAscending)
                projects.Reverse();
            foreach (Project p in projects)
            {
                List<Cage> cages = p.cages;
                switch (window.sortCageCombo.SelectedItem.ToString())
                {
                    case "ID":
                        cages.Sort(new CageIDComparer());
                        break;
                    case "Date Created":
                        cages.Sort(new CreationDateComparer());
                        break;
                    case "Number of Mice":
                        cages.Sort(new MouseNumberComparer());
                        break;
                }
                if (!Settings.Default.CageSortAscending)
                    cages.Reverse();
            }
        }
        public void RepaintMousePanels()
        {
            RepaintMousePanels(new List<Animal>());
        }
        public void RepaintMousePanels(List<Animal> miceToSelect)
        {
            Panel panel = window.mouseContainer.Panel1;
            DrawingHelper.SuspendDrawing(panel);
            panel.SuspendLayout();
            // Number of 135 px mouse slots per row. A window 1000 px wide gives 7.
            int mouseRowSize = window.Width / 135;
            DeselectAllMice();

            // Every control not listed in window.MousePanelControls is disposed. The walk goes
            // backwards because disposing a control removes it from its parent's Controls
            // collection.
            for (int i = panel.Controls.Count - 1; i >= 0; i--)
            {
                Control c = panel.Controls[i];
                if (!window.MousePanelControls.Contains(c))
                    c.Dispose();
            }
            state.MousePanels.Clear();

            // With several cages selected, each cage's mice are framed by a BorderLabel showing
            // the cage id, which takes a 20 px header.
            bool multiSelection = state.SelectedCages.Count > 1;
            int topOffset = multiSelection ? 20 : 0;
            // Border height. The row stride is MOUSE_SEPARATION + size, which is 94 px without
            // headers and 114 px with them, matching panelHeight + topOffset used for the panels.
            int size = topOffset + 92;
            int slotWidth = 135;
            int panelHeight = 94;
            int overallWidth = 0;
            int panelArrayIndex = 0;
            int miceSpotsSoFar = 0;
            int rowNum = 0;

            foreach (CagePanel c in state.SelectedCages)
            {
                Cage cage = c.Cage;
                List<Animal> mice = cage.Mice;
                // Each cage's animal list is sorted in place, so the stored order of the data
                // changes too.
                switch (window.sortMouseCombo.SelectedItem.ToString())
                {
                    case "Age":
                        mice.Sort(new AgeComparer());
                        break;
                    case "ID":
                        mice.Sort(new MouseIDComparer());
                        break;
                    case "Gender":
                        mice.Sort(new GenderComparer());
                        break;
                    case "Genotype":
                        mice.Sort(new GenotypeComparer());
                        break;
                }
                if (!Settings.Default.MouseSortAscending)
                    mice.Reverse();
                int cagePosition = 0;
                rowNum = miceSpotsSoFar / mouseRowSize;
                // The border starts at the slot of the cage's first animal, which may be in the
                // middle of a row.
                Point border = new Point(MOUSE_OFFSET_X + miceSpotsSoFar % mouseRowSize * slotWidth, rowNum * (MOUSE_SEPARATION + size) + MOUSE_OFFSET_Y);
                foreach (Animal m in cage.Mice)
                {
                    int newRowNum = miceSpotsSoFar / mouseRowSize;
                    // When a cage's animals wrap to a new row, the border for the current row is
                    // closed at cagePosition slots wide; three slots give 3 * 135 - 2 = 403 px.
                    // The next border starts at the left margin.
                    if (rowNum != newRowNum)
                    {
                        if (multiSelection)
                        {
                            overallWidth = (cagePosition) * slotWidth - MOUSE_SEPARATION;
                            BorderLabel label = new BorderLabel(cage.id, border)
                            {
                                Size = new System.Drawing.Size(overallWidth, size)
                            };
                            panel.Controls.Add(label);
                        }
                        rowNum = newRowNum;
                        border = new Point(MOUSE_OFFSET_X, MOUSE_OFFSET_Y + (MOUSE_SEPARATION + size) * rowNum);
                        cagePosition = 0;
                    }
                    int mx = MOUSE_OFFSET_X + miceSpotsSoFar % mouseRowSize * slotWidth;
                    int my = rowNum * (panelHeight + topOffset) + MOUSE_OFFSET_Y + topOffset;
                    MousePanel mPanel = new MousePanel(panelArrayIndex, new Point(mx, my), m, window);
                    panel.Controls.Add(mPanel);
                    state.MousePanels.Add(mPanel);
                    if (miceToSelect.Contains(mPanel.Animal))
                        mPanel.SelectPanel();
                    cagePosition++;
                    panelArrayIndex++;
                    miceSpotsSoFar++;
                }
                // Applies the same wrap check to the slot reserved for the new-mouse button.
                if (rowNum != miceSpotsSoFar / mouseRowSize)
                {
                    if (multiSelection)
                    {
                        overallWidth = (cagePosition) * slotWidth - MOUSE_SEPARATION;
                        BorderLabel label = new BorderLabel(cage.id, border)
                        {
                            Size = new System.Drawing.Size(overallWidth, size)
                        };
                        panel.Controls.Add(label);
                    }
                    rowNum = miceSpotsSoFar / mouseRowSize;
                    border = new Point(MOUSE_OFFSET_X, MOUSE_OFFSET_Y + (MOUSE_SEPARATION + size) * rowNum);
                    cagePosition = 0;
                }
                // The button takes one slot after the cage's animals. It counts toward the row
                // position, not toward panelArrayIndex.
                NewMouseButton newMouseButton = new NewMouseButton(window, cage)
                {
                    Location = new Point(MOUSE_OFFSET_X + miceSpotsSoFar % mouseRowSize * slotWidth, rowNum * (panelHeight + topOffset) + MOUSE_OFFSET_Y + topOffset)
                };
                panel.Controls.Add(newMouseButton);
                cagePosition++;
                miceSpotsSoFar++;
                // Closes the border for the cage's last row, including the button slot.
                if (multiSelection)
                {
                    overallWidth = (cagePosition) * slotWidth - MOUSE_SEPARATION;
                    BorderLabel label = new BorderLabel(cage.id, border)
                    {
                        Size = new System.Drawing.Size(overallWidth, size)
                    };
                    panel.Controls.Add(label);
                }
            }
            // The info panel is refreshed only when a selection was requested.
            if (miceToSelect.Count > 0)
                UpdatePanelVisible();
            bool mouseCombosEnabled = state.MousePanels.Count > 1;
            window.sortMouseCombo.Enabled = mouseCombosEnabled;
            window.mouseOrderButton.Enabled = mouseCombosEnabled;
            DrawingHelper.ResumeDrawing(panel);
            panel.ResumeLayout();
        }
    }
}
