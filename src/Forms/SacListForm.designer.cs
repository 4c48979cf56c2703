using MouseJ.Comparers;
using MouseJ.SelectionPanels;
using MouseJ.Serializable;
using MouseJ.UserActionLogs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MouseJ.Forms
{
  partial class SacListForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SacListForm));
      this.sacGrid = new System.Windows.Forms.DataGridView();
      this.sacDate = new MouseJ.Forms.CalendarColumn();
      this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.gender = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dob = new MouseJ.Forms.CalendarColumn();
      this.category = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.genotype = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cageID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.sacReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.father = new System.Windows.Forms.DataGridViewLinkColumn();
      this.mother = new System.Windows.Forms.DataGridViewLinkColumn();
      this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.restoreButton = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cleanUpButton = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.cleanUpDatePicker = new System.Windows.Forms.DateTimePicker();
      ((System.ComponentModel.ISupportInitialize)(this.sacGrid)).BeginInit();
      this.SuspendLayout();
      //
      // sacGrid
      //
      this.sacGrid.AllowUserToAddRows = false;
      this.sacGrid.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right));
      this.sacGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.sacGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sacDate,
            this.id,
            this.gender,
            this.dob,
            this.category,
            this.genotype,
            this.cageID,
            this.sacReason,
            this.father,
            this.mother,
            this.index});
      this.sacGrid.Location = new System.Drawing.Point(0, 0);
      this.sacGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.sacGrid.Name = "sacGrid";
      this.sacGrid.Size = new System.Drawing.Size(1173, 731);
      this.sacGrid.TabIndex = 0;
      this.sacGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(sacGrid_CellClick);
      this.sacGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(sacGrid_CellContentClick);
      this.sacGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(sacGrid_CellEndEdit);
      this.sacGrid.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(sacGrid_UserAddedRow);
      this.sacGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(sacGrid_UserDeletingRow);
      this.sacGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(SacListForm_KeyDown);
      //
      // sacDate
      //
      this.sacDate.HeaderText = "Date of Sacrifice";
      this.sacDate.Name = "sacDate";
      this.sacDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.sacDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // id
      //
      this.id.HeaderText = "ID";
      this.id.Name = "id";
      //
      // gender
      //
      this.gender.HeaderText = "Gender";
      this.gender.Name = "gender";
      //
      // dob
      //
      this.dob.HeaderText = "Date of Birth";
      this.dob.Name = "dob";
      this.dob.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dob.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      //
      // category
      //
      this.category.HeaderText = "Category";
      this.category.Name = "category";
      //
      // genotype
      //
      this.genotype.HeaderText = "Genotype";
      this.genotype.Name = "genotype";
      //
      // cageID
      //
      this.cageID.HeaderText = "Cage ID";
      this.cageID.Name = "cageID";
      //
      // sacReason
      //
      this.sacReason.HeaderText = "Reason for Sacrifice";
      this.sacReason.Name = "sacReason";
      //
      // father
      //
      this.father.HeaderText = "Father";
      this.father.Name = "father";
      this.father.ReadOnly = true;
      //
      // mother
      //
      this.mother.HeaderText = "Mother";
      this.mother.Name = "mother";
      this.mother.ReadOnly = true;
      //
      // index
      //
      this.index.HeaderText = "Index";
      this.index.Name = "index";
      this.index.ReadOnly = true;
      this.index.Visible = false;
      //
      // restoreButton
      //
      this.restoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.restoreButton.AutoSize = true;
      this.restoreButton.Enabled = false;
      this.restoreButton.Location = new System.Drawing.Point(41, 771);
      this.restoreButton.Name = "restoreButton";
      this.restoreButton.Size = new System.Drawing.Size(75, 27);
      this.restoreButton.TabIndex = 1;
      this.restoreButton.Text = "Restore";
      this.restoreButton.UseVisualStyleBackColor = true;
      this.restoreButton.Click += new System.EventHandler(restoreButton_Click);
      //
      // label1
      //
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(122, 776);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(225, 15);
      this.label1.TabIndex = 2;
      this.label1.Text = "Select an entire row to restore a mouse.";
      //
      // cleanUpButton
      //
      this.cleanUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cleanUpButton.AutoSize = true;
      this.cleanUpButton.Location = new System.Drawing.Point(567, 773);
      this.cleanUpButton.Name = "cleanUpButton";
      this.cleanUpButton.Size = new System.Drawing.Size(78, 27);
      this.cleanUpButton.TabIndex = 3;
      this.cleanUpButton.Text = "Clean Up";
      this.cleanUpButton.UseVisualStyleBackColor = true;
      this.cleanUpButton.Click += new System.EventHandler(cleanUpButton_Click);
      //
      // label2
      //
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(651, 778);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(103, 15);
      this.label2.TabIndex = 4;
      this.label2.Text = "All records before";
      //
      // cleanUpDatePicker
      //
      this.cleanUpDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cleanUpDatePicker.Location = new System.Drawing.Point(779, 773);
      this.cleanUpDatePicker.Name = "cleanUpDatePicker";
      this.cleanUpDatePicker.Size = new System.Drawing.Size(200, 21);
      this.cleanUpDatePicker.TabIndex = 5;
      //
      // SacListForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1176, 818);
      this.Controls.Add(this.cleanUpDatePicker);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cleanUpButton);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.restoreButton);
      this.Controls.Add(this.sacGrid);
      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Name = "SacListForm";
      this.Text = "Sacrifice List";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SacListForm_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.sacGrid)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private List<SacrificedMouse2> sacList;
    private Renderer renderer;
    private Data data;
    private System.Windows.Forms.DataGridView sacGrid;
    private System.Windows.Forms.Button restoreButton;
    private WindowState state;
    private List<Project> projects;
    private ActionLog actionLog;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button cleanUpButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker cleanUpDatePicker;
    private CalendarColumn sacDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn id;
    private System.Windows.Forms.DataGridViewTextBoxColumn gender;
    private CalendarColumn dob;
    private System.Windows.Forms.DataGridViewTextBoxColumn category;
    private System.Windows.Forms.DataGridViewTextBoxColumn genotype;
    private System.Windows.Forms.DataGridViewTextBoxColumn cageID;
    private System.Windows.Forms.DataGridViewTextBoxColumn sacReason;
    private System.Windows.Forms.DataGridViewLinkColumn father;
    private System.Windows.Forms.DataGridViewLinkColumn mother;
    private System.Windows.Forms.DataGridViewTextBoxColumn index;
  }
}
