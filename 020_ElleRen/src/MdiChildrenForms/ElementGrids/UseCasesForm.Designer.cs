namespace ElleRen.MdiChildrenForms.ElementGrids
{
    partial class UseCasesForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseCasesForm));
            this.grid = new ElleRen.Controls.FastGrid.FastGrid();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.findToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addUseCaseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.higherPriorityToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lowerPriorityToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lowerPriorityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.higherPriorityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.openDefinitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowMultiSelect = false;
            this.grid.AllowRowDrag = false;
            this.grid.AllowSort = true;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.CurrentColumnIndex = 1;
            this.grid.CurrentRowIndex = 1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditStyle = ElleRen.Controls.FastGrid.EditStyle.OnDoubleClick;
            this.grid.FixedCellEditStyle = ElleRen.Controls.FastGrid.EditStyle.Disabled;
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.OffsetX = 0;
            this.grid.OffsetY = 0;
            this.grid.Size = new System.Drawing.Size(584, 390);
            this.grid.TabIndex = 0;
            this.grid.VerticalTextInColumns = false;
            this.grid.Zoom = 1F;
            this.grid.CellEdited += new ElleRen.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.grid_CellEdited);
            this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
            this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripLabel,
            this.filterTextBox,
            this.toolStripSeparator1,
            this.addUseCaseToolStripButton,
            this.toolStripSeparator4,
            this.higherPriorityToolStripButton,
            this.lowerPriorityToolStripButton,
            this.toolStripSeparator3,
            this.refreshToolStripButton,
            this.toolStripSeparator2,
            this.exportToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(584, 25);
            this.mainToolStrip.TabIndex = 5;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // findToolStripLabel
            // 
            this.findToolStripLabel.Image = global::ElleRen.Properties.Resources.Search;
            this.findToolStripLabel.Name = "findToolStripLabel";
            this.findToolStripLabel.Size = new System.Drawing.Size(16, 22);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(150, 25);
            this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // addUseCaseToolStripButton
            // 
            this.addUseCaseToolStripButton.Image = global::ElleRen.Properties.Resources.add;
            this.addUseCaseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addUseCaseToolStripButton.Name = "addUseCaseToolStripButton";
            this.addUseCaseToolStripButton.Size = new System.Drawing.Size(107, 22);
            this.addUseCaseToolStripButton.Text = "##AddUseCase";
            this.addUseCaseToolStripButton.Click += new System.EventHandler(this.addUseCaseToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // higherPriorityToolStripButton
            // 
            this.higherPriorityToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.higherPriorityToolStripButton.Image = global::ElleRen.Properties.Resources.MoveUp;
            this.higherPriorityToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.higherPriorityToolStripButton.Name = "higherPriorityToolStripButton";
            this.higherPriorityToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.higherPriorityToolStripButton.Text = "##HigherPriority";
            this.higherPriorityToolStripButton.Click += new System.EventHandler(this.higherPriorityToolStripButton_Click);
            // 
            // lowerPriorityToolStripButton
            // 
            this.lowerPriorityToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lowerPriorityToolStripButton.Image = global::ElleRen.Properties.Resources.MoveDown;
            this.lowerPriorityToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lowerPriorityToolStripButton.Name = "lowerPriorityToolStripButton";
            this.lowerPriorityToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.lowerPriorityToolStripButton.Text = "##LowerPriority";
            this.lowerPriorityToolStripButton.Click += new System.EventHandler(this.lowerPriorityToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = global::ElleRen.Properties.Resources.Refresh;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "##Refresh";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.Image = global::ElleRen.Properties.Resources.Save;
            this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new System.Drawing.Size(74, 22);
            this.exportToolStripButton.Text = "##Export";
            this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lowerPriorityToolStripMenuItem,
            this.higherPriorityToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.openDefinitionToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(194, 104);
            // 
            // lowerPriorityToolStripMenuItem
            // 
            this.lowerPriorityToolStripMenuItem.Name = "lowerPriorityToolStripMenuItem";
            this.lowerPriorityToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.lowerPriorityToolStripMenuItem.Text = "##LowerPriorityMenu";
            this.lowerPriorityToolStripMenuItem.Click += new System.EventHandler(this.lowerPriorityToolStripMenuItem_Click);
            // 
            // higherPriorityToolStripMenuItem
            // 
            this.higherPriorityToolStripMenuItem.Name = "higherPriorityToolStripMenuItem";
            this.higherPriorityToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.higherPriorityToolStripMenuItem.Text = "##HigherPriorityMenu";
            this.higherPriorityToolStripMenuItem.Click += new System.EventHandler(this.higherPriorityToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(190, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.deleteToolStripMenuItem.Text = "##Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 6);
            // 
            // openDefinitionToolStripMenuItem
            // 
            this.openDefinitionToolStripMenuItem.Name = "openDefinitionToolStripMenuItem";
            this.openDefinitionToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.openDefinitionToolStripMenuItem.Text = "##Definition";
            this.openDefinitionToolStripMenuItem.Click += new System.EventHandler(this.openDefinitionToolStripMenuItem_Click);
            // 
            // UseCasesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 415);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "UseCasesForm";
            this.Text = "UseCasesForm";
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.FastGrid.FastGrid grid;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripLabel findToolStripLabel;
        private System.Windows.Forms.ToolStripTextBox filterTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton exportToolStripButton;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openDefinitionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton higherPriorityToolStripButton;
        private System.Windows.Forms.ToolStripButton lowerPriorityToolStripButton;
        private System.Windows.Forms.ToolStripButton addUseCaseToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem lowerPriorityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem higherPriorityToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

    }
}
