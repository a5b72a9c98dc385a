namespace ElleRen.Forms.ProjectDocumenting.Controls
{
    partial class TableRowsDefinitionControl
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
            this.grid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowEditing = true;
            this.grid.AllowMultiSelect = false;
            this.grid.AllowRowDrag = false;
            this.grid.AllowRowResizing = false;
            this.grid.AllowSort = true;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnAutoSize = false;
            this.grid.DefaultRowHeight = 25;
            this.grid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.SimpleEditor;
            this.grid.ExtendLastColumn = false;
            this.grid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new System.Drawing.Point(3, 3);
            this.grid.Name = "grid";
            this.grid.OffsetOnlyTreeColumn = false;
            this.grid.ShowColumnLines = true;
            this.grid.ShowRowLines = true;
            this.grid.Size = new System.Drawing.Size(396, 421);
            this.grid.TabIndex = 2;
            this.grid.VerticalTextInColumns = false;
            this.grid.DataChanged += new System.EventHandler(this.grid_DataChanged);
            // 
            // TableRowsDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.grid);
            this.Name = "TableRowsDefinitionControl";
            this.Size = new System.Drawing.Size(402, 427);
            this.ResumeLayout(false);

        }

        #endregion

        private GarreTix.Controls.FastGrid.FastGrid grid;
    }
}
