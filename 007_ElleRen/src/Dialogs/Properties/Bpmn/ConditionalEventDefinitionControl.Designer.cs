namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class ConditionalEventDefinitionControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.conditionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // conditionTextBox
            // 
            this.conditionTextBox.AcceptsReturn = true;
            this.conditionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.conditionTextBox.Location = new System.Drawing.Point(3, 16);
            this.conditionTextBox.Multiline = true;
            this.conditionTextBox.Name = "conditionTextBox";
            this.conditionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.conditionTextBox.Size = new System.Drawing.Size(353, 153);
            this.conditionTextBox.TabIndex = 1;
            // 
            // conditionLabel
            // 
            this.conditionLabel.AutoSize = true;
            this.conditionLabel.Location = new System.Drawing.Point(3, 0);
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(65, 13);
            this.conditionLabel.TabIndex = 0;
            this.conditionLabel.Text = "##Condition";
            // 
            // ConditionalEventDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.conditionTextBox);
            this.Controls.Add(this.conditionLabel);
            this.Name = "ConditionalEventDefinitionControl";
            this.Size = new System.Drawing.Size(359, 172);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private GarreTix.Controls.ThemedControls.ThemedTextBox conditionTextBox;
        private System.Windows.Forms.Label conditionLabel;
    }
}
