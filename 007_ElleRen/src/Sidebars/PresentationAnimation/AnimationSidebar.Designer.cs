using GarreTix.Controls.FastGrid;
using GarreTix.Controls;

namespace ElleRen.Sidebars.PresentationAnimation
{
    partial class AnimationSidebar
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.animationsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // animationsGrid
            // 
            this.animationsGrid.AllowAddNewRow = false;
            this.animationsGrid.AllowColumnDrag = false;
            this.animationsGrid.AllowMultiSelect = false;
            this.animationsGrid.AllowRowDrag = true;
            this.animationsGrid.AllowRowResizing = false;
            this.animationsGrid.AllowSort = true;
            this.animationsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.animationsGrid.ColumnAutoSize = false;
            this.animationsGrid.DefaultRowHeight = 25;
            this.animationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.animationsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Activation;
            this.animationsGrid.ExtendLastColumn = false;
            this.animationsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.animationsGrid.FixedColumns = 1;
            this.animationsGrid.FixedRows = 1;
            this.animationsGrid.Location = new System.Drawing.Point(0, 25);
            this.animationsGrid.Name = "animationsGrid";
            this.animationsGrid.OffsetOnlyTreeColumn = false;
            this.animationsGrid.ShowColumnLines = true;
            this.animationsGrid.ShowRowLines = true;
            this.animationsGrid.Size = new System.Drawing.Size(279, 361);
            this.animationsGrid.TabIndex = 1;
            this.animationsGrid.VerticalTextInColumns = false;
            this.animationsGrid.DataChanged += new System.EventHandler(this.animationsGrid_DataChanged);
            this.animationsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.animationsGrid_CellEdited);
            this.animationsGrid.RowMoved += new GarreTix.Controls.FastGrid.FastGrid.RowMovedEventHandler(this.animationsGrid_RowMoved);
            // 
            // AnimationSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.animationsGrid);
            this.Name = "AnimationSidebar";
            this.Size = new System.Drawing.Size(279, 386);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FastGrid animationsGrid;
    }
}
