namespace ElleRen.Forms.AnalyticalTools.SourceCodeAnalysis
{
    partial class SourceCodeAnalysisForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceCodeAnalysisForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.sourceCodeLanguageFilesPanel = new ElleRen.Dialogs.Importing.SourceCode.SourceCodeLanguageFilesPanel();
            this.filesTree = new GarreTix.Controls.FastTree.FastTree();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.resultsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.treeMapControl = new GarreTix.Controls.TreeMapControl.TreeMapControl();
            this.treeMapToolStrip = new System.Windows.Forms.ToolStrip();
            this.goUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.processToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.treeMapToolStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 535);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.sourceCodeLanguageFilesPanel);
            this.tabPage1.Controls.Add(this.filesTree);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(792, 509);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "##Files";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // sourceCodeLanguageFilesPanel
            // 
            this.sourceCodeLanguageFilesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceCodeLanguageFilesPanel.Location = new System.Drawing.Point(3, 3);
            this.sourceCodeLanguageFilesPanel.Name = "sourceCodeLanguageFilesPanel";
            this.sourceCodeLanguageFilesPanel.Size = new System.Drawing.Size(786, 55);
            this.sourceCodeLanguageFilesPanel.TabIndex = 20;
            this.sourceCodeLanguageFilesPanel.SourceCodeFilesSelected += new System.EventHandler<ElleRen.Dialogs.Importing.SourceCode.SourceCodeFilesEventArgs>(this.sourceCodeLanguageFilesPanel_SourceCodeFilesSelected);
            this.sourceCodeLanguageFilesPanel.SourceCodeFoldersSelected += new System.EventHandler<ElleRen.Dialogs.Importing.SourceCode.SourceCodeFoldersEventArgs>(this.sourceCodeLanguageFilesPanel_SourceCodeFoldersSelected);
            this.sourceCodeLanguageFilesPanel.SourceCodeProjectsSelected += new System.EventHandler<ElleRen.Dialogs.Importing.SourceCode.SourceCodeProjectsEventArgs>(this.sourceCodeLanguageFilesPanel_SourceCodeProjectsSelected);
            // 
            // filesTree
            // 
            this.filesTree.AllowDragNode = true;
            this.filesTree.AllowDrop = true;
            this.filesTree.AllowMultipleNodesSelection = true;
            this.filesTree.AllowRename = false;
            this.filesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filesTree.BackColor = System.Drawing.SystemColors.Window;
            this.filesTree.CheckAlsoNestedNodes = true;
            this.filesTree.DefaultNodeIcon = null;
            this.filesTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.filesTree.ImageList = null;
            this.filesTree.ItemHeight = 20;
            this.filesTree.LevelOffset = 20;
            this.filesTree.Location = new System.Drawing.Point(6, 64);
            this.filesTree.Name = "filesTree";
            this.filesTree.SelectedNode = null;
            this.filesTree.ShowCheckboxes = false;
            this.filesTree.ShowSearchBox = true;
            this.filesTree.Size = new System.Drawing.Size(687, 439);
            this.filesTree.TabIndex = 19;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(792, 509);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "##Results";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 3);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.resultsGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.treeMapControl);
            this.splitContainer.Panel2.Controls.Add(this.treeMapToolStrip);
            this.splitContainer.Size = new System.Drawing.Size(786, 503);
            this.splitContainer.SplitterDistance = 311;
            this.splitContainer.TabIndex = 2;
            // 
            // resultsGrid
            // 
            this.resultsGrid.AllowAddNewRow = false;
            this.resultsGrid.AllowColumnDrag = false;
            this.resultsGrid.AllowDeleteRow = false;
            this.resultsGrid.AllowEditing = true;
            this.resultsGrid.AllowMultiSelect = false;
            this.resultsGrid.AllowPasteRows = true;
            this.resultsGrid.AllowRowDrag = false;
            this.resultsGrid.AllowRowResizing = false;
            this.resultsGrid.AllowSort = true;
            this.resultsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.resultsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.resultsGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.resultsGrid.CheckOnlyOnExactClick = false;
            this.resultsGrid.ColumnAutoSize = false;
            this.resultsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.resultsGrid.DefaultRowHeight = 25;
            this.resultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Combo;
            this.resultsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resultsGrid.ExtendLastColumn = false;
            this.resultsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.resultsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.resultsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(((GarreTix.Controls.FastGrid.EditStyle.Readonly | GarreTix.Controls.FastGrid.EditStyle.Dropdown) 
            | GarreTix.Controls.FastGrid.EditStyle.Popup)));
            this.resultsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.resultsGrid.FixedColumns = 1;
            this.resultsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.resultsGrid.FixedRows = 1;
            this.resultsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.resultsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.resultsGrid.Location = new System.Drawing.Point(0, 0);
            this.resultsGrid.Name = "resultsGrid";
            this.resultsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.resultsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.resultsGrid.OffsetOnlyTreeColumn = false;
            this.resultsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.resultsGrid.ShowColumnLines = true;
            this.resultsGrid.ShowRowLines = true;
            this.resultsGrid.Size = new System.Drawing.Size(786, 311);
            this.resultsGrid.SymbolColor = System.Drawing.Color.Black;
            this.resultsGrid.TabIndex = 0;
            this.resultsGrid.VerticalTextInColumns = false;
            // 
            // treeMapControl
            // 
            this.treeMapControl.BorderColors = ((System.Collections.Generic.List<System.Drawing.Color>)(resources.GetObject("treeMapControl.BorderColors")));
            this.treeMapControl.BorderWidth = 1;
            this.treeMapControl.CurrentItem = null;
            this.treeMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMapControl.FillColors = ((System.Collections.Generic.List<System.Drawing.Color>)(resources.GetObject("treeMapControl.FillColors")));
            this.treeMapControl.HoverItem = null;
            this.treeMapControl.LevelPadding = 10;
            this.treeMapControl.Location = new System.Drawing.Point(0, 25);
            this.treeMapControl.Name = "treeMapControl";
            this.treeMapControl.RenderingLevel = 2;
            this.treeMapControl.Size = new System.Drawing.Size(786, 163);
            this.treeMapControl.TabIndex = 0;
            // 
            // treeMapToolStrip
            // 
            this.treeMapToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goUpToolStripButton});
            this.treeMapToolStrip.Location = new System.Drawing.Point(0, 0);
            this.treeMapToolStrip.Name = "treeMapToolStrip";
            this.treeMapToolStrip.Size = new System.Drawing.Size(786, 25);
            this.treeMapToolStrip.TabIndex = 1;
            this.treeMapToolStrip.Text = "toolStrip1";
            // 
            // goUpToolStripButton
            // 
            this.goUpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("goUpToolStripButton.Image")));
            this.goUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.goUpToolStripButton.Name = "goUpToolStripButton";
            this.goUpToolStripButton.Size = new System.Drawing.Size(71, 22);
            this.goUpToolStripButton.Text = "##GoUp";
            this.goUpToolStripButton.Click += new System.EventHandler(this.goUpToolStripButton_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.processToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(800, 25);
            this.toolStrip.TabIndex = 22;
            this.toolStrip.Text = "toolStrip1";
            // 
            // processToolStripButton
            // 
            this.processToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("processToolStripButton.Image")));
            this.processToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.processToolStripButton.Name = "processToolStripButton";
            this.processToolStripButton.Size = new System.Drawing.Size(81, 22);
            this.processToolStripButton.Text = "##Process";
            this.processToolStripButton.Click += new System.EventHandler(this.processToolStripButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.removeButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(699, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(90, 448);
            this.panel1.TabIndex = 21;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(3, 6);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(84, 23);
            this.removeButton.TabIndex = 0;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // SourceCodeAnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip);
            this.Name = "SourceCodeAnalysisForm";
            this.Size = new System.Drawing.Size(800, 560);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.treeMapToolStrip.ResumeLayout(false);
            this.treeMapToolStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
