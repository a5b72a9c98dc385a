namespace ElleRen.Dialogs.Importing.Common
{
    partial class ImportSettingControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.objectsGroupBox = new System.Windows.Forms.GroupBox();
            this.packagesCheckBox = new System.Windows.Forms.CheckBox();
            this.classesCheckBox = new System.Windows.Forms.CheckBox();
            this.modelGroupBox = new System.Windows.Forms.GroupBox();
            this.browseRepositoryButton = new System.Windows.Forms.Button();
            this.customRepositoryRadioButton = new System.Windows.Forms.RadioButton();
            this.repositoryTextBox = new System.Windows.Forms.TextBox();
            this.repositoryLabel = new System.Windows.Forms.Label();
            this.defaultRepositoryRadioButton = new System.Windows.Forms.RadioButton();
            this.diagrammingGroupBox = new System.Windows.Forms.GroupBox();
            this.targetFolderTextBox = new System.Windows.Forms.TextBox();
            this.createHierarchyByNamespacesCheckBox = new System.Windows.Forms.CheckBox();
            this.browseTargetFolderButton = new System.Windows.Forms.Button();
            this.targetFolderLabel = new System.Windows.Forms.Label();
            this.addNewElementsToDiagramCheckBox = new System.Windows.Forms.CheckBox();
            this.objectsGroupBox.SuspendLayout();
            this.modelGroupBox.SuspendLayout();
            this.diagrammingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // objectsGroupBox
            // 
            this.objectsGroupBox.Controls.Add(this.packagesCheckBox);
            this.objectsGroupBox.Controls.Add(this.classesCheckBox);
            this.objectsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.objectsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.objectsGroupBox.Name = "objectsGroupBox";
            this.objectsGroupBox.Size = new System.Drawing.Size(435, 45);
            this.objectsGroupBox.TabIndex = 3;
            this.objectsGroupBox.TabStop = false;
            this.objectsGroupBox.Text = "##Objects";
            this.objectsGroupBox.Visible = false;
            // 
            // packagesCheckBox
            // 
            this.packagesCheckBox.AutoSize = true;
            this.packagesCheckBox.Checked = true;
            this.packagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.packagesCheckBox.Location = new System.Drawing.Point(129, 19);
            this.packagesCheckBox.Name = "packagesCheckBox";
            this.packagesCheckBox.Size = new System.Drawing.Size(88, 17);
            this.packagesCheckBox.TabIndex = 1;
            this.packagesCheckBox.Text = "##Packages";
            this.packagesCheckBox.UseVisualStyleBackColor = true;
            // 
            // classesCheckBox
            // 
            this.classesCheckBox.AutoSize = true;
            this.classesCheckBox.Checked = true;
            this.classesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.classesCheckBox.Location = new System.Drawing.Point(9, 19);
            this.classesCheckBox.Name = "classesCheckBox";
            this.classesCheckBox.Size = new System.Drawing.Size(76, 17);
            this.classesCheckBox.TabIndex = 0;
            this.classesCheckBox.Text = "##Classes";
            this.classesCheckBox.UseVisualStyleBackColor = true;
            // 
            // modelGroupBox
            // 
            this.modelGroupBox.Controls.Add(this.browseRepositoryButton);
            this.modelGroupBox.Controls.Add(this.customRepositoryRadioButton);
            this.modelGroupBox.Controls.Add(this.repositoryTextBox);
            this.modelGroupBox.Controls.Add(this.repositoryLabel);
            this.modelGroupBox.Controls.Add(this.defaultRepositoryRadioButton);
            this.modelGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.modelGroupBox.Location = new System.Drawing.Point(0, 144);
            this.modelGroupBox.Name = "modelGroupBox";
            this.modelGroupBox.Size = new System.Drawing.Size(435, 82);
            this.modelGroupBox.TabIndex = 5;
            this.modelGroupBox.TabStop = false;
            this.modelGroupBox.Text = "##Model";
            // 
            // browseRepositoryButton
            // 
            this.browseRepositoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseRepositoryButton.Location = new System.Drawing.Point(404, 52);
            this.browseRepositoryButton.Name = "browseRepositoryButton";
            this.browseRepositoryButton.Size = new System.Drawing.Size(25, 23);
            this.browseRepositoryButton.TabIndex = 6;
            this.browseRepositoryButton.Text = "...";
            this.browseRepositoryButton.UseVisualStyleBackColor = true;
            this.browseRepositoryButton.Click += new System.EventHandler(this.browseRepositoryButton_Click);
            // 
            // customRepositoryRadioButton
            // 
            this.customRepositoryRadioButton.AutoSize = true;
            this.customRepositoryRadioButton.Location = new System.Drawing.Point(27, 55);
            this.customRepositoryRadioButton.Name = "customRepositoryRadioButton";
            this.customRepositoryRadioButton.Size = new System.Drawing.Size(124, 17);
            this.customRepositoryRadioButton.TabIndex = 4;
            this.customRepositoryRadioButton.Text = "##CustomRepository";
            this.customRepositoryRadioButton.UseVisualStyleBackColor = true;
            // 
            // repositoryTextBox
            // 
            this.repositoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.repositoryTextBox.Location = new System.Drawing.Point(170, 54);
            this.repositoryTextBox.Name = "repositoryTextBox";
            this.repositoryTextBox.ReadOnly = true;
            this.repositoryTextBox.Size = new System.Drawing.Size(228, 20);
            this.repositoryTextBox.TabIndex = 5;
            // 
            // repositoryLabel
            // 
            this.repositoryLabel.AutoSize = true;
            this.repositoryLabel.Location = new System.Drawing.Point(6, 16);
            this.repositoryLabel.Name = "repositoryLabel";
            this.repositoryLabel.Size = new System.Drawing.Size(158, 13);
            this.repositoryLabel.TabIndex = 2;
            this.repositoryLabel.Text = "##RepositoryForModelElements";
            // 
            // defaultRepositoryRadioButton
            // 
            this.defaultRepositoryRadioButton.AutoSize = true;
            this.defaultRepositoryRadioButton.Checked = true;
            this.defaultRepositoryRadioButton.Location = new System.Drawing.Point(27, 32);
            this.defaultRepositoryRadioButton.Name = "defaultRepositoryRadioButton";
            this.defaultRepositoryRadioButton.Size = new System.Drawing.Size(123, 17);
            this.defaultRepositoryRadioButton.TabIndex = 3;
            this.defaultRepositoryRadioButton.TabStop = true;
            this.defaultRepositoryRadioButton.Text = "##DefaultRepository";
            this.defaultRepositoryRadioButton.UseVisualStyleBackColor = true;
            // 
            // diagrammingGroupBox
            // 
            this.diagrammingGroupBox.Controls.Add(this.targetFolderTextBox);
            this.diagrammingGroupBox.Controls.Add(this.createHierarchyByNamespacesCheckBox);
            this.diagrammingGroupBox.Controls.Add(this.browseTargetFolderButton);
            this.diagrammingGroupBox.Controls.Add(this.targetFolderLabel);
            this.diagrammingGroupBox.Controls.Add(this.addNewElementsToDiagramCheckBox);
            this.diagrammingGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagrammingGroupBox.Location = new System.Drawing.Point(0, 45);
            this.diagrammingGroupBox.Name = "diagrammingGroupBox";
            this.diagrammingGroupBox.Size = new System.Drawing.Size(435, 99);
            this.diagrammingGroupBox.TabIndex = 4;
            this.diagrammingGroupBox.TabStop = false;
            this.diagrammingGroupBox.Text = "##Diagramming";
            // 
            // targetFolderTextBox
            // 
            this.targetFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetFolderTextBox.Location = new System.Drawing.Point(170, 42);
            this.targetFolderTextBox.Name = "targetFolderTextBox";
            this.targetFolderTextBox.ReadOnly = true;
            this.targetFolderTextBox.Size = new System.Drawing.Size(228, 20);
            this.targetFolderTextBox.TabIndex = 2;
            // 
            // createHierarchyByNamespacesCheckBox
            // 
            this.createHierarchyByNamespacesCheckBox.AutoSize = true;
            this.createHierarchyByNamespacesCheckBox.Checked = true;
            this.createHierarchyByNamespacesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createHierarchyByNamespacesCheckBox.Location = new System.Drawing.Point(27, 68);
            this.createHierarchyByNamespacesCheckBox.Name = "createHierarchyByNamespacesCheckBox";
            this.createHierarchyByNamespacesCheckBox.Size = new System.Drawing.Size(190, 17);
            this.createHierarchyByNamespacesCheckBox.TabIndex = 4;
            this.createHierarchyByNamespacesCheckBox.Text = "##CreateHierarchyByNamespaces";
            this.createHierarchyByNamespacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // browseTargetFolderButton
            // 
            this.browseTargetFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseTargetFolderButton.Location = new System.Drawing.Point(404, 40);
            this.browseTargetFolderButton.Name = "browseTargetFolderButton";
            this.browseTargetFolderButton.Size = new System.Drawing.Size(25, 23);
            this.browseTargetFolderButton.TabIndex = 3;
            this.browseTargetFolderButton.Text = "...";
            this.browseTargetFolderButton.UseVisualStyleBackColor = true;
            this.browseTargetFolderButton.Click += new System.EventHandler(this.browseTargetFolderButton_Click);
            // 
            // targetFolderLabel
            // 
            this.targetFolderLabel.AutoSize = true;
            this.targetFolderLabel.Location = new System.Drawing.Point(24, 45);
            this.targetFolderLabel.Name = "targetFolderLabel";
            this.targetFolderLabel.Size = new System.Drawing.Size(81, 13);
            this.targetFolderLabel.TabIndex = 1;
            this.targetFolderLabel.Text = "##TargetFolder";
            // 
            // addNewElementsToDiagramCheckBox
            // 
            this.addNewElementsToDiagramCheckBox.AutoSize = true;
            this.addNewElementsToDiagramCheckBox.Checked = true;
            this.addNewElementsToDiagramCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.addNewElementsToDiagramCheckBox.Location = new System.Drawing.Point(6, 19);
            this.addNewElementsToDiagramCheckBox.Name = "addNewElementsToDiagramCheckBox";
            this.addNewElementsToDiagramCheckBox.Size = new System.Drawing.Size(176, 17);
            this.addNewElementsToDiagramCheckBox.TabIndex = 0;
            this.addNewElementsToDiagramCheckBox.Text = "##AddNewElementsToDiagram";
            this.addNewElementsToDiagramCheckBox.UseVisualStyleBackColor = true;
            // 
            // ImportSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.modelGroupBox);
            this.Controls.Add(this.diagrammingGroupBox);
            this.Controls.Add(this.objectsGroupBox);
            this.Name = "ImportSettingControl";
            this.Size = new System.Drawing.Size(435, 253);
            this.objectsGroupBox.ResumeLayout(false);
            this.objectsGroupBox.PerformLayout();
            this.modelGroupBox.ResumeLayout(false);
            this.modelGroupBox.PerformLayout();
            this.diagrammingGroupBox.ResumeLayout(false);
            this.diagrammingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox objectsGroupBox;
        private System.Windows.Forms.CheckBox packagesCheckBox;
        private System.Windows.Forms.CheckBox classesCheckBox;
        private System.Windows.Forms.GroupBox modelGroupBox;
        private System.Windows.Forms.Button browseRepositoryButton;
        private System.Windows.Forms.RadioButton customRepositoryRadioButton;
        private System.Windows.Forms.TextBox repositoryTextBox;
        private System.Windows.Forms.Label repositoryLabel;
        private System.Windows.Forms.RadioButton defaultRepositoryRadioButton;
        private System.Windows.Forms.GroupBox diagrammingGroupBox;
        private System.Windows.Forms.TextBox targetFolderTextBox;
        private System.Windows.Forms.CheckBox createHierarchyByNamespacesCheckBox;
        private System.Windows.Forms.Button browseTargetFolderButton;
        private System.Windows.Forms.Label targetFolderLabel;
        private System.Windows.Forms.CheckBox addNewElementsToDiagramCheckBox;
    }
}
