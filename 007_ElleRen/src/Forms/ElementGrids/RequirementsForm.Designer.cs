using GarreTix.Controls.FastGrid;
using ElleRen.Controls.DiagramMenu;

namespace ElleRen.Forms.ElementGrids
{
    public partial class RequirementsForm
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
            if (disposing && (components is not null)) {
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequirementsForm));
            this.grid = new FastGrid();
            this.diagramMenu = new DiagramMenu();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowDeleteRow = false;
            this.grid.AllowEditing = true;
            this.grid.AllowMultiSelect = false;
            this.grid.AllowPasteRows = false;
            this.grid.AllowRowDrag = false;
            this.grid.AllowRowResizing = true;
            this.grid.AllowSort = true;
            this.grid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.grid.CheckOnlyOnExactClick = false;
            this.grid.ColumnAutoSize = false;
            this.grid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.grid.DefaultRowHeight = 25;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditStyle = EditStyle.OnKeyPress;
            this.grid.EvenRowColor = System.Drawing.Color.FromArgb(20,0,0,0);
            this.grid.ExtendLastColumn = false;
            this.grid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.grid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.grid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            this.grid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.grid.FixedColumns = 1;
            this.grid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.grid.FixedRows = 1;
            this.grid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grid.IconColor = System.Drawing.SystemColors.WindowText;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.grid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.grid.OffsetOnlyTreeColumn = false;
            this.grid.SelectedArrowColor = System.Drawing.Color.Black;
            this.grid.ShowColumnLines = true;
            this.grid.ShowRowLines = true;
            this.grid.Size = new System.Drawing.Size(584, 390);
            this.grid.SymbolColor = System.Drawing.Color.Black;
            this.grid.TabIndex = 0;
            this.grid.VerticalTextInColumns = false;
            this.grid.CellEdited += Grid_CellEdited;
            this.grid.RowResized += Grid_RowResized;
            this.grid.MouseUp += Grid_MouseUp;
            this.grid.KeyDown += Grid_KeyDown;
            // 
            // diagramMenu
            // 
            this.diagramMenu.AutoSize = false;
            this.diagramMenu.ElementsToSelect = ((System.Collections.Generic.List<ElleRen.Core.Projecting.IModelElement>)(resources.GetObject("diagramMenu.ElementsToSelect")));
            this.diagramMenu.MinimumSize = new System.Drawing.Size(452, 425);
            this.diagramMenu.Name = "diagramMenu";
            this.diagramMenu.NavigateToClickedDiagram = false;
            this.diagramMenu.ShowMoreButton = false;
            this.diagramMenu.Size = new System.Drawing.Size(452, 425);
            this.diagramMenu.DiagramSelected += DiagramMenu_DiagramSelected;
            // 
            // RequirementsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RequirementsForm";
            this.Size = new System.Drawing.Size(584, 415);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

		private GarreTix.Controls.FastGrid.FastGrid grid;
        private ElleRen.Controls.DiagramMenu.DiagramMenu diagramMenu;
    }
}
