namespace ElleRen.Dialogs.Properties.Bpmn
{
    partial class MultiInstanceLoopCharacteristicsControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox isSequentialCheckBox;
        private System.Windows.Forms.Label loopCardinalityLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox loopCardinalityTextBox;
        private System.Windows.Forms.Label completionConditionLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox completionConditionTextBox;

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
            isSequentialCheckBox = new System.Windows.Forms.CheckBox();
            loopCardinalityLabel = new System.Windows.Forms.Label();
            loopCardinalityTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            completionConditionLabel = new System.Windows.Forms.Label();
            completionConditionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            SuspendLayout();
            // 
            // isSequentialCheckBox
            // 
            isSequentialCheckBox.AutoSize = true;
            isSequentialCheckBox.Location = new System.Drawing.Point(3, 3);
            isSequentialCheckBox.Name = "isSequentialCheckBox";
            isSequentialCheckBox.Size = new System.Drawing.Size(92, 17);
            isSequentialCheckBox.TabIndex = 0;
            isSequentialCheckBox.Text = "##IsSequential";
            isSequentialCheckBox.UseVisualStyleBackColor = true;
            isSequentialCheckBox.CheckedChanged += FieldValueChanged;
            // 
            // loopCardinalityLabel
            // 
            loopCardinalityLabel.AutoSize = true;
            loopCardinalityLabel.Location = new System.Drawing.Point(3, 31);
            loopCardinalityLabel.Name = "loopCardinalityLabel";
            loopCardinalityLabel.Size = new System.Drawing.Size(89, 13);
            loopCardinalityLabel.TabIndex = 1;
            loopCardinalityLabel.Text = "##LoopCardinality";
            // 
            // loopCardinalityTextBox
            // 
            loopCardinalityTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            loopCardinalityTextBox.Location = new System.Drawing.Point(133, 28);
            loopCardinalityTextBox.Name = "loopCardinalityTextBox";
            loopCardinalityTextBox.Size = new System.Drawing.Size(280, 20);
            loopCardinalityTextBox.TabIndex = 2;
            loopCardinalityTextBox.TextChanged += FieldValueChanged;
            // 
            // completionConditionLabel
            // 
            completionConditionLabel.AutoSize = true;
            completionConditionLabel.Location = new System.Drawing.Point(3, 57);
            completionConditionLabel.Name = "completionConditionLabel";
            completionConditionLabel.Size = new System.Drawing.Size(108, 13);
            completionConditionLabel.TabIndex = 3;
            completionConditionLabel.Text = "##CompletionCondition";
            // 
            // completionConditionTextBox
            // 
            completionConditionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            completionConditionTextBox.Location = new System.Drawing.Point(133, 54);
            completionConditionTextBox.Name = "completionConditionTextBox";
            completionConditionTextBox.Size = new System.Drawing.Size(280, 20);
            completionConditionTextBox.TabIndex = 4;
            completionConditionTextBox.TextChanged += FieldValueChanged;
            // 
            // MultiInstanceLoopCharacteristicsControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(completionConditionTextBox);
            Controls.Add(completionConditionLabel);
            Controls.Add(loopCardinalityTextBox);
            Controls.Add(loopCardinalityLabel);
            Controls.Add(isSequentialCheckBox);
            Name = "MultiInstanceLoopCharacteristicsControl";
            Size = new System.Drawing.Size(416, 97);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
