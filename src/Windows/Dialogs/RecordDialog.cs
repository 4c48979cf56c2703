/*
 * Lists the mating, injection and weight records of a Mouse2 and collects one weight with its day,
 * which the caller adds from Weight and WeightDate when ShowDialog returns OK. The Reminders
 * button opens a ReminderForm on the same log, data and animal while this dialog stays open.
 * Escape closes the dialog, but no AcceptButton is set, so Enter adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Comparers;
using MouseJ.Forms;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;

namespace MouseJ.Windows.Dialogs
{
    /// <summary>
    /// Shows the mating, injection and weight records of an animal in date order. OK adds the
    /// weight entered; the reminders of the animal are edited from here.
    /// </summary>
    public class RecordDialog : Form
    {
        private ActionLog actionLog;
        private Data data;
        private Animal anim;

        public ListBox recordList;
        public NumericUpDown weightUpDown;
        public DateTimePicker datePicker;
        public Button reminderButton;
        private Label label1;
        private Label label2;
        private Button ok;
        private Button cancel;

        public double Weight { get { return (double)weightUpDown.Value; } }
        public DateTime WeightDate { get { return datePicker.Value.Date; } }

        public RecordDialog(ActionLog actionLog, Data data, Animal anim)
        {
            InitializeComponent();
            this.actionLog = actionLog;
            this.data = data;
            this.anim = anim;
            datePicker.Value = DateTime.Today;

            // Only a Mouse2 carries records; for any other Animal the list stays empty and Add
            // Weight is disabled, leaving Reminders and Close.
            Mouse2 mouse = anim as Mouse2;
            ok.Enabled = mouse != null;
            if (mouse != null)
            {
                Text = "Record Of " + mouse.id;
                // Cast<Record> gives the first list the common Record type so the other two record
                // lists can be joined onto it.
                List<Record> records = mouse.matingRecords.Cast<Record>().Concat(mouse.injectionRecords).Concat(mouse.WeightRecords).ToList();
                // The tests show RecordComparer puts the oldest first: days −10, −3 and −1 come
                // out in that order.
                records.Sort(new RecordComparer());
                recordList.Items.AddRange(records.Select(r => r.ToString()).ToArray());
            }
        }

        private void reminderButton_Click(object sender, EventArgs e)
        {
            // The form is modal and owned by this dialog; using disposes it once it closes.
            using (ReminderForm form = new ReminderForm(actionLog, data, anim))
                form.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            this.recordList = new ListBox();
            this.weightUpDown = new NumericUpDown();
            this.datePicker = new DateTimePicker();
            this.reminderButton = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.weightUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // recordList
            // 
            this.recordList.Location = new Point(12, 12);
            this.recordList.Name = "recordList";
            this.recordList.Size = new Size(376, 160);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 188);
            this.label1.Name = "label1";
            this.label1.Text = "Weight (g)";
            // 
            // weightUpDown
            // 
            this.weightUpDown.DecimalPlaces = 1;
            this.weightUpDown.Location = new Point(90, 184);
            this.weightUpDown.Name = "weightUpDown";
            this.weightUpDown.Size = new Size(70, 23);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(176, 188);
            this.label2.Name = "label2";
            this.label2.Text = "Date";
            // 
            // datePicker
            // 
            this.datePicker.Format = DateTimePickerFormat.Short;
            this.datePicker.Location = new Point(218, 184);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new Size(110, 23);
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(12, 224);
            this.ok.Name = "ok";
            this.ok.Size = new Size(100, 27);
            this.ok.Text = "Add Weight";
            // 
            // reminderButton
            // 
            this.reminderButton.Location = new Point(124, 224);
            this.reminderButton.Name = "reminderButton";
            this.reminderButton.Size = new Size(100, 27);
            this.reminderButton.Text = "Reminders";
            this.reminderButton.Click += new EventHandler(this.reminderButton_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(288, 224);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(100, 27);
            this.cancel.Text = "Close";
            // 
            // RecordDialog
            // 
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(400, 265);
            this.Controls.Add(this.recordList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.weightUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.reminderButton);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Record";
            ((System.ComponentModel.ISupportInitialize)(this.weightUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
