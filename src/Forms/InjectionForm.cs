/*
 * Records an injection for every selected mouse and keeps a short list of recently used injection
 * names with their icon colors. The constructor loads the recent names into a combo box, and
 * picking one fills in both the name and the color. OK, or Enter in the name box, adds an
 * InjectionRecord to each selected mouse. A clone of each mouse is logged before it changes, so
 * the whole batch forms one undoable action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using MouseJ.SelectionPanels;

namespace MouseJ.Forms
{
    public class InjectionForm : Form
    {
        /// <summary>
        /// Shared list of recent injection name and color pairs; the caller owns it and this form
        /// updates it in place.
        /// </summary>
        TupleList<string, string> injectionColors;
        ActionLog actionLog;
        Renderer renderer;
        WindowState state;

        private IContainer components;
        private ComboBox colorCombo;
        private ComboBox recentCombo;
        private Label label1;
        private Label label2;
        private Label label3;
        private DateTimePicker datePicker;
        private TextBox nameText;
        private Label label4;
        private Button ok;
        private Button cancel;

        public InjectionForm(Renderer renderer, WindowState state, TupleList<string, string> injectionColors, ActionLog actionLog)
        {
            InitializeComponent();
            this.renderer = renderer;
            this.state = state;
            this.injectionColors = injectionColors;
            this.actionLog = actionLog;

            foreach (MyTuple<string, string> tup in injectionColors)
            {
                recentCombo.Items.Add(tup.Item1);
            }

            // Starts on the first color, Red, so SelectedItem is not null when OK runs.
            colorCombo.SelectedIndex = 0;
            datePicker.Value = DateTime.Today;
            // Caps the picker at today so no future injection date can be chosen.
            datePicker.MaxDate = DateTime.Today;
        }

        // "OK" button clicked
        private void ok_Click(object sender, EventArgs e)
        {
            string name = nameText.Text;
            string color = colorCombo.SelectedItem.ToString();

            // A name is added only when a lookup by that name finds nothing, so reusing a name
            // keeps the color it was first stored with.
            if (injectionColors.Get(name) == null)
            {
                injectionColors.Add(name, color);

                // Trims the oldest entry: with a limit of 3 and three names stored, a fourth new
                // name makes four, and index 0 is dropped to return to three.
                if (injectionColors.Count > Properties.Settings.Default.InjectionMemoryCount)
                    injectionColors.RemoveAt(0);
            }

            TupleList<Memento, Memento> memList = new TupleList<Memento, Memento>();
            // Selected animals that are not Mouse2 are skipped and get no record.
            for (int i = 0; i < state.SelectedMice.Count; i++)
            {
                MousePanel panel = state.SelectedMice[i];
                Mouse2 m = panel.Animal as Mouse2;
                if (m != null)
                {
                    // Pairs a clone taken before the change with the live mouse that is changed
                    // next, both tagged with its index in the selection.
                    memList.Add(
                        new Memento((Mouse2)m.Clone(), i),
                        new Memento(m, i));

                    m.injectionRecords.Add(
                        new InjectionRecord(name, datePicker.Value));
                    panel.UpdateIcons();
                }
            }
            // Logged as one action for the whole batch, so a single undo covers every selected
            // mouse.
            actionLog.AddAction(memList);

            Close();
        }

        /// <summary>
        /// The color list is owner-drawn: each item shows its name on the left and a 14-pixel
        /// swatch from Color.FromName at the right edge.
        /// </summary>
        private void colorCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;

            // Index is -1 when there is no item to draw, so only the background is painted.
            if (e.Index >= 0)
            {
                string n = colorCombo.Items[e.Index].ToString();
                Font f = new Font("Arial", 9, FontStyle.Regular);

                Brush b = new SolidBrush(Color.FromName(n));
                g.DrawString(n, f, Brushes.Black, r.X, r.Top);
                g.FillRectangle(b, r.Right - 16, r.Y + 1, 14, 14);
                f.Dispose();
                b.Dispose();
                e.DrawFocusRectangle();
            }
        }

        // "Cancel" button clicked
        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void recentCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            nameText.Text = recentCombo.Items[recentCombo.SelectedIndex].ToString();
            // Selects the color stored for that name, so both fields show the remembered pair.
            colorCombo.SelectedItem = injectionColors.Get(nameText.Text);
        }

        private void nameText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the name box acts like the OK button.
            if (e.KeyCode == Keys.Return)
                ok_Click(sender, e);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InjectionForm));
            this.colorCombo = new ComboBox();
            this.recentCombo = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.datePicker = new DateTimePicker();
            this.nameText = new TextBox();
            this.label4 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            this.SuspendLayout();
            // 
            // colorCombo
            // 
            this.colorCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.colorCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.colorCombo.FormattingEnabled = true;
            this.colorCombo.Items.AddRange(new object[] {
            "Red",
            "Orange",
            "Yellow",
            "Green",
            "Blue",
            "Purple",
            "Black",
            "White"});
            this.colorCombo.Location = new Point(124, 82);
            this.colorCombo.Margin = new Padding(4, 3, 4, 3);
            this.colorCombo.Name = "colorCombo";
            this.colorCombo.Size = new Size(132, 26);
            this.colorCombo.TabIndex = 0;
            this.colorCombo.DrawItem += new DrawItemEventHandler(this.colorCombo_DrawItem);
            // 
            // recentCombo
            // 
            this.recentCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.recentCombo.FormattingEnabled = true;
            this.recentCombo.Location = new Point(360, 32);
            this.recentCombo.Margin = new Padding(4, 3, 4, 3);
            this.recentCombo.Name = "recentCombo";
            this.recentCombo.Size = new Size(160, 25);
            this.recentCombo.TabIndex = 1;
            this.recentCombo.SelectionChangeCommitted += new EventHandler(this.recentCombo_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 35);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(104, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Injection Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(36, 85);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "Icon Color";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(55, 139);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Date";
            // 
            // datePicker
            // 
            this.datePicker.Format = DateTimePickerFormat.Short;
            this.datePicker.Location = new Point(124, 139);
            this.datePicker.Margin = new Padding(4, 3, 4, 3);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new Size(132, 25);
            this.datePicker.TabIndex = 5;
            this.datePicker.Value = new DateTime(2015, 8, 26, 14, 32, 10, 0);
            // 
            // nameText
            // 
            this.nameText.Location = new Point(124, 32);
            this.nameText.Margin = new Padding(4, 3, 4, 3);
            this.nameText.Name = "nameText";
            this.nameText.Size = new Size(132, 25);
            this.nameText.TabIndex = 6;
            this.nameText.KeyDown += new KeyEventHandler(this.nameText_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(265, 37);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(87, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "Find Recent";
            // 
            // ok
            // 
            this.ok.Location = new Point(124, 193);
            this.ok.Margin = new Padding(4, 3, 4, 3);
            this.ok.Name = "ok";
            this.ok.Size = new Size(100, 31);
            this.ok.TabIndex = 8;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new EventHandler(this.ok_Click);
            // 
            // cancel
            // 
            this.cancel.Location = new Point(272, 193);
            this.cancel.Margin = new Padding(4, 3, 4, 3);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(100, 31);
            this.cancel.TabIndex = 9;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new EventHandler(this.cancel_Click);
            // 
            // InjectionForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(527, 246);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.recentCombo);
            this.Controls.Add(this.colorCombo);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "InjectionForm";
            this.Text = "Injection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
