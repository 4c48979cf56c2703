/*
 * Collects the day and the reason of a sacrifice in a fixed modal form; Enter presses OK, Escape
 * Cancel, and callers read SacDate and SacReason after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Windows.Dialogs
{
    /// <summary>
    /// Asks for the day and the reason of a sacrifice.
    /// </summary>
    public class SacrificeDialog : Form
    {
        public DateTimePicker datePicker;
        public TextBox reasonText;
        private Label label1;
        private Label label2;
        private Button ok;
        private Button cancel;

        public DateTime SacDate { get { return datePicker.Value.Date; } }
        /// <summary>
        /// The text is returned as typed, with no trimming or check, so it may be empty.
        /// </summary>
        public string SacReason { get { return reasonText.Text; } }

        public SacrificeDialog()
        {
            InitializeComponent();
            datePicker.Value = DateTime.Today;
        }

        private void InitializeComponent()
        {
            this.datePicker = new DateTimePicker();
            this.reasonText = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Date";
            // 
            // datePicker
            // 
            this.datePicker.Format = DateTimePickerFormat.Short;
            this.datePicker.Location = new Point(80, 14);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new Size(140, 23);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Text = "Reason";
            // 
            // reasonText
            // 
            this.reasonText.Location = new Point(80, 48);
            this.reasonText.Name = "reasonText";
            this.reasonText.Size = new Size(220, 23);
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(80, 88);
            this.ok.Name = "ok";
            this.ok.Size = new Size(75, 27);
            this.ok.Text = "OK";
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(170, 88);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(75, 27);
            this.cancel.Text = "Cancel";
            // 
            // SacrificeDialog
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(320, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.reasonText);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SacrificeDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sacrifice";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
