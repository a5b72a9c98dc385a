namespace ElleRen.Dialogs.Properties.UI
{
    partial class ExpansionTableDefinitionControl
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
            this.elementReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // elementReferenceBox
            // 
            this.elementReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementReferenceBox.Label = "##ExpandedElement";
            this.elementReferenceBox.Location = new System.Drawing.Point(3, 0);
            this.elementReferenceBox.Name = "elementReferenceBox";
            this.elementReferenceBox.ReferenceBoxOffset = 115;
            this.elementReferenceBox.SelectedReference = null;
            this.elementReferenceBox.Size = new System.Drawing.Size(361, 25);
            this.elementReferenceBox.TabIndex = 0;
            // 
            // ExpansionTableDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.elementReferenceBox);
            this.Name = "ExpansionTableDefinitionControl";
            this.Size = new System.Drawing.Size(367, 93);
            this.ResumeLayout(false);

        }

        #endregion

        private ElleRen.Controls.ReferencePicker.ElementReferenceBox elementReferenceBox;
    }
}
