namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ResourceRoleForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.resourceRoleRadioButton = new System.Windows.Forms.RadioButton();
            this.performerRadioButton = new System.Windows.Forms.RadioButton();
            this.humanPerformerRadioButton = new System.Windows.Forms.RadioButton();
            this.potentialOwnerRadioButton = new System.Windows.Forms.RadioButton();
            this.bindingsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.bindingsGroupBox = new System.Windows.Forms.GroupBox();
            this.resourceReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.bindingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(394, 341);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(313, 341);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(110, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(359, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nameLabel.Location = new System.Drawing.Point(9, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(9, 69);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(45, 13);
            this.typeLabel.TabIndex = 4;
            this.typeLabel.Text = "##Type";
            // 
            // resourceRoleRadioButton
            // 
            this.resourceRoleRadioButton.AutoSize = true;
            this.resourceRoleRadioButton.Location = new System.Drawing.Point(110, 67);
            this.resourceRoleRadioButton.Name = "resourceRoleRadioButton";
            this.resourceRoleRadioButton.Size = new System.Drawing.Size(107, 17);
            this.resourceRoleRadioButton.TabIndex = 5;
            this.resourceRoleRadioButton.TabStop = true;
            this.resourceRoleRadioButton.Text = "##ResourceRole";
            this.resourceRoleRadioButton.UseVisualStyleBackColor = true;
            // 
            // performerRadioButton
            // 
            this.performerRadioButton.AutoSize = true;
            this.performerRadioButton.Location = new System.Drawing.Point(110, 90);
            this.performerRadioButton.Name = "performerRadioButton";
            this.performerRadioButton.Size = new System.Drawing.Size(84, 17);
            this.performerRadioButton.TabIndex = 6;
            this.performerRadioButton.TabStop = true;
            this.performerRadioButton.Text = "##Performer";
            this.performerRadioButton.UseVisualStyleBackColor = true;
            // 
            // humanPerformerRadioButton
            // 
            this.humanPerformerRadioButton.AutoSize = true;
            this.humanPerformerRadioButton.Location = new System.Drawing.Point(110, 113);
            this.humanPerformerRadioButton.Name = "humanPerformerRadioButton";
            this.humanPerformerRadioButton.Size = new System.Drawing.Size(118, 17);
            this.humanPerformerRadioButton.TabIndex = 7;
            this.humanPerformerRadioButton.TabStop = true;
            this.humanPerformerRadioButton.Text = "##HumanPerformer";
            this.humanPerformerRadioButton.UseVisualStyleBackColor = true;
            // 
            // potentialOwnerRadioButton
            // 
            this.potentialOwnerRadioButton.AutoSize = true;
            this.potentialOwnerRadioButton.Location = new System.Drawing.Point(110, 136);
            this.potentialOwnerRadioButton.Name = "potentialOwnerRadioButton";
            this.potentialOwnerRadioButton.Size = new System.Drawing.Size(111, 17);
            this.potentialOwnerRadioButton.TabIndex = 8;
            this.potentialOwnerRadioButton.TabStop = true;
            this.potentialOwnerRadioButton.Text = "##PotentialOwner";
            this.potentialOwnerRadioButton.UseVisualStyleBackColor = true;
            // 
            // bindingsGrid
            // 
            this.bindingsGrid.AllowAddNewRow = false;
            this.bindingsGrid.AllowColumnDrag = false;
            this.bindingsGrid.AllowMultiSelect = false;
            this.bindingsGrid.AllowRowDrag = false;
            this.bindingsGrid.AllowRowResizing = false;
            this.bindingsGrid.AllowSort = true;
            this.bindingsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bindingsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.bindingsGrid.ColumnAutoSize = false;
            this.bindingsGrid.CurrentColumnIndex = -1;
            this.bindingsGrid.CurrentRowIndex = -1;
            this.bindingsGrid.DefaultRowHeight = 25;
            this.bindingsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Click;
            this.bindingsGrid.ExtendLastColumn = false;
            this.bindingsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.bindingsGrid.FixedColumns = 1;
            this.bindingsGrid.FixedRows = 1;
            this.bindingsGrid.Location = new System.Drawing.Point(6, 19);
            this.bindingsGrid.Name = "bindingsGrid";
            this.bindingsGrid.OffsetX = 0;
            this.bindingsGrid.OffsetY = 0;
            this.bindingsGrid.ShowColumnLines = true;
            this.bindingsGrid.Size = new System.Drawing.Size(445, 140);
            this.bindingsGrid.TabIndex = 0;
            this.bindingsGrid.VerticalTextInColumns = false;
            this.bindingsGrid.ScaleFactor = 1f;
            // 
            // bindingsGroupBox
            // 
            this.bindingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bindingsGroupBox.Controls.Add(this.bindingsGrid);
            this.bindingsGroupBox.Location = new System.Drawing.Point(12, 170);
            this.bindingsGroupBox.Name = "bindingsGroupBox";
            this.bindingsGroupBox.Size = new System.Drawing.Size(457, 165);
            this.bindingsGroupBox.TabIndex = 9;
            this.bindingsGroupBox.TabStop = false;
            this.bindingsGroupBox.Text = "##ParameterBindings";
            // 
            // resourceReferenceBox
            // 
            this.resourceReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceReferenceBox.Label = "##Resource";
            this.resourceReferenceBox.Location = new System.Drawing.Point(12, 38);
            this.resourceReferenceBox.Name = "resourceReferenceBox";
            this.resourceReferenceBox.ReferenceBoxOffset = 98;
            this.resourceReferenceBox.SelectedReference = null;
            this.resourceReferenceBox.Size = new System.Drawing.Size(457, 23);
            this.resourceReferenceBox.TabIndex = 3;
            this.resourceReferenceBox.ReferenceSelected += new ElleRen.Controls.ReferencePicker.ElementReferenceBox.ReferenceSelectedHandler(this.resourceReferenceBox_ReferenceSelected);
            // 
            // ResourceRoleForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(481, 376);
            this.Controls.Add(this.resourceReferenceBox);
            this.Controls.Add(this.bindingsGroupBox);
            this.Controls.Add(this.potentialOwnerRadioButton);
            this.Controls.Add(this.humanPerformerRadioButton);
            this.Controls.Add(this.performerRadioButton);
            this.Controls.Add(this.resourceRoleRadioButton);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResourceRoleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ResourceRoleForm";
            this.bindingsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.RadioButton resourceRoleRadioButton;
        private System.Windows.Forms.RadioButton performerRadioButton;
        private System.Windows.Forms.RadioButton humanPerformerRadioButton;
        private System.Windows.Forms.RadioButton potentialOwnerRadioButton;
        private GarreTix.Controls.FastGrid.FastGrid bindingsGrid;
        private System.Windows.Forms.GroupBox bindingsGroupBox;
        private ElleRen.Controls.ReferencePicker.ElementReferenceBox resourceReferenceBox;
    }
}
