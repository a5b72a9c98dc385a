namespace EvnoRio.Gui.Forms.Users
{
    partial class UsersView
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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.usersGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.addUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lockUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.unlockUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripButton,
            this.editUserToolStripButton,
            this.deleteUserToolStripButton,
            this.toolStripSeparator1,
            this.lockUserToolStripButton,
            this.unlockUserToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(510, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // usersGrid
            // 
            this.usersGrid.AllowAddNewRow = false;
            this.usersGrid.AllowColumnDrag = false;
            this.usersGrid.AllowEditing = true;
            this.usersGrid.AllowMultiSelect = false;
            this.usersGrid.AllowRowDrag = false;
            this.usersGrid.AllowRowResizing = false;
            this.usersGrid.AllowSort = true;
            this.usersGrid.BackColor = System.Drawing.SystemColors.Window;
            this.usersGrid.ColumnAutoSize = false;
            this.usersGrid.DefaultRowHeight = 20;
            this.usersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usersGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnDoubleClick;
            this.usersGrid.ExtendLastColumn = false;
            this.usersGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.usersGrid.FixedColumns = 1;
            this.usersGrid.FixedRows = 1;
            this.usersGrid.Location = new System.Drawing.Point(0, 25);
            this.usersGrid.Name = "usersGrid";
            this.usersGrid.OffsetOnlyTreeColumn = false;
            this.usersGrid.ShowColumnLines = true;
            this.usersGrid.ShowRowLines = true;
            this.usersGrid.Size = new System.Drawing.Size(510, 307);
            this.usersGrid.TabIndex = 0;
            this.usersGrid.VerticalTextInColumns = false;
            // 
            // addUserToolStripButton
            // 
            this.addUserToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.add;
            this.addUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addUserToolStripButton.Name = "addUserToolStripButton";
            this.addUserToolStripButton.Size = new System.Drawing.Size(86, 22);
            this.addUserToolStripButton.Text = "##AddUser";
            this.addUserToolStripButton.Click += new System.EventHandler(this.addUserToolStripButton_Click);
            // 
            // editUserToolStripButton
            // 
            this.editUserToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Edit;
            this.editUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editUserToolStripButton.Name = "editUserToolStripButton";
            this.editUserToolStripButton.Size = new System.Drawing.Size(84, 22);
            this.editUserToolStripButton.Text = "##EditUser";
            this.editUserToolStripButton.Click += new System.EventHandler(this.editUserToolStripButton_Click);
            // 
            // deleteUserToolStripButton
            // 
            this.deleteUserToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Delete;
            this.deleteUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteUserToolStripButton.Name = "deleteUserToolStripButton";
            this.deleteUserToolStripButton.Size = new System.Drawing.Size(97, 22);
            this.deleteUserToolStripButton.Text = "##DeleteUser";
            this.deleteUserToolStripButton.Click += new System.EventHandler(this.deleteUserToolStripButton_Click);
            // 
            // lockUserToolStripButton
            // 
            this.lockUserToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Lock64;
            this.lockUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lockUserToolStripButton.Name = "lockUserToolStripButton";
            this.lockUserToolStripButton.Size = new System.Drawing.Size(89, 22);
            this.lockUserToolStripButton.Text = "##LockUser";
            this.lockUserToolStripButton.Click += new System.EventHandler(this.lockUserToolStripButton_Click);
            // 
            // unlockUserToolStripButton
            // 
            this.unlockUserToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Lock64;
            this.unlockUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.unlockUserToolStripButton.Name = "unlockUserToolStripButton";
            this.unlockUserToolStripButton.Size = new System.Drawing.Size(101, 22);
            this.unlockUserToolStripButton.Text = "##UnlockUser";
            this.unlockUserToolStripButton.Click += new System.EventHandler(this.unlockUserToolStripButton_Click);
            // 
            // UsersView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.usersGrid);
            this.Controls.Add(this.toolStrip);
            this.Name = "UsersView";
            this.Size = new System.Drawing.Size(510, 332);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GarreTix.Controls.FastGrid.FastGrid usersGrid;
        private GarreTix.Localization.SpecializedLocalizer localizer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton addUserToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton lockUserToolStripButton;
        private System.Windows.Forms.ToolStripButton unlockUserToolStripButton;
        private System.Windows.Forms.ToolStripButton editUserToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteUserToolStripButton;
    }
}
