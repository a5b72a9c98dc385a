namespace ElleRen.Dialogs.Pickers
{
    partial class DiagramPositionPickerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.diagramComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.diagramLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.zoomControl = new GarreTix.Controls.ZoomControl.ZoomControl();
            this.typeLabel = new System.Windows.Forms.Label();
            this.absoluteBoundsRadioButton = new System.Windows.Forms.RadioButton();
            this.fitViewForSelectionRadioButton = new System.Windows.Forms.RadioButton();
            this.simDiagramControl = new SimDiagramControl();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(442, 439);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(523, 439);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Location = new System.Drawing.Point(568, 12);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(30, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // diagramComboBox
            // 
            this.diagramComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diagramComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.diagramComboBox.Location = new System.Drawing.Point(106, 14);
            this.diagramComboBox.Name = "diagramComboBox";
            this.diagramComboBox.Size = new System.Drawing.Size(456, 21);
            this.diagramComboBox.TabIndex = 1;
            this.diagramComboBox.SelectedIndexChanged += new System.EventHandler(this.DiagramComboBox_SelectedIndexChanged);
            // 
            // diagramLabel
            // 
            this.diagramLabel.AutoSize = true;
            this.diagramLabel.Location = new System.Drawing.Point(12, 17);
            this.diagramLabel.Name = "diagramLabel";
            this.diagramLabel.Size = new System.Drawing.Size(60, 13);
            this.diagramLabel.TabIndex = 0;
            this.diagramLabel.Text = "##Diagram";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.simDiagramControl);
            this.panel.Location = new System.Drawing.Point(12, 75);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(586, 358);
            this.panel.TabIndex = 6;
            // 
            // zoomControl
            // 
            this.zoomControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.zoomControl.Location = new System.Drawing.Point(12, 440);
            this.zoomControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.zoomControl.Name = "zoomControl";
            this.zoomControl.Size = new System.Drawing.Size(293, 22);
            this.zoomControl.TabIndex = 7;
            this.zoomControl.Zoom = 1F;
            this.zoomControl.Zoomed += new GarreTix.Controls.ZoomControl.ZoomedEventHandler(this.ZoomControl_Zoomed);
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(12, 43);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(45, 13);
            this.typeLabel.TabIndex = 3;
            this.typeLabel.Text = "##Type";
            // 
            // absoluteBoundsRadioButton
            // 
            this.absoluteBoundsRadioButton.AutoSize = true;
            this.absoluteBoundsRadioButton.Checked = true;
            this.absoluteBoundsRadioButton.Location = new System.Drawing.Point(106, 41);
            this.absoluteBoundsRadioButton.Name = "absoluteBoundsRadioButton";
            this.absoluteBoundsRadioButton.Size = new System.Drawing.Size(116, 17);
            this.absoluteBoundsRadioButton.TabIndex = 4;
            this.absoluteBoundsRadioButton.TabStop = true;
            this.absoluteBoundsRadioButton.Text = "##AbsoluteBounds";
            this.absoluteBoundsRadioButton.UseVisualStyleBackColor = true;
            // 
            // fitViewForSelectionRadioButton
            // 
            this.fitViewForSelectionRadioButton.AutoSize = true;
            this.fitViewForSelectionRadioButton.Location = new System.Drawing.Point(277, 41);
            this.fitViewForSelectionRadioButton.Name = "fitViewForSelectionRadioButton";
            this.fitViewForSelectionRadioButton.Size = new System.Drawing.Size(130, 17);
            this.fitViewForSelectionRadioButton.TabIndex = 5;
            this.fitViewForSelectionRadioButton.Text = "##FitViewToSelection";
            this.fitViewForSelectionRadioButton.UseVisualStyleBackColor = true;
            // 
            // simDiagramControl
            // 
            this.simDiagramControl.AllowDrop = true;
            this.simDiagramControl.AllowedContextMenu = false;
            this.simDiagramControl.AllowedDragAndDrop = false;
            this.simDiagramControl.AllowedFieldEditing = false;
            this.simDiagramControl.AntiAliasing = null;
            this.simDiagramControl.AssociatedProcessor = null;
            this.simDiagramControl.BackColor = System.Drawing.Color.White;
            this.simDiagramControl.BackgroundColor1 = System.Drawing.Color.White;
            this.simDiagramControl.BackgroundColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(127)))));
            this.simDiagramControl.BackgroundType = ElleRen.Core.Projecting.BackgroundType.Symetric;
            this.simDiagramControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.simDiagramControl.ContextBarVisible = false;
            this.simDiagramControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simDiagramControl.Location = new System.Drawing.Point(0, 25);
            this.simDiagramControl.LockedPositions = true;
            this.simDiagramControl.MainForm = null;
            this.simDiagramControl.Name = "simDiagramControl";
            this.simDiagramControl.PreferModelElement = false;
            this.simDiagramControl.RenderingQuality = ElleRen.Core.Projecting.Settings.RenderingQuality.AntiAliased;
            this.simDiagramControl.ShowActiveFieldIndicator = true;
            this.simDiagramControl.ShowAnimationOrderIndicator = true;
            this.simDiagramControl.ShowAssociatedDiagrams = false;
            this.simDiagramControl.ShowCreatorsAndParticipants = false;
            this.simDiagramControl.ShowDiagramBorders = false;
            this.simDiagramControl.ShowDocumentationIndicator = false;
            this.simDiagramControl.ShowHorizontalSplitter = true;
            this.simDiagramControl.ShowHyperlinks = true;
            this.simDiagramControl.ShowLocks = false;
            this.simDiagramControl.ShowMultipleUsageOfElement = false;
            this.simDiagramControl.ShowPaper = false;
            this.simDiagramControl.ShowRulers = true;
            this.simDiagramControl.Size = new System.Drawing.Size(586, 333);
            this.simDiagramControl.TabIndex = 1;
            this.simDiagramControl.Toolbar = null;
            this.simDiagramControl.Zoom = 1F;
            this.simDiagramControl.ZoomChanged += new System.EventHandler(this.SimDiagramControl_ZoomChanged);
            // 
            // DiagramPositionPickerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(610, 474);
            this.Controls.Add(this.fitViewForSelectionRadioButton);
            this.Controls.Add(this.absoluteBoundsRadioButton);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.zoomControl);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.diagramLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.diagramComboBox);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiagramPositionPickerForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DiagramPositionPickerForm";
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
