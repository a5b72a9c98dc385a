namespace ElleRen.Dialogs.Properties.Uml {
    partial class ComponentRealizationsDefinitionControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox realizationsGroupBox;
        private System.Windows.Forms.Button realizationMoveUpButton;
        private System.Windows.Forms.Button realizationMoveDownButton;
        private System.Windows.Forms.Button addRealizationButton;
        private System.Windows.Forms.Button removeRealizationButton;
        private GarreTix.Controls.FastGrid.FastGrid realizationsGrid;
        private System.Windows.Forms.GroupBox artifactsGroupBox;
        private System.Windows.Forms.Button artifactMoveUpButton;
        private System.Windows.Forms.Button artifactMoveDownButton;
        private System.Windows.Forms.Button addArtifactButton;
        private System.Windows.Forms.Button removeArtifactButton;
        private GarreTix.Controls.FastGrid.FastGrid artifactsGrid;
        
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
        private void InitializeComponent() {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.realizationsGroupBox = new System.Windows.Forms.GroupBox();
            this.realizationMoveUpButton = new System.Windows.Forms.Button();
            this.realizationMoveDownButton = new System.Windows.Forms.Button();
            this.addRealizationButton = new System.Windows.Forms.Button();
            this.removeRealizationButton = new System.Windows.Forms.Button();
            this.realizationsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.artifactsGroupBox = new System.Windows.Forms.GroupBox();
            this.artifactMoveUpButton = new System.Windows.Forms.Button();
            this.artifactMoveDownButton = new System.Windows.Forms.Button();
            this.addArtifactButton = new System.Windows.Forms.Button();
            this.removeArtifactButton = new System.Windows.Forms.Button();
            this.artifactsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.realizationsGroupBox.SuspendLayout();
            this.artifactsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.realizationsGroupBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.artifactsGroupBox);
            this.splitContainer.Size = new System.Drawing.Size(399, 437);
            this.splitContainer.SplitterDistance = 208;
            this.splitContainer.TabIndex = 0;
            // 
            // realizationsGroupBox
            // 
            this.realizationsGroupBox.Controls.Add(this.realizationMoveUpButton);
            this.realizationsGroupBox.Controls.Add(this.realizationMoveDownButton);
            this.realizationsGroupBox.Controls.Add(this.addRealizationButton);
            this.realizationsGroupBox.Controls.Add(this.removeRealizationButton);
            this.realizationsGroupBox.Controls.Add(this.realizationsGrid);
            this.realizationsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realizationsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.realizationsGroupBox.MinimumSize = new System.Drawing.Size(0, 110);
            this.realizationsGroupBox.Name = "realizationsGroupBox";
            this.realizationsGroupBox.Size = new System.Drawing.Size(399, 208);
            this.realizationsGroupBox.TabIndex = 0;
            this.realizationsGroupBox.TabStop = false;
            this.realizationsGroupBox.Text = "##Realizations";
            // 
            // realizationMoveUpButton
            // 
            this.realizationMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.realizationMoveUpButton.Location = new System.Drawing.Point(318, 150);
            this.realizationMoveUpButton.Name = "realizationMoveUpButton";
            this.realizationMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.realizationMoveUpButton.TabIndex = 4;
            this.realizationMoveUpButton.UseVisualStyleBackColor = true;
            this.realizationMoveUpButton.Click += new System.EventHandler(this.realizationMoveUpButton_Click);
            // 
            // realizationMoveDownButton
            // 
            this.realizationMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.realizationMoveDownButton.Location = new System.Drawing.Point(318, 179);
            this.realizationMoveDownButton.Name = "realizationMoveDownButton";
            this.realizationMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.realizationMoveDownButton.TabIndex = 3;
            this.realizationMoveDownButton.UseVisualStyleBackColor = true;
            this.realizationMoveDownButton.Click += new System.EventHandler(this.realizationMoveDownButton_Click);
            // 
            // addRealizationButton
            // 
            this.addRealizationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addRealizationButton.Location = new System.Drawing.Point(318, 19);
            this.addRealizationButton.Name = "addRealizationButton";
            this.addRealizationButton.Size = new System.Drawing.Size(75, 23);
            this.addRealizationButton.TabIndex = 1;
            this.addRealizationButton.Text = "%%Buttons.Add";
            this.addRealizationButton.UseVisualStyleBackColor = true;
            this.addRealizationButton.Click += new System.EventHandler(this.addRealizationButton_Click);
            // 
            // removeRealizationButton
            // 
            this.removeRealizationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeRealizationButton.Location = new System.Drawing.Point(318, 48);
            this.removeRealizationButton.Name = "removeRealizationButton";
            this.removeRealizationButton.Size = new System.Drawing.Size(75, 23);
            this.removeRealizationButton.TabIndex = 2;
            this.removeRealizationButton.Text = "%%Buttons.Remove";
            this.removeRealizationButton.UseVisualStyleBackColor = true;
            this.removeRealizationButton.Click += new System.EventHandler(this.removeRealizationButton_Click);
            // 
            // realizationsGrid
            // 
            this.realizationsGrid.AllowAddNewRow = false;
            this.realizationsGrid.AllowColumnDrag = false;
            this.realizationsGrid.AllowDeleteRow = false;
            this.realizationsGrid.AllowEditing = true;
            this.realizationsGrid.AllowMultiSelect = false;
            this.realizationsGrid.AllowRowDrag = false;
            this.realizationsGrid.AllowRowResizing = false;
            this.realizationsGrid.AllowSort = true;
            this.realizationsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.realizationsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.realizationsGrid.ColumnAutoSize = false;
            this.realizationsGrid.DefaultRowHeight = 25;
            this.realizationsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnClick;
            this.realizationsGrid.ExtendLastColumn = false;
            this.realizationsGrid.FixedCellEditStyle = unchecked((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.realizationsGrid.FixedColumns = 1;
            this.realizationsGrid.FixedRows = 1;
            this.realizationsGrid.Location = new System.Drawing.Point(6, 19);
            this.realizationsGrid.Name = "realizationsGrid";
            this.realizationsGrid.OffsetOnlyTreeColumn = false;
            this.realizationsGrid.ShowColumnLines = true;
            this.realizationsGrid.ShowRowLines = true;
            this.realizationsGrid.Size = new System.Drawing.Size(306, 181);
            this.realizationsGrid.TabIndex = 0;
            this.realizationsGrid.VerticalTextInColumns = false;
            // 
            // artifactsGroupBox
            // 
            this.artifactsGroupBox.Controls.Add(this.artifactMoveUpButton);
            this.artifactsGroupBox.Controls.Add(this.artifactMoveDownButton);
            this.artifactsGroupBox.Controls.Add(this.addArtifactButton);
            this.artifactsGroupBox.Controls.Add(this.removeArtifactButton);
            this.artifactsGroupBox.Controls.Add(this.artifactsGrid);
            this.artifactsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.artifactsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.artifactsGroupBox.MinimumSize = new System.Drawing.Size(0, 110);
            this.artifactsGroupBox.Name = "artifactsGroupBox";
            this.artifactsGroupBox.Size = new System.Drawing.Size(399, 225);
            this.artifactsGroupBox.TabIndex = 0;
            this.artifactsGroupBox.TabStop = false;
            this.artifactsGroupBox.Text = "##Artifacts";
            // 
            // artifactMoveUpButton
            // 
            this.artifactMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.artifactMoveUpButton.Location = new System.Drawing.Point(318, 167);
            this.artifactMoveUpButton.Name = "artifactMoveUpButton";
            this.artifactMoveUpButton.Size = new System.Drawing.Size(35, 23);
            this.artifactMoveUpButton.TabIndex = 4;
            this.artifactMoveUpButton.UseVisualStyleBackColor = true;
            this.artifactMoveUpButton.Click += new System.EventHandler(this.artifactMoveUpButton_Click);
            // 
            // artifactMoveDownButton
            // 
            this.artifactMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.artifactMoveDownButton.Location = new System.Drawing.Point(318, 196);
            this.artifactMoveDownButton.Name = "artifactMoveDownButton";
            this.artifactMoveDownButton.Size = new System.Drawing.Size(35, 23);
            this.artifactMoveDownButton.TabIndex = 3;
            this.artifactMoveDownButton.UseVisualStyleBackColor = true;
            this.artifactMoveDownButton.Click += new System.EventHandler(this.artifactMoveDownButton_Click);
            // 
            // addArtifactButton
            // 
            this.addArtifactButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addArtifactButton.Location = new System.Drawing.Point(318, 19);
            this.addArtifactButton.Name = "addArtifactButton";
            this.addArtifactButton.Size = new System.Drawing.Size(75, 23);
            this.addArtifactButton.TabIndex = 1;
            this.addArtifactButton.Text = "%%Buttons.Add";
            this.addArtifactButton.UseVisualStyleBackColor = true;
            this.addArtifactButton.Click += new System.EventHandler(this.addArtifactButton_Click);
            // 
            // removeArtifactButton
            // 
            this.removeArtifactButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeArtifactButton.Location = new System.Drawing.Point(318, 48);
            this.removeArtifactButton.Name = "removeArtifactButton";
            this.removeArtifactButton.Size = new System.Drawing.Size(75, 23);
            this.removeArtifactButton.TabIndex = 2;
            this.removeArtifactButton.Text = "%%Buttons.Remove";
            this.removeArtifactButton.UseVisualStyleBackColor = true;
            this.removeArtifactButton.Click += new System.EventHandler(this.removeArtifactButton_Click);
            // 
            // artifactsGrid
            // 
            this.artifactsGrid.AllowAddNewRow = false;
            this.artifactsGrid.AllowColumnDrag = false;
            this.artifactsGrid.AllowDeleteRow = false;
            this.artifactsGrid.AllowEditing = true;
            this.artifactsGrid.AllowMultiSelect = false;
            this.artifactsGrid.AllowRowDrag = false;
            this.artifactsGrid.AllowRowResizing = false;
            this.artifactsGrid.AllowSort = true;
            this.artifactsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.artifactsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.artifactsGrid.ColumnAutoSize = false;
            this.artifactsGrid.DefaultRowHeight = 25;
            this.artifactsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnClick;
            this.artifactsGrid.ExtendLastColumn = false;
            this.artifactsGrid.FixedCellEditStyle = unchecked((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.artifactsGrid.FixedColumns = 1;
            this.artifactsGrid.FixedRows = 1;
            this.artifactsGrid.Location = new System.Drawing.Point(6, 19);
            this.artifactsGrid.Name = "artifactsGrid";
            this.artifactsGrid.OffsetOnlyTreeColumn = false;
            this.artifactsGrid.ShowColumnLines = true;
            this.artifactsGrid.ShowRowLines = true;
            this.artifactsGrid.Size = new System.Drawing.Size(306, 198);
            this.artifactsGrid.TabIndex = 0;
            this.artifactsGrid.VerticalTextInColumns = false;
            // 
            // ComponentRealizationsDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.splitContainer);
            this.Name = "ComponentRealizationsDefinitionControl";
            this.Size = new System.Drawing.Size(399, 437);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.realizationsGroupBox.ResumeLayout(false);
            this.artifactsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
