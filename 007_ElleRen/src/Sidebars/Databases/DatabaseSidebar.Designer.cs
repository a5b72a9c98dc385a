using GarreTix.Controls.FastTree;

namespace ElleRen.Sidebars.Databases
{
    partial class DatabaseSidebar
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSidebar));
            this.databaseTree = new FastTree();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // databaseTree
            // 
            this.databaseTree.AllowDragNode = true;
            this.databaseTree.AllowDrop = true;
            this.databaseTree.AllowRename = false;
            this.databaseTree.BackColor = System.Drawing.SystemColors.Window;
            this.databaseTree.DefaultNodeIcon = null;
            this.databaseTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.databaseTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.databaseTree.ImageList = null;
            this.databaseTree.ItemHeight = 20;
            this.databaseTree.LevelOffset = 20;
            this.databaseTree.Location = new System.Drawing.Point(0, 25);
            this.databaseTree.Name = "databaseTree";
            this.databaseTree.SelectedNode = null;
            this.databaseTree.ShowCheckboxes = false;
            this.databaseTree.ShowSearchBox = true;
            this.databaseTree.Size = new System.Drawing.Size(405, 78);
            this.databaseTree.TabIndex = 0;
            this.databaseTree.BeforeExpandChanged += new FastTree.NodeEventHandler(this.DatabaseTree_BeforeExpandChanged);
            this.databaseTree.NodeDrag += new FastTree.NodeDragHandler(this.DatabaseTree_NodeDrag);
            this.databaseTree.NodesDrag += new FastTree.NodesDragHandler(this.DatabaseTree_NodesDrag);
            this.databaseTree.DoubleClick += new System.EventHandler(this.DatabaseTree_DoubleClick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // DatabaseSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.databaseTree);
            this.Name = "DatabaseSidebar";
            this.Size = new System.Drawing.Size(405, 103);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
