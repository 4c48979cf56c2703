/*
 * A dialog that shows a cage's id, mouseline and notes in public fields. It never writes back to
 * the cage, so a caller reads the fields after OK. The mouseline combo lists every project's id
 * but keeps the default editable style, so any text can be entered.
 */
using System.Drawing;
using System.Windows.Forms;
using MouseJ.Serializable;

namespace MouseJ.NewObjectForm
{
    /// <summary>
    /// Edits a cage's id, mouseline and notes.
    /// </summary>
    public class CageForm : Form
    {
        public TextBox idText;
        public ComboBox projectCombo;
        public TextBox notesText;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button ok;
        private Button cancel;

        public CageForm(Data data, Cage cage)
        {
            InitializeComponent();
            foreach (Project p in data.projects)
                projectCombo.Items.Add(p.id);
            idText.Text = cage.id;
            projectCombo.Text = cage.project;
            notesText.Text = cage.notes;
        }

        private void InitializeComponent()
        {
            this.idText = new TextBox();
            this.projectCombo = new ComboBox();
            this.notesText = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Cage ID";
            // 
            // idText
            // 
            this.idText.Location = new Point(100, 14);
            this.idText.Name = "idText";
            this.idText.Size = new Size(200, 23);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Text = "Mouseline";
            // 
            // projectCombo
            // 
            this.projectCombo.Location = new Point(100, 48);
            this.projectCombo.Name = "projectCombo";
            this.projectCombo.Size = new Size(200, 23);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Text = "Notes";
            // 
            // notesText
            // 
            this.notesText.Location = new Point(100, 82);
            this.notesText.Multiline = true;
            this.notesText.Name = "notesText";
            this.notesText.Size = new Size(200, 60);
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(100, 156);
            this.ok.Name = "ok";
            this.ok.Size = new Size(75, 27);
            this.ok.Text = "OK";
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(190, 156);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(75, 27);
            this.cancel.Text = "Cancel";
            // 
            // CageForm
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(320, 196);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.idText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.projectCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.notesText);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CageForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Cage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
