namespace ElleRen.Controls.ProjectTreePicker
{
    partial class ProjectTreePicker
    {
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
            this.projectTree = new GarreTix.Controls.FastTree.FastTree();
            this.choicePanel = new System.Windows.Forms.Panel();
            this.selectionFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.noneButton = new System.Windows.Forms.Button();
            this.invertButton = new System.Windows.Forms.Button();
            this.allButton = new System.Windows.Forms.Button();
            this.upDownFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.choicePanel.SuspendLayout();
            this.selectionFlowLayoutPanel.SuspendLayout();
            this.upDownFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectTree
            // 
            this.projectTree.AllowDragNode = true;
            this.projectTree.AllowDrop = true;
            this.projectTree.AllowRename = false;
            this.projectTree.BackColor = System.Drawing.SystemColors.Window;
            this.projectTree.DefaultNodeIcon = null;
            this.projectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.projectTree.ImageList = null;
            this.projectTree.ItemHeight = 20;
            this.projectTree.LevelOffset = 20;
            this.projectTree.Location = new System.Drawing.Point(0, 0);
            this.projectTree.Name = "projectTree";
            this.projectTree.SelectedNode = null;
            this.projectTree.ShowCheckboxes = true;
            this.projectTree.ShowSearchBox = true;
            this.projectTree.Size = new System.Drawing.Size(383, 426);
            this.projectTree.TabIndex = 21;
            this.projectTree.AfterCheck += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.projectTree_AfterCheck);
            // 
            // choicePanel
            // 
            this.choicePanel.Controls.Add(this.selectionFlowLayoutPanel);
            this.choicePanel.Controls.Add(this.upDownFlowLayoutPanel);
            this.choicePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.choicePanel.Location = new System.Drawing.Point(0, 426);
            this.choicePanel.Name = "choicePanel";
            this.choicePanel.Size = new System.Drawing.Size(383, 33);
            this.choicePanel.TabIndex = 22;
            // 
            // selectionFlowLayoutPanel
            // 
            this.selectionFlowLayoutPanel.Controls.Add(this.noneButton);
            this.selectionFlowLayoutPanel.Controls.Add(this.invertButton);
            this.selectionFlowLayoutPanel.Controls.Add(this.allButton);
            this.selectionFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectionFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.selectionFlowLayoutPanel.Name = "selectionFlowLayoutPanel";
            this.selectionFlowLayoutPanel.Size = new System.Drawing.Size(297, 33);
            this.selectionFlowLayoutPanel.TabIndex = 12;
            // 
            // noneButton
            // 
            this.noneButton.Location = new System.Drawing.Point(3, 3);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(75, 23);
            this.noneButton.TabIndex = 2;
            this.noneButton.Text = "%%Buttons.SelectNone";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.noneButton_Click);
            // 
            // invertButton
            // 
            this.invertButton.Location = new System.Drawing.Point(84, 3);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new System.Drawing.Size(75, 23);
            this.invertButton.TabIndex = 1;
            this.invertButton.Text = "%%Buttons.SelectInvert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new System.EventHandler(this.invertButton_Click);
            // 
            // allButton
            // 
            this.allButton.Location = new System.Drawing.Point(165, 3);
            this.allButton.Name = "allButton";
            this.allButton.Size = new System.Drawing.Size(75, 23);
            this.allButton.TabIndex = 0;
            this.allButton.Text = "%%Buttons.SelectAll";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new System.EventHandler(this.allButton_Click);
            // 
            // upDownFlowLayoutPanel
            // 
            this.upDownFlowLayoutPanel.Controls.Add(this.moveUpButton);
            this.upDownFlowLayoutPanel.Controls.Add(this.moveDownButton);
            this.upDownFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.upDownFlowLayoutPanel.Location = new System.Drawing.Point(297, 0);
            this.upDownFlowLayoutPanel.Name = "upDownFlowLayoutPanel";
            this.upDownFlowLayoutPanel.Size = new System.Drawing.Size(86, 33);
            this.upDownFlowLayoutPanel.TabIndex = 13;
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Image = global::ElleRen.Properties.Resources.MoveUp;
            this.moveUpButton.Location = new System.Drawing.Point(3, 3);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(35, 23);
            this.moveUpButton.TabIndex = 11;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Visible = false;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Image = global::ElleRen.Properties.Resources.MoveDown;
            this.moveDownButton.Location = new System.Drawing.Point(46, 3);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(8, 3, 0, 0);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(35, 23);
            this.moveDownButton.TabIndex = 10;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Visible = false;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // ProjectTreePicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.projectTree);
            this.Controls.Add(this.choicePanel);
            this.Name = "ProjectTreePicker";
            this.Size = new System.Drawing.Size(383, 459);
            this.choicePanel.ResumeLayout(false);
            this.selectionFlowLayoutPanel.ResumeLayout(false);
            this.upDownFlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GarreTix.Controls.FastTree.FastTree projectTree;
        private System.Windows.Forms.Panel choicePanel;
        private System.Windows.Forms.Button noneButton;
        private System.Windows.Forms.Button invertButton;
        private System.Windows.Forms.Button allButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.FlowLayoutPanel selectionFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel upDownFlowLayoutPanel;
    }
}
