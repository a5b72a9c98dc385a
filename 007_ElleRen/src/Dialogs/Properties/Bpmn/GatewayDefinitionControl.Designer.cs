namespace ElleRen.Dialogs.Properties.Bpmn
{
    partial class GatewayDefinitionControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.typeLabel = new System.Windows.Forms.Label();
            this.directionComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.directionLabel = new System.Windows.Forms.Label();
            this.gatewayTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.activationConditionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.activationConditionLabel = new System.Windows.Forms.Label();
            this.instantiateCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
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
            // directionComboBox
            // 
            this.directionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.directionComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.directionComboBox.Location = new System.Drawing.Point(133, 30);
            this.directionComboBox.Name = "directionComboBox";
            this.directionComboBox.Size = new System.Drawing.Size(233, 21);
            this.directionComboBox.TabIndex = 3;
            this.directionComboBox.SelectedIndexChanged += new System.EventHandler(this.directionComboBox_SelectedIndexChanged);
            // 
            // directionLabel
            // 
            this.directionLabel.AutoSize = true;
            this.directionLabel.Location = new System.Drawing.Point(3, 33);
            this.directionLabel.Name = "directionLabel";
            this.directionLabel.Size = new System.Drawing.Size(63, 13);
            this.directionLabel.TabIndex = 2;
            this.directionLabel.Text = "##Direction";
            // 
            // gatewayTypeComboBox
            // 
            this.gatewayTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gatewayTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.gatewayTypeComboBox.Location = new System.Drawing.Point(133, 3);
            this.gatewayTypeComboBox.Name = "gatewayTypeComboBox";
            this.gatewayTypeComboBox.Size = new System.Drawing.Size(233, 21);
            this.gatewayTypeComboBox.TabIndex = 1;
            this.gatewayTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.gatewayTypeComboBox_SelectedIndexChanged);
            // 
            // activationConditionTextBox
            // 
            this.activationConditionTextBox.AcceptsReturn = true;
            this.activationConditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.activationConditionTextBox.Location = new System.Drawing.Point(3, 105);
            this.activationConditionTextBox.Multiline = true;
            this.activationConditionTextBox.Name = "activationConditionTextBox";
            this.activationConditionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.activationConditionTextBox.Size = new System.Drawing.Size(363, 114);
            this.activationConditionTextBox.TabIndex = 9;
            // 
            // activationConditionLabel
            // 
            this.activationConditionLabel.AutoSize = true;
            this.activationConditionLabel.Location = new System.Drawing.Point(3, 89);
            this.activationConditionLabel.Name = "activationConditionLabel";
            this.activationConditionLabel.Size = new System.Drawing.Size(112, 13);
            this.activationConditionLabel.TabIndex = 8;
            this.activationConditionLabel.Text = "##ActivationCondition";
            // 
            // instantiateCheckBox
            // 
            this.instantiateCheckBox.AutoSize = true;
            this.instantiateCheckBox.Location = new System.Drawing.Point(6, 58);
            this.instantiateCheckBox.Name = "instantiateCheckBox";
            this.instantiateCheckBox.Size = new System.Drawing.Size(89, 17);
            this.instantiateCheckBox.TabIndex = 7;
            this.instantiateCheckBox.Text = "##Instantiate";
            this.instantiateCheckBox.UseVisualStyleBackColor = true;
            this.instantiateCheckBox.CheckedChanged += new System.EventHandler(this.instantiateCheckBox_CheckedChanged);
            // 
            // GatewayDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.instantiateCheckBox);
            this.Controls.Add(this.activationConditionTextBox);
            this.Controls.Add(this.activationConditionLabel);
            this.Controls.Add(this.directionComboBox);
            this.Controls.Add(this.directionLabel);
            this.Controls.Add(this.gatewayTypeComboBox);
            this.Controls.Add(this.typeLabel);
            this.Name = "GatewayDefinitionControl";
            this.Size = new System.Drawing.Size(369, 222);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label typeLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox directionComboBox;
        private System.Windows.Forms.Label directionLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox gatewayTypeComboBox;
        private GarreTix.Controls.ThemedControls.ThemedTextBox activationConditionTextBox;
        private System.Windows.Forms.Label activationConditionLabel;
        private System.Windows.Forms.CheckBox instantiateCheckBox;
    }
}
