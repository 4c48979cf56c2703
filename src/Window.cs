using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Properties;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;

namespace MouseJ
{
    /// <summary>
    /// The main window: mouselines and cages above, the mice of the selected cages below, and
    /// beside them the menu and info panels of what is selected.
    /// </summary>
    public partial class Window : Form
    {
        public Data Data { get; private set; }
        public WindowState State { get; private set; }
        public Renderer Renderer { get; private set; }
        public Serializer Serializer { get; private set; }
        public ActionLog ActionLogs { get; private set; }
        /// <summary>
        /// The fixed controls of the mouse area, which a repaint keeps.
        /// </summary>
        public List<Control> MousePanelControls { get; private set; }

        public Window()
        {
            InitializeComponent();
            State = new WindowState();
            Data = new Data();
            ActionLogs = NewActionLog();
            Serializer = new Serializer(this, State);
            Renderer = new Renderer(this);
            MousePanelControls = mouseContainer.Panel1.Controls.Cast<Control>().ToList();
            if (string.IsNullOrEmpty(Settings.Default.UserName))
                Settings.Default.UserName = Environment.UserName;

            sortProjectCombo.SelectedIndex = 0;
            sortCageCombo.SelectedIndex = 0;
            sortMouseCombo.SelectedIndex = 0;
            sortProjectCombo.SelectedIndexChanged += sortCombo_SelectedIndexChanged;
            sortCageCombo.SelectedIndexChanged += sortCombo_SelectedIndexChanged;
            sortMouseCombo.SelectedIndexChanged += sortMouseCombo_SelectedIndexChanged;
            UpdateOrderButtons();
            ShowData();
            ContextMenuStripChanged += Window_ContextMenuStripChanged;
            Application.Idle += Window_Idle;
            Disposed += (sender, e) => Application.Idle -= Window_Idle;
        }

        /// <summary>
        /// Mono sends the keys nowhere once the control that had the focus is gone (panels rebuilt,
        /// a text box closed), and gives the release of Ctrl or Shift to a message box that opened
        /// meanwhile: the active window takes the focus back, and drops a mode whose key is up.
        /// </summary>
        private void Window_Idle(object sender, EventArgs e)
        {
            if (ActiveForm != this)
                return;
            if (!ContainsFocus)
                cageContainer.Panel2.Focus();
            State.CtrlMode &= (ModifierKeys & Keys.Control) != 0;
            State.ShiftMode &= (ModifierKeys & Keys.Shift) != 0;
        }

        private ActionLog NewActionLog()
        {
            ActionLog log = new ActionLog();
            log.Changed += (sender, e) =>
            {
                State.IsDataDirty = true;
                Renderer.UpdateWindowText();
            };
            return log;
        }

        /// <summary>
        /// Drops every panel and shows Data from scratch, with nothing selected.
        /// </summary>
        public void ShowData()
        {
            Control.ControlCollection cages = cageContainer.Panel2.Controls;
            for (int i = cages.Count - 1; i >= 0; i--)
                cages[i].Dispose();
            State.CagePanels.Clear();
            State.ProjectPanels.Clear();
            State.NewCageButtons.Clear();
            State.NewProjButton = null;
            State.SelectedCages.Clear();
            State.SelectedProjects.Clear();
            State.SelectedMice.Clear();
            Renderer.RepaintAll();
            Renderer.UpdatePanelVisible();
            Renderer.UpdateWindowText();
        }

        private void SetData(Data data)
        {
            Data = data;
            ActionLogs = NewActionLog();
            // A label still being renamed saves its edit when the old view goes.
            ShowData();
            State.IsDataDirty = false;
            Renderer.UpdateWindowText();
        }

        /// <summary>
        /// Opens a colony file. On any failure the colony that was open stays.
        /// </summary>
        public void Open(string fileName)
        {
            string current = Serializer.FileStrm?.Name;
            Data data = Serializer.SyncDeserialize(fileName);
            if (data != null)
                SetData(data);
            else if (current != null && Serializer.FileStrm == null)
                Serializer.SyncDeserialize(current); // takes back the file that a cancel let go
            Renderer.UpdateWindowText();
        }

