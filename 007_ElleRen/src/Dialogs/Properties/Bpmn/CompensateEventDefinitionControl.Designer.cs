using ElleRen.Controls.ReferencePicker;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class CompensateEventDefinitionControl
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
            this.waitForCompletionCheckBox = new System.Windows.Forms.CheckBox();
            this.activityReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // waitForCompletionCheckBox
            // 
            this.waitForCompletionCheckBox.AutoSize = true;
            this.waitForCompletionCheckBox.Location = new System.Drawing.Point(3, 3);
            this.waitForCompletionCheckBox.Name = "waitForCompletionCheckBox";
            this.waitForCompletionCheckBox.Size = new System.Drawing.Size(129, 17);
            this.waitForCompletionCheckBox.TabIndex = 0;
            this.waitForCompletionCheckBox.Text = "##WaitForCompletion";
            this.waitForCompletionCheckBox.UseVisualStyleBackColor = true;
            // 
            // activityReferenceBox
            // 
            this.activityReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.activityReferenceBox.Label = "##Activity";
            this.activityReferenceBox.Location = new System.Drawing.Point(3, 26);
            this.activityReferenceBox.Name = "activityReferenceBox";
            this.activityReferenceBox.ReferenceBoxOffset = 115;
            this.activityReferenceBox.SelectedReference = null;
            this.activityReferenceBox.Size = new System.Drawing.Size(353, 23);
            this.activityReferenceBox.TabIndex = 1;
            // 
            // CompensateEventDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.activityReferenceBox);
            this.Controls.Add(this.waitForCompletionCheckBox);
            this.Name = "CompensateEventDefinitionControl";
            this.Size = new System.Drawing.Size(359, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.CheckBox waitForCompletionCheckBox;
        private ElementReferenceBox activityReferenceBox;
    }
}
