namespace ElleRen.Sidebars.Cooperation
{
	partial class LogInfoPanel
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
			this.logsGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.SuspendLayout();
			// 
			// logsGrid
			// 
			this.logsGrid.AllowAddNewRow = false;
			this.logsGrid.AllowColumnDrag = false;
			this.logsGrid.AllowEditing = true;
			this.logsGrid.AllowMultiSelect = false;
			this.logsGrid.AllowRowDrag = false;
			this.logsGrid.AllowRowResizing = false;
			this.logsGrid.AllowSort = true;
			this.logsGrid.BackColor = System.Drawing.SystemColors.Window;
			this.logsGrid.ColumnAutoSize = false;
			this.logsGrid.DefaultRowHeight = 25;
			this.logsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Focus;
			this.logsGrid.ExtendLastColumn = false;
			this.logsGrid.FixedCellEditStyle = (GarreTix.Controls.FastGrid.EditStyle)(-1);
			this.logsGrid.FixedColumns = 1;
			this.logsGrid.FixedRows = 1;
			this.logsGrid.Location = new System.Drawing.Point(0, 0);
			this.logsGrid.Name = "logsGrid";
			this.logsGrid.OffsetOnlyTreeColumn = false;
			this.logsGrid.ShowColumnLines = true;
			this.logsGrid.ShowRowLines = true;
			this.logsGrid.Size = new System.Drawing.Size(295, 301);
			this.logsGrid.TabIndex = 1;
			this.logsGrid.VerticalTextInColumns = false;
			// 
			// LogInfoPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.logsGrid);
			this.Name = "LogInfoPanel";
			this.Size = new System.Drawing.Size(295, 301);
			this.ResumeLayout(false);

		}

		#endregion

		private GarreTix.Controls.FastGrid.FastGrid logsGrid;
	}
}
