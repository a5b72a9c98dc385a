namespace ElleRen.Dialogs.Importing.Common
{
    partial class FileChoiceControl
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
            this.addFilesButton = new System.Windows.Forms.Button();
            this.addDirectoryButton = new System.Windows.Forms.Button();
            this.invertButton = new System.Windows.Forms.Button();
            this.noneButton = new System.Windows.Forms.Button();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.filesTree = new GarreTix.Controls.FastTree.FastTree();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // addFilesButton
            // 
            this.addFilesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addFilesButton.Location = new System.Drawing.Point(434, 3);
            this.addFilesButton.Name = "addFilesButton";
            this.addFilesButton.Size = new System.Drawing.Size(93, 23);
            this.addFilesButton.TabIndex = 15;
            this.addFilesButton.Text = "##AddFiles";
            this.addFilesButton.UseVisualStyleBackColor = true;
            this.addFilesButton.Click += new System.EventHandler(this.addFilesButton_Click);
            // 
            // addDirectoryButton
            // 
            this.addDirectoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addDirectoryButton.Location = new System.Drawing.Point(434, 32);
            this.addDirectoryButton.Name = "addDirectoryButton";
            this.addDirectoryButton.Size = new System.Drawing.Size(93, 23);
            this.addDirectoryButton.TabIndex = 16;
            this.addDirectoryButton.Text = "##AddDirectory";
            this.addDirectoryButton.UseVisualStyleBackColor = true;
            this.addDirectoryButton.Click += new System.EventHandler(this.addDirectoryButton_Click);
            // 
            // invertButton
            // 
            this.invertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.invertButton.Location = new System.Drawing.Point(434, 136);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new System.Drawing.Size(93, 23);
            this.invertButton.TabIndex = 19;
            this.invertButton.Text = "%%Buttons.SelectInvert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new System.EventHandler(this.invertButton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.noneButton.Location = new System.Drawing.Point(434, 107);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(93, 23);
            this.noneButton.TabIndex = 18;
            this.noneButton.Text = "%%Buttons.SelectNone";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.noneButton_Click);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAllButton.Location = new System.Drawing.Point(434, 78);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(93, 23);
            this.selectAllButton.TabIndex = 17;
            this.selectAllButton.Text = "%%Buttons.SelectAll";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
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
            this.filesTree.CheckAlsoNestedNodes = false;
            this.filesTree.DefaultNodeIcon = null;
            this.filesTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.filesTree.ImageList = null;
            this.filesTree.ItemHeight = 20;
            this.filesTree.LevelOffset = 20;
            this.filesTree.Location = new System.Drawing.Point(3, 3);
            this.filesTree.Name = "filesTree";
            this.filesTree.SelectedNode = null;
            this.filesTree.ShowCheckboxes = true;
            this.filesTree.ShowSearchBox = true;
            this.filesTree.Size = new System.Drawing.Size(425, 367);
            this.filesTree.TabIndex = 14;
            // 
            // FileChoiceControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.addFilesButton);
            this.Controls.Add(this.addDirectoryButton);
            this.Controls.Add(this.invertButton);
            this.Controls.Add(this.noneButton);
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.filesTree);
            this.Name = "FileChoiceControl";
            this.Size = new System.Drawing.Size(530, 373);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Button addFilesButton;
        private System.Windows.Forms.Button addDirectoryButton;
        private System.Windows.Forms.Button invertButton;
        private System.Windows.Forms.Button noneButton;
        private System.Windows.Forms.Button selectAllButton;
        private GarreTix.Controls.FastTree.FastTree filesTree;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;        
    }
}