        /// <summary>
        /// Saves to the file; a new file becomes the open one.
        /// </summary>
        public bool SaveAs(string fileName)
        {
            bool saved = Serializer.Serialize(Data, fileName, State);
            if (saved)
            {
                // Saving lets go of the file and its user file first; other users are told again
                // who holds it.
                if (!File.Exists(UserInfo.GetModifiedName(fileName)))
                {
                    new UserInfo(Settings.Default.UserName).Serialize(fileName);
                    State.CreatedUserFile = true;
                }
                State.IsDataDirty = false;
                lastModifiedLabel.Text = Data.lastModified.ToString() + " by " + Data.lastModifiedUser;
            }
            Renderer.UpdateWindowText();
            return saved;
        }

        /// <summary>
        /// True when there is nothing unsaved or the user chooses to go on without it.
        /// </summary>
        private bool MayDiscard(string title)
        {
            return !State.IsDataDirty || Message.AskSave(title) == DialogResult.Yes;
        }

        private void newMenuItem_Click(object sender, EventArgs e)
        {
            if (!MayDiscard("New"))
                return;
            Serializer.CloseCurrentFile();
            SetData(new Data());
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            if (!MayDiscard("Open"))
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Colony files (*.xml)|*.xml|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Open(dialog.FileName);
            }
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            if (Serializer.FileStrm == null)
                saveAsMenuItem_Click(sender, e);
            else
                SaveAs(Serializer.FileStrm.Name);
        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Colony files (*.xml)|*.xml";
                dialog.FileName = Serializer.GetFileName();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveAs(dialog.FileName);
            }
        }

        private void exportMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                dialog.FileName = Serializer.GetFileName();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Serializer.SaveAsExcel(Data, dialog.FileName);
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!MayDiscard("Exit"))
            {
                e.Cancel = true;
                return;
            }
            Serializer.CloseCurrentFile();
            Settings.Default.Save();
        }

        private void undoMenuItem_Click(object sender, EventArgs e)
        {
            if (State.RespondsKeys && ActionLogs.Undo(Data))
                ShowData();
        }

        private void redoMenuItem_Click(object sender, EventArgs e)
        {
            if (State.RespondsKeys && ActionLogs.Redo(Data))
                ShowData();
        }

        /// <summary>
        /// Ctrl and Shift choose how a click selects, while no text box takes the keys.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (!State.RespondsKeys)
                return;
            State.CtrlMode = e.Control;
            State.ShiftMode = e.Shift;
        }

        private void Window_Deactivate(object sender, EventArgs e)
        {
            State.CtrlMode = false;
            State.ShiftMode = false;
        }

        private void Window_Resize(object sender, EventArgs e)
        {
            if (Renderer != null && WindowState != FormWindowState.Minimized)
                ShowData();
        }

        private void sortCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Custom" keeps the mouselines in their order: nothing is sorted or reversed.
            if (sortProjectCombo.Text == "Custom")
                Settings.Default.ProjectSortAscending = true;
            UpdateOrderButtons();
            Renderer.RepaintAll();
        }

        private void sortMouseCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Renderer.RepaintMousePanels();
        }

        private void projectOrderButton_Click(object sender, EventArgs e)
        {
            if (sortProjectCombo.Text == "Custom")
                return;
            Settings.Default.ProjectSortAscending = !Settings.Default.ProjectSortAscending;
            UpdateOrderButtons();
            Renderer.RepaintAll();
        }

        private void cageOrderButton_Click(object sender, EventArgs e)
        {
            Settings.Default.CageSortAscending = !Settings.Default.CageSortAscending;
            UpdateOrderButtons();
            Renderer.RepaintAll();
        }

        private void mouseOrderButton_Click(object sender, EventArgs e)
        {
            Settings.Default.MouseSortAscending = !Settings.Default.MouseSortAscending;
            UpdateOrderButtons();
            Renderer.RepaintMousePanels();
        }

        private void UpdateOrderButtons()
        {
            projectOrderButton.Text = Settings.Default.ProjectSortAscending ? "\u25B2" : "\u25BC";
            cageOrderButton.Text = Settings.Default.CageSortAscending ? "\u25B2" : "\u25BC";
            mouseOrderButton.Text = Settings.Default.MouseSortAscending ? "\u25B2" : "\u25BC";
        }
    }
}
