namespace EvnoRio.Gui.Forms.Repository
{
    partial class RepositoryBrowserControl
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newSolutionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.newFolderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.goUpToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.rootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.trashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.restoreToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.goButton = new System.Windows.Forms.Button();
            this.pathLabel = new System.Windows.Forms.Label();
            this.repositoryGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.newFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.navigationPanel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSolutionToolStripButton,
            this.newFolderToolStripButton,
            this.toolStripSeparator1,
            this.goUpToolStripButton,
            this.toolStripSeparator2,
            this.deleteToolStripButton,
            this.restoreToolStripButton,
            this.toolStripSeparator3,
            this.propertiesToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(674, 25);
            this.toolStrip.TabIndex = 6;
            this.toolStrip.Text = "toolStrip1";
            // 
            // newSolutionToolStripButton
            // 
            this.newSolutionToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.add;
            this.newSolutionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newSolutionToolStripButton.Name = "newSolutionToolStripButton";
            this.newSolutionToolStripButton.Size = new System.Drawing.Size(109, 22);
            this.newSolutionToolStripButton.Text = "##NewSolution";
            this.newSolutionToolStripButton.Click += new System.EventHandler(this.newSolutionToolStripButton_Click);
            // 
            // newFolderToolStripButton
            // 
            this.newFolderToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.add;
            this.newFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newFolderToolStripButton.Name = "newFolderToolStripButton";
            this.newFolderToolStripButton.Size = new System.Drawing.Size(98, 22);
            this.newFolderToolStripButton.Text = "##NewFolder";
            this.newFolderToolStripButton.Click += new System.EventHandler(this.newFolderToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // goUpToolStripButton
            // 
            this.goUpToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rootToolStripMenuItem,
            this.toolStripMenuItem1,
            this.trashToolStripMenuItem});
            this.goUpToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Up;
            this.goUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.goUpToolStripButton.Name = "goUpToolStripButton";
            this.goUpToolStripButton.Size = new System.Drawing.Size(83, 22);
            this.goUpToolStripButton.Text = "##GoUp";
            this.goUpToolStripButton.ButtonClick += new System.EventHandler(this.goUpToolStripButton_ButtonClick);
            this.goUpToolStripButton.Click += new System.EventHandler(this.goUpToolStripButton_Click);
            // 
            // rootToolStripMenuItem
            // 
            this.rootToolStripMenuItem.Name = "rootToolStripMenuItem";
            this.rootToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.rootToolStripMenuItem.Text = "##Root";
            this.rootToolStripMenuItem.Click += new System.EventHandler(this.rootToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(114, 6);
            // 
            // trashToolStripMenuItem
            // 
            this.trashToolStripMenuItem.Name = "trashToolStripMenuItem";
            this.trashToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.trashToolStripMenuItem.Text = "##Trash";
            this.trashToolStripMenuItem.Click += new System.EventHandler(this.trashToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Delete;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(74, 22);
            this.deleteToolStripButton.Text = "##Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // restoreToolStripButton
            // 
            this.restoreToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Undo;
            this.restoreToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.restoreToolStripButton.Name = "restoreToolStripButton";
            this.restoreToolStripButton.Size = new System.Drawing.Size(80, 22);
            this.restoreToolStripButton.Text = "##Restore";
            this.restoreToolStripButton.Click += new System.EventHandler(this.restoreToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // propertiesToolStripButton
            // 
            this.propertiesToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Properties;
            this.propertiesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.propertiesToolStripButton.Name = "propertiesToolStripButton";
            this.propertiesToolStripButton.Size = new System.Drawing.Size(94, 22);
            this.propertiesToolStripButton.Text = "##Properties";
            this.propertiesToolStripButton.Click += new System.EventHandler(this.propertiesToolStripButton_Click);
            // 
            // navigationPanel
            // 
            this.navigationPanel.Controls.Add(this.pathTextBox);
            this.navigationPanel.Controls.Add(this.goButton);
            this.navigationPanel.Controls.Add(this.pathLabel);
            this.navigationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.navigationPanel.Location = new System.Drawing.Point(0, 25);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Padding = new System.Windows.Forms.Padding(4);
            this.navigationPanel.Size = new System.Drawing.Size(674, 28);
            this.navigationPanel.TabIndex = 7;
            // 
            // pathTextBox
            // 
            this.pathTextBox.AcceptsReturn = true;
            this.pathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathTextBox.Location = new System.Drawing.Point(51, 4);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(569, 20);
            this.pathTextBox.TabIndex = 9;
            this.pathTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pathTextBox_KeyDown);
            // 
            // goButton
            // 
            this.goButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.goButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.goButton.Location = new System.Drawing.Point(620, 4);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(50, 20);
            this.goButton.TabIndex = 11;
            this.goButton.Text = "##Go";
            this.goButton.UseVisualStyleBackColor = true;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pathLabel.Location = new System.Drawing.Point(4, 4);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Padding = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.pathLabel.Size = new System.Drawing.Size(47, 21);
            this.pathLabel.TabIndex = 10;
            this.pathLabel.Text = "##Path";
            // 
            // repositoryGrid
            // 
            this.repositoryGrid.AllowAddNewRow = false;
            this.repositoryGrid.AllowColumnDrag = false;
            this.repositoryGrid.AllowDeleteRow = false;
            this.repositoryGrid.AllowEditing = true;
            this.repositoryGrid.AllowMultiSelect = false;
            this.repositoryGrid.AllowRowDrag = false;
            this.repositoryGrid.AllowRowResizing = false;
            this.repositoryGrid.AllowSort = true;
            this.repositoryGrid.BackColor = System.Drawing.SystemColors.Window;
            this.repositoryGrid.ColumnAutoSize = false;
            this.repositoryGrid.DefaultRowHeight = 20;
            this.repositoryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repositoryGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnDoubleClick;
            this.repositoryGrid.ExtendLastColumn = false;
            this.repositoryGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            this.repositoryGrid.FixedColumns = 1;
            this.repositoryGrid.FixedRows = 1;
            this.repositoryGrid.Location = new System.Drawing.Point(0, 53);
            this.repositoryGrid.Name = "repositoryGrid";
            this.repositoryGrid.OffsetOnlyTreeColumn = false;
            this.repositoryGrid.ShowColumnLines = false;
            this.repositoryGrid.ShowRowLines = false;
            this.repositoryGrid.Size = new System.Drawing.Size(674, 346);
            this.repositoryGrid.TabIndex = 0;
            this.repositoryGrid.VerticalTextInColumns = false;
            this.repositoryGrid.CurrentRowChanged += new System.EventHandler(this.repositoryGrid_CurrentRowChanged);
            this.repositoryGrid.DoubleClick += new System.EventHandler(this.repositoryGrid_DoubleClick);
            this.repositoryGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.repositoryGrid_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.unlockToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem3,
            this.propertiesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.newFolderToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(146, 126);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.renameToolStripMenuItem.Text = "##Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // unlockToolStripMenuItem
            // 
            this.unlockToolStripMenuItem.Name = "unlockToolStripMenuItem";
            this.unlockToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.unlockToolStripMenuItem.Text = "##Unlock";
            this.unlockToolStripMenuItem.Click += new System.EventHandler(this.unlockToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.deleteToolStripMenuItem.Text = "##Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(142, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.propertiesToolStripMenuItem.Text = "##Properties";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(142, 6);
            // 
            // newFolderToolStripMenuItem
            // 
            this.newFolderToolStripMenuItem.Name = "newFolderToolStripMenuItem";
            this.newFolderToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.newFolderToolStripMenuItem.Text = "##NewFolder";
            this.newFolderToolStripMenuItem.Click += new System.EventHandler(this.newFolderToolStripMenuItem_Click);
            // 
            // RepositoryBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.repositoryGrid);
            this.Controls.Add(this.navigationPanel);
            this.Controls.Add(this.toolStrip);
            this.Name = "RepositoryBrowserControl";
            this.Size = new System.Drawing.Size(674, 399);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.navigationPanel.ResumeLayout(false);
            this.navigationPanel.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarreTix.Controls.FastGrid.FastGrid repositoryGrid;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton newSolutionToolStripButton;
        private System.Windows.Forms.ToolStripButton newFolderToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox pathTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton propertiesToolStripButton;
        private System.Windows.Forms.Button goButton;
        private System.Windows.Forms.ToolStripSplitButton goUpToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem rootToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem trashToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton restoreToolStripButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem newFolderToolStripMenuItem;
    }
}
