namespace ElleRen.Dialogs.Properties.Uml
{
    partial class ActivityParameterDefinitionControl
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
            this.uniquenessLabel = new System.Windows.Forms.Label();
            this.uniquenessComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.orderingLabel = new System.Windows.Forms.Label();
            this.orderingComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.multiplicityLabel = new System.Windows.Forms.Label();
            this.multiplicityComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.defaultValueTextBox = new System.Windows.Forms.TextBox();
            this.defaultValueLabel = new System.Windows.Forms.Label();
            this.visibilityLabel = new System.Windows.Forms.Label();
            this.visibilityComboBox = new System.Windows.Forms.ComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.directionComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.SuspendLayout();
            // 
            // uniquenessLabel
            // 
            this.uniquenessLabel.AutoSize = true;
            this.uniquenessLabel.Location = new System.Drawing.Point(3, 167);
            this.uniquenessLabel.Name = "uniquenessLabel";
            this.uniquenessLabel.Size = new System.Drawing.Size(77, 13);
            this.uniquenessLabel.TabIndex = 12;
            this.uniquenessLabel.Text = "##Uniqueness";
            // 
            // uniquenessComboBox
            // 
            this.uniquenessComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uniquenessComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.uniquenessComboBox.Location = new System.Drawing.Point(104, 164);
            this.uniquenessComboBox.Name = "uniquenessComboBox";
            this.uniquenessComboBox.Size = new System.Drawing.Size(371, 21);
            this.uniquenessComboBox.TabIndex = 13;
            // 
            // orderingLabel
            // 
            this.orderingLabel.AutoSize = true;
            this.orderingLabel.Location = new System.Drawing.Point(3, 140);
            this.orderingLabel.Name = "orderingLabel";
            this.orderingLabel.Size = new System.Drawing.Size(61, 13);
            this.orderingLabel.TabIndex = 10;
            this.orderingLabel.Text = "##Ordering";
            // 
            // orderingComboBox
            // 
            this.orderingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.orderingComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.orderingComboBox.Location = new System.Drawing.Point(104, 137);
            this.orderingComboBox.Name = "orderingComboBox";
            this.orderingComboBox.Size = new System.Drawing.Size(371, 21);
            this.orderingComboBox.TabIndex = 11;
            // 
            // multiplicityLabel
            // 
            this.multiplicityLabel.AutoSize = true;
            this.multiplicityLabel.Location = new System.Drawing.Point(3, 113);
            this.multiplicityLabel.Name = "multiplicityLabel";
            this.multiplicityLabel.Size = new System.Drawing.Size(69, 13);
            this.multiplicityLabel.TabIndex = 8;
            this.multiplicityLabel.Text = "##Multiplicity";
            // 
            // multiplicityComboBox
            // 
            this.multiplicityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.multiplicityComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            this.multiplicityComboBox.Location = new System.Drawing.Point(104, 110);
            this.multiplicityComboBox.Name = "multiplicityComboBox";
            this.multiplicityComboBox.Size = new System.Drawing.Size(371, 21);
            this.multiplicityComboBox.TabIndex = 9;
            // 
            // defaultValueTextBox
            // 
            this.defaultValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultValueTextBox.Location = new System.Drawing.Point(104, 84);
            this.defaultValueTextBox.Name = "defaultValueTextBox";
            this.defaultValueTextBox.Size = new System.Drawing.Size(371, 20);
            this.defaultValueTextBox.TabIndex = 7;
            // 
            // defaultValueLabel
            // 
            this.defaultValueLabel.AutoSize = true;
            this.defaultValueLabel.Location = new System.Drawing.Point(3, 87);
            this.defaultValueLabel.Name = "defaultValueLabel";
            this.defaultValueLabel.Size = new System.Drawing.Size(82, 13);
            this.defaultValueLabel.TabIndex = 6;
            this.defaultValueLabel.Text = "##DefaultValue";
            // 
            // visibilityLabel
            // 
            this.visibilityLabel.AutoSize = true;
            this.visibilityLabel.Location = new System.Drawing.Point(3, 33);
            this.visibilityLabel.Name = "visibilityLabel";
            this.visibilityLabel.Size = new System.Drawing.Size(57, 13);
            this.visibilityLabel.TabIndex = 2;
            this.visibilityLabel.Text = "##Visibility";
            // 
            // visibilityComboBox
            // 
            this.visibilityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.visibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.visibilityComboBox.FormattingEnabled = true;
            this.visibilityComboBox.Location = new System.Drawing.Point(104, 30);
            this.visibilityComboBox.Name = "visibilityComboBox";
            this.visibilityComboBox.Size = new System.Drawing.Size(371, 21);
            this.visibilityComboBox.TabIndex = 3;
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(3, 6);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(45, 13);
            this.typeLabel.TabIndex = 0;
            this.typeLabel.Text = "##Type";
            // 
            // typeComboBox
            // 
            this.typeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Location = new System.Drawing.Point(104, 3);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new System.Drawing.Size(371, 21);
            this.typeComboBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "##Direction";
            // 
            // directionComboBox
            // 
            this.directionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.directionComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.directionComboBox.Location = new System.Drawing.Point(104, 57);
            this.directionComboBox.Name = "directionComboBox";
            this.directionComboBox.Size = new System.Drawing.Size(371, 21);
            this.directionComboBox.TabIndex = 5;
            // 
            // ActivityParameterDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.directionComboBox);
            this.Controls.Add(this.uniquenessLabel);
            this.Controls.Add(this.uniquenessComboBox);
            this.Controls.Add(this.orderingLabel);
            this.Controls.Add(this.orderingComboBox);
            this.Controls.Add(this.multiplicityLabel);
            this.Controls.Add(this.multiplicityComboBox);
            this.Controls.Add(this.defaultValueTextBox);
            this.Controls.Add(this.defaultValueLabel);
            this.Controls.Add(this.visibilityLabel);
            this.Controls.Add(this.visibilityComboBox);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.typeComboBox);
            this.Name = "ActivityParameterDefinitionControl";
            this.Size = new System.Drawing.Size(478, 207);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uniquenessLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox uniquenessComboBox;
        private System.Windows.Forms.Label orderingLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox orderingComboBox;
        private System.Windows.Forms.Label multiplicityLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox multiplicityComboBox;
        private System.Windows.Forms.TextBox defaultValueTextBox;
        private System.Windows.Forms.Label defaultValueLabel;
        private System.Windows.Forms.Label visibilityLabel;
        private System.Windows.Forms.ComboBox visibilityComboBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label label1;
        private GarreTix.Controls.ThemedControls.ThemedComboBox directionComboBox;
    }
}
