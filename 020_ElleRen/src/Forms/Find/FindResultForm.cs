/*
 * Lists search results in a grid, one row per result, under a toolbar button that shows or hides a
 * panel of search options. The three-argument constructor stores the request and results, builds
 * the grid columns, then fills the rows. OnLoad later passes the request, the main form and that
 * form's project to the options control. Assigning Results replaces the list and refills the grid
 * at once. Only the three-argument constructor calls InitializeGrid, which adds the columns that
 * BindData's five-cell rows fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Searching;

namespace ElleRen.Forms.Find
{
    public class FindResultForm : MainFormChild, ILocalizable
    {
        private MainForm mainForm;
        private SearchRequest request = null;
        private List<SearchResult> results = null;
        private GridColumn nameColumn;
        private GridColumn customIdColumn;
        private GridColumn partKeyColumn;
        private GridColumn partTextColumn;
        private System.ComponentModel.IContainer components;
        private FastGrid resultGrid;
        private SplitContainer splitContainer;
        private SearchOptionsControl searchOptionsControl;
        private ToolStrip toolStrip1;
        private ToolStripButton findToolStripButton;

        #region Properties

        public List<SearchResult> Results
        {
            get
            {
                return results;
            }
            set
            {
                // The grid is refilled right away; a null list makes BindData throw when its
                // foreach enumerates it.
                results = value;
                BindData();
            }
        }

        #endregion

        #region Constructor

        public FindResultForm(MainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
        }

        public FindResultForm(MainForm mainForm, SearchRequest request,
            List<SearchResult> results)
            : this(mainForm)
        {
            this.request = request;
            this.results = results;
            // Columns must exist before BindData adds rows, so this order matters.
            InitializeGrid();
            BindData();
            toolStrip1.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
        }

        #endregion        

        #region Overriden Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Icon = ((System.Drawing.Icon)(new ComponentResourceManager(typeof(FindResultForm)).GetObject("$this.Icon")));            
            searchOptionsControl.SearchRequest = request;
            searchOptionsControl.MainForm = mainForm;
            // Project is read back through the control's MainForm, so the assignment above must
            // come first.
            searchOptionsControl.Project = searchOptionsControl.MainForm.Project;
        }

        public override string LocalizedFormName
        {
            get { return "FindResult"; }
        }

        private void InitializeGrid()
        {
            SpecializedLocalizer l = Localizer.Instance.GetFormLocalizer(this);            
            // Row 0 holds the localized column captions and column 0 is a narrow fixed column that
            // BindData fills with an empty string.
            resultGrid.FixedRows = 1;
            resultGrid.FixedColumns = 1;
            resultGrid.Data.Columns[0].BasicWidth = 20;
            nameColumn = new GridColumn(resultGrid.Data, "Name",
                l.Get("ElementName", true));
            resultGrid.AddColumn(nameColumn);
            customIdColumn = new GridColumn(resultGrid.Data, "CustomID",
                l.Get("ElementCustomID", true));
            resultGrid.AddColumn(customIdColumn);
            partKeyColumn = new GridColumn(resultGrid.Data, "PartKey",
                l.Get("PartKey", true));
            resultGrid.AddColumn(partKeyColumn);
            partTextColumn = new GridColumn(resultGrid.Data, "PartValue",
                l.Get("PartValue", true));
            resultGrid.AddColumn(partTextColumn);
        }

        private void BindData()
        {
            // Only data rows are removed, so the header row survives each rebind and old results
            // are not duplicated.
            resultGrid.ClearNonFixedRows();
            foreach (SearchResult r in results)
            {
                // Cell order must match the column order: the blank fixed cell, then name, custom
                // ID, part type and part text.
                resultGrid.AddRow(new object[] {"", r.FoundElement.Name,
                    r.FoundElement.ModelElement.CustomID,
                    r.FoundPart.Type, r.FoundPart.Text});
            }
        }       

        private void searchToolStripButton_Click(object sender, EventArgs e)
        {
            // The button checks on click, so Checked is already toggled when Click fires; checked
            // shows the options panel, which starts collapsed.
            splitContainer.Panel1Collapsed = !findToolStripButton.Checked;
        }


        #endregion
                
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.searchOptionsControl = new ElleRen.Forms.Find.SearchOptionsControl();
            this.resultGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 25);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.searchOptionsControl);
            this.splitContainer.Panel1Collapsed = true;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.resultGrid);
            this.splitContainer.Size = new System.Drawing.Size(878, 504);
            this.splitContainer.SplitterDistance = 287;
            this.splitContainer.TabIndex = 1;
            // 
            // searchOptionsControl
            // 
            this.searchOptionsControl.AllowOpenResultWindow = false;
            this.searchOptionsControl.AllowReplace = false;
            this.searchOptionsControl.AutoScroll = true;
            this.searchOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.searchOptionsControl.Name = "searchOptionsControl";
            this.searchOptionsControl.Size = new System.Drawing.Size(150, 287);
            this.searchOptionsControl.TabIndex = 0;
            // 
            // resultGrid
            // 
            this.resultGrid.AllowMultiSelect = false;
            this.resultGrid.BackColor = System.Drawing.SystemColors.Window;
            this.resultGrid.CurrentColumnIndex = 1;
            this.resultGrid.CurrentRowIndex = 1;
            this.resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.resultGrid.FixedColumns = 1;
            this.resultGrid.FixedRows = 1;
            this.resultGrid.Location = new System.Drawing.Point(0, 0);
            this.resultGrid.Name = "resultGrid";
            this.resultGrid.OffsetX = 0;
            this.resultGrid.OffsetY = 0;
            this.resultGrid.Size = new System.Drawing.Size(878, 504);
            this.resultGrid.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(878, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.CheckOnClick = true;
            this.findToolStripButton.Image = global::ElleRen.Properties.Resources.Search;
            this.findToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Size = new System.Drawing.Size(64, 22);
            this.findToolStripButton.Text = "##Find";
            this.findToolStripButton.Click += new System.EventHandler(this.searchToolStripButton_Click);
            // 
            // FindResultForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(878, 529);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FindResultForm";
            this.Text = "FindForm";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
