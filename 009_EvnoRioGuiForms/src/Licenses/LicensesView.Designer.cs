using GarreTix.Controls.FastGrid;
namespace EvnoRio.Gui.Forms.Licenses
{
    partial class LicensesView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FastGrid usersGrid;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton insertLicenseToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton removeLicenseToolStripButton;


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
            this.insertLicenseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeLicenseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.usersGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertLicenseToolStripButton,
            this.removeLicenseToolStripButton,
            this.toolStripSeparator1});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(510, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // insertLicenseToolStripButton
            // 
            this.insertLicenseToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.@add;
            this.insertLicenseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertLicenseToolStripButton.Name = "insertLicenseToolStripButton";
            this.insertLicenseToolStripButton.Size = new System.Drawing.Size(109, 22);
            this.insertLicenseToolStripButton.Text = "##InsertLicense";
            this.insertLicenseToolStripButton.Click += new System.EventHandler(this.insertLicenseToolStripButton_Click);
            // 
            // removeLicenseToolStripButton
            // 
            this.removeLicenseToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Delete;
            this.removeLicenseToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeLicenseToolStripButton.Name = "removeLicenseToolStripButton";
            this.removeLicenseToolStripButton.Size = new System.Drawing.Size(123, 22);
            this.removeLicenseToolStripButton.Text = "##RemoveLicense";
            this.removeLicenseToolStripButton.Click += new System.EventHandler(this.removeLicenseToolStripButton_Click);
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
            this.usersGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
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
            // LicensesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.usersGrid);
            this.Controls.Add(this.toolStrip);
            this.Name = "LicensesView";
            this.Size = new System.Drawing.Size(510, 332);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
