using GarreTix.Controls.FastGrid;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Sidebars.ToDo
{
    partial class ToDoSidebar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToDoSidebar));
            this.toDoGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // toDoGrid
            // 
            this.toDoGrid.AllowAddNewRow = true;
            this.toDoGrid.AllowColumnDrag = false;
            this.toDoGrid.AllowDeleteRow = false;
            this.toDoGrid.AllowEditing = true;
            this.toDoGrid.AllowMultiSelect = false;
            this.toDoGrid.AllowPasteRows = true;
            this.toDoGrid.AllowRowDrag = false;
            this.toDoGrid.AllowRowResizing = false;
            this.toDoGrid.AllowSort = true;
            this.toDoGrid.ArrowColor = SystemColors.WindowText;
            this.toDoGrid.AutoScrollAreaSize = 20;
            this.toDoGrid.BackColor = SystemColors.Window;
            this.toDoGrid.BorderColor = SystemColors.ControlDark;
            this.toDoGrid.CheckOnlyOnExactClick = false;
            this.toDoGrid.ColumnAutoSize = false;
            this.toDoGrid.ColumnLineColor = SystemColors.WindowText;
            this.toDoGrid.DefaultRowHeight = 25;
            this.toDoGrid.Dock = DockStyle.Fill;
            this.toDoGrid.EditStyle = EditStyle.Default;
            this.toDoGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
            this.toDoGrid.ExtendLastColumn = false;
            this.toDoGrid.FixedBackColor1 = SystemColors.ButtonFace;
            this.toDoGrid.FixedBackColor2 = SystemColors.ButtonFace;
            this.toDoGrid.FixedCellEditStyle = EditStyle.None;
            this.toDoGrid.FixedColumnLineColor = SystemColors.WindowText;
            this.toDoGrid.FixedColumns = 0;
            this.toDoGrid.FixedForeColor = SystemColors.ControlText;
            this.toDoGrid.FixedRows = 1;
            this.toDoGrid.ForeColor = SystemColors.WindowText;
            this.toDoGrid.IconColor = SystemColors.WindowText;
            this.toDoGrid.Location = new Point(0, 25);
            this.toDoGrid.Name = "toDoGrid";
            this.toDoGrid.NodeButtonBackgroundColor = Color.White;
            this.toDoGrid.NodeButtonBorderColor = Color.Gray;
            this.toDoGrid.OffsetOnlyTreeColumn = false;
            this.toDoGrid.SelectedArrowColor = Color.Black;
            this.toDoGrid.ShowColumnLines = true;
            this.toDoGrid.ShowRowLines = true;
            this.toDoGrid.Size = new Size(453, 85);
            this.toDoGrid.SymbolColor = Color.Black;
            this.toDoGrid.TabIndex = 4;
            this.toDoGrid.VerticalTextInColumns = false;
            this.toDoGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.ToDoGrid_CellEdited);
            // 
            // ToDoSidebar
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.toDoGrid);
            this.Name = "ToDoSidebar";
            this.Size = new Size(453, 110);
            this.Load += new System.EventHandler(this.ToDoControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarreTix.Controls.FastGrid.FastGrid toDoGrid;
    }
}
