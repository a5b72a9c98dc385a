namespace ElleRen.Sidebars.Cooperation
{
    partial class LockInfoPanel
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
            this.locksGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // locksGrid
            // 
            this.locksGrid.AllowAddNewRow = false;
            this.locksGrid.AllowColumnDrag = false;
            this.locksGrid.AllowEditing = true;
            this.locksGrid.AllowMultiSelect = false;
            this.locksGrid.AllowRowDrag = false;
            this.locksGrid.AllowRowResizing = false;
            this.locksGrid.AllowSort = true;
            this.locksGrid.BackColor = System.Drawing.SystemColors.Window;
            this.locksGrid.ColumnAutoSize = false;
            this.locksGrid.DefaultRowHeight = 25;
            this.locksGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locksGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Focus;
            this.locksGrid.ExtendLastColumn = false;
            this.locksGrid.FixedCellEditStyle = (GarreTix.Controls.FastGrid.EditStyle)(-1);
            this.locksGrid.FixedColumns = 1;
            this.locksGrid.FixedRows = 1;
            this.locksGrid.Location = new System.Drawing.Point(0, 25);
            this.locksGrid.Name = "locksGrid";
            this.locksGrid.OffsetOnlyTreeColumn = false;
            this.locksGrid.ShowColumnLines = true;
            this.locksGrid.ShowRowLines = true;
            this.locksGrid.Size = new System.Drawing.Size(295, 276);
            this.locksGrid.TabIndex = 0;
            this.locksGrid.VerticalTextInColumns = false;
            // 
            // LockInfoPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.locksGrid);
            this.Name = "LockInfoPanel";
            this.Size = new System.Drawing.Size(295, 301);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarreTix.Controls.FastGrid.FastGrid locksGrid;
    }
}
