/*
 * Shows the locks of every open project in a read-only grid with a refresh button. The constructor
 * builds the controls, loads the localizer and then sets up the grid columns. A caller must set
 * Client before UpdateView or a refresh click, because BindData reads the client directly. Each
 * refresh empties the grid and refills it project by project, and keeps each lock definition on
 * its row.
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

namespace EvnoRio.Gui.Forms.Locks
{
	public class LocksView : UserControl, ILocalizable
	{
		#region Global Variables
		
		GridColumn creationDateColumn;
		GridColumn objectColumn;		
		GridColumn userColumn;
		GridColumn projectColumn;		
		private System.ComponentModel.IContainer components = null;
		private GarreTix.Controls.FastGrid.FastGrid locksGrid;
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
			get { return "LocksView"; }
		}
		
		#endregion
		
		#region Constructors
		public LocksView()
		{
			InitializeComponent();
			// Must run before InitializeGrid, which hands the localizer stored here to the grid;
			// in the other order the grid would get a null localizer.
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
			// Column 0 is a narrow fixed column, so every row array in BindData starts with null
			// for it, and the data values follow in the order the columns are added here.
			locksGrid.Data.FixedColumns = 1;
			locksGrid.Data.Columns[0].BasicWidth = 20;			
			locksGrid.Localizer = localizer;
						
			creationDateColumn = this.locksGrid.AddColumn("CreationDate", "CreationDate");
			creationDateColumn.IsEditable = false;
			creationDateColumn.EditorType = ValueEditorType.TextBox;
			
			objectColumn = this.locksGrid.AddColumn("Object", "Object");
			objectColumn.IsEditable = false;
			objectColumn.EditorType = ValueEditorType.TextBox;

			userColumn = this.locksGrid.AddColumn("Owner", "Owner");
			userColumn.IsEditable = false;
			userColumn.EditorType = ValueEditorType.TextBox;

			projectColumn = this.locksGrid.AddColumn("Project", "Project");
			projectColumn.IsEditable = false;
			projectColumn.EditorType = ValueEditorType.TextBox;
		}

		private async void BindData()
		{
			locksGrid.BeginUpdate();
			// Clearing only the non-fixed rows keeps the header row (FixedRows is 1) and drops the
			// locks from the previous refresh.
			locksGrid.ClearNonFixedRows();

			ListedProject[] projectDefinitions = client.GetOpenProjects();

			foreach (ListedProject project in projectDefinitions)
			{
				// UpdateView returns to its caller at the first await; the rest of the loop,
				// including EndUpdate, runs after each project's lock list arrives, one project at
				// a time.
				var lockDefinitions = await client.GetLocks(project.Id, false);

				foreach (SI.LockDefinition lockDefinition in lockDefinitions)
				{
					// A lock with no creation date gets an empty date cell; otherwise the date is
					// converted and shown in local time.
					GridRow row = locksGrid.AddRow(new object[] { null, lockDefinition.CreationDate?.ToDateTime().ToLocalTime(), lockDefinition.ObjectId, lockDefinition.OwnerUserId, project.Id });
					row.Tag = lockDefinition;
				}
			}

			locksGrid.EndUpdate();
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
			this.locksGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStrip.SuspendLayout();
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
			this.locksGrid.DefaultRowHeight = 20;
			this.locksGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locksGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnSingleClick;
			this.locksGrid.ExtendLastColumn = false;
			this.locksGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
			this.locksGrid.FixedColumns = 1;
			this.locksGrid.FixedRows = 1;
			this.locksGrid.Location = new System.Drawing.Point(0, 25);
			this.locksGrid.Name = "locksGrid";
			this.locksGrid.OffsetOnlyTreeColumn = false;
			this.locksGrid.ShowColumnLines = true;
			this.locksGrid.ShowRowLines = true;
			this.locksGrid.Size = new System.Drawing.Size(545, 340);
			this.locksGrid.TabIndex = 1;
			this.locksGrid.VerticalTextInColumns = false;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.refreshToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip1";
            this.toolStrip.Size = new System.Drawing.Size(545, 25);
            this.toolStrip.TabIndex = 2;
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
            // LocksView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.locksGrid);
            this.Controls.Add(this.toolStrip);
            this.Name = "LocksView";
            this.Size = new System.Drawing.Size(545, 365);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
