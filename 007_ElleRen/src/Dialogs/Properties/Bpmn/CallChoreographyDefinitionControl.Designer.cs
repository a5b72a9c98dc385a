using GarreTix.Localization;
using ElleRen.Core.Diagrams.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn {
    partial class CallChoreographyDefinitionControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.elementReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // elementReferenceBox
            // 
            this.elementReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementReferenceBox.Label = "##CalledChoreography";
            this.elementReferenceBox.Location = new System.Drawing.Point(3, 3);
            this.elementReferenceBox.Name = "elementReferenceBox";
            this.elementReferenceBox.ReferenceBoxOffset = 115;
            this.elementReferenceBox.SelectedReference = null;
            this.elementReferenceBox.Size = new System.Drawing.Size(353, 26);
            this.elementReferenceBox.TabIndex = 9;
            // 
            // CallChoreographyDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.elementReferenceBox);
            this.Name = "CallChoreographyDefinitionControl";
            this.Size = new System.Drawing.Size(359, 42);
            this.ResumeLayout(false);

        }

        #endregion

        private ElleRen.Controls.ReferencePicker.ElementReferenceBox elementReferenceBox;
    }
}
