namespace MouseJ
{
    partial class Window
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Window));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sacListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainContainer = new System.Windows.Forms.SplitContainer();
            this.cageContainer = new System.Windows.Forms.SplitContainer();
            this.mouseContainer = new System.Windows.Forms.SplitContainer();
            this.sortProjectLabel = new System.Windows.Forms.Label();
            this.sortProjectCombo = new System.Windows.Forms.ComboBox();
            this.projectOrderButton = new System.Windows.Forms.Button();
            this.sortCageLabel = new System.Windows.Forms.Label();
            this.sortCageCombo = new System.Windows.Forms.ComboBox();
            this.cageOrderButton = new System.Windows.Forms.Button();
            this.sortMouseLabel = new System.Windows.Forms.Label();
            this.sortMouseCombo = new System.Windows.Forms.ComboBox();
            this.mouseOrderButton = new System.Windows.Forms.Button();
            this.projMenuPanel = new System.Windows.Forms.Panel();
            this.deleteProjectButton = new System.Windows.Forms.Button();
            this.cageMenuPanel = new System.Windows.Forms.Panel();
            this.editCageButton = new System.Windows.Forms.Button();
            this.deleteCageButton = new System.Windows.Forms.Button();
            this.mouseMenuPanel = new System.Windows.Forms.Panel();
            this.editMouseButton = new System.Windows.Forms.Button();
            this.recordButton = new System.Windows.Forms.Button();
            this.injectionButton = new System.Windows.Forms.Button();
            this.sacButton = new System.Windows.Forms.Button();
            this.matingButton = new System.Windows.Forms.Button();
            this.newPupButton = new System.Windows.Forms.Button();
            this.weanButton = new System.Windows.Forms.Button();
            this.deleteMouseButton = new System.Windows.Forms.Button();
            this.colonyInfoPanel = new System.Windows.Forms.Panel();
            this.projectCountLabel = new System.Windows.Forms.Label();
            this.projectsLabel = new System.Windows.Forms.Label();
            this.cageCountLabel = new System.Windows.Forms.Label();
            this.cagesLabel = new System.Windows.Forms.Label();
            this.lastModifiedTitle = new System.Windows.Forms.Label();
            this.lastModifiedLabel = new System.Windows.Forms.Label();
            this.projInfoPanel = new System.Windows.Forms.Panel();
            this.projectNameLabelTitle = new System.Windows.Forms.Label();
            this.projectNameLabel = new System.Windows.Forms.Label();
            this.totalFemalesLabelTitle = new System.Windows.Forms.Label();
            this.totalFemalesLabel = new System.Windows.Forms.Label();
            this.totalMalesLabelTitle = new System.Windows.Forms.Label();
            this.totalMalesLabel = new System.Windows.Forms.Label();
            this.cageInfoPanel = new System.Windows.Forms.Panel();
            this.cageIDLabelTitle = new System.Windows.Forms.Label();
            this.cageIDLabel = new System.Windows.Forms.Label();
            this.cageProjLabelTitle = new System.Windows.Forms.Label();
            this.cageProjLabel = new System.Windows.Forms.Label();
            this.cageNotesLabelTitle = new System.Windows.Forms.Label();
            this.cageNotesLabel = new System.Windows.Forms.Label();
            this.weanlingPanel = new System.Windows.Forms.Panel();
            this.weanlingTitle = new System.Windows.Forms.Label();
            this.weanlingLabel = new System.Windows.Forms.Label();
            this.overcrowdedPanel = new System.Windows.Forms.Panel();
            this.overcrowdedTitle = new System.Windows.Forms.Label();
            this.postweanlingCheck = new System.Windows.Forms.CheckBox();
            this.mouseInfoPanel = new System.Windows.Forms.Panel();
            this.adultLabelPanel = new System.Windows.Forms.Panel();
            this.mouseIDLabelTitle = new System.Windows.Forms.Label();
            this.mouseIDLabel = new System.Windows.Forms.Label();
            this.genderLabelTitle = new System.Windows.Forms.Label();
            this.genderLabel = new System.Windows.Forms.Label();
            this.genotypeLabelTitle = new System.Windows.Forms.Label();
            this.genotypeLabel = new System.Windows.Forms.Label();
            this.pupLabelPanel = new System.Windows.Forms.Panel();
            this.pupCountTitle = new System.Windows.Forms.Label();
            this.pupCountLabel = new System.Windows.Forms.Label();
            this.furLabelTitle = new System.Windows.Forms.Label();
            this.furLabel = new System.Windows.Forms.Label();
            this.mouseProjLabelTitle = new System.Windows.Forms.Label();
            this.mouseProjLabel = new System.Windows.Forms.Label();
            this.dobLabelTitle = new System.Windows.Forms.Label();
            this.dobLabel = new System.Windows.Forms.Label();
            this.cageLabelTitle = new System.Windows.Forms.Label();
            this.cageLabel = new System.Windows.Forms.Label();
            this.notesLabelTitle = new System.Windows.Forms.Label();
            this.notesLabel = new System.Windows.Forms.Label();
            this.fatherLinkTitle = new System.Windows.Forms.Label();
            this.fatherLink = new System.Windows.Forms.LinkLabel();
            this.motherLinkTitle = new System.Windows.Forms.Label();
            this.motherLink = new System.Windows.Forms.LinkLabel();
            this.pregnantBox = new System.Windows.Forms.CheckBox();
            this.dateCreatedPanel = new System.Windows.Forms.Panel();
            this.dateCreatedTitle = new System.Windows.Forms.Label();
            this.dateCreatedLabel = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainContainer)).BeginInit();
            this.mainContainer.Panel1.SuspendLayout();
            this.mainContainer.Panel2.SuspendLayout();
            this.mainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cageContainer)).BeginInit();
            this.cageContainer.Panel1.SuspendLayout();
            this.cageContainer.Panel2.SuspendLayout();
            this.cageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mouseContainer)).BeginInit();
            this.mouseContainer.Panel1.SuspendLayout();
            this.mouseContainer.Panel2.SuspendLayout();
            this.mouseContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Size = new System.Drawing.Size(1200, 24);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.sacListMenuItem,
            this.helpMenuItem});
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.exportMenuItem,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.newMenuItem.Text = "&New";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.openMenuItem.Text = "&Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Text = "Save &As...";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Text = "&Export to Excel...";
            this.exportMenuItem.Click += new System.EventHandler(this.exportMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenuItem,
            this.redoMenuItem,
            this.searchMenuItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "&Edit";
            // 
            // undoMenuItem
            // 
            this.undoMenuItem.Name = "undoMenuItem";
            this.undoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.undoMenuItem.Text = "&Undo";
            this.undoMenuItem.Click += new System.EventHandler(this.undoMenuItem_Click);
            // 
            // redoMenuItem
            // 
            this.redoMenuItem.Name = "redoMenuItem";
            this.redoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.redoMenuItem.Text = "&Redo";
            this.redoMenuItem.Click += new System.EventHandler(this.redoMenuItem_Click);
            // 
            // searchMenuItem
            // 
            this.searchMenuItem.Name = "searchMenuItem";
            this.searchMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.searchMenuItem.Text = "&Search...";
            this.searchMenuItem.Click += new System.EventHandler(this.searchMenuItem_Click);
            // 
            // sacListMenuItem
            // 
            this.sacListMenuItem.Name = "sacListMenuItem";
            this.sacListMenuItem.Text = "Sa&crificed Mice";
            this.sacListMenuItem.Click += new System.EventHandler(this.sacListMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "&Help";
            this.helpMenuItem.Click += new System.EventHandler(this.helpMenuItem_Click);
            // 
            // mainContainer
            // 
            this.mainContainer.Name = "mainContainer";
            this.mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContainer.Location = new System.Drawing.Point(0, 24);
            this.mainContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mainContainer.Size = new System.Drawing.Size(1200, 776);
            this.mainContainer.SplitterDistance = 400;
            this.mainContainer.Panel1.Controls.Add(this.cageContainer);
            this.mainContainer.Panel2.Controls.Add(this.mouseContainer);
            // 
            // cageContainer
            // 
            this.cageContainer.Name = "cageContainer";
            this.cageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cageContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.cageContainer.IsSplitterFixed = true;
            this.cageContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cageContainer.Size = new System.Drawing.Size(1200, 400);
            this.cageContainer.SplitterDistance = 32;
            this.cageContainer.Panel2.AutoScroll = true;
            this.cageContainer.Panel1.Controls.Add(this.sortProjectLabel);
            this.cageContainer.Panel1.Controls.Add(this.sortProjectCombo);
            this.cageContainer.Panel1.Controls.Add(this.projectOrderButton);
            this.cageContainer.Panel1.Controls.Add(this.sortCageLabel);
            this.cageContainer.Panel1.Controls.Add(this.sortCageCombo);
            this.cageContainer.Panel1.Controls.Add(this.cageOrderButton);
            // 
            // mouseContainer
            // 
            this.mouseContainer.Name = "mouseContainer";
            this.mouseContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mouseContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mouseContainer.Size = new System.Drawing.Size(1200, 372);
            this.mouseContainer.SplitterDistance = 880;
            this.mouseContainer.Panel1.AutoScroll = true;
            this.mouseContainer.Panel2.AutoScroll = true;
            this.mouseContainer.Panel1.Controls.Add(this.sortMouseLabel);
            this.mouseContainer.Panel1.Controls.Add(this.sortMouseCombo);
            this.mouseContainer.Panel1.Controls.Add(this.mouseOrderButton);
            this.mouseContainer.Panel2.Controls.Add(this.projMenuPanel);
            this.mouseContainer.Panel2.Controls.Add(this.cageMenuPanel);
            this.mouseContainer.Panel2.Controls.Add(this.mouseMenuPanel);
            this.mouseContainer.Panel2.Controls.Add(this.colonyInfoPanel);
            this.mouseContainer.Panel2.Controls.Add(this.projInfoPanel);
            this.mouseContainer.Panel2.Controls.Add(this.cageInfoPanel);
            this.mouseContainer.Panel2.Controls.Add(this.mouseInfoPanel);
            this.mouseContainer.Panel2.Controls.Add(this.dateCreatedPanel);
            // 
            // sortProjectLabel
            // 
            this.sortProjectLabel.Name = "sortProjectLabel";
            this.sortProjectLabel.AutoSize = true;
            this.sortProjectLabel.Location = new System.Drawing.Point(8, 8);
            this.sortProjectLabel.Text = "Sort mouselines by";
            // 
            // sortProjectCombo
            // 
            this.sortProjectCombo.Name = "sortProjectCombo";
            this.sortProjectCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortProjectCombo.Location = new System.Drawing.Point(125, 4);
            this.sortProjectCombo.Size = new System.Drawing.Size(110, 23);
            this.sortProjectCombo.Items.AddRange(new object[] {
            "Name",
            "Date Created",
            "Custom"});
            // 
            // projectOrderButton
            // 
            this.projectOrderButton.Name = "projectOrderButton";
            this.projectOrderButton.Location = new System.Drawing.Point(240, 3);
            this.projectOrderButton.Size = new System.Drawing.Size(30, 25);
            this.projectOrderButton.Text = "\u25B2";
            this.projectOrderButton.UseVisualStyleBackColor = true;
            this.projectOrderButton.Click += new System.EventHandler(this.projectOrderButton_Click);
            // 
            // sortCageLabel
            // 
            this.sortCageLabel.Name = "sortCageLabel";
            this.sortCageLabel.AutoSize = true;
            this.sortCageLabel.Location = new System.Drawing.Point(290, 8);
            this.sortCageLabel.Text = "Sort cages by";
            // 
            // sortCageCombo
            // 
            this.sortCageCombo.Name = "sortCageCombo";
            this.sortCageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortCageCombo.Location = new System.Drawing.Point(375, 4);
            this.sortCageCombo.Size = new System.Drawing.Size(110, 23);
            this.sortCageCombo.Items.AddRange(new object[] {
            "ID",
            "Date Created",
            "Number of Mice"});
            // 
            // cageOrderButton
            // 
            this.cageOrderButton.Name = "cageOrderButton";
            this.cageOrderButton.Location = new System.Drawing.Point(490, 3);
            this.cageOrderButton.Size = new System.Drawing.Size(30, 25);
            this.cageOrderButton.Text = "\u25B2";
            this.cageOrderButton.UseVisualStyleBackColor = true;
            this.cageOrderButton.Click += new System.EventHandler(this.cageOrderButton_Click);
            // 
            // sortMouseLabel
            // 
            this.sortMouseLabel.Name = "sortMouseLabel";
            this.sortMouseLabel.AutoSize = true;
            this.sortMouseLabel.Location = new System.Drawing.Point(8, 10);
            this.sortMouseLabel.Text = "Sort mice by";
            // 
            // sortMouseCombo
            // 
            this.sortMouseCombo.Name = "sortMouseCombo";
            this.sortMouseCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortMouseCombo.Location = new System.Drawing.Point(90, 6);
            this.sortMouseCombo.Size = new System.Drawing.Size(110, 23);
            this.sortMouseCombo.Items.AddRange(new object[] {
            "Age",
            "ID",
            "Gender",
            "Genotype"});
            // 
            // mouseOrderButton
            // 
            this.mouseOrderButton.Name = "mouseOrderButton";
            this.mouseOrderButton.Location = new System.Drawing.Point(205, 5);
            this.mouseOrderButton.Size = new System.Drawing.Size(30, 25);
            this.mouseOrderButton.Text = "\u25B2";
            this.mouseOrderButton.UseVisualStyleBackColor = true;
            this.mouseOrderButton.Click += new System.EventHandler(this.mouseOrderButton_Click);
            // 
            // projMenuPanel
            // 
            this.projMenuPanel.Name = "projMenuPanel";
            this.projMenuPanel.Location = new System.Drawing.Point(5, 5);
            this.projMenuPanel.Size = new System.Drawing.Size(300, 62);
            this.projMenuPanel.Controls.Add(this.deleteProjectButton);
            // 
            // deleteProjectButton
            // 
            this.deleteProjectButton.Name = "deleteProjectButton";
            this.deleteProjectButton.Location = new System.Drawing.Point(0, 0);
            this.deleteProjectButton.Size = new System.Drawing.Size(75, 25);
            this.deleteProjectButton.Text = "Delete";
            this.deleteProjectButton.UseVisualStyleBackColor = true;
            this.deleteProjectButton.Click += new System.EventHandler(this.deleteProjectButton_Click);
            // 
            // cageMenuPanel
            // 
            this.cageMenuPanel.Name = "cageMenuPanel";
            this.cageMenuPanel.Location = new System.Drawing.Point(5, 5);
            this.cageMenuPanel.Size = new System.Drawing.Size(300, 62);
            this.cageMenuPanel.Controls.Add(this.editCageButton);
            this.cageMenuPanel.Controls.Add(this.deleteCageButton);
            // 
            // editCageButton
            // 
            this.editCageButton.Name = "editCageButton";
            this.editCageButton.Location = new System.Drawing.Point(0, 0);
            this.editCageButton.Size = new System.Drawing.Size(75, 25);
            this.editCageButton.Text = "Edit";
            this.editCageButton.UseVisualStyleBackColor = true;
            this.editCageButton.Click += new System.EventHandler(this.editCageButton_Click);
            // 
            // deleteCageButton
            // 
            this.deleteCageButton.Name = "deleteCageButton";
            this.deleteCageButton.Location = new System.Drawing.Point(80, 0);
            this.deleteCageButton.Size = new System.Drawing.Size(75, 25);
            this.deleteCageButton.Text = "Delete";
            this.deleteCageButton.UseVisualStyleBackColor = true;
            this.deleteCageButton.Click += new System.EventHandler(this.deleteCageButton_Click);
            // 
            // mouseMenuPanel
            // 
            this.mouseMenuPanel.Name = "mouseMenuPanel";
            this.mouseMenuPanel.Location = new System.Drawing.Point(5, 5);
            this.mouseMenuPanel.Size = new System.Drawing.Size(300, 62);
            this.mouseMenuPanel.Controls.Add(this.editMouseButton);
            this.mouseMenuPanel.Controls.Add(this.recordButton);
            this.mouseMenuPanel.Controls.Add(this.injectionButton);
            this.mouseMenuPanel.Controls.Add(this.sacButton);
            this.mouseMenuPanel.Controls.Add(this.matingButton);
            this.mouseMenuPanel.Controls.Add(this.newPupButton);
            this.mouseMenuPanel.Controls.Add(this.weanButton);
            this.mouseMenuPanel.Controls.Add(this.deleteMouseButton);
            // 
            // editMouseButton
            // 
            this.editMouseButton.Name = "editMouseButton";
            this.editMouseButton.Location = new System.Drawing.Point(0, 0);
            this.editMouseButton.Size = new System.Drawing.Size(75, 25);
            this.editMouseButton.Text = "Edit";
            this.editMouseButton.UseVisualStyleBackColor = true;
            this.editMouseButton.Click += new System.EventHandler(this.editMouseButton_Click);
            // 
            // recordButton
            // 
            this.recordButton.Name = "recordButton";
            this.recordButton.Location = new System.Drawing.Point(75, 0);
            this.recordButton.Size = new System.Drawing.Size(75, 25);
            this.recordButton.Text = "Record";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // injectionButton
            // 
            this.injectionButton.Name = "injectionButton";
            this.injectionButton.Location = new System.Drawing.Point(150, 0);
            this.injectionButton.Size = new System.Drawing.Size(75, 25);
            this.injectionButton.Text = "Inject";
            this.injectionButton.UseVisualStyleBackColor = true;
            this.injectionButton.Click += new System.EventHandler(this.injectionButton_Click);
            // 
            // sacButton
            // 
            this.sacButton.Name = "sacButton";
            this.sacButton.Location = new System.Drawing.Point(225, 0);
            this.sacButton.Size = new System.Drawing.Size(75, 25);
            this.sacButton.Text = "Sacrifice";
            this.sacButton.UseVisualStyleBackColor = true;
            this.sacButton.Click += new System.EventHandler(this.sacButton_Click);
            // 
            // matingButton
            // 
            this.matingButton.Name = "matingButton";
            this.matingButton.Location = new System.Drawing.Point(0, 30);
            this.matingButton.Size = new System.Drawing.Size(75, 25);
            this.matingButton.Text = "Mate";
            this.matingButton.UseVisualStyleBackColor = true;
            this.matingButton.Click += new System.EventHandler(this.matingButton_Click);
            // 
            // newPupButton
            // 
            this.newPupButton.Name = "newPupButton";
            this.newPupButton.Location = new System.Drawing.Point(75, 30);
            this.newPupButton.Size = new System.Drawing.Size(75, 25);
            this.newPupButton.Text = "New Pups";
            this.newPupButton.UseVisualStyleBackColor = true;
            this.newPupButton.Click += new System.EventHandler(this.newPupButton_Click);
            // 
            // weanButton
            // 
            this.weanButton.Name = "weanButton";
            this.weanButton.Location = new System.Drawing.Point(150, 30);
            this.weanButton.Size = new System.Drawing.Size(75, 25);
            this.weanButton.Text = "Wean";
            this.weanButton.UseVisualStyleBackColor = true;
            this.weanButton.Click += new System.EventHandler(this.weanButton_Click);
            // 
            // deleteMouseButton
            // 
            this.deleteMouseButton.Name = "deleteMouseButton";
            this.deleteMouseButton.Location = new System.Drawing.Point(225, 30);
            this.deleteMouseButton.Size = new System.Drawing.Size(75, 25);
            this.deleteMouseButton.Text = "Delete";
            this.deleteMouseButton.UseVisualStyleBackColor = true;
            this.deleteMouseButton.Click += new System.EventHandler(this.deleteMouseButton_Click);
            // 
            // colonyInfoPanel
            // 
            this.colonyInfoPanel.Name = "colonyInfoPanel";
            this.colonyInfoPanel.Location = new System.Drawing.Point(5, 75);
            this.colonyInfoPanel.Size = new System.Drawing.Size(300, 200);
            this.colonyInfoPanel.Controls.Add(this.projectCountLabel);
            this.colonyInfoPanel.Controls.Add(this.projectsLabel);
            this.colonyInfoPanel.Controls.Add(this.cageCountLabel);
            this.colonyInfoPanel.Controls.Add(this.cagesLabel);
            this.colonyInfoPanel.Controls.Add(this.lastModifiedTitle);
            this.colonyInfoPanel.Controls.Add(this.lastModifiedLabel);
            // 
            // projectCountLabel
            // 
            this.projectCountLabel.Name = "projectCountLabel";
            this.projectCountLabel.AutoSize = true;
            this.projectCountLabel.Location = new System.Drawing.Point(5, 5);
            this.projectCountLabel.Text = "0";
            // 
            // projectsLabel
            // 
            this.projectsLabel.Name = "projectsLabel";
            this.projectsLabel.AutoSize = true;
            this.projectsLabel.Location = new System.Drawing.Point(40, 5);
            this.projectsLabel.Text = "Mouselines";
            // 
            // cageCountLabel
            // 
            this.cageCountLabel.Name = "cageCountLabel";
            this.cageCountLabel.AutoSize = true;
            this.cageCountLabel.Location = new System.Drawing.Point(5, 30);
            this.cageCountLabel.Text = "0";
            // 
            // cagesLabel
            // 
            this.cagesLabel.Name = "cagesLabel";
            this.cagesLabel.AutoSize = true;
            this.cagesLabel.Location = new System.Drawing.Point(40, 30);
            this.cagesLabel.Text = "Cages";
            // 
            // lastModifiedTitle
            // 
            this.lastModifiedTitle.Name = "lastModifiedTitle";
            this.lastModifiedTitle.AutoSize = true;
            this.lastModifiedTitle.Location = new System.Drawing.Point(5, 60);
            this.lastModifiedTitle.Text = "Last modified:";
            // 
            // lastModifiedLabel
            // 
            this.lastModifiedLabel.Name = "lastModifiedLabel";
            this.lastModifiedLabel.Location = new System.Drawing.Point(5, 80);
            this.lastModifiedLabel.Text = "";
            this.lastModifiedLabel.Size = new System.Drawing.Size(290, 17);
            // 
            // projInfoPanel
            // 
            this.projInfoPanel.Name = "projInfoPanel";
            this.projInfoPanel.Location = new System.Drawing.Point(5, 75);
            this.projInfoPanel.Size = new System.Drawing.Size(300, 200);
            this.projInfoPanel.Controls.Add(this.projectNameLabelTitle);
            this.projInfoPanel.Controls.Add(this.projectNameLabel);
            this.projInfoPanel.Controls.Add(this.totalFemalesLabelTitle);
            this.projInfoPanel.Controls.Add(this.totalFemalesLabel);
            this.projInfoPanel.Controls.Add(this.totalMalesLabelTitle);
            this.projInfoPanel.Controls.Add(this.totalMalesLabel);
            // 
            // projectNameLabelTitle
            // 
            this.projectNameLabelTitle.Name = "projectNameLabelTitle";
            this.projectNameLabelTitle.AutoSize = true;
            this.projectNameLabelTitle.Location = new System.Drawing.Point(5, 5);
            this.projectNameLabelTitle.Text = "Mouseline:";
            // 
            // projectNameLabel
            // 
            this.projectNameLabel.Name = "projectNameLabel";
            this.projectNameLabel.Location = new System.Drawing.Point(90, 5);
            this.projectNameLabel.Text = "";
            this.projectNameLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // totalFemalesLabelTitle
            // 
            this.totalFemalesLabelTitle.Name = "totalFemalesLabelTitle";
            this.totalFemalesLabelTitle.AutoSize = true;
            this.totalFemalesLabelTitle.Location = new System.Drawing.Point(5, 30);
            this.totalFemalesLabelTitle.Text = "Females:";
            // 
            // totalFemalesLabel
            // 
            this.totalFemalesLabel.Name = "totalFemalesLabel";
            this.totalFemalesLabel.Location = new System.Drawing.Point(90, 30);
            this.totalFemalesLabel.Text = "";
            this.totalFemalesLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // totalMalesLabelTitle
            // 
            this.totalMalesLabelTitle.Name = "totalMalesLabelTitle";
            this.totalMalesLabelTitle.AutoSize = true;
            this.totalMalesLabelTitle.Location = new System.Drawing.Point(5, 55);
            this.totalMalesLabelTitle.Text = "Males:";
            // 
            // totalMalesLabel
            // 
            this.totalMalesLabel.Name = "totalMalesLabel";
            this.totalMalesLabel.Location = new System.Drawing.Point(90, 55);
            this.totalMalesLabel.Text = "";
            this.totalMalesLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // cageInfoPanel
            // 
            this.cageInfoPanel.Name = "cageInfoPanel";
            this.cageInfoPanel.Location = new System.Drawing.Point(5, 75);
            this.cageInfoPanel.Size = new System.Drawing.Size(300, 200);
            this.cageInfoPanel.Controls.Add(this.cageIDLabelTitle);
            this.cageInfoPanel.Controls.Add(this.cageIDLabel);
            this.cageInfoPanel.Controls.Add(this.cageProjLabelTitle);
            this.cageInfoPanel.Controls.Add(this.cageProjLabel);
            this.cageInfoPanel.Controls.Add(this.cageNotesLabelTitle);
            this.cageInfoPanel.Controls.Add(this.cageNotesLabel);
            this.cageInfoPanel.Controls.Add(this.weanlingPanel);
            this.cageInfoPanel.Controls.Add(this.overcrowdedPanel);
            this.cageInfoPanel.Controls.Add(this.postweanlingCheck);
            // 
            // cageIDLabelTitle
            // 
            this.cageIDLabelTitle.Name = "cageIDLabelTitle";
            this.cageIDLabelTitle.AutoSize = true;
            this.cageIDLabelTitle.Location = new System.Drawing.Point(5, 5);
            this.cageIDLabelTitle.Text = "Cage ID:";
            // 
            // cageIDLabel
            // 
            this.cageIDLabel.Name = "cageIDLabel";
            this.cageIDLabel.Location = new System.Drawing.Point(90, 5);
            this.cageIDLabel.Text = "";
            this.cageIDLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // cageProjLabelTitle
            // 
            this.cageProjLabelTitle.Name = "cageProjLabelTitle";
            this.cageProjLabelTitle.AutoSize = true;
            this.cageProjLabelTitle.Location = new System.Drawing.Point(5, 30);
            this.cageProjLabelTitle.Text = "Mouseline:";
            // 
            // cageProjLabel
            // 
            this.cageProjLabel.Name = "cageProjLabel";
            this.cageProjLabel.Location = new System.Drawing.Point(90, 30);
            this.cageProjLabel.Text = "";
            this.cageProjLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // cageNotesLabelTitle
            // 
            this.cageNotesLabelTitle.Name = "cageNotesLabelTitle";
            this.cageNotesLabelTitle.AutoSize = true;
            this.cageNotesLabelTitle.Location = new System.Drawing.Point(5, 55);
            this.cageNotesLabelTitle.Text = "Notes:";
            // 
            // cageNotesLabel
            // 
            this.cageNotesLabel.Name = "cageNotesLabel";
            this.cageNotesLabel.Location = new System.Drawing.Point(90, 55);
            this.cageNotesLabel.Text = "";
            this.cageNotesLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // weanlingPanel
            // 
            this.weanlingPanel.Name = "weanlingPanel";
            this.weanlingPanel.Location = new System.Drawing.Point(0, 75);
            this.weanlingPanel.Size = new System.Drawing.Size(300, 25);
            this.weanlingPanel.Controls.Add(this.weanlingTitle);
            this.weanlingPanel.Controls.Add(this.weanlingLabel);
            // 
            // weanlingTitle
            // 
            this.weanlingTitle.Name = "weanlingTitle";
            this.weanlingTitle.AutoSize = true;
            this.weanlingTitle.Location = new System.Drawing.Point(5, 5);
            this.weanlingTitle.Text = "Weanling on:";
            // 
            // weanlingLabel
            // 
            this.weanlingLabel.Name = "weanlingLabel";
            this.weanlingLabel.Location = new System.Drawing.Point(90, 5);
            this.weanlingLabel.Text = "";
            this.weanlingLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // overcrowdedPanel
            // 
            this.overcrowdedPanel.Name = "overcrowdedPanel";
            this.overcrowdedPanel.Location = new System.Drawing.Point(0, 100);
            this.overcrowdedPanel.Size = new System.Drawing.Size(300, 25);
            this.overcrowdedPanel.Controls.Add(this.overcrowdedTitle);
            // 
            // overcrowdedTitle
            // 
            this.overcrowdedTitle.Name = "overcrowdedTitle";
            this.overcrowdedTitle.AutoSize = true;
            this.overcrowdedTitle.Location = new System.Drawing.Point(5, 5);
            this.overcrowdedTitle.Text = "Overcrowded";
            // 
            // postweanlingCheck
            // 
            this.postweanlingCheck.Name = "postweanlingCheck";
            this.postweanlingCheck.AutoSize = true;
            this.postweanlingCheck.Location = new System.Drawing.Point(8, 130);
            this.postweanlingCheck.Text = "Postweanling done";
            this.postweanlingCheck.UseVisualStyleBackColor = true;
            this.postweanlingCheck.CheckedChanged += new System.EventHandler(this.postweanlingCheck_CheckedChanged);
            // 
            // mouseInfoPanel
            // 
            this.mouseInfoPanel.Name = "mouseInfoPanel";
            this.mouseInfoPanel.Location = new System.Drawing.Point(5, 75);
            this.mouseInfoPanel.Size = new System.Drawing.Size(300, 275);
            this.mouseInfoPanel.Controls.Add(this.adultLabelPanel);
            this.mouseInfoPanel.Controls.Add(this.pupLabelPanel);
            this.mouseInfoPanel.Controls.Add(this.furLabelTitle);
            this.mouseInfoPanel.Controls.Add(this.furLabel);
            this.mouseInfoPanel.Controls.Add(this.mouseProjLabelTitle);
            this.mouseInfoPanel.Controls.Add(this.mouseProjLabel);
            this.mouseInfoPanel.Controls.Add(this.dobLabelTitle);
            this.mouseInfoPanel.Controls.Add(this.dobLabel);
            this.mouseInfoPanel.Controls.Add(this.cageLabelTitle);
            this.mouseInfoPanel.Controls.Add(this.cageLabel);
            this.mouseInfoPanel.Controls.Add(this.notesLabelTitle);
            this.mouseInfoPanel.Controls.Add(this.notesLabel);
            this.mouseInfoPanel.Controls.Add(this.fatherLinkTitle);
            this.mouseInfoPanel.Controls.Add(this.fatherLink);
            this.mouseInfoPanel.Controls.Add(this.motherLinkTitle);
            this.mouseInfoPanel.Controls.Add(this.motherLink);
            this.mouseInfoPanel.Controls.Add(this.pregnantBox);
            // 
            // adultLabelPanel
            // 
            this.adultLabelPanel.Name = "adultLabelPanel";
            this.adultLabelPanel.Location = new System.Drawing.Point(0, 0);
            this.adultLabelPanel.Size = new System.Drawing.Size(300, 75);
            this.adultLabelPanel.Controls.Add(this.mouseIDLabelTitle);
            this.adultLabelPanel.Controls.Add(this.mouseIDLabel);
            this.adultLabelPanel.Controls.Add(this.genderLabelTitle);
            this.adultLabelPanel.Controls.Add(this.genderLabel);
            this.adultLabelPanel.Controls.Add(this.genotypeLabelTitle);
            this.adultLabelPanel.Controls.Add(this.genotypeLabel);
            // 
            // mouseIDLabelTitle
            // 
            this.mouseIDLabelTitle.Name = "mouseIDLabelTitle";
            this.mouseIDLabelTitle.AutoSize = true;
            this.mouseIDLabelTitle.Location = new System.Drawing.Point(5, 5);
            this.mouseIDLabelTitle.Text = "ID:";
            // 
            // mouseIDLabel
            // 
            this.mouseIDLabel.Name = "mouseIDLabel";
            this.mouseIDLabel.Location = new System.Drawing.Point(90, 5);
            this.mouseIDLabel.Text = "";
            this.mouseIDLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // genderLabelTitle
            // 
            this.genderLabelTitle.Name = "genderLabelTitle";
            this.genderLabelTitle.AutoSize = true;
            this.genderLabelTitle.Location = new System.Drawing.Point(5, 30);
            this.genderLabelTitle.Text = "Sex:";
            // 
            // genderLabel
            // 
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Location = new System.Drawing.Point(90, 30);
            this.genderLabel.Text = "";
            this.genderLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // genotypeLabelTitle
            // 
            this.genotypeLabelTitle.Name = "genotypeLabelTitle";
            this.genotypeLabelTitle.AutoSize = true;
            this.genotypeLabelTitle.Location = new System.Drawing.Point(5, 55);
            this.genotypeLabelTitle.Text = "Genotype:";
            // 
            // genotypeLabel
            // 
            this.genotypeLabel.Name = "genotypeLabel";
            this.genotypeLabel.Location = new System.Drawing.Point(90, 55);
            this.genotypeLabel.Text = "";
            this.genotypeLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // pupLabelPanel
            // 
            this.pupLabelPanel.Name = "pupLabelPanel";
            this.pupLabelPanel.Location = new System.Drawing.Point(0, 0);
            this.pupLabelPanel.Size = new System.Drawing.Size(300, 75);
            this.pupLabelPanel.Controls.Add(this.pupCountTitle);
            this.pupLabelPanel.Controls.Add(this.pupCountLabel);
            // 
            // pupCountTitle
            // 
            this.pupCountTitle.Name = "pupCountTitle";
            this.pupCountTitle.AutoSize = true;
            this.pupCountTitle.Location = new System.Drawing.Point(5, 5);
            this.pupCountTitle.Text = "Pups:";
            // 
            // pupCountLabel
            // 
            this.pupCountLabel.Name = "pupCountLabel";
            this.pupCountLabel.Location = new System.Drawing.Point(90, 5);
            this.pupCountLabel.Text = "";
            this.pupCountLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // furLabelTitle
            // 
            this.furLabelTitle.Name = "furLabelTitle";
            this.furLabelTitle.AutoSize = true;
            this.furLabelTitle.Location = new System.Drawing.Point(5, 75);
            this.furLabelTitle.Text = "Fur:";
            // 
            // furLabel
            // 
            this.furLabel.Name = "furLabel";
            this.furLabel.Location = new System.Drawing.Point(90, 75);
            this.furLabel.Text = "";
            this.furLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // mouseProjLabelTitle
            // 
            this.mouseProjLabelTitle.Name = "mouseProjLabelTitle";
            this.mouseProjLabelTitle.AutoSize = true;
            this.mouseProjLabelTitle.Location = new System.Drawing.Point(5, 100);
            this.mouseProjLabelTitle.Text = "Mouseline:";
            // 
            // mouseProjLabel
            // 
            this.mouseProjLabel.Name = "mouseProjLabel";
            this.mouseProjLabel.Location = new System.Drawing.Point(90, 100);
            this.mouseProjLabel.Text = "";
            this.mouseProjLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // dobLabelTitle
            // 
            this.dobLabelTitle.Name = "dobLabelTitle";
            this.dobLabelTitle.AutoSize = true;
            this.dobLabelTitle.Location = new System.Drawing.Point(5, 125);
            this.dobLabelTitle.Text = "DOB:";
            // 
            // dobLabel
            // 
            this.dobLabel.Name = "dobLabel";
            this.dobLabel.Location = new System.Drawing.Point(90, 125);
            this.dobLabel.Text = "";
            this.dobLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // cageLabelTitle
            // 
            this.cageLabelTitle.Name = "cageLabelTitle";
            this.cageLabelTitle.AutoSize = true;
            this.cageLabelTitle.Location = new System.Drawing.Point(5, 150);
            this.cageLabelTitle.Text = "Cage:";
            // 
            // cageLabel
            // 
            this.cageLabel.Name = "cageLabel";
            this.cageLabel.Location = new System.Drawing.Point(90, 150);
            this.cageLabel.Text = "";
            this.cageLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // notesLabelTitle
            // 
            this.notesLabelTitle.Name = "notesLabelTitle";
            this.notesLabelTitle.AutoSize = true;
            this.notesLabelTitle.Location = new System.Drawing.Point(5, 175);
            this.notesLabelTitle.Text = "Notes:";
            // 
            // notesLabel
            // 
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Location = new System.Drawing.Point(90, 175);
            this.notesLabel.Text = "";
            this.notesLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // fatherLinkTitle
            // 
            this.fatherLinkTitle.Name = "fatherLinkTitle";
            this.fatherLinkTitle.AutoSize = true;
            this.fatherLinkTitle.Location = new System.Drawing.Point(5, 200);
            this.fatherLinkTitle.Text = "Father:";
            // 
            // fatherLink
            // 
            this.fatherLink.Name = "fatherLink";
            this.fatherLink.Location = new System.Drawing.Point(90, 200);
            this.fatherLink.Size = new System.Drawing.Size(200, 17);
            this.fatherLink.Text = "-";
            this.fatherLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.fatherLink_LinkClicked);
            // 
            // motherLinkTitle
            // 
            this.motherLinkTitle.Name = "motherLinkTitle";
            this.motherLinkTitle.AutoSize = true;
            this.motherLinkTitle.Location = new System.Drawing.Point(5, 225);
            this.motherLinkTitle.Text = "Mother:";
            // 
            // motherLink
            // 
            this.motherLink.Name = "motherLink";
            this.motherLink.Location = new System.Drawing.Point(90, 225);
            this.motherLink.Size = new System.Drawing.Size(200, 17);
            this.motherLink.Text = "-";
            this.motherLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.motherLink_LinkClicked);
            // 
            // pregnantBox
            // 
            this.pregnantBox.Name = "pregnantBox";
            this.pregnantBox.AutoSize = true;
            this.pregnantBox.Location = new System.Drawing.Point(8, 250);
            this.pregnantBox.Text = "Pregnant";
            this.pregnantBox.UseVisualStyleBackColor = true;
            this.pregnantBox.CheckedChanged += new System.EventHandler(this.pregnantBox_CheckedChanged);
            // 
            // dateCreatedPanel
            // 
            this.dateCreatedPanel.Name = "dateCreatedPanel";
            this.dateCreatedPanel.Location = new System.Drawing.Point(5, 355);
            this.dateCreatedPanel.Size = new System.Drawing.Size(300, 25);
            this.dateCreatedPanel.Controls.Add(this.dateCreatedTitle);
            this.dateCreatedPanel.Controls.Add(this.dateCreatedLabel);
            // 
            // dateCreatedTitle
            // 
            this.dateCreatedTitle.Name = "dateCreatedTitle";
            this.dateCreatedTitle.AutoSize = true;
            this.dateCreatedTitle.Location = new System.Drawing.Point(5, 5);
            this.dateCreatedTitle.Text = "Created:";
            // 
            // dateCreatedLabel
            // 
            this.dateCreatedLabel.Name = "dateCreatedLabel";
            this.dateCreatedLabel.Location = new System.Drawing.Point(90, 5);
            this.dateCreatedLabel.Text = "";
            this.dateCreatedLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.mainContainer);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Window";
            this.Text = "MouseJ";
            this.Deactivate += new System.EventHandler(this.Window_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Window_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Window_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Window_KeyDown);
            this.Resize += new System.EventHandler(this.Window_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.mainContainer.Panel1.ResumeLayout(false);
            this.mainContainer.Panel1.PerformLayout();
            this.mainContainer.Panel2.ResumeLayout(false);
            this.mainContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainContainer)).EndInit();
            this.mainContainer.ResumeLayout(false);
            this.cageContainer.Panel1.ResumeLayout(false);
            this.cageContainer.Panel1.PerformLayout();
            this.cageContainer.Panel2.ResumeLayout(false);
            this.cageContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cageContainer)).EndInit();
            this.cageContainer.ResumeLayout(false);
            this.mouseContainer.Panel1.ResumeLayout(false);
            this.mouseContainer.Panel1.PerformLayout();
            this.mouseContainer.Panel2.ResumeLayout(false);
            this.mouseContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mouseContainer)).EndInit();
            this.mouseContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.MenuStrip menuStrip;
        public System.Windows.Forms.ToolStripMenuItem fileMenu;
        public System.Windows.Forms.ToolStripMenuItem newMenuItem;
        public System.Windows.Forms.ToolStripMenuItem openMenuItem;
        public System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        public System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        public System.Windows.Forms.ToolStripMenuItem editMenu;
        public System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        public System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        public System.Windows.Forms.ToolStripMenuItem searchMenuItem;
        public System.Windows.Forms.ToolStripMenuItem sacListMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        public System.Windows.Forms.SplitContainer mainContainer;
        public System.Windows.Forms.SplitContainer cageContainer;
        public System.Windows.Forms.SplitContainer mouseContainer;
        public System.Windows.Forms.Label sortProjectLabel;
        public System.Windows.Forms.ComboBox sortProjectCombo;
        public System.Windows.Forms.Button projectOrderButton;
        public System.Windows.Forms.Label sortCageLabel;
        public System.Windows.Forms.ComboBox sortCageCombo;
        public System.Windows.Forms.Button cageOrderButton;
        public System.Windows.Forms.Label sortMouseLabel;
        public System.Windows.Forms.ComboBox sortMouseCombo;
        public System.Windows.Forms.Button mouseOrderButton;
        public System.Windows.Forms.Panel projMenuPanel;
        public System.Windows.Forms.Button deleteProjectButton;
        public System.Windows.Forms.Panel cageMenuPanel;
        public System.Windows.Forms.Button editCageButton;
        public System.Windows.Forms.Button deleteCageButton;
        public System.Windows.Forms.Panel mouseMenuPanel;
        public System.Windows.Forms.Button editMouseButton;
        public System.Windows.Forms.Button recordButton;
        public System.Windows.Forms.Button injectionButton;
        public System.Windows.Forms.Button sacButton;
        public System.Windows.Forms.Button matingButton;
        public System.Windows.Forms.Button newPupButton;
        public System.Windows.Forms.Button weanButton;
        public System.Windows.Forms.Button deleteMouseButton;
        public System.Windows.Forms.Panel colonyInfoPanel;
        public System.Windows.Forms.Label projectCountLabel;
        public System.Windows.Forms.Label projectsLabel;
        public System.Windows.Forms.Label cageCountLabel;
        public System.Windows.Forms.Label cagesLabel;
        public System.Windows.Forms.Label lastModifiedTitle;
        public System.Windows.Forms.Label lastModifiedLabel;
        public System.Windows.Forms.Panel projInfoPanel;
        public System.Windows.Forms.Label projectNameLabelTitle;
        public System.Windows.Forms.Label projectNameLabel;
        public System.Windows.Forms.Label totalFemalesLabelTitle;
        public System.Windows.Forms.Label totalFemalesLabel;
        public System.Windows.Forms.Label totalMalesLabelTitle;
        public System.Windows.Forms.Label totalMalesLabel;
        public System.Windows.Forms.Panel cageInfoPanel;
        public System.Windows.Forms.Label cageIDLabelTitle;
        public System.Windows.Forms.Label cageIDLabel;
        public System.Windows.Forms.Label cageProjLabelTitle;
        public System.Windows.Forms.Label cageProjLabel;
        public System.Windows.Forms.Label cageNotesLabelTitle;
        public System.Windows.Forms.Label cageNotesLabel;
        public System.Windows.Forms.Panel weanlingPanel;
        public System.Windows.Forms.Label weanlingTitle;
        public System.Windows.Forms.Label weanlingLabel;
        public System.Windows.Forms.Panel overcrowdedPanel;
        public System.Windows.Forms.Label overcrowdedTitle;
        public System.Windows.Forms.CheckBox postweanlingCheck;
        public System.Windows.Forms.Panel mouseInfoPanel;
        public System.Windows.Forms.Panel adultLabelPanel;
        public System.Windows.Forms.Label mouseIDLabelTitle;
        public System.Windows.Forms.Label mouseIDLabel;
        public System.Windows.Forms.Label genderLabelTitle;
        public System.Windows.Forms.Label genderLabel;
        public System.Windows.Forms.Label genotypeLabelTitle;
        public System.Windows.Forms.Label genotypeLabel;
        public System.Windows.Forms.Panel pupLabelPanel;
        public System.Windows.Forms.Label pupCountTitle;
        public System.Windows.Forms.Label pupCountLabel;
        public System.Windows.Forms.Label furLabelTitle;
        public System.Windows.Forms.Label furLabel;
        public System.Windows.Forms.Label mouseProjLabelTitle;
        public System.Windows.Forms.Label mouseProjLabel;
        public System.Windows.Forms.Label dobLabelTitle;
        public System.Windows.Forms.Label dobLabel;
        public System.Windows.Forms.Label cageLabelTitle;
        public System.Windows.Forms.Label cageLabel;
        public System.Windows.Forms.Label notesLabelTitle;
        public System.Windows.Forms.Label notesLabel;
        public System.Windows.Forms.Label fatherLinkTitle;
        public System.Windows.Forms.LinkLabel fatherLink;
        public System.Windows.Forms.Label motherLinkTitle;
        public System.Windows.Forms.LinkLabel motherLink;
        public System.Windows.Forms.CheckBox pregnantBox;
        public System.Windows.Forms.Panel dateCreatedPanel;
        public System.Windows.Forms.Label dateCreatedTitle;
        public System.Windows.Forms.Label dateCreatedLabel;
    }
}
