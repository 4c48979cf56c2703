/*
 * Collects an ID and a sex for each pup in a grid with a fixed number of rows, plus a new-cage
 * choice and cage ID. No AcceptButton is set, so Enter inside the grid does not close the form;
 * callers read the grid cells, NewCage and CageID after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Windows.Dialogs
{
    /// <summary>
    /// Asks for the id and sex of each pup of a litter, and whether they go into a new cage.
    /// </summary>
    public class WeanDialog : Form
    {
        public DataGridView grid;
        public CheckBox newCageCheck;
        public TextBox cageText;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn sexColumn;
        private Button ok;
        private Button cancel;

        public bool NewCage { get { return newCageCheck.Checked; } }
        public string CageID { get { return cageText.Text; } }

        /// <param name="count">One row per pup.</param>
        /// <param name="cageID">The suggested id of a new cage.</param>
        public WeanDialog(int count, string cageID)
        {
            InitializeComponent();
            // Adds count empty rows; users cannot add or delete rows, so the grid keeps exactly
            // one row per pup.
            grid.Rows.Add(count);
            // CageID reads this box whether or not NewCage is checked.
            cageText.Text = cageID;
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.idColumn = new DataGridViewTextBoxColumn();
            this.sexColumn = new DataGridViewTextBoxColumn();
            this.newCageCheck = new CheckBox();
            this.cageText = new TextBox();
            this.ok = new Button();
            this.cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.idColumn, this.sexColumn });
            this.grid.Location = new Point(12, 12);
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.Size = new Size(236, 200);
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = "ID";
            this.idColumn.Name = "idColumn";
            this.idColumn.Width = 130;
            // 
            // sexColumn
            // 
            this.sexColumn.HeaderText = "Sex (m/f)";
            this.sexColumn.Name = "sexColumn";
            this.sexColumn.Width = 80;
            // 
            // newCageCheck
            // 
            this.newCageCheck.AutoSize = true;
            this.newCageCheck.Location = new Point(12, 224);
            this.newCageCheck.Name = "newCageCheck";
            this.newCageCheck.Text = "Into new cage";
            // 
            // cageText
            // 
            this.cageText.Location = new Point(128, 222);
            this.cageText.Name = "cageText";
            this.cageText.Size = new Size(120, 23);
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(52, 258);
            this.ok.Name = "ok";
            this.ok.Size = new Size(75, 27);
            this.ok.Text = "OK";
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(142, 258);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(75, 27);
            this.cancel.Text = "Cancel";
            // 
            // WeanDialog
            // 
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(260, 300);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.newCageCheck);
            this.Controls.Add(this.cageText);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WeanDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wean";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
