/*
 * Lets the user add and delete age reminders for one animal, each a day count of type embryonic or
 * postnatal. Before each add or delete, a clone of the animal is logged next to the live one in
 * the shared action log. Ctrl+Z or Ctrl+Y replays that log against data and rebuilds the list from
 * the animal. The list box holds reminder strings, and deletion finds the reminder by matching
 * that text.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;

namespace MouseJ.Forms
{
    /// <summary>
    ///  Window for adding and removing reminders for an animal based on its embryonic/postnatal age.
    /// </summary>
    public class ReminderForm : Form
    {
        ActionLog actionLog;

        Animal anim;
        Data data;

        private IContainer components;
        private Button addButton;
        private ListBox reminderListBox;
        private Panel panel1;
        private RadioButton postnatalRadio;
        private RadioButton embryonicRadio;
        private TextBox dayText;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button deleteButton;
        private Button closeButton;

        /// <summary>
        /// Animals that are not Mouse2 are titled as pups; the Embryonic choice is enabled only for
        /// a pregnant Mouse2.
        /// </summary>
        public ReminderForm(ActionLog actionLog, Data data, Animal anim)
        {
            InitializeComponent();
            this.anim = anim;
            this.data = data;
            this.actionLog = actionLog;

            Mouse2 mouse = anim as Mouse2;
            this.Text = "Edit Reminders For " + ((mouse != null) ? mouse.id : "Pups");
            embryonicRadio.Enabled = (mouse != null && mouse.isPregnant);

            RefreshList();
        }

        // "Close" button clicked
        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        // "Add To Calendar" button clicked
        void addButton_Click(object sender, EventArgs e)
        {
            int day;
            // Zero is accepted; text that is not a whole number, or is negative, shows an error
            // and adds nothing.
            if (!Int32.TryParse(dayText.Text, out day) || day < 0)
            {
                Message.ShowNumberError("Invalid Number");
                return;
            }

            if (anim is Mouse2)
            {
                Mouse2 mouse = (Mouse2)anim;
                // An embryonic reminder on a Mouse2 also needs a female with a recent mating
                // record.
                if (embryonicRadio.Checked &&
                    (mouse.gender != Gender.Female || !mouse.RecentlyMated))
                {
                    MessageBox.Show("Embryonic days are not available for this mouse. " +
                        "Please make sure your mouse is a female and has a record for mating.",
                        "Embryonic Days Not Available",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return;
                }
            }

            AgeType type = embryonicRadio.Checked ? AgeType.Embryonic : AgeType.Postnatal;
            AgeReminder reminder = new AgeReminder(day, type);

            // A reminder with the same age and type that is already present is ignored without a
            // message, and the day text is kept.
            if (!anim.AgeReminders.Any(ar => ar.Age == reminder.Age && ar.Type == reminder.Type))
            {
                // The snapshot is logged before the reminder is added, so it holds the animal as
                // it was without that reminder.
                TupleList<Memento, Memento> memList = new TupleList<Memento, Memento>();
                memList.Add(
                    new Memento((SerializableObject) anim.Clone()),
                    new Memento(anim));

                actionLog.AddAction(memList);

                // Add reminder
                anim.AgeReminders.Add(reminder);
                reminderListBox.Items.Add(reminder.ToString());

                // The day box is cleared only after a successful add.
                dayText.Text = "";
            }
        }

        // "Delete" button clicked
        void deleteButton_Click(object sender, EventArgs e)
        {
            // Nothing is deleted when no list row is selected.
            if (reminderListBox.SelectedItem == null)
                return;

            foreach (AgeReminder ar in anim.AgeReminders)
            {
                // Matches by display text, so the first reminder whose ToString equals the
                // selected row is the one removed.
                if (ar.ToString() == reminderListBox.SelectedItem.ToString())
                {

                    TupleList<Memento, Memento> memList = new TupleList<Memento, Memento>();
                    memList.Add(
                        new Memento((SerializableObject) anim.Clone()),
                        new Memento(anim));

                    anim.AgeReminders.Remove(ar);

                    reminderListBox.Items.RemoveAt(reminderListBox.SelectedIndex);
                    actionLog.AddAction(memList);
                    // Leaves the loop right after the removal, so the foreach does not continue
                    // over the changed collection.
                    break;
                }
            }
        }

        /// <summary>
        /// Hooked to the form and to the Add and Delete buttons, so the shortcuts are also handled
        /// while either button has focus.
        /// </summary>
        private void ReminderForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    // After an undo or redo the list is rebuilt, since the animal's reminders may
                    // have changed.
                    case Keys.Z: actionLog.Undo(data); RefreshList(); break;
                    case Keys.Y: actionLog.Redo(data); RefreshList(); break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list box from the animal's current reminders, in their stored order.
        /// </summary>
        private void RefreshList()
        {
            reminderListBox.Items.Clear();
            foreach (AgeReminder reminder in anim.AgeReminders)
            {
                reminderListBox.Items.Add(reminder.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReminderForm));
            this.addButton = new Button();
            this.reminderListBox = new ListBox();
            this.panel1 = new Panel();
            this.postnatalRadio = new RadioButton();
            this.embryonicRadio = new RadioButton();
            this.label1 = new Label();
            this.dayText = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.deleteButton = new Button();
            this.closeButton = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.addButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.addButton.Location = new Point(308, 53);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(108, 25);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "Add To Calendar";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.addButton_Click);
            this.addButton.KeyDown += new KeyEventHandler(this.ReminderForm_KeyDown);
            // 
            // reminderListBox
            // 
            this.reminderListBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.reminderListBox.FormattingEnabled = true;
            this.reminderListBox.ItemHeight = 15;
            this.reminderListBox.Location = new Point(21, 139);
            this.reminderListBox.Name = "reminderListBox";
            this.reminderListBox.Size = new Size(88, 79);
            this.reminderListBox.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.postnatalRadio);
            this.panel1.Controls.Add(this.embryonicRadio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new Point(21, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(235, 25);
            this.panel1.TabIndex = 2;
            // 
            // postnatalRadio
            // 
            this.postnatalRadio.AutoSize = true;
            this.postnatalRadio.Checked = true;
            this.postnatalRadio.Location = new Point(108, 3);
            this.postnatalRadio.Name = "postnatalRadio";
            this.postnatalRadio.Size = new Size(77, 19);
            this.postnatalRadio.TabIndex = 3;
            this.postnatalRadio.TabStop = true;
            this.postnatalRadio.Text = "Postnatal";
            this.postnatalRadio.UseVisualStyleBackColor = true;
            // 
            // embryonicRadio
            // 
            this.embryonicRadio.AutoSize = true;
            this.embryonicRadio.Location = new Point(3, 3);
            this.embryonicRadio.Name = "embryonicRadio";
            this.embryonicRadio.Size = new Size(83, 19);
            this.embryonicRadio.TabIndex = 3;
            this.embryonicRadio.Text = "Embryonic";
            this.embryonicRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(204, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(28, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Day";
            // 
            // dayText
            // 
            this.dayText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dayText.Location = new Point(263, 55);
            this.dayText.Name = "dayText";
            this.dayText.Size = new Size(39, 21);
            this.dayText.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(18, 109);
            this.label2.Name = "label2";
            this.label2.Size = new Size(105, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "List of Reminders";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(21, 22);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Remind me on";
            // 
            // deleteButton
            // 
            this.deleteButton.AutoSize = true;
            this.deleteButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.deleteButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.deleteButton.Location = new Point(133, 139);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(53, 25);
            this.deleteButton.TabIndex = 7;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            this.deleteButton.KeyDown += new KeyEventHandler(this.ReminderForm_KeyDown);
            // 
            // closeButton
            // 
            this.closeButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.closeButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new Point(187, 252);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(79, 23);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // ReminderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(445, 287);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dayText);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.reminderListBox);
            this.Controls.Add(this.addButton);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReminderForm";
            this.Text = "Edit Reminders";
            this.KeyDown += new KeyEventHandler(this.ReminderForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
