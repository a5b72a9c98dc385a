namespace ElleRen.Dialogs.Properties.Infographic
{
    partial class DataSeriesDefinitionControl
    {
        private System.ComponentModel.IContainer components = null;
        GarreTix.Controls.FastGrid.FastGrid dataGrid;
        private System.Windows.Forms.GroupBox dataSeriesGroupBox;
        private GarreTix.Controls.FastGrid.FastGrid dataSeriesGrid;
        private System.Windows.Forms.GroupBox dataGroupBox;
        private GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer immediateSplitContainer1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dataGrid = new GarreTix.Controls.FastGrid.FastGrid();
            dataSeriesGroupBox = new System.Windows.Forms.GroupBox();
            dataSeriesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            dataGroupBox = new System.Windows.Forms.GroupBox();
            immediateSplitContainer1 = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            dataSeriesGroupBox.SuspendLayout();
            dataGroupBox.SuspendLayout();
            immediateSplitContainer1.Panel1.SuspendLayout();
            immediateSplitContainer1.Panel2.SuspendLayout();
            immediateSplitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGrid
            // 
            dataGrid.AllowAddNewRow = true;
            dataGrid.AllowColumnDrag = false;
            dataGrid.AllowDeleteRow = false;
            dataGrid.AllowEditing = true;
            dataGrid.AllowMultiSelect = true;
            dataGrid.AllowPasteRows = true;
            dataGrid.AllowRowDrag = false;
            dataGrid.AllowRowResizing = false;
            dataGrid.AllowSort = true;
            dataGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            dataGrid.AutoScrollAreaSize = 20;
            dataGrid.BackColor = System.Drawing.SystemColors.Window;
            dataGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            dataGrid.CheckOnlyOnExactClick = false;
            dataGrid.ColumnAutoSize = false;
            dataGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            dataGrid.DefaultRowHeight = 25;
            dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            dataGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            dataGrid.ExtendLastColumn = false;
            dataGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            dataGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            dataGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Undefined;
            dataGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            dataGrid.FixedColumns = 1;
            dataGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            dataGrid.FixedRows = 1;
            dataGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGrid.IconColor = System.Drawing.SystemColors.WindowText;
            dataGrid.Location = new System.Drawing.Point(3, 19);
            dataGrid.Name = "dataGrid";
            dataGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            dataGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            dataGrid.OffsetOnlyTreeColumn = false;
            dataGrid.SelectedArrowColor = System.Drawing.Color.Black;
            dataGrid.ShowColumnLines = true;
            dataGrid.ShowRowLines = true;
            dataGrid.Size = new System.Drawing.Size(371, 545);
            dataGrid.SymbolColor = System.Drawing.Color.Black;
            dataGrid.TabIndex = 7;
            dataGrid.VerticalTextInColumns = false;
            dataGrid.NewRowAdded += DataGrid_NewRowAdded;
            dataGrid.CellEdited += DataGrid_CellEdited;
            dataGrid.ParsedRowsAdded += dataGrid_ParsedRowsAdded;
            // 
            // dataSeriesGroupBox
            // 
            dataSeriesGroupBox.Controls.Add(dataSeriesGrid);
            dataSeriesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            dataSeriesGroupBox.Location = new System.Drawing.Point(0, 0);
            dataSeriesGroupBox.Name = "dataSeriesGroupBox";
            dataSeriesGroupBox.Size = new System.Drawing.Size(200, 567);
            dataSeriesGroupBox.TabIndex = 8;
            dataSeriesGroupBox.TabStop = false;
            dataSeriesGroupBox.Text = "##DataSeries";
            // 
            // dataSeriesGrid
            // 
            dataSeriesGrid.AllowAddNewRow = true;
            dataSeriesGrid.AllowColumnDrag = false;
            dataSeriesGrid.AllowDeleteRow = false;
            dataSeriesGrid.AllowEditing = true;
            dataSeriesGrid.AllowMultiSelect = true;
            dataSeriesGrid.AllowPasteRows = true;
            dataSeriesGrid.AllowRowDrag = false;
            dataSeriesGrid.AllowRowResizing = false;
            dataSeriesGrid.AllowSort = true;
            dataSeriesGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            dataSeriesGrid.AutoScrollAreaSize = 20;
            dataSeriesGrid.BackColor = System.Drawing.SystemColors.Window;
            dataSeriesGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            dataSeriesGrid.CheckOnlyOnExactClick = false;
            dataSeriesGrid.ColumnAutoSize = false;
            dataSeriesGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            dataSeriesGrid.DefaultRowHeight = 25;
            dataSeriesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            dataSeriesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Default;
            dataSeriesGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            dataSeriesGrid.ExtendLastColumn = false;
            dataSeriesGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            dataSeriesGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            dataSeriesGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Undefined;
            dataSeriesGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            dataSeriesGrid.FixedColumns = 1;
            dataSeriesGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            dataSeriesGrid.FixedRows = 1;
            dataSeriesGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            dataSeriesGrid.IconColor = System.Drawing.SystemColors.WindowText;
            dataSeriesGrid.Location = new System.Drawing.Point(3, 19);
            dataSeriesGrid.Name = "dataSeriesGrid";
            dataSeriesGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            dataSeriesGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            dataSeriesGrid.OffsetOnlyTreeColumn = false;
            dataSeriesGrid.SelectedArrowColor = System.Drawing.Color.Black;
            dataSeriesGrid.ShowColumnLines = true;
            dataSeriesGrid.ShowRowLines = true;
            dataSeriesGrid.Size = new System.Drawing.Size(194, 545);
            dataSeriesGrid.SymbolColor = System.Drawing.Color.Black;
            dataSeriesGrid.TabIndex = 8;
            dataSeriesGrid.VerticalTextInColumns = false;
            dataSeriesGrid.CurrentRowChanged += DataSeriesGrid_CurrentRowChanged;
            dataSeriesGrid.NewRowAdded += DataSeriesGrid_NewRowAdded;
            dataSeriesGrid.CellEdited += DataSeriesGrid_CellEdited;
            // 
            // dataGroupBox
            // 
            dataGroupBox.Controls.Add(dataGrid);
            dataGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGroupBox.Location = new System.Drawing.Point(0, 0);
            dataGroupBox.Name = "dataGroupBox";
            dataGroupBox.Size = new System.Drawing.Size(377, 567);
            dataGroupBox.TabIndex = 9;
            dataGroupBox.TabStop = false;
            dataGroupBox.Text = "##Data";
            // 
            // immediateSplitContainer1
            // 
            immediateSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            immediateSplitContainer1.Location = new System.Drawing.Point(0, 0);
            immediateSplitContainer1.Name = "immediateSplitContainer1";
            immediateSplitContainer1.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Vertical;
            // 
            // immediateSplitContainer1.Panel1
            // 
            immediateSplitContainer1.Panel1.Controls.Add(dataSeriesGroupBox);
            immediateSplitContainer1.Panel1.Dock = System.Windows.Forms.DockStyle.Left;
            immediateSplitContainer1.Panel1.Location = new System.Drawing.Point(0, 0);
            immediateSplitContainer1.Panel1.Name = "Panel1";
            immediateSplitContainer1.Panel1.Size = new System.Drawing.Size(200, 567);
            immediateSplitContainer1.Panel1.TabIndex = 2;
            immediateSplitContainer1.Panel1Collapsed = false;
            immediateSplitContainer1.Panel1Fixed = true;
            immediateSplitContainer1.Panel1MinSize = 50;
            // 
            // immediateSplitContainer1.Panel2
            // 
            immediateSplitContainer1.Panel2.Controls.Add(dataGroupBox);
            immediateSplitContainer1.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            immediateSplitContainer1.Panel2.Location = new System.Drawing.Point(205, 0);
            immediateSplitContainer1.Panel2.Name = "Panel2";
            immediateSplitContainer1.Panel2.Size = new System.Drawing.Size(377, 567);
            immediateSplitContainer1.Panel2.TabIndex = 0;
            immediateSplitContainer1.Panel2Collapsed = false;
            immediateSplitContainer1.Panel2Fixed = false;
            immediateSplitContainer1.Panel2MinSize = 50;
            immediateSplitContainer1.Size = new System.Drawing.Size(582, 567);
            immediateSplitContainer1.SplitterDistance = 200;
            immediateSplitContainer1.TabIndex = 10;
            // 
            // DataSeriesDefinitionControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(immediateSplitContainer1);
            Name = "DataSeriesDefinitionControl";
            Size = new System.Drawing.Size(582, 567);
            dataSeriesGroupBox.ResumeLayout(false);
            dataGroupBox.ResumeLayout(false);
            immediateSplitContainer1.Panel1.ResumeLayout(false);
            immediateSplitContainer1.Panel2.ResumeLayout(false);
            immediateSplitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
