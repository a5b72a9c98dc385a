namespace ElleRen.Dialogs.DiagramGeneration
{
    partial class HierarchyGenerationForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.inputTextBox = new System.Windows.Forms.TextBox();
            this.boxLabel = new System.Windows.Forms.Label();
            this.connectorLabel = new System.Windows.Forms.Label();
            this.definitionLabel = new System.Windows.Forms.Label();
            this.relationshipTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            this.boxTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            this.diagramTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox();
            this.diagramLabel = new System.Windows.Forms.Label();
            this.fromParentToChildRadioButton = new System.Windows.Forms.RadioButton();
            this.fromChildToParentRadioButton = new System.Windows.Forms.RadioButton();
            this.connectorDirectionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(381, 402);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(462, 402);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // inputTextBox
            // 
            this.inputTextBox.AcceptsReturn = true;
            this.inputTextBox.AcceptsTab = true;
            this.inputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputTextBox.Font = new System.Drawing.Font("Consolas", 10F);
            this.inputTextBox.Location = new System.Drawing.Point(13, 174);
            this.inputTextBox.Multiline = true;
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.inputTextBox.Size = new System.Drawing.Size(524, 222);
            this.inputTextBox.TabIndex = 10;
            // 
            // boxLabel
            // 
            this.boxLabel.AutoSize = true;
            this.boxLabel.Location = new System.Drawing.Point(12, 52);
            this.boxLabel.Name = "boxLabel";
            this.boxLabel.Size = new System.Drawing.Size(39, 13);
            this.boxLabel.TabIndex = 2;
            this.boxLabel.Text = "##Box";
            // 
            // connectorLabel
            // 
            this.connectorLabel.AutoSize = true;
            this.connectorLabel.Location = new System.Drawing.Point(12, 89);
            this.connectorLabel.Name = "connectorLabel";
            this.connectorLabel.Size = new System.Drawing.Size(70, 13);
            this.connectorLabel.TabIndex = 4;
            this.connectorLabel.Text = "##Connector";
            // 
            // definitionLabel
            // 
            this.definitionLabel.AutoSize = true;
            this.definitionLabel.Location = new System.Drawing.Point(12, 158);
            this.definitionLabel.Name = "definitionLabel";
            this.definitionLabel.Size = new System.Drawing.Size(65, 13);
            this.definitionLabel.TabIndex = 9;
            this.definitionLabel.Text = "##Definition";
            // 
            // relationshipTypeComboBox
            // 
            this.relationshipTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.relationshipTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.relationshipTypeComboBox.DropDownHeight = 252;
            this.relationshipTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relationshipTypeComboBox.FormattingEnabled = true;
            this.relationshipTypeComboBox.IncludeEntities = false;
            this.relationshipTypeComboBox.IncludeRelationships = true;
            this.relationshipTypeComboBox.IntegralHeight = false;
            this.relationshipTypeComboBox.ItemHeight = 25;
            this.relationshipTypeComboBox.Location = new System.Drawing.Point(139, 86);
            this.relationshipTypeComboBox.MaxDropDownItems = 10;
            this.relationshipTypeComboBox.Name = "relationshipTypeComboBox";
            this.relationshipTypeComboBox.Size = new System.Drawing.Size(398, 31);
            this.relationshipTypeComboBox.TabIndex = 5;
            // 
            // boxTypeComboBox
            // 
            this.boxTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.boxTypeComboBox.DropDownHeight = 252;
            this.boxTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxTypeComboBox.FormattingEnabled = true;
            this.boxTypeComboBox.IncludeEntities = true;
            this.boxTypeComboBox.IncludeRelationships = false;
            this.boxTypeComboBox.IntegralHeight = false;
            this.boxTypeComboBox.ItemHeight = 25;
            this.boxTypeComboBox.Location = new System.Drawing.Point(139, 49);
            this.boxTypeComboBox.MaxDropDownItems = 10;
            this.boxTypeComboBox.Name = "boxTypeComboBox";
            this.boxTypeComboBox.Size = new System.Drawing.Size(398, 31);
            this.boxTypeComboBox.TabIndex = 3;
            // 
            // diagramTypeComboBox
            // 
            this.diagramTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diagramTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.diagramTypeComboBox.DropDownHeight = 252;
            this.diagramTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.diagramTypeComboBox.FormattingEnabled = true;
            this.diagramTypeComboBox.IntegralHeight = false;
            this.diagramTypeComboBox.ItemHeight = 25;
            this.diagramTypeComboBox.Location = new System.Drawing.Point(139, 12);
            this.diagramTypeComboBox.MaxDropDownItems = 10;
            this.diagramTypeComboBox.Name = "diagramTypeComboBox";
            this.diagramTypeComboBox.Size = new System.Drawing.Size(398, 31);
            this.diagramTypeComboBox.TabIndex = 1;
            // 
            // diagramLabel
            // 
            this.diagramLabel.AutoSize = true;
            this.diagramLabel.Location = new System.Drawing.Point(12, 15);
            this.diagramLabel.Name = "diagramLabel";
            this.diagramLabel.Size = new System.Drawing.Size(60, 13);
            this.diagramLabel.TabIndex = 0;
            this.diagramLabel.Text = "##Diagram";
            // 
            // fromParentToChildRadioButton
            // 
            this.fromParentToChildRadioButton.AutoSize = true;
            this.fromParentToChildRadioButton.Location = new System.Drawing.Point(327, 123);
            this.fromParentToChildRadioButton.Name = "fromParentToChildRadioButton";
            this.fromParentToChildRadioButton.Size = new System.Drawing.Size(129, 17);
            this.fromParentToChildRadioButton.TabIndex = 8;
            this.fromParentToChildRadioButton.TabStop = true;
            this.fromParentToChildRadioButton.Text = "##FromParentToChild";
            this.fromParentToChildRadioButton.UseVisualStyleBackColor = true;
            // 
            // fromChildToParentRadioButton
            // 
            this.fromChildToParentRadioButton.AutoSize = true;
            this.fromChildToParentRadioButton.Checked = true;
            this.fromChildToParentRadioButton.Location = new System.Drawing.Point(139, 123);
            this.fromChildToParentRadioButton.Name = "fromChildToParentRadioButton";
            this.fromChildToParentRadioButton.Size = new System.Drawing.Size(129, 17);
            this.fromChildToParentRadioButton.TabIndex = 7;
            this.fromChildToParentRadioButton.TabStop = true;
            this.fromChildToParentRadioButton.Text = "##FromChildToParent";
            this.fromChildToParentRadioButton.UseVisualStyleBackColor = true;
            this.fromChildToParentRadioButton.CheckedChanged += new System.EventHandler(this.fromChildToParentRadioButton_CheckedChanged);
            // 
            // connectorDirectionLabel
            // 
            this.connectorDirectionLabel.AutoSize = true;
            this.connectorDirectionLabel.Location = new System.Drawing.Point(12, 125);
            this.connectorDirectionLabel.Name = "connectorDirectionLabel";
            this.connectorDirectionLabel.Size = new System.Drawing.Size(112, 13);
            this.connectorDirectionLabel.TabIndex = 6;
            this.connectorDirectionLabel.Text = "##ConnectorDirection";
            // 
            // HierarchyGenerationForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(549, 437);
            this.Controls.Add(this.connectorDirectionLabel);
            this.Controls.Add(this.fromChildToParentRadioButton);
            this.Controls.Add(this.fromParentToChildRadioButton);
            this.Controls.Add(this.diagramLabel);
            this.Controls.Add(this.diagramTypeComboBox);
            this.Controls.Add(this.relationshipTypeComboBox);
            this.Controls.Add(this.boxTypeComboBox);
            this.Controls.Add(this.inputTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.boxLabel);
            this.Controls.Add(this.connectorLabel);
            this.Controls.Add(this.definitionLabel);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HierarchyGenerationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HierarchyGenerationForm";
            this.Load += new System.EventHandler(this.HierarchyGenerationForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox inputTextBox;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox boxTypeComboBox;
        private System.Windows.Forms.Label boxLabel;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox relationshipTypeComboBox;
        private System.Windows.Forms.Label connectorLabel;
        private System.Windows.Forms.Label definitionLabel;
        private ElleRen.Controls.SpecialComboBoxes.DiagramTypeComboBox diagramTypeComboBox;
        private System.Windows.Forms.Label diagramLabel;
        private System.Windows.Forms.RadioButton fromParentToChildRadioButton;
        private System.Windows.Forms.RadioButton fromChildToParentRadioButton;
        private System.Windows.Forms.Label connectorDirectionLabel;
    }
}
