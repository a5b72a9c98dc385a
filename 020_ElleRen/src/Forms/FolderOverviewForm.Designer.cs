using System.Windows.Forms;
using ElleRen.Forms.ElementBrowser;

namespace ElleRen.Forms {
	public partial class FolderOverviewForm {
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderOverviewForm));
			this.overviewThumbnailsPanel = new OverviewThumbnailsPanel();
			this.repositoryElementGrid = new ElementBrowserGrid();
			this.modelPathBar = new ElleRen.Controls.ModelPathBar.ModelPathBar();
			this.sectionBar = new GarreTix.Controls.SectionBar.SectionBar();
			this.allUsedElementsGrid = new ElementBrowserGrid();
			this.SuspendLayout();
			// 
			// diagramThumbnailsPanel
			// 
			this.overviewThumbnailsPanel.AllowDrop = true;
			this.overviewThumbnailsPanel.AllowedReorder = true;
			this.overviewThumbnailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.overviewThumbnailsPanel.Location = new System.Drawing.Point(0, 55);
			this.overviewThumbnailsPanel.Name = "diagramThumbnailsPanel";
			this.overviewThumbnailsPanel.PanelPadding = 15;
			this.overviewThumbnailsPanel.Size = new System.Drawing.Size(533, 329);
			this.overviewThumbnailsPanel.TabIndex = 1;
			this.overviewThumbnailsPanel.ThumbnailAutoSize = false;
			this.overviewThumbnailsPanel.ThumbSize = new System.Drawing.Size(200, 150);
			this.overviewThumbnailsPanel.Title = "";
			// 
			// repositoryElementGrid
			// 
			this.repositoryElementGrid.AllowAddNewRow = false;
			this.repositoryElementGrid.AllowColumnDrag = false;
			this.repositoryElementGrid.AllowMultiSelect = false;
			this.repositoryElementGrid.AllowRowDrag = false;
			this.repositoryElementGrid.AllowRowResizing = false;
			this.repositoryElementGrid.AllowSort = true;
			this.repositoryElementGrid.BackColor = System.Drawing.SystemColors.Window;
			this.repositoryElementGrid.CurrentColumnIndex = 1;
			this.repositoryElementGrid.CurrentRowIndex = 0;
			this.repositoryElementGrid.DefaultRowHeight = 20;
			this.repositoryElementGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.repositoryElementGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.esSimple;
			this.repositoryElementGrid.ExtendLastColumn = false;
			this.repositoryElementGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.esNone;
			this.repositoryElementGrid.FixedColumns = 1;
			this.repositoryElementGrid.FixedRows = 1;
			this.repositoryElementGrid.Location = new System.Drawing.Point(0, 55);
			this.repositoryElementGrid.MainForm = null;
			this.repositoryElementGrid.Name = "repositoryElementGrid";
			this.repositoryElementGrid.OffsetX = 0;
			this.repositoryElementGrid.OffsetY = 0;
			this.repositoryElementGrid.Size = new System.Drawing.Size(533, 329);
			this.repositoryElementGrid.TabIndex = 3;
			this.repositoryElementGrid.VerticalTextInColumns = false;
			this.repositoryElementGrid.Visible = false;
			this.repositoryElementGrid.Zoom = 1F;
			// 
			// modelPathBar
			// 
			this.modelPathBar.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.modelPathBar.BackColor = System.Drawing.Color.DodgerBlue;
			this.modelPathBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.modelPathBar.HoverArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.modelPathBar.Location = new System.Drawing.Point(0, 0);
			this.modelPathBar.Name = "modelPathBar";
			this.modelPathBar.NavigatedItem = null;
			this.modelPathBar.Size = new System.Drawing.Size(533, 20);
			this.modelPathBar.TabIndex = 14;
			this.modelPathBar.TextColor = System.Drawing.Color.White;
			this.modelPathBar.Navigate += new ElleRen.Controls.ModelPathBar.ModelPathBar.NavigateEventHandler(this.modelPathBar_Navigate);
			// 
			// sectionBar
			// 
			this.sectionBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionBar.Location = new System.Drawing.Point(0, 20);
			this.sectionBar.Name = "sectionBar";
			this.sectionBar.Padding = new System.Windows.Forms.Padding(5);
			this.sectionBar.Size = new System.Drawing.Size(533, 35);
			this.sectionBar.TabIndex = 15;
			this.sectionBar.SectionSelected += new GarreTix.Controls.SectionBar.SectionBar.SectionSelectedEventHandler(this.sectionBar_SectionSelectedChanged);
			// 
			// allUsedElementsGrid
			// 
			this.allUsedElementsGrid.AllowAddNewRow = false;
			this.allUsedElementsGrid.AllowColumnDrag = false;
			this.allUsedElementsGrid.AllowMultiSelect = false;
			this.allUsedElementsGrid.AllowRowDrag = false;
			this.allUsedElementsGrid.AllowRowResizing = false;
			this.allUsedElementsGrid.AllowSort = true;
			this.allUsedElementsGrid.BackColor = System.Drawing.SystemColors.Window;
			this.allUsedElementsGrid.CurrentColumnIndex = 1;
			this.allUsedElementsGrid.CurrentRowIndex = 0;
			this.allUsedElementsGrid.DefaultRowHeight = 20;
			this.allUsedElementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.allUsedElementsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.esSimple;
			this.allUsedElementsGrid.ExtendLastColumn = false;
			this.allUsedElementsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.esNone;
			this.allUsedElementsGrid.FixedColumns = 1;
			this.allUsedElementsGrid.FixedRows = 1;
			this.allUsedElementsGrid.Location = new System.Drawing.Point(0, 55);
			this.allUsedElementsGrid.MainForm = null;
			this.allUsedElementsGrid.Name = "allUsedElementsGrid";
			this.allUsedElementsGrid.OffsetX = 0;
			this.allUsedElementsGrid.OffsetY = 0;
			this.allUsedElementsGrid.Size = new System.Drawing.Size(533, 329);
			this.allUsedElementsGrid.TabIndex = 17;
			this.allUsedElementsGrid.VerticalTextInColumns = false;
			this.allUsedElementsGrid.Visible = false;
			this.allUsedElementsGrid.Zoom = 1F;
			// 
			// FolderOverviewForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(533, 384);
			this.Controls.Add(this.allUsedElementsGrid);
			this.Controls.Add(this.repositoryElementGrid);
			this.Controls.Add(this.overviewThumbnailsPanel);
			this.Controls.Add(this.sectionBar);
			this.Controls.Add(this.modelPathBar);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "FolderOverviewForm";
			this.Text = "Folder Overview";
			this.Activated += new System.EventHandler(this.FolderOverviewForm_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FolderOverviewForm_FormClosed);
			this.Load += new System.EventHandler(this.FolderOverviewForm_Load);
			this.ResumeLayout(false);
		}

		private OverviewThumbnailsPanel overviewThumbnailsPanel;
		private ElementBrowserGrid repositoryElementGrid;
		private Controls.ModelPathBar.ModelPathBar modelPathBar;
		private GarreTix.Controls.SectionBar.SectionBar sectionBar;
		private ElementBrowserGrid allUsedElementsGrid;
	}
}
