/*
 * Collects a litter's birth day and pup count in a fixed modal form; Enter presses OK, Escape
 * Cancel, and callers read Dob and Count after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Windows.Dialogs
{
    /// <summary>
    /// Asks for the day of birth and the size of a new litter.
    /// </summary>
    public class NewPupsDialog : Form
    {
        public DateTimePicker datePicker;
        public NumericUpDown countUpDown;
        private Label label1;
        private Label label2;
        private Button ok;
        private Button cancel;

        public DateTime Dob { get { return datePicker.Value.Date; } }
        /// <summary>
        /// NumericUpDown holds a decimal; with no decimal places set the value is whole, and the
        /// Minimum of 1 keeps Count at least 1.
        /// </summary>
        public int Count { get { return (int)countUpDown.Value; } }

        public NewPupsDialog()
        {
            InitializeComponent();
            datePicker.Value = DateTime.Today;
        }

        private void InitializeComponent()
        {
            this.datePicker = new DateTimePicker();
            this.countUpDown = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Born on";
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
            this.label2.Text = "Pups";
            // 
            // countUpDown
            // 
            this.countUpDown.Location = new Point(80, 48);
            this.countUpDown.Minimum = 1;
            this.countUpDown.Name = "countUpDown";
            this.countUpDown.Size = new Size(60, 23);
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
            // NewPupsDialog
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(260, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.countUpDown);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPupsDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Pups";
            ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
