namespace ElleRen.Dialogs.Deployment.Database
{
    partial class DeployDatabaseForm
    {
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
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.repositoriesComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.updateRepositoryLabel = new System.Windows.Forms.Label();
            this.changesTree = new GarreTix.Controls.FastTree.FastTree();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.changesTabPage = new System.Windows.Forms.TabPage();
            this.changeScriptTabPage = new System.Windows.Forms.TabPage();
            this.changeScriptCodeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            this.scriptTemplateComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.scriptTemplateLabel = new System.Windows.Forms.Label();
            this.connectionControl = new ElleRen.Dialogs.Importing.Databases.ConnectionControl();
            this.tabControl.SuspendLayout();
            this.changesTabPage.SuspendLayout();
            this.changeScriptTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(481, 437);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(400, 437);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "##Deploy";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // repositoriesComboBox
            // 
            this.repositoriesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.repositoriesComboBox.AutoCompleteFromDropDown = false;
            this.repositoriesComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.repositoriesComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.repositoriesComboBox.AutoHeight = true;
            this.repositoriesComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.repositoriesComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.repositoriesComboBox.ButtonSize = 20;
            this.repositoriesComboBox.CustomItemDrawing = false;
            this.repositoriesComboBox.DataSource = null;
            this.repositoriesComboBox.DisplayMember = null;
            this.repositoriesComboBox.DropDownHeight = 0;
            this.repositoriesComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
            this.repositoriesComboBox.DropDownWidth = 0;
            this.repositoriesComboBox.ItemCreationFunc = null;
            this.repositoriesComboBox.ItemHeight = null;
            this.repositoriesComboBox.ItemOffset = 3;
            this.repositoriesComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.repositoriesComboBox.Localizer = null;
            this.repositoriesComboBox.Location = new System.Drawing.Point(154, 12);
            this.repositoriesComboBox.MaxDropDownItems = 10;
            this.repositoriesComboBox.MaxLength = 32767;
            this.repositoriesComboBox.Name = "repositoriesComboBox";
            this.repositoriesComboBox.SelectedIndex = -1;
            this.repositoriesComboBox.SelectedItem = null;
            this.repositoriesComboBox.SelectedListItem = null;
            this.repositoriesComboBox.SelectedValue = null;
            this.repositoriesComboBox.SelectionLength = 0;
            this.repositoriesComboBox.SelectionStart = 0;
            this.repositoriesComboBox.ShowBorder = true;
            this.repositoriesComboBox.Size = new System.Drawing.Size(402, 24);
            this.repositoriesComboBox.TabIndex = 1;
            this.repositoriesComboBox.UseDefaultTheme = true;
            this.repositoriesComboBox.UseSystemTheme = true;
            this.repositoriesComboBox.ValueMember = null;
            this.repositoriesComboBox.SelectedIndexChanged += new System.EventHandler(this.RepositoriesComboBox_SelectedIndexChanged);
            // 
            // updateRepositoryLabel
            // 
            this.updateRepositoryLabel.AutoSize = true;
            this.updateRepositoryLabel.Location = new System.Drawing.Point(12, 15);
            this.updateRepositoryLabel.Name = "updateRepositoryLabel";
            this.updateRepositoryLabel.Size = new System.Drawing.Size(115, 15);
            this.updateRepositoryLabel.TabIndex = 0;
            this.updateRepositoryLabel.Text = "##UpdateRepository";
            // 
            // changesTree
            // 
            this.changesTree.AllowDragNode = true;
            this.changesTree.AllowDrop = true;
            this.changesTree.AllowMultipleNodesSelection = true;
            this.changesTree.AllowRename = false;
            this.changesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.changesTree.BackColor = System.Drawing.SystemColors.Window;
            this.changesTree.CheckAlsoNestedNodes = true;
            this.changesTree.DefaultNodeIcon = null;
            this.changesTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.changesTree.ImageList = null;
            this.changesTree.ItemHeight = 20;
            this.changesTree.LevelOffset = 20;
            this.changesTree.Location = new System.Drawing.Point(6, 6);
            this.changesTree.Name = "changesTree";
            this.changesTree.SelectedNode = null;
            this.changesTree.ShowCheckboxes = true;
            this.changesTree.ShowHorizontalScrollbar = true;
            this.changesTree.ShowSearchBox = true;
            this.changesTree.Size = new System.Drawing.Size(524, 258);
            this.changesTree.TabIndex = 0;
            this.changesTree.AfterCheck += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.ChangesTree_AfterCheck);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.changesTabPage);
            this.tabControl.Controls.Add(this.changeScriptTabPage);
            this.tabControl.Location = new System.Drawing.Point(12, 133);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(544, 298);
            this.tabControl.TabIndex = 5;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // changesTabPage
            // 
            this.changesTabPage.Controls.Add(this.changesTree);
            this.changesTabPage.Location = new System.Drawing.Point(4, 24);
            this.changesTabPage.Name = "changesTabPage";
            this.changesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.changesTabPage.Size = new System.Drawing.Size(536, 270);
            this.changesTabPage.TabIndex = 0;
            this.changesTabPage.Text = "##Changes";
            this.changesTabPage.UseVisualStyleBackColor = true;
            // 
            // changeScriptTabPage
            // 
            this.changeScriptTabPage.Controls.Add(this.changeScriptCodeEditor);
            this.changeScriptTabPage.Location = new System.Drawing.Point(4, 24);
            this.changeScriptTabPage.Name = "changeScriptTabPage";
            this.changeScriptTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.changeScriptTabPage.Size = new System.Drawing.Size(536, 270);
            this.changeScriptTabPage.TabIndex = 1;
            this.changeScriptTabPage.Text = "##ChangeScript";
            this.changeScriptTabPage.UseVisualStyleBackColor = true;
            // 
            // changeScriptCodeEditor
            // 
            this.changeScriptCodeEditor.BackColor = System.Drawing.SystemColors.Window;
            this.changeScriptCodeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.changeScriptCodeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.changeScriptCodeEditor.DisplayLineNumbers = false;
            this.changeScriptCodeEditor.DistinguishEvenLines = false;
            this.changeScriptCodeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.changeScriptCodeEditor.EmptyContentPlaceholderText = null;
            this.changeScriptCodeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.changeScriptCodeEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.changeScriptCodeEditor.IsReadOnly = true;
            this.changeScriptCodeEditor.LineNumberColumnSize = 6;
            this.changeScriptCodeEditor.Location = new System.Drawing.Point(3, 3);
            this.changeScriptCodeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.changeScriptCodeEditor.Name = "changeScriptCodeEditor";
            this.changeScriptCodeEditor.PreserveOffset = false;
            this.changeScriptCodeEditor.SearchMatchCase = false;
            this.changeScriptCodeEditor.SearchMatchWholeWord = false;
            this.changeScriptCodeEditor.Size = new System.Drawing.Size(530, 264);
            this.changeScriptCodeEditor.SpacesPerTab = 4;
            this.changeScriptCodeEditor.TabIndex = 0;
            this.changeScriptCodeEditor.WasChanged = false;
            // 
            // scriptTemplateComboBox
            // 
            this.scriptTemplateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptTemplateComboBox.AutoCompleteFromDropDown = false;
            this.scriptTemplateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.scriptTemplateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.scriptTemplateComboBox.AutoHeight = true;
            this.scriptTemplateComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.scriptTemplateComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.scriptTemplateComboBox.ButtonSize = 20;
            this.scriptTemplateComboBox.CustomItemDrawing = false;
            this.scriptTemplateComboBox.DataSource = null;
            this.scriptTemplateComboBox.DisplayMember = null;
            this.scriptTemplateComboBox.DropDownHeight = 0;
            this.scriptTemplateComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.List;
            this.scriptTemplateComboBox.DropDownWidth = 0;
            this.scriptTemplateComboBox.ItemCreationFunc = null;
            this.scriptTemplateComboBox.ItemHeight = null;
            this.scriptTemplateComboBox.ItemOffset = 3;
            this.scriptTemplateComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.scriptTemplateComboBox.Localizer = null;
            this.scriptTemplateComboBox.Location = new System.Drawing.Point(154, 98);
            this.scriptTemplateComboBox.MaxDropDownItems = 10;
            this.scriptTemplateComboBox.MaxLength = 32767;
            this.scriptTemplateComboBox.Name = "scriptTemplateComboBox";
            this.scriptTemplateComboBox.SelectedIndex = -1;
            this.scriptTemplateComboBox.SelectedItem = null;
            this.scriptTemplateComboBox.SelectedListItem = null;
            this.scriptTemplateComboBox.SelectedValue = null;
            this.scriptTemplateComboBox.SelectionLength = 0;
            this.scriptTemplateComboBox.SelectionStart = 0;
            this.scriptTemplateComboBox.ShowBorder = true;
            this.scriptTemplateComboBox.Size = new System.Drawing.Size(402, 24);
            this.scriptTemplateComboBox.TabIndex = 4;
            this.scriptTemplateComboBox.UseDefaultTheme = true;
            this.scriptTemplateComboBox.UseSystemTheme = true;
            this.scriptTemplateComboBox.ValueMember = null;
            this.scriptTemplateComboBox.SelectedIndexChanged += new System.EventHandler(this.ScriptTemplateComboBox_SelectedIndexChanged);
            this.scriptTemplateComboBox.Load += new System.EventHandler(this.ScriptTemplateComboBox_Load);
            // 
            // scriptTemplateLabel
            // 
            this.scriptTemplateLabel.AutoSize = true;
            this.scriptTemplateLabel.Location = new System.Drawing.Point(13, 101);
            this.scriptTemplateLabel.Name = "scriptTemplateLabel";
            this.scriptTemplateLabel.Size = new System.Drawing.Size(99, 15);
            this.scriptTemplateLabel.TabIndex = 3;
            this.scriptTemplateLabel.Text = "##ScriptTemplate";
            // 
            // connectionControl
            // 
            this.connectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionControl.Location = new System.Drawing.Point(15, 39);
            this.connectionControl.Name = "connectionControl";
            this.connectionControl.Size = new System.Drawing.Size(541, 58);
            this.connectionControl.TabIndex = 2;
            this.connectionControl.ConnectionStringConfirmed += new System.EventHandler(this.ConnectionControl_ConnectionStringConfirmed);
            // 
            // DeployDatabaseForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(568, 472);
            this.Controls.Add(this.scriptTemplateLabel);
            this.Controls.Add(this.scriptTemplateComboBox);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.repositoriesComboBox);
            this.Controls.Add(this.updateRepositoryLabel);
            this.Controls.Add(this.connectionControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeployDatabaseForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DeployDatabaseForm";
            this.tabControl.ResumeLayout(false);
            this.changesTabPage.ResumeLayout(false);
            this.changeScriptTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private GarreTix.Controls.ThemedControls.ThemedComboBox repositoriesComboBox;
        private System.Windows.Forms.Label updateRepositoryLabel;
        private Importing.Databases.ConnectionControl connectionControl;
        private GarreTix.Controls.FastTree.FastTree changesTree;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage changesTabPage;
        private System.Windows.Forms.TabPage changeScriptTabPage;
        private GarreTix.Controls.CodeEditorControl.CodeEditor changeScriptCodeEditor;
        private GarreTix.Controls.ThemedControls.ThemedComboBox scriptTemplateComboBox;
        private System.Windows.Forms.Label scriptTemplateLabel;
    }
}
