/*
 * Collects the day of a mating and whether a plug was seen in a fixed-size modal form, where Enter
 * presses OK and Escape presses Cancel; callers read MatingDate and HasPlug after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Windows.Dialogs
{
    /// <summary>
    /// Asks for the day of a mating and whether a plug was seen.
    /// </summary>
    public class MatingDialog : Form
    {
        public DateTimePicker datePicker;
        public CheckBox plugCheck;
        private Label label1;
        private Button ok;
        private Button cancel;

        /// <summary>
        /// Date drops the time of day, so any pick gives midnight of that day.
        /// </summary>
        public DateTime MatingDate { get { return datePicker.Value.Date; } }
        public bool HasPlug { get { return plugCheck.Checked; } }

        public MatingDialog()
        {
            InitializeComponent();
            datePicker.Value = DateTime.Today;
        }

        private void InitializeComponent()
        {
            this.datePicker = new DateTimePicker();
            this.plugCheck = new CheckBox();
            this.label1 = new Label();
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
            // plugCheck
            // 
            this.plugCheck.AutoSize = true;
            this.plugCheck.Location = new Point(80, 48);
            this.plugCheck.Name = "plugCheck";
            this.plugCheck.Text = "Plug";
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(80, 84);
            this.ok.Name = "ok";
            this.ok.Size = new Size(75, 27);
            this.ok.Text = "OK";
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(170, 84);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(75, 27);
            this.cancel.Text = "Cancel";
            // 
            // MatingDialog
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(260, 125);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.plugCheck);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MatingDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
