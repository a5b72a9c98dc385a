namespace ElleRen.Sidebars.DataSources
{
    partial class DataSourceSidebar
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
            this.dataBindingsPanel = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.dataSourceTree = new GarreTix.Controls.FastTree.FastTree();
            this.dataBindingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataBindingsPanel
            // 
            this.dataBindingsPanel.AllowDrop = true;
            this.dataBindingsPanel.Controls.Add(this.dataSourceTree);
            this.dataBindingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataBindingsPanel.Location = new System.Drawing.Point(0, 0);
            this.dataBindingsPanel.Name = "dataBindingsPanel";
            this.dataBindingsPanel.ProcessAllKeys = true;
            this.dataBindingsPanel.Size = new System.Drawing.Size(338, 401);
            this.dataBindingsPanel.SuppressUpdate = false;
            this.dataBindingsPanel.TabIndex = 9;
            // 
            // dataSourceTree
            // 
            this.dataSourceTree.AllowDragNode = true;
            this.dataSourceTree.AllowDrop = true;
            this.dataSourceTree.AllowMultipleNodesSelection = true;
            this.dataSourceTree.AllowRename = false;
            this.dataSourceTree.BackColor = System.Drawing.SystemColors.Window;
            this.dataSourceTree.CheckAlsoNestedNodes = false;
            this.dataSourceTree.DefaultNodeIcon = null;
            this.dataSourceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataSourceTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataSourceTree.ImageList = null;
            this.dataSourceTree.ItemHeight = 20;
            this.dataSourceTree.LevelOffset = 20;
            this.dataSourceTree.Location = new System.Drawing.Point(0, 0);
            this.dataSourceTree.Name = "dataSourceTree";
            this.dataSourceTree.SelectedNode = null;
            this.dataSourceTree.ShowCheckboxes = false;
            this.dataSourceTree.ShowHorizontalScrollbar = true;
            this.dataSourceTree.ShowSearchBox = true;
            this.dataSourceTree.Size = new System.Drawing.Size(338, 401);
            this.dataSourceTree.TabIndex = 5;
            this.dataSourceTree.AfterSelect += DataSourceTree_AfterSelect;
            this.dataSourceTree.NodeClick += DataSourceTree_NodeClick;
            this.dataSourceTree.NodeDoubleClick += DataSourceTree_NodeDoubleClick;
            // 
            // DataSourceSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dataBindingsPanel);
            this.Name = "DataSourceSidebar";
            this.Size = new System.Drawing.Size(338, 401);
            this.dataBindingsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GarreTix.Controls.FastTree.FastTree dataSourceTree;
    }
}
