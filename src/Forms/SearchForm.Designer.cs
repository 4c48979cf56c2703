namespace MouseJ.Forms
{
    partial class SearchForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.searchText = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.femaleButton = new System.Windows.Forms.RadioButton();
            this.maleButton = new System.Windows.Forms.RadioButton();
            this.pregnantBox = new System.Windows.Forms.CheckBox();
            this.plugBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pupsButton = new System.Windows.Forms.RadioButton();
            this.adultButton = new System.Windows.Forms.RadioButton();
            this.advancedButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.injectionCombo = new System.Windows.Forms.ComboBox();
            this.advancedPanel = new System.Windows.Forms.Panel();
            this.recentMateBox = new System.Windows.Forms.CheckBox();
            this.unspecifiedButton = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.advancedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchText
            // 
            this.searchText.Location = new System.Drawing.Point(32, 53);
            this.searchText.Name = "searchText";
            this.searchText.Size = new System.Drawing.Size(356, 25);
            this.searchText.TabIndex = 0;
            this.searchText.TextChanged += new System.EventHandler(this.searchText_TextChanged);
            this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
            // 
            // searchButton
            // 
            this.searchButton.AutoSize = true;
            this.searchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.searchButton.Location = new System.Drawing.Point(420, 52);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(65, 27);
            this.searchButton.TabIndex = 1;
            this.searchButton.Text = "Search";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter cage ID or mouse ID, genotype etc.";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.unspecifiedButton);
            this.panel1.Controls.Add(this.femaleButton);
            this.panel1.Controls.Add(this.maleButton);
            this.panel1.Location = new System.Drawing.Point(19, 96);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(261, 38);
            this.panel1.TabIndex = 4;
            // 
            // femaleButton
            // 
            this.femaleButton.AutoSize = true;
            this.femaleButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.femaleButton.Location = new System.Drawing.Point(67, 10);
            this.femaleButton.Name = "femaleButton";
            this.femaleButton.Size = new System.Drawing.Size(78, 21);
            this.femaleButton.TabIndex = 1;
            this.femaleButton.TabStop = true;
            this.femaleButton.Text = "Female";
            this.femaleButton.UseVisualStyleBackColor = true;
            this.femaleButton.CheckedChanged += new System.EventHandler(this.femaleButton_CheckedChanged);
            // 
            // maleButton
            // 
            this.maleButton.AutoSize = true;
            this.maleButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.maleButton.Location = new System.Drawing.Point(3, 10);
            this.maleButton.Name = "maleButton";
            this.maleButton.Size = new System.Drawing.Size(59, 21);
            this.maleButton.TabIndex = 0;
            this.maleButton.TabStop = true;
            this.maleButton.Text = "Male";
            this.maleButton.UseVisualStyleBackColor = true;
            this.maleButton.CheckedChanged += new System.EventHandler(this.maleButton_CheckedChanged);
            // 
            // pregnantBox
            // 
            this.pregnantBox.AutoSize = true;
            this.pregnantBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pregnantBox.Location = new System.Drawing.Point(21, 3);
            this.pregnantBox.Name = "pregnantBox";
            this.pregnantBox.Size = new System.Drawing.Size(89, 21);
            this.pregnantBox.TabIndex = 5;
            this.pregnantBox.Text = "Pregnant";
            this.pregnantBox.UseVisualStyleBackColor = true;
            this.pregnantBox.CheckedChanged += new System.EventHandler(this.pregnantBox_CheckedChanged);
            // 
            // plugBox
            // 
            this.plugBox.AutoSize = true;
            this.plugBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugBox.Location = new System.Drawing.Point(119, 3);
            this.plugBox.Name = "plugBox";
            this.plugBox.Size = new System.Drawing.Size(59, 21);
            this.plugBox.TabIndex = 6;
            this.plugBox.Text = "Plug";
            this.plugBox.UseVisualStyleBackColor = true;
            this.plugBox.CheckedChanged += new System.EventHandler(this.plugBox_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pupsButton);
            this.panel2.Controls.Add(this.adultButton);
            this.panel2.Location = new System.Drawing.Point(286, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(138, 38);
            this.panel2.TabIndex = 5;
            // 
            // pupsButton
            // 
            this.pupsButton.AutoSize = true;
            this.pupsButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pupsButton.Location = new System.Drawing.Point(70, 10);
            this.pupsButton.Name = "pupsButton";
            this.pupsButton.Size = new System.Drawing.Size(63, 21);
            this.pupsButton.TabIndex = 1;
            this.pupsButton.TabStop = true;
            this.pupsButton.Text = "Pups";
            this.pupsButton.UseVisualStyleBackColor = true;
            this.pupsButton.CheckedChanged += new System.EventHandler(this.pupsButton_CheckedChanged);
            // 
            // adultButton
            // 
            this.adultButton.AutoSize = true;
            this.adultButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.adultButton.Location = new System.Drawing.Point(3, 10);
            this.adultButton.Name = "adultButton";
            this.adultButton.Size = new System.Drawing.Size(61, 21);
            this.adultButton.TabIndex = 0;
            this.adultButton.TabStop = true;
            this.adultButton.Text = "Adult";
            this.adultButton.UseVisualStyleBackColor = true;
            this.adultButton.CheckedChanged += new System.EventHandler(this.adultButton_CheckedChanged);
            // 
            // advancedButton
            // 
            this.advancedButton.Location = new System.Drawing.Point(19, 167);
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.Size = new System.Drawing.Size(105, 26);
            this.advancedButton.TabIndex = 7;
            this.advancedButton.Text = "Advanced >>";
            this.advancedButton.UseVisualStyleBackColor = true;
            this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "Injection";
            // 
            // injectionCombo
            // 
            this.injectionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.injectionCombo.FormattingEnabled = true;
            this.injectionCombo.Location = new System.Drawing.Point(92, 50);
            this.injectionCombo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.injectionCombo.Name = "injectionCombo";
            this.injectionCombo.Size = new System.Drawing.Size(160, 25);
            this.injectionCombo.TabIndex = 9;
            this.injectionCombo.SelectionChangeCommitted += new System.EventHandler(this.injectionCombo_SelectionChangeCommitted);
            // 
            // advancedPanel
            // 
            this.advancedPanel.Controls.Add(this.recentMateBox);
            this.advancedPanel.Controls.Add(this.injectionCombo);
            this.advancedPanel.Controls.Add(this.label2);
            this.advancedPanel.Controls.Add(this.plugBox);
            this.advancedPanel.Controls.Add(this.pregnantBox);
            this.advancedPanel.Location = new System.Drawing.Point(131, 167);
            this.advancedPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.advancedPanel.Name = "advancedPanel";
            this.advancedPanel.Size = new System.Drawing.Size(337, 94);
            this.advancedPanel.TabIndex = 10;
            this.advancedPanel.Visible = false;
            // 
            // recentMateBox
            // 
            this.recentMateBox.AutoSize = true;
            this.recentMateBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.recentMateBox.Location = new System.Drawing.Point(196, 3);
            this.recentMateBox.Name = "recentMateBox";
            this.recentMateBox.Size = new System.Drawing.Size(130, 21);
            this.recentMateBox.TabIndex = 10;
            this.recentMateBox.Text = "Recently Mated";
            this.recentMateBox.UseVisualStyleBackColor = true;
            this.recentMateBox.CheckedChanged += new System.EventHandler(this.recentMateBox_CheckedChanged);
            // 
            // unspecifiedButton
            // 
            this.unspecifiedButton.AutoSize = true;
            this.unspecifiedButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.unspecifiedButton.Location = new System.Drawing.Point(151, 10);
            this.unspecifiedButton.Name = "unspecifiedButton";
            this.unspecifiedButton.Size = new System.Drawing.Size(105, 21);
            this.unspecifiedButton.TabIndex = 2;
            this.unspecifiedButton.TabStop = true;
            this.unspecifiedButton.Text = "Unspecified";
            this.unspecifiedButton.UseVisualStyleBackColor = true;
            this.unspecifiedButton.CheckedChanged += new System.EventHandler(this.unspecifiedButton_CheckedChanged);
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 270);
            this.Controls.Add(this.advancedPanel);
            this.Controls.Add(this.advancedButton);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.searchText);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SearchForm";
            this.Text = "Search";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.advancedPanel.ResumeLayout(false);
            this.advancedPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox searchText;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton femaleButton;
        private System.Windows.Forms.RadioButton maleButton;
        private System.Windows.Forms.CheckBox pregnantBox;
        private System.Windows.Forms.CheckBox plugBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton pupsButton;
        private System.Windows.Forms.RadioButton adultButton;
        private System.Windows.Forms.Button advancedButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox injectionCombo;
        private System.Windows.Forms.Panel advancedPanel;
        private System.Windows.Forms.CheckBox recentMateBox;
        private System.Windows.Forms.RadioButton unspecifiedButton;
    }
}
