namespace ElleRen.Dialogs.Settings.UserActions
{
    partial class UserActionEditorControl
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
            this.addButton = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.allActionsTree = new GarreTix.Controls.FastTree.FastTree();
            this.currentActionsTree = new GarreTix.Controls.FastTree.FastTree();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.shortcutKeysGroupBox = new System.Windows.Forms.GroupBox();
            this.newShortcutKeysBox = new GarreTix.Controls.ShortcutKeys.ShortcutKeysBox();
            this.currentShortcutKeyTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.resetShortcutKeysButton = new System.Windows.Forms.Button();
            this.addSpecialButton = new System.Windows.Forms.Button();
            this.resetToDefaultsButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.clearShorcutKeysButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.shortcutKeysGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(3, 61);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(83, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.allActionsTree);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.currentActionsTree);
            this.splitContainer.Panel2.Controls.Add(this.bottomPanel);
            this.splitContainer.Panel2.Controls.Add(this.buttonPanel);
            this.splitContainer.Panel2.Controls.Add(this.panel1);
            this.splitContainer.Size = new System.Drawing.Size(611, 497);
            this.splitContainer.SplitterDistance = 287;
            this.splitContainer.TabIndex = 0;
            // 
            // allActionsTree
            // 
            this.allActionsTree.AllowDragNode = true;
            this.allActionsTree.AllowDrop = true;
            this.allActionsTree.AllowRename = false;
            this.allActionsTree.BackColor = System.Drawing.SystemColors.Window;
            this.allActionsTree.DefaultNodeIcon = null;
            this.allActionsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allActionsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.allActionsTree.ImageList = null;
            this.allActionsTree.ItemHeight = 20;
            this.allActionsTree.LevelOffset = 20;
            this.allActionsTree.Location = new System.Drawing.Point(0, 0);
            this.allActionsTree.Name = "allActionsTree";
            this.allActionsTree.SelectedNode = null;
            this.allActionsTree.ShowCheckboxes = false;
            this.allActionsTree.ShowSearchBox = true;
            this.allActionsTree.Size = new System.Drawing.Size(287, 497);
            this.allActionsTree.TabIndex = 2;
            // 
            // currentActionsTree
            // 
            this.currentActionsTree.AllowDragNode = true;
            this.currentActionsTree.AllowDrop = true;
            this.currentActionsTree.AllowRename = false;
            this.currentActionsTree.BackColor = System.Drawing.SystemColors.Window;
            this.currentActionsTree.DefaultNodeIcon = null;
            this.currentActionsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentActionsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.currentActionsTree.ImageList = null;
            this.currentActionsTree.ItemHeight = 20;
            this.currentActionsTree.LevelOffset = 20;
            this.currentActionsTree.Location = new System.Drawing.Point(88, 0);
            this.currentActionsTree.Name = "currentActionsTree";
            this.currentActionsTree.SelectedNode = null;
            this.currentActionsTree.ShowCheckboxes = true;
            this.currentActionsTree.ShowSearchBox = true;
            this.currentActionsTree.Size = new System.Drawing.Size(193, 416);
            this.currentActionsTree.TabIndex = 4;
            this.currentActionsTree.AfterSelect += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.currentActionsTree_AfterSelect);
            this.currentActionsTree.AfterCheck += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.currentActionsTree_AfterCheck);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.shortcutKeysGroupBox);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(88, 416);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.bottomPanel.Size = new System.Drawing.Size(193, 81);
            this.bottomPanel.TabIndex = 9;
            // 
            // shortcutKeysGroupBox
            // 
            this.shortcutKeysGroupBox.Controls.Add(this.clearShorcutKeysButton);
            this.shortcutKeysGroupBox.Controls.Add(this.newShortcutKeysBox);
            this.shortcutKeysGroupBox.Controls.Add(this.currentShortcutKeyTextBox);
            this.shortcutKeysGroupBox.Controls.Add(this.label2);
            this.shortcutKeysGroupBox.Controls.Add(this.label1);
            this.shortcutKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shortcutKeysGroupBox.Location = new System.Drawing.Point(0, 4);
            this.shortcutKeysGroupBox.Name = "shortcutKeysGroupBox";
            this.shortcutKeysGroupBox.Size = new System.Drawing.Size(193, 73);
            this.shortcutKeysGroupBox.TabIndex = 4;
            this.shortcutKeysGroupBox.TabStop = false;
            this.shortcutKeysGroupBox.Text = "##ShortcutKeys";
            // 
            // newShortcutKeysBox
            // 
            this.newShortcutKeysBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newShortcutKeysBox.BackColor = System.Drawing.SystemColors.Window;
            this.newShortcutKeysBox.Location = new System.Drawing.Point(84, 45);
            this.newShortcutKeysBox.Name = "newShortcutKeysBox";
            this.newShortcutKeysBox.ReadOnly = true;
            this.newShortcutKeysBox.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.newShortcutKeysBox.Size = new System.Drawing.Size(69, 20);
            this.newShortcutKeysBox.TabIndex = 4;
            this.newShortcutKeysBox.ShortcutKeysChanged += new System.EventHandler(this.newShortcutKeysBox_ShortcutKeysChanged);
            // 
            // currentShortcutKeyTextBox
            // 
            this.currentShortcutKeyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentShortcutKeyTextBox.Location = new System.Drawing.Point(84, 19);
            this.currentShortcutKeyTextBox.Name = "currentShortcutKeyTextBox";
            this.currentShortcutKeyTextBox.ReadOnly = true;
            this.currentShortcutKeyTextBox.Size = new System.Drawing.Size(103, 20);
            this.currentShortcutKeyTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "##NewShortcutKeys";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "##CurrentShortcutKeys";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.resetShortcutKeysButton);
            this.buttonPanel.Controls.Add(this.addSpecialButton);
            this.buttonPanel.Controls.Add(this.resetToDefaultsButton);
            this.buttonPanel.Controls.Add(this.removeButton);
            this.buttonPanel.Controls.Add(this.addButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(88, 497);
            this.buttonPanel.TabIndex = 0;
            // 
            // resetShortcutKeysButton
            // 
            this.resetShortcutKeysButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resetShortcutKeysButton.Location = new System.Drawing.Point(3, 451);
            this.resetShortcutKeysButton.Name = "resetShortcutKeysButton";
            this.resetShortcutKeysButton.Size = new System.Drawing.Size(83, 42);
            this.resetShortcutKeysButton.TabIndex = 4;
            this.resetShortcutKeysButton.Text = "##ResetShortcutKeys";
            this.resetShortcutKeysButton.UseVisualStyleBackColor = true;
            this.resetShortcutKeysButton.Click += new System.EventHandler(this.resetShortcutKeysButton_Click);
            // 
            // addSpecialButton
            // 
            this.addSpecialButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addSpecialButton.Location = new System.Drawing.Point(3, 3);
            this.addSpecialButton.Name = "addSpecialButton";
            this.addSpecialButton.Size = new System.Drawing.Size(83, 23);
            this.addSpecialButton.TabIndex = 3;
            this.addSpecialButton.Text = "##AddSpecial";
            this.addSpecialButton.UseVisualStyleBackColor = true;
            this.addSpecialButton.Click += new System.EventHandler(this.addSpecialButton_Click);
            // 
            // resetToDefaultsButton
            // 
            this.resetToDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resetToDefaultsButton.Location = new System.Drawing.Point(2, 403);
            this.resetToDefaultsButton.Name = "resetToDefaultsButton";
            this.resetToDefaultsButton.Size = new System.Drawing.Size(83, 42);
            this.resetToDefaultsButton.TabIndex = 2;
            this.resetToDefaultsButton.Text = "##ResetToDefaults";
            this.resetToDefaultsButton.UseVisualStyleBackColor = true;
            this.resetToDefaultsButton.Click += new System.EventHandler(this.resetToDefaultsButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(3, 90);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(83, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.moveDownButton);
            this.panel1.Controls.Add(this.moveUpButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(281, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(39, 497);
            this.panel1.TabIndex = 2;
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Location = new System.Drawing.Point(2, 32);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(34, 23);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Location = new System.Drawing.Point(2, 3);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(34, 23);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // clearShorcutKeysButton
            // 
            this.clearShorcutKeysButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.clearShorcutKeysButton.Location = new System.Drawing.Point(159, 43);
            this.clearShorcutKeysButton.Name = "clearShorcutKeysButton";
            this.clearShorcutKeysButton.Size = new System.Drawing.Size(28, 23);
            this.clearShorcutKeysButton.TabIndex = 5;
            this.clearShorcutKeysButton.Text = "X";
            this.clearShorcutKeysButton.UseVisualStyleBackColor = true;
            this.clearShorcutKeysButton.Click += new System.EventHandler(this.ClearShorcutKeysButton_Click);
            // 
            // UserActionEditorControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "UserActionEditorControl";
            this.Size = new System.Drawing.Size(611, 497);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.shortcutKeysGroupBox.ResumeLayout(false);
            this.shortcutKeysGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private GarreTix.Controls.FastTree.FastTree allActionsTree;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.GroupBox shortcutKeysGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox currentShortcutKeyTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private GarreTix.Controls.ShortcutKeys.ShortcutKeysBox newShortcutKeysBox;
        private System.Windows.Forms.Button resetToDefaultsButton;
        private System.Windows.Forms.Button addSpecialButton;
        protected GarreTix.Controls.FastTree.FastTree currentActionsTree;
        private System.Windows.Forms.Button resetShortcutKeysButton;
        private System.Windows.Forms.Button clearShorcutKeysButton;
    }
}
