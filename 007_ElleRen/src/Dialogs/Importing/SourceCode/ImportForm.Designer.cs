using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Importing.SourceCode {
    partial class ImportForm : GarreTix.Controls.Base.DialogForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.sourceCodeFilesPicker = new ElleRen.Dialogs.Importing.SourceCode.SourceCodeFilesPicker();
			this.settingsTabPage = new System.Windows.Forms.TabPage();
			this.objectsGroupBox = new System.Windows.Forms.GroupBox();
			this.erdCheckBox = new System.Windows.Forms.CheckBox();
			this.umlCheckBox = new System.Windows.Forms.CheckBox();
			this.packagesCheckBox = new System.Windows.Forms.CheckBox();
			this.classesCheckBox = new System.Windows.Forms.CheckBox();
			this.modelGroupBox = new System.Windows.Forms.GroupBox();
			this.deleteMissingElementsCheckBox = new System.Windows.Forms.CheckBox();
			this.updateExistingElementsCheckBox = new System.Windows.Forms.CheckBox();
			this.browseRepositoryButton = new System.Windows.Forms.Button();
			this.customRepositoryRadioButton = new System.Windows.Forms.RadioButton();
			this.repositoryTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.repositoryLabel = new System.Windows.Forms.Label();
			this.defaultRepositoryRadioButton = new System.Windows.Forms.RadioButton();
			this.diagrammingGroupBox = new System.Windows.Forms.GroupBox();
			this.autoRadioButton = new System.Windows.Forms.RadioButton();
			this.updateDiagramTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.chooseDiagramButton = new System.Windows.Forms.Button();
			this.addToNewDiagramRadioButton = new System.Windows.Forms.RadioButton();
			this.addToExistingDiagramRadioButton = new System.Windows.Forms.RadioButton();
			this.targetFolderTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.createHierarchyByNamespacesCheckBox = new System.Windows.Forms.CheckBox();
			this.browseTargetFolderButton = new System.Windows.Forms.Button();
			this.targetFolderLabel = new System.Windows.Forms.Label();
			this.addNewElementsToDiagramCheckBox = new System.Windows.Forms.CheckBox();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.settingsTabPage.SuspendLayout();
			this.objectsGroupBox.SuspendLayout();
			this.modelGroupBox.SuspendLayout();
			this.diagrammingGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(309, 514);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(93, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "%%Buttons.Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(408, 514);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(93, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.settingsTabPage);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(489, 496);
			this.tabControl.TabIndex = 0;
			// 
			// generalTabPage
			// 
			this.generalTabPage.Controls.Add(this.sourceCodeFilesPicker);
			this.generalTabPage.Location = new System.Drawing.Point(4, 24);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(481, 468);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "##General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			// 
			// sourceCodeFilesPicker
			// 
			this.sourceCodeFilesPicker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceCodeFilesPicker.Location = new System.Drawing.Point(3, 3);
			this.sourceCodeFilesPicker.Name = "sourceCodeFilesPicker";
			this.sourceCodeFilesPicker.Padding = new System.Windows.Forms.Padding(4);
			this.sourceCodeFilesPicker.Size = new System.Drawing.Size(475, 462);
			this.sourceCodeFilesPicker.TabIndex = 0;
			// 
			// settingsTabPage
			// 
			this.settingsTabPage.AutoScroll = true;
			this.settingsTabPage.Controls.Add(this.objectsGroupBox);
			this.settingsTabPage.Controls.Add(this.modelGroupBox);
			this.settingsTabPage.Controls.Add(this.diagrammingGroupBox);
			this.settingsTabPage.Location = new System.Drawing.Point(4, 24);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTabPage.Size = new System.Drawing.Size(481, 468);
			this.settingsTabPage.TabIndex = 1;
			this.settingsTabPage.Text = "##Settings";
			this.settingsTabPage.UseVisualStyleBackColor = true;
			// 
			// objectsGroupBox
			// 
			this.objectsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.objectsGroupBox.Controls.Add(this.erdCheckBox);
			this.objectsGroupBox.Controls.Add(this.umlCheckBox);
			this.objectsGroupBox.Controls.Add(this.packagesCheckBox);
			this.objectsGroupBox.Controls.Add(this.classesCheckBox);
			this.objectsGroupBox.Location = new System.Drawing.Point(6, 6);
			this.objectsGroupBox.Name = "objectsGroupBox";
			this.objectsGroupBox.Size = new System.Drawing.Size(469, 94);
			this.objectsGroupBox.TabIndex = 0;
			this.objectsGroupBox.TabStop = false;
			this.objectsGroupBox.Text = "##Objects";
			// 
			// erdCheckBox
			// 
			this.erdCheckBox.AutoSize = true;
			this.erdCheckBox.Location = new System.Drawing.Point(190, 19);
			this.erdCheckBox.Name = "erdCheckBox";
			this.erdCheckBox.Size = new System.Drawing.Size(57, 19);
			this.erdCheckBox.TabIndex = 3;
			this.erdCheckBox.Text = "##Erd";
			this.erdCheckBox.UseVisualStyleBackColor = true;
			// 
			// umlCheckBox
			// 
			this.umlCheckBox.AutoSize = true;
			this.umlCheckBox.Checked = true;
			this.umlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.umlCheckBox.Location = new System.Drawing.Point(9, 19);
			this.umlCheckBox.Name = "umlCheckBox";
			this.umlCheckBox.Size = new System.Drawing.Size(62, 19);
			this.umlCheckBox.TabIndex = 0;
			this.umlCheckBox.Text = "##Uml";
			this.umlCheckBox.UseVisualStyleBackColor = true;
			// 
			// packagesCheckBox
			// 
			this.packagesCheckBox.AutoSize = true;
			this.packagesCheckBox.Checked = true;
			this.packagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.packagesCheckBox.Location = new System.Drawing.Point(27, 65);
			this.packagesCheckBox.Name = "packagesCheckBox";
			this.packagesCheckBox.Size = new System.Drawing.Size(89, 19);
			this.packagesCheckBox.TabIndex = 2;
			this.packagesCheckBox.Text = "##Packages";
			this.packagesCheckBox.UseVisualStyleBackColor = true;
			// 
			// classesCheckBox
			// 
			this.classesCheckBox.AutoSize = true;
			this.classesCheckBox.Checked = true;
			this.classesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.classesCheckBox.Location = new System.Drawing.Point(27, 42);
			this.classesCheckBox.Name = "classesCheckBox";
			this.classesCheckBox.Size = new System.Drawing.Size(78, 19);
			this.classesCheckBox.TabIndex = 1;
			this.classesCheckBox.Text = "##Classes";
			this.classesCheckBox.UseVisualStyleBackColor = true;
			// 
			// modelGroupBox
			// 
			this.modelGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.modelGroupBox.Controls.Add(this.deleteMissingElementsCheckBox);
			this.modelGroupBox.Controls.Add(this.updateExistingElementsCheckBox);
			this.modelGroupBox.Controls.Add(this.browseRepositoryButton);
			this.modelGroupBox.Controls.Add(this.customRepositoryRadioButton);
			this.modelGroupBox.Controls.Add(this.repositoryTextBox);
			this.modelGroupBox.Controls.Add(this.repositoryLabel);
			this.modelGroupBox.Controls.Add(this.defaultRepositoryRadioButton);
			this.modelGroupBox.Location = new System.Drawing.Point(6, 277);
			this.modelGroupBox.Name = "modelGroupBox";
			this.modelGroupBox.Size = new System.Drawing.Size(469, 141);
			this.modelGroupBox.TabIndex = 2;
			this.modelGroupBox.TabStop = false;
			this.modelGroupBox.Text = "##Model";
			// 
			// deleteMissingElementsCheckBox
			// 
			this.deleteMissingElementsCheckBox.AutoSize = true;
			this.deleteMissingElementsCheckBox.Location = new System.Drawing.Point(6, 42);
			this.deleteMissingElementsCheckBox.Name = "deleteMissingElementsCheckBox";
			this.deleteMissingElementsCheckBox.Size = new System.Drawing.Size(162, 19);
			this.deleteMissingElementsCheckBox.TabIndex = 8;
			this.deleteMissingElementsCheckBox.Text = "##DeleteMissingElements";
			this.deleteMissingElementsCheckBox.UseVisualStyleBackColor = true;
			// 
			// updateExistingElementsCheckBox
			// 
			this.updateExistingElementsCheckBox.AutoSize = true;
			this.updateExistingElementsCheckBox.Checked = true;
			this.updateExistingElementsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.updateExistingElementsCheckBox.Location = new System.Drawing.Point(6, 19);
			this.updateExistingElementsCheckBox.Name = "updateExistingElementsCheckBox";
			this.updateExistingElementsCheckBox.Size = new System.Drawing.Size(166, 19);
			this.updateExistingElementsCheckBox.TabIndex = 7;
			this.updateExistingElementsCheckBox.Text = "##UpdateExistingElements";
			this.updateExistingElementsCheckBox.UseVisualStyleBackColor = true;
			// 
			// browseRepositoryButton
			// 
			this.browseRepositoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseRepositoryButton.Location = new System.Drawing.Point(438, 98);
			this.browseRepositoryButton.Name = "browseRepositoryButton";
			this.browseRepositoryButton.Size = new System.Drawing.Size(25, 23);
			this.browseRepositoryButton.TabIndex = 6;
			this.browseRepositoryButton.Text = "...";
			this.browseRepositoryButton.UseVisualStyleBackColor = true;
			this.browseRepositoryButton.Click += new System.EventHandler(this.BrowseRepositoryButton_Click);
			// 
			// customRepositoryRadioButton
			// 
			this.customRepositoryRadioButton.AutoSize = true;
			this.customRepositoryRadioButton.Location = new System.Drawing.Point(27, 101);
			this.customRepositoryRadioButton.Name = "customRepositoryRadioButton";
			this.customRepositoryRadioButton.Size = new System.Drawing.Size(137, 19);
			this.customRepositoryRadioButton.TabIndex = 4;
			this.customRepositoryRadioButton.Text = "##CustomRepository";
			this.customRepositoryRadioButton.UseVisualStyleBackColor = true;
			// 
			// repositoryTextBox
			// 
			this.repositoryTextBox.AcceptsReturn = false;
			this.repositoryTextBox.AcceptsTab = false;
			this.repositoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.repositoryTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.repositoryTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.repositoryTextBox.AutoHeight = true;
			this.repositoryTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.repositoryTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.repositoryTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.repositoryTextBox.Location = new System.Drawing.Point(170, 100);
			this.repositoryTextBox.MaxLength = 32767;
			this.repositoryTextBox.Modified = false;
			this.repositoryTextBox.Multiline = false;
			this.repositoryTextBox.Name = "repositoryTextBox";
			this.repositoryTextBox.PasswordChar = '\0';
			this.repositoryTextBox.ReadOnly = true;
			this.repositoryTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.repositoryTextBox.SelectedText = "";
			this.repositoryTextBox.SelectionLength = 0;
			this.repositoryTextBox.SelectionStart = 0;
			this.repositoryTextBox.ShowBorder = true;
			this.repositoryTextBox.Size = new System.Drawing.Size(262, 22);
			this.repositoryTextBox.TabIndex = 5;
			this.repositoryTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.repositoryTextBox.UseDefaultTheme = true;
			this.repositoryTextBox.UseSystemPasswordChar = false;
			this.repositoryTextBox.UseSystemTheme = true;
			this.repositoryTextBox.WaterMarkText = "";
			this.repositoryTextBox.WordWrap = true;
			// 
			// repositoryLabel
			// 
			this.repositoryLabel.AutoSize = true;
			this.repositoryLabel.Location = new System.Drawing.Point(6, 62);
			this.repositoryLabel.Name = "repositoryLabel";
			this.repositoryLabel.Size = new System.Drawing.Size(176, 15);
			this.repositoryLabel.TabIndex = 2;
			this.repositoryLabel.Text = "##RepositoryForModelElements";
			// 
			// defaultRepositoryRadioButton
			// 
			this.defaultRepositoryRadioButton.AutoSize = true;
			this.defaultRepositoryRadioButton.Checked = true;
			this.defaultRepositoryRadioButton.Location = new System.Drawing.Point(27, 78);
			this.defaultRepositoryRadioButton.Name = "defaultRepositoryRadioButton";
			this.defaultRepositoryRadioButton.Size = new System.Drawing.Size(133, 19);
			this.defaultRepositoryRadioButton.TabIndex = 3;
			this.defaultRepositoryRadioButton.TabStop = true;
			this.defaultRepositoryRadioButton.Text = "##DefaultRepository";
			this.defaultRepositoryRadioButton.UseVisualStyleBackColor = true;
			// 
			// diagrammingGroupBox
			// 
			this.diagrammingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.diagrammingGroupBox.Controls.Add(this.autoRadioButton);
			this.diagrammingGroupBox.Controls.Add(this.updateDiagramTextBox);
			this.diagrammingGroupBox.Controls.Add(this.chooseDiagramButton);
			this.diagrammingGroupBox.Controls.Add(this.addToNewDiagramRadioButton);
			this.diagrammingGroupBox.Controls.Add(this.addToExistingDiagramRadioButton);
			this.diagrammingGroupBox.Controls.Add(this.targetFolderTextBox);
			this.diagrammingGroupBox.Controls.Add(this.createHierarchyByNamespacesCheckBox);
			this.diagrammingGroupBox.Controls.Add(this.browseTargetFolderButton);
			this.diagrammingGroupBox.Controls.Add(this.targetFolderLabel);
			this.diagrammingGroupBox.Controls.Add(this.addNewElementsToDiagramCheckBox);
			this.diagrammingGroupBox.Location = new System.Drawing.Point(6, 106);
			this.diagrammingGroupBox.Name = "diagrammingGroupBox";
			this.diagrammingGroupBox.Size = new System.Drawing.Size(469, 165);
			this.diagrammingGroupBox.TabIndex = 1;
			this.diagrammingGroupBox.TabStop = false;
			this.diagrammingGroupBox.Text = "##Diagramming";
			// 
			// autoRadioButton
			// 
			this.autoRadioButton.AutoSize = true;
			this.autoRadioButton.Checked = true;
			this.autoRadioButton.Location = new System.Drawing.Point(24, 44);
			this.autoRadioButton.Name = "autoRadioButton";
			this.autoRadioButton.Size = new System.Drawing.Size(65, 19);
			this.autoRadioButton.TabIndex = 1;
			this.autoRadioButton.TabStop = true;
			this.autoRadioButton.Text = "##Auto";
			this.autoRadioButton.UseVisualStyleBackColor = true;
			// 
			// updateDiagramTextBox
			// 
			this.updateDiagramTextBox.AcceptsReturn = false;
			this.updateDiagramTextBox.AcceptsTab = false;
			this.updateDiagramTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.updateDiagramTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.updateDiagramTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.updateDiagramTextBox.AutoHeight = true;
			this.updateDiagramTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.updateDiagramTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.updateDiagramTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.updateDiagramTextBox.Location = new System.Drawing.Point(167, 129);
			this.updateDiagramTextBox.MaxLength = 32767;
			this.updateDiagramTextBox.Modified = false;
			this.updateDiagramTextBox.Multiline = false;
			this.updateDiagramTextBox.Name = "updateDiagramTextBox";
			this.updateDiagramTextBox.PasswordChar = '\0';
			this.updateDiagramTextBox.ReadOnly = true;
			this.updateDiagramTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.updateDiagramTextBox.SelectedText = "";
			this.updateDiagramTextBox.SelectionLength = 0;
			this.updateDiagramTextBox.SelectionStart = 0;
			this.updateDiagramTextBox.ShowBorder = true;
			this.updateDiagramTextBox.Size = new System.Drawing.Size(265, 22);
			this.updateDiagramTextBox.TabIndex = 8;
			this.updateDiagramTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.updateDiagramTextBox.UseDefaultTheme = true;
			this.updateDiagramTextBox.UseSystemPasswordChar = false;
			this.updateDiagramTextBox.UseSystemTheme = true;
			this.updateDiagramTextBox.WaterMarkText = "";
			this.updateDiagramTextBox.WordWrap = true;
			// 
			// chooseDiagramButton
			// 
			this.chooseDiagramButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chooseDiagramButton.Location = new System.Drawing.Point(438, 129);
			this.chooseDiagramButton.Name = "chooseDiagramButton";
			this.chooseDiagramButton.Size = new System.Drawing.Size(25, 23);
			this.chooseDiagramButton.TabIndex = 9;
			this.chooseDiagramButton.Text = "...";
			this.chooseDiagramButton.UseVisualStyleBackColor = true;
			this.chooseDiagramButton.Click += new System.EventHandler(this.ChooseDiagramButton_Click);
			// 
			// addToNewDiagramRadioButton
			// 
			this.addToNewDiagramRadioButton.AutoSize = true;
			this.addToNewDiagramRadioButton.Location = new System.Drawing.Point(190, 44);
			this.addToNewDiagramRadioButton.Name = "addToNewDiagramRadioButton";
			this.addToNewDiagramRadioButton.Size = new System.Drawing.Size(108, 19);
			this.addToNewDiagramRadioButton.TabIndex = 2;
			this.addToNewDiagramRadioButton.Text = "##NewDiagram";
			this.addToNewDiagramRadioButton.UseVisualStyleBackColor = true;
			// 
			// addToExistingDiagramRadioButton
			// 
			this.addToExistingDiagramRadioButton.AutoSize = true;
			this.addToExistingDiagramRadioButton.Location = new System.Drawing.Point(24, 130);
			this.addToExistingDiagramRadioButton.Name = "addToExistingDiagramRadioButton";
			this.addToExistingDiagramRadioButton.Size = new System.Drawing.Size(124, 19);
			this.addToExistingDiagramRadioButton.TabIndex = 7;
			this.addToExistingDiagramRadioButton.Text = "##ExistingDiagram";
			this.addToExistingDiagramRadioButton.UseVisualStyleBackColor = true;
			// 
			// targetFolderTextBox
			// 
			this.targetFolderTextBox.AcceptsReturn = false;
			this.targetFolderTextBox.AcceptsTab = false;
			this.targetFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.targetFolderTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
			this.targetFolderTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
			this.targetFolderTextBox.AutoHeight = true;
			this.targetFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.targetFolderTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.targetFolderTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.targetFolderTextBox.Location = new System.Drawing.Point(167, 69);
			this.targetFolderTextBox.MaxLength = 32767;
			this.targetFolderTextBox.Modified = false;
			this.targetFolderTextBox.Multiline = false;
			this.targetFolderTextBox.Name = "targetFolderTextBox";
			this.targetFolderTextBox.PasswordChar = '\0';
			this.targetFolderTextBox.ReadOnly = true;
			this.targetFolderTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.targetFolderTextBox.SelectedText = "";
			this.targetFolderTextBox.SelectionLength = 0;
			this.targetFolderTextBox.SelectionStart = 0;
			this.targetFolderTextBox.ShowBorder = true;
			this.targetFolderTextBox.Size = new System.Drawing.Size(265, 22);
			this.targetFolderTextBox.TabIndex = 4;
			this.targetFolderTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.targetFolderTextBox.UseDefaultTheme = true;
			this.targetFolderTextBox.UseSystemPasswordChar = false;
			this.targetFolderTextBox.UseSystemTheme = true;
			this.targetFolderTextBox.WaterMarkText = "";
			this.targetFolderTextBox.WordWrap = true;
			// 
			// createHierarchyByNamespacesCheckBox
			// 
			this.createHierarchyByNamespacesCheckBox.AutoSize = true;
			this.createHierarchyByNamespacesCheckBox.Checked = true;
			this.createHierarchyByNamespacesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.createHierarchyByNamespacesCheckBox.Location = new System.Drawing.Point(48, 95);
			this.createHierarchyByNamespacesCheckBox.Name = "createHierarchyByNamespacesCheckBox";
			this.createHierarchyByNamespacesCheckBox.Size = new System.Drawing.Size(205, 19);
			this.createHierarchyByNamespacesCheckBox.TabIndex = 6;
			this.createHierarchyByNamespacesCheckBox.Text = "##CreateHierarchyByNamespaces";
			this.createHierarchyByNamespacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// browseTargetFolderButton
			// 
			this.browseTargetFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseTargetFolderButton.Location = new System.Drawing.Point(438, 68);
			this.browseTargetFolderButton.Name = "browseTargetFolderButton";
			this.browseTargetFolderButton.Size = new System.Drawing.Size(25, 23);
			this.browseTargetFolderButton.TabIndex = 5;
			this.browseTargetFolderButton.Text = "...";
			this.browseTargetFolderButton.UseVisualStyleBackColor = true;
			this.browseTargetFolderButton.Click += new System.EventHandler(this.BrowseTargetFolderButton_Click);
			// 
			// targetFolderLabel
			// 
			this.targetFolderLabel.AutoSize = true;
			this.targetFolderLabel.Location = new System.Drawing.Point(45, 72);
			this.targetFolderLabel.Name = "targetFolderLabel";
			this.targetFolderLabel.Size = new System.Drawing.Size(87, 15);
			this.targetFolderLabel.TabIndex = 3;
			this.targetFolderLabel.Text = "##TargetFolder";
			// 
			// addNewElementsToDiagramCheckBox
			// 
			this.addNewElementsToDiagramCheckBox.AutoSize = true;
			this.addNewElementsToDiagramCheckBox.Checked = true;
			this.addNewElementsToDiagramCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.addNewElementsToDiagramCheckBox.Location = new System.Drawing.Point(6, 19);
			this.addNewElementsToDiagramCheckBox.Name = "addNewElementsToDiagramCheckBox";
			this.addNewElementsToDiagramCheckBox.Size = new System.Drawing.Size(192, 19);
			this.addNewElementsToDiagramCheckBox.TabIndex = 0;
			this.addNewElementsToDiagramCheckBox.Text = "##AddNewElementsToDiagram";
			this.addNewElementsToDiagramCheckBox.UseVisualStyleBackColor = true;
			// 
			// ImportForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(513, 549);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tabControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ImportForm";
			this.Load += new System.EventHandler(this.ImportForm_Load);
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.settingsTabPage.ResumeLayout(false);
			this.objectsGroupBox.ResumeLayout(false);
			this.objectsGroupBox.PerformLayout();
			this.modelGroupBox.ResumeLayout(false);
			this.modelGroupBox.PerformLayout();
			this.diagrammingGroupBox.ResumeLayout(false);
			this.diagrammingGroupBox.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.TabPage settingsTabPage;
        private System.Windows.Forms.GroupBox diagrammingGroupBox;
        private System.Windows.Forms.CheckBox addNewElementsToDiagramCheckBox;
		private System.Windows.Forms.CheckBox createHierarchyByNamespacesCheckBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox targetFolderTextBox;
        private System.Windows.Forms.Button browseTargetFolderButton;
        private System.Windows.Forms.Label targetFolderLabel;
        private System.Windows.Forms.GroupBox modelGroupBox;
        private System.Windows.Forms.Button browseRepositoryButton;
        private System.Windows.Forms.RadioButton customRepositoryRadioButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox repositoryTextBox;
        private System.Windows.Forms.Label repositoryLabel;
        private System.Windows.Forms.RadioButton defaultRepositoryRadioButton;
        private System.Windows.Forms.GroupBox objectsGroupBox;
        private System.Windows.Forms.CheckBox packagesCheckBox;
        private System.Windows.Forms.CheckBox classesCheckBox;
        private System.Windows.Forms.CheckBox erdCheckBox;
        private System.Windows.Forms.CheckBox umlCheckBox;
        private System.Windows.Forms.CheckBox deleteMissingElementsCheckBox;
        private System.Windows.Forms.CheckBox updateExistingElementsCheckBox;
        private SourceCodeFilesPicker sourceCodeFilesPicker;
        private System.Windows.Forms.RadioButton autoRadioButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox updateDiagramTextBox;
        private System.Windows.Forms.Button chooseDiagramButton;
        private System.Windows.Forms.RadioButton addToNewDiagramRadioButton;
        private System.Windows.Forms.RadioButton addToExistingDiagramRadioButton;
    }
}
