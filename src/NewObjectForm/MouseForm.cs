/*
 * A dialog for one animal, either a Mouse2 or a PupLitter. The constructor builds the father and
 * mother lists, fills the controls from the given animal or from a fresh Mouse2, and disables the
 * kind radios when editing. After OK, the caller calls CreateAnimal for a new animal or SetAnimal
 * to write into an existing one. Both read the combo indexes back through the same lists, so each
 * list and its combo must stay index for index in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MouseJ.Serializable;

namespace MouseJ.NewObjectForm
{
    /// <summary>
    /// Makes a new mouse or litter, or edits one; an edited animal keeps its kind.
    /// </summary>
    public class MouseForm : Form
    {
        public RadioButton mouseRadio;
        public RadioButton litterRadio;
        public TextBox idText;
        public ComboBox genderCombo;
        public DateTimePicker dobPicker;
        public TextBox genotypeText;
        public ComboBox furCombo;
        public ComboBox fatherCombo;
        public ComboBox motherCombo;
        public NumericUpDown countUpDown;
        public TextBox notesText;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Button ok;
        private Button cancel;

        // The choices of the parent combos, in their order; the first is none.
        private List<Mouse2> fathers;
        private List<Mouse2> mothers;

        /// <param name="animal">The animal to edit, or null for a new one.</param>
        public MouseForm(Data data, Animal animal)
        {
            InitializeComponent();
            // The lists must exist before the combos are filled, because each combo item is made
            // from the list entry at the same index.
            fathers = Parents(data, Gender.Male, animal);
            mothers = Parents(data, Gender.Female, animal);
            fatherCombo.Items.AddRange(fathers.Select(m => m == null ? "none" : m.ToShortString()).ToArray());
            motherCombo.Items.AddRange(mothers.Select(m => m == null ? "none" : m.ToShortString()).ToArray());

            // With no animal given, a new Mouse2 supplies the starting values, so a new entry
            // begins as a mouse.
            Animal shown = animal ?? new Mouse2();
            Mouse2 mouse = shown as Mouse2;
            litterRadio.Checked = mouse == null;
            mouseRadio.Enabled = litterRadio.Enabled = animal == null;
            dobPicker.Value = shown.dob;
            // The cast ties each Fur value to the combo item at that index, so the enum's values
            // must match the item order Albino, Agouti, Black. The same rule holds for Gender.
            furCombo.SelectedIndex = (int)shown.fur;
            // A null parent matches the leading null at index 0, shown as "none". Parents appends
            // a parent that is not in the colony, so IndexOf never gives -1 here.
            fatherCombo.SelectedIndex = fathers.IndexOf(shown.father);
            motherCombo.SelectedIndex = mothers.IndexOf(shown.mother);
            notesText.Text = shown.notes;
            if (mouse != null)
            {
                idText.Text = mouse.id;
                genderCombo.SelectedIndex = (int)mouse.gender;
                genotypeText.Text = mouse.genotype;
            }
            else
                countUpDown.Value = ((PupLitter)shown).count;
            if (animal != null)
                Text = "Edit " + (mouse != null ? "Mouse" : "Litter");
            // Sets the starting enabled state. Only the mouse radio's CheckedChanged is wired, and
            // it fires only when that radio actually changes.
            UpdateEnabled(null, EventArgs.Empty);
        }

        /// <summary>
        /// None, then the colony's mice of that sex, then the animal's own parent if it is not among them.
        /// </summary>
        private static List<Mouse2> Parents(Data data, Gender gender, Animal animal)
        {
            List<Mouse2> list = new List<Mouse2> { null };
            // Takes every Mouse2 of this sex from every cage of every project, except the animal
            // itself, so an animal cannot be chosen as its own parent. OfType skips litters.
            list.AddRange(data.projects.SelectMany(p => p.cages).SelectMany(c => c.Mice).OfType<Mouse2>()
                .Where(m => m.gender == gender && m != animal));
            // Appended last so the combo can still show a parent not found in the colony.
            Mouse2 parent = gender == Gender.Male ? animal?.father : animal?.mother;
            if (parent != null && !list.Contains(parent))
                list.Add(parent);
            return list;
        }

        private void UpdateEnabled(object sender, EventArgs e)
        {
            bool mouse = mouseRadio.Checked;
            idText.Enabled = genderCombo.Enabled = genotypeText.Enabled = mouse;
            countUpDown.Enabled = !mouse;
        }

        /// <summary>
        /// A new mouse or litter, as the form is filled.
        /// </summary>
        public Animal CreateAnimal()
        {
            Animal animal = mouseRadio.Checked ? (Animal)new Mouse2() : new PupLitter();
            SetAnimal(animal);
            return animal;
        }

        /// <summary>
        /// Gives the animal what the form holds.
        /// </summary>
        public void SetAnimal(Animal animal)
        {
            // Only the date part of the picker is kept.
            animal.dob = dobPicker.Value.Date;
            animal.fur = (Fur)furCombo.SelectedIndex;
            // Each combo has a selected item from the constructor, "none" included, so the index
            // read here always points into the list.
            animal.father = fathers[fatherCombo.SelectedIndex];
            animal.mother = mothers[motherCombo.SelectedIndex];
            animal.notes = notesText.Text;
            // The chosen kind decides which fields are written: id, gender and genotype for a
            // mouse, or only the count for a litter.
            if (animal is Mouse2 mouse)
            {
                mouse.id = idText.Text;
                mouse.gender = (Gender)genderCombo.SelectedIndex;
                mouse.genotype = genotypeText.Text;
            }
            else
                ((PupLitter)animal).count = (int)countUpDown.Value;
        }

        /// <summary>
        /// Lays out the controls. The count runs from 1 up to NumericUpDown's default maximum of
        /// 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.mouseRadio = new RadioButton();
            this.litterRadio = new RadioButton();
            this.idText = new TextBox();
            this.genderCombo = new ComboBox();
            this.dobPicker = new DateTimePicker();
            this.genotypeText = new TextBox();
            this.furCombo = new ComboBox();
            this.fatherCombo = new ComboBox();
            this.motherCombo = new ComboBox();
            this.countUpDown = new NumericUpDown();
            this.notesText = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.ok = new Button();
            this.cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // mouseRadio
            // 
            this.mouseRadio.AutoSize = true;
            this.mouseRadio.Checked = true;
            this.mouseRadio.Location = new Point(100, 12);
            this.mouseRadio.Name = "mouseRadio";
            this.mouseRadio.Text = "Mouse";
            this.mouseRadio.CheckedChanged += new EventHandler(this.UpdateEnabled);
            // 
            // litterRadio
            // 
            this.litterRadio.AutoSize = true;
            this.litterRadio.Location = new Point(190, 12);
            this.litterRadio.Name = "litterRadio";
            this.litterRadio.Text = "Litter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Text = "ID";
            // 
            // idText
            // 
            this.idText.Location = new Point(100, 46);
            this.idText.Name = "idText";
            this.idText.Size = new Size(200, 23);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Text = "Sex";
            // 
            // genderCombo
            // 
            this.genderCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.genderCombo.Items.AddRange(new object[] {
            "Male",
            "Female",
            "Unknown"});
            this.genderCombo.Location = new Point(100, 80);
            this.genderCombo.Name = "genderCombo";
            this.genderCombo.Size = new Size(200, 23);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 118);
            this.label3.Name = "label3";
            this.label3.Text = "Date of birth";
            // 
            // dobPicker
            // 
            this.dobPicker.Format = DateTimePickerFormat.Short;
            this.dobPicker.Location = new Point(100, 114);
            this.dobPicker.Name = "dobPicker";
            this.dobPicker.Size = new Size(200, 23);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 152);
            this.label4.Name = "label4";
            this.label4.Text = "Genotype";
            // 
            // genotypeText
            // 
            this.genotypeText.Location = new Point(100, 148);
            this.genotypeText.Name = "genotypeText";
            this.genotypeText.Size = new Size(200, 23);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 186);
            this.label5.Name = "label5";
            this.label5.Text = "Fur";
            // 
            // furCombo
            // 
            this.furCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.furCombo.Items.AddRange(new object[] {
            "Albino",
            "Agouti",
            "Black"});
            this.furCombo.Location = new Point(100, 182);
            this.furCombo.Name = "furCombo";
            this.furCombo.Size = new Size(200, 23);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 220);
            this.label6.Name = "label6";
            this.label6.Text = "Father";
            // 
            // fatherCombo
            // 
            this.fatherCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fatherCombo.Location = new Point(100, 216);
            this.fatherCombo.Name = "fatherCombo";
            this.fatherCombo.Size = new Size(200, 23);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 254);
            this.label7.Name = "label7";
            this.label7.Text = "Mother";
            // 
            // motherCombo
            // 
            this.motherCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.motherCombo.Location = new Point(100, 250);
            this.motherCombo.Name = "motherCombo";
            this.motherCombo.Size = new Size(200, 23);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 288);
            this.label8.Name = "label8";
            this.label8.Text = "Count";
            // 
            // countUpDown
            // 
            this.countUpDown.Location = new Point(100, 284);
            this.countUpDown.Minimum = 1;
            this.countUpDown.Name = "countUpDown";
            this.countUpDown.Size = new Size(80, 23);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 322);
            this.label9.Name = "label9";
            this.label9.Text = "Notes";
            // 
            // notesText
            // 
            this.notesText.Location = new Point(100, 318);
            this.notesText.Multiline = true;
            this.notesText.Name = "notesText";
            this.notesText.Size = new Size(200, 60);
            // 
            // ok
            // 
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Location = new Point(100, 392);
            this.ok.Name = "ok";
            this.ok.Size = new Size(75, 27);
            this.ok.Text = "OK";
            // 
            // cancel
            // 
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Location = new Point(190, 392);
            this.cancel.Name = "cancel";
            this.cancel.Size = new Size(75, 27);
            this.cancel.Text = "Cancel";
            // 
            // MouseForm
            // 
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.ClientSize = new Size(320, 432);
            this.Controls.Add(this.mouseRadio);
            this.Controls.Add(this.litterRadio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.idText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.genderCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dobPicker);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.genotypeText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.furCombo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.fatherCombo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.motherCombo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.countUpDown);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.notesText);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Mouse";
            ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
