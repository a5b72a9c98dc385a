/*
 * Lists recent log entries in a read-only grid with a refresh button. Construction builds the
 * controls, loads the localizer and then adds the columns. Client must be set before UpdateView or
 * a refresh click, because BindData calls it without a check. Each refresh clears the grid and
 * reloads it from one synchronous GetLogs call, and attaches each log item to its row.
 */
#region Using Directives

using GarreTix;
using GarreTix.Localization;
using GarreTix.Controls;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.FastGrid.Cells;
using GarreTix.Controls.FastGrid.Cells.Editors;

using ElleRen.Core.Client;

using System;
using System.Windows.Forms;

using SI = ElleRen.Core.Client;
using EvnoRio.Gui.Properties;

#endregion

namespace EvnoRio.Gui.Forms.Logs
{
	public class LogView : UserControl, ILocalizable
	{
		#region Global Variables
		
		GridColumn typeColumn;
		GridColumn creationDateColumn;
		GridColumn textColumn;
		GridColumn userColumn;
		GridColumn projectColumn;		
		private System.ComponentModel.IContainer components = null;
		private GarreTix.Controls.FastGrid.FastGrid logGrid;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton refreshToolStripButton;

		SpecializedLocalizer localizer;
		GarreTixClient client;
		
		#endregion

		#region Properties
		
		public GarreTixClient Client
		{
			get { return client; }
			set { client = value; }
		}

		public string LocalizedFormName
		{
			get { return "LogView"; }
		}
		
		#endregion
		
		#region Constructors
		public LogView()
		{
			InitializeComponent();
			// Runs before InitializeGrid so that the grid receives the localizer stored here
			// rather than null.
			ApplyLocalization();
			toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;

			InitializeGrid();
		}

		#endregion

		#region Methods

		public void UpdateView()
		{
			BindData();
		}

		public void InitializeGrid()
		{
			// The fixed first column is why each row array in BindData begins with null; the
			// remaining values must follow the column order set below, with the date column first.
			logGrid.Data.FixedColumns = 1;
			logGrid.Data.Columns[0].BasicWidth = 20;			
			logGrid.Localizer = localizer;
						
			creationDateColumn = this.logGrid.AddColumn("CreationDate", "CreationDate");
			creationDateColumn.IsEditable = false;
			creationDateColumn.EditorType = ValueEditorType.TextBox;
			
			typeColumn = this.logGrid.AddColumn("Type", "Type");
			typeColumn.IsEditable = false;
			typeColumn.EditorType = ValueEditorType.TextBox;

			textColumn = this.logGrid.AddColumn("Text", "Text");
			textColumn.IsEditable = false;
			textColumn.EditorType = ValueEditorType.TextBox;
						
			userColumn = this.logGrid.AddColumn("User", "User");
			userColumn.IsEditable = false;
			userColumn.EditorType = ValueEditorType.TextBox;

			projectColumn = this.logGrid.AddColumn("Project", "Project");
			projectColumn.IsEditable = false;
			projectColumn.EditorType = ValueEditorType.TextBox;
		}

		private void BindData()
		{
			logGrid.BeginUpdate();
			logGrid.ClearNonFixedRows();

			// Requests entries from 31 days before now up to now; the calling thread waits for the
			// result, since BindData is not asynchronous.
			foreach (SI.LogItemDefinition logItem in Client.GetLogs(DateTime.Now.AddDays(-31), DateTime.Now, null, 0, 100))				
			{
				// A missing log date leaves the date cell empty; otherwise the date is shown in
				// local time.
				GridRow row = logGrid.AddRow(new object[] { null, logItem.LogDate?.ToDateTime().ToLocalTime(), logItem.Type , logItem.Text, logItem.UserId, logItem.ProjectId });
				row.Tag = logItem;
			}
			
			// Ends the update begun above, so the grid redraws once with all the rows.
			logGrid.EndUpdate();
		}
		
		#endregion

		private void refreshToolStripButton_Click(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		#region Localizer interface members

		public SpecializedLocalizer ApplyLocalization()
		{
			localizer = Localizer.Instance.GetLocalizer(this);
			localizer.AutoLocalizeControl(this);	
			return localizer;
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.logGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// logGrid
			// 
			this.logGrid.AllowAddNewRow = false;
			this.logGrid.AllowColumnDrag = false;
			this.logGrid.AllowEditing = true;
			this.logGrid.AllowMultiSelect = false;
			this.logGrid.AllowRowDrag = false;
			this.logGrid.AllowRowResizing = false;
			this.logGrid.AllowSort = true;
			this.logGrid.BackColor = System.Drawing.SystemColors.Window;
			this.logGrid.ColumnAutoSize = false;
			this.logGrid.DefaultRowHeight = 20;
			this.logGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnSingleClick;
			this.logGrid.ExtendLastColumn = false;
			this.logGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
			this.logGrid.FixedColumns = 1;
			this.logGrid.FixedRows = 1;
			this.logGrid.Location = new System.Drawing.Point(0, 25);
			this.logGrid.Name = "logGrid";
			this.logGrid.OffsetOnlyTreeColumn = false;
			this.logGrid.ShowColumnLines = true;
			this.logGrid.ShowRowLines = true;
			this.logGrid.Size = new System.Drawing.Size(623, 365);
			this.logGrid.TabIndex = 1;
			this.logGrid.VerticalTextInColumns = false;
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip1";
			this.toolStrip.Size = new System.Drawing.Size(623, 25);
			this.toolStrip.TabIndex = 3;
			this.toolStrip.Text = "toolStrip1";
			// 
			// refreshToolStripButton
			// 
			this.refreshToolStripButton.Image = global::EvnoRio.Gui.Properties.Resources.Refresh;
			this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.refreshToolStripButton.Name = "refreshToolStripButton";
			this.refreshToolStripButton.Size = new System.Drawing.Size(80, 22);
			this.refreshToolStripButton.Text = "##Refresh";
			this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
			// 
			// LogView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.logGrid);
			this.Controls.Add(this.toolStrip);
			this.Name = "LogView";
			this.Size = new System.Drawing.Size(623, 390);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
