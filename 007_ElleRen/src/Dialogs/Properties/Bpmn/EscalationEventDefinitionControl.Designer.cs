using ElleRen.Controls.ReferencePicker;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class EscalationEventDefinitionControl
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
            this.escalationReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // escalationReferenceBox
            // 
            this.escalationReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.escalationReferenceBox.Label = "##Escalation";
            this.escalationReferenceBox.Location = new System.Drawing.Point(3, 3);
            this.escalationReferenceBox.Name = "escalationReferenceBox";
            this.escalationReferenceBox.ReferenceBoxOffset = 115;
            this.escalationReferenceBox.SelectedReference = null;
            this.escalationReferenceBox.Size = new System.Drawing.Size(353, 23);
            this.escalationReferenceBox.TabIndex = 2;
            // 
            // EscalationEventDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.escalationReferenceBox);
            this.Name = "EscalationEventDefinitionControl";
            this.Size = new System.Drawing.Size(359, 53);
            this.ResumeLayout(false);
        }
        private ElementReferenceBox escalationReferenceBox;
    }
}
