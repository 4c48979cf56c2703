/*
 * Shows the records in data.SacrificedMice2 in an editable grid and keeps that list in step with
 * user edits, row deletions, clean-up by date, and restoring records into live cages. A hidden
 * "index" column links each grid row to its position in the list, because column sorting can
 * reorder the rows. Edits, additions, deletions and restores are recorded in the shared ActionLog
 * as (before, after) Memento pairs, where a null before marks a creation and a null after marks a
 * removal. Ctrl+Z and Ctrl+Y undo or redo on the data, and the grid is then rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MouseJ.Serializable;
using MouseJ.Comparers;
using MouseJ.SelectionPanels;
using MouseJ.UserActionLogs;

namespace MouseJ.Forms
{
  public partial class SacListForm : Form
  {
    // The value of the cell being edited, as it was before the edit.
    private object valueBeforeEdit;

    /// <summary>
    /// The list is sorted by SacDateComparer before the first RefreshGrid, so row i starts out
    /// holding index i. The clean-up date starts at midnight one year before today.
    /// </summary>
    public SacListForm(Renderer renderer, WindowState state, Data data, ActionLog actionLog)
    {
      InitializeComponent();
      this.data = data;
      sacList = data.SacrificedMice2;
      this.renderer = renderer;
      projects = data.projects;
      this.state = state;
      this.actionLog = actionLog;
      sacGrid.Columns["sacDate"].DefaultCellStyle.Format = "MM/dd/yyyy";
      sacGrid.Columns["dob"].DefaultCellStyle.Format = "MM/dd/yyyy";
      sacGrid.CellBeginEdit += (s, e) => valueBeforeEdit = sacGrid[e.ColumnIndex, e.RowIndex].Value;
      sacList.Sort(new SacDateComparer());
      RefreshGrid();
      cleanUpDatePicker.Value = DateTime.Today.AddYears(-1);
    }

    /// <summary>
    /// Rebuilds every row from sacList in its current order, storing each position i in the hidden
    /// index column. A missing parent shows as an empty cell; otherwise the cell shows "id
    /// (genotype)".
    /// </summary>
    private void RefreshGrid()
    {
      sacGrid.Rows.Clear();
      for (int i = 0; i < sacList.Count; ++i)
      {
        SacrificedMouse2 sacMouse = sacList[i];
        Mouse2 myFather = sacMouse.father;
        Mouse2 myMother = sacMouse.mother;
        sacGrid.Rows.Add(new object[] { sacMouse.SacDate, sacMouse.id, sacMouse.GetGenderString(),
          sacMouse.dob, sacMouse.project, sacMouse.genotype, sacMouse.cageNum, sacMouse.SacReason,
          (myFather == null) ? "" : myFather.id + " (" + myFather.genotype + ")",
          (myMother == null) ? "" : myMother.id + " (" + myMother.genotype + ")" ,i});
      }
    }

    private void sacGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
    {
      SacrificedMouse2 mouse = new SacrificedMouse2();
      sacList.Add(mouse);
      // The row the user typed into is the one above the new-record row that e.Row now holds.
      sacGrid.Rows[e.Row.Index - 1].Cells["index"].Value = sacList.Count - 1;
      TupleList<Memento, Memento> actions = new TupleList<Memento, Memento>();
      actions.Add(null, new Memento(mouse));
      actionLog.AddAction(actions);
    }

    /// <summary>
    /// The before memento holds a clone taken before the switch changes the record, so it keeps the
    /// old values. The after memento holds the live object. The father, mother and index columns
    /// are not in the switch because they are read-only.
    /// </summary>
    private void sacGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      int col = e.ColumnIndex;
      int row = e.RowIndex;
      string colname = sacGrid.Columns[col].Name;
      int index = GetListIndex(row);
      object value = sacGrid.Rows[row].Cells[col].Value;
      // An edit that changes nothing is not logged: it would end what can be redone.
      if (Equals(value, valueBeforeEdit))
        return;
      TupleList<Memento, Memento> actions = new TupleList<Memento, Memento>();
      SacrificedMouse2 sac = sacList[index];
      actions.Add(new Memento((SacrificedMouse2)sac.Clone()), new Memento(sac));
      switch (colname)
      {
        case "sacDate":
          sac.SacDate = (DateTime)value;
          break;
        case "id":
          sac.id = value.ToString();
          break;
        case "gender":
          sac.gender = Mouse2.GetGender(value.ToString());
          break;
        case "dob":
          sac.dob = (DateTime)value;
          break;
        case "category":
          sac.project = value.ToString();
          break;
        case "genotype":
          sac.genotype = value.ToString();
          break;
        case "cageID":
          sac.cageNum = value.ToString();
          break;
        case "sacReason":
          sac.SacReason = value.ToString();
          break;
      }
      actionLog.AddAction(actions);
    }

    /// <summary>
    /// The grid removes the row itself after this handler returns, so only the list and the stored
    /// indices are updated here. For example, deleting list entry 2 out of 5 turns the stored
    /// indices 3 and 4 into 2 and 3.
    /// </summary>
    private void sacGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
      int listIndex = GetListIndex(e.Row.Index);
      TupleList<Memento, Memento> actions = new TupleList<Memento, Memento>();
      actions.Add(new Memento(sacList[listIndex]), null);
      sacList.RemoveAt(GetListIndex(e.Row.Index));
      ShiftListIndices(listIndex);
      actionLog.AddAction(actions);
    }

    /// <summary>
    /// Each selected record becomes a Mouse2 placed in the cage whose id and project match. A
    /// missing cage is created, along with its project if needed, and each creation is logged with
    /// its list position so an undo can remove it.
    /// </summary>
    private void restoreButton_Click(object sender, EventArgs e)
    {
      List<Mouse2> restoredMice = new List<Mouse2>();
      TupleList<Memento, Memento> actions = new TupleList<Memento, Memento>();
      bool projectAdded = false;
      foreach (DataGridViewRow row in sacGrid.SelectedRows)
      {
        int index = GetListIndex(row.Index);
        Mouse2 restoredMouse = new Mouse2();
        SacrificedMouse2 sacMouse2 = sacList[index];
        restoredMouse.Set(sacMouse2);
        Cage cage = null;
        Project project = null;
        foreach (Project proj in projects)
        {
          if (restoredMouse.project == proj.id)
          {
            project = proj;
            foreach (Cage c in proj.cages)
            {
              if (c.id == restoredMouse.cageNum && c.project == restoredMouse.project)
              {
                cage = c;
                break;
              }
            }
          }
        }
        if (cage == null)
        {
          if (project != null)
          {
            cage = new Cage(restoredMouse.cageNum, project.id, "");
            project.cages.Add(cage);
            actions.Add(null, new Memento(cage, project.cages.Count - 1));
          }
          else
          {
            project = new Project(restoredMouse.project);
            projects.Add(project);
            actions.Add(null, new Memento(project, projects.Count - 1));
            cage = new Cage(restoredMouse.cageNum, project.id, "");
            project.cages.Add(cage);
            actions.Add(null, new Memento(cage, project.cages.Count - 1));
          }
          // This flag is also set when only a cage is created, so the full repaint runs whenever
          // the project or cage layout changed.
          projectAdded = true;
        }
        cage.AddAnimal(restoredMouse);
        sacList.RemoveAt(index);
        sacGrid.Rows.RemoveAt(row.Index);
        ShiftListIndices(index);
        restoredMice.Add(restoredMouse);
        // Logs the restored mouse at its position in the cage and the sacrificed record at the
        // list index it was removed from.
        actions.Add(null, new Memento(restoredMouse, cage.Mice.Count - 1));
        actions.Add(new Memento(sacMouse2, index), null);
      }
      renderer.DeselectAll();
      if (projectAdded)
      {
        renderer.RepaintAll();
      }
      foreach (Mouse2 mouse in restoredMice)
      {
        foreach (CagePanel panel in state.CagePanels)
        {
          if (panel.Cage.id == mouse.cageNum && panel.Cage.project == mouse.project)
          {
            panel.SelectPanel();
            break;
          }
        }
      }
      // The restored mice are looked up among state.MousePanels by reference only after this
      // repaint and after their cage panels have been selected.
      renderer.RepaintMousePanels();
      foreach (Mouse2 mouse in restoredMice)
      {
        foreach (MousePanel panel in state.MousePanels)
        {
          if (mouse == panel.Animal)
          {
            panel.SelectPanel();
            break;
          }
        }
      }
      renderer.UpdatePanelVisible();
      restoreButton.Enabled = false;
      actionLog.AddAction(actions);
    }

    /// <summary>
    /// Unboxes the hidden cell, so that cell must hold an int.
    /// </summary>
    private int GetListIndex(int rowIndex)
    {
      return (int)sacGrid.Rows[rowIndex].Cells["index"].Value;
    }

    /// <summary>
    /// Every stored index above the removed position moves down by one, keeping each row pointed at
    /// the same record after List.RemoveAt shifts the entries.
    /// </summary>
    private void ShiftListIndices(int removedIndex)
    {
      foreach (DataGridViewRow gridRow in sacGrid.Rows)
      {
        // The new-record row at the bottom holds no index.
        if (gridRow.Cells["index"].Value is int listIndex && listIndex > removedIndex)
        {
          gridRow.Cells["index"].Value = listIndex - 1;
        }
      }
    }

    private void sacGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      // Restore acts on SelectedRows, so it is enabled only while the clicked row is fully
      // selected.
      restoreButton.Enabled = sacGrid.CurrentRow.Selected;
    }

    /// <summary>
    /// Runs only after the user confirms. Removed records are taken out of both the list and the
    /// grid, and nothing is added to the action log.
    /// </summary>
    private void cleanUpButton_Click(object sender, EventArgs e)
    {
      DateTime cleanUpDate = cleanUpDatePicker.Value;
      if (MessageBox.Show("Do you want to delete all records before " + cleanUpDate.ToShortDateString() + "?", "Clean Up", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
      {
        return;
      }
      // The loop runs backwards so that removing a row does not skip the row after it. Only
      // records strictly earlier than the chosen date are removed; a row without a date, such as
      // the new-record row, stays.
      for (int i = sacGrid.Rows.Count - 1; i >= 0; --i)
      {
        if (sacGrid.Rows[i].Cells["sacDate"].Value is DateTime date && date < cleanUpDate)
        {
          int listIndex = GetListIndex(i);
          sacList.RemoveAt(listIndex);
          sacGrid.Rows.RemoveAt(i);
          ShiftListIndices(listIndex);
        }
      }
    }

    /// <summary>
    /// A header click has RowIndex -1 and is ignored. The parent is read from the list entry, not
    /// from the cell text.
    /// </summary>
    private void sacGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0)
      {
        return;
      }
      int col = e.ColumnIndex;
      DataGridViewColumnCollection columns = sacGrid.Columns;
      int index = GetListIndex(e.RowIndex);
      if (col == columns.IndexOf(father))
      {
        new MouseDetailForm(sacList[index].father).Show();
      }
      else if (col == columns.IndexOf(mother))
      {
        new MouseDetailForm(sacList[index].mother).Show();
      }
    }

    /// <summary>
    /// Undo and redo change the data behind the grid, so the grid is rebuilt from the list as it
    /// now stands.
    /// </summary>
    private void SacListForm_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control)
      {
        switch (e.KeyCode)
        {
          case Keys.Y:
            actionLog.Redo(data);
            RefreshGrid();
            break;
          case Keys.Z:
            actionLog.Undo(data);
            RefreshGrid();
            break;
        }
      }
    }
  }
}
