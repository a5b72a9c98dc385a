namespace ElleRen.Dialogs.Properties.Bpmn
{
    partial class DataOutputDefinitionControl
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
            this.isCollectionCheckBox = new System.Windows.Forms.CheckBox();
            this.stateReferenceBox = new ElleRen.Controls.ReferencePicker.ElementReferenceBox();
            this.SuspendLayout();
            // 
            // isCollectionCheckBox
            // 
            this.isCollectionCheckBox.AutoSize = true;
            this.isCollectionCheckBox.Location = new System.Drawing.Point(3, 3);
            this.isCollectionCheckBox.Name = "isCollectionCheckBox";
            this.isCollectionCheckBox.Size = new System.Drawing.Size(94, 17);
            this.isCollectionCheckBox.TabIndex = 0;
            this.isCollectionCheckBox.Text = "##IsCollection";
            this.isCollectionCheckBox.UseVisualStyleBackColor = true;
            this.isCollectionCheckBox.CheckedChanged += new System.EventHandler(this.isCollectionCheckBox_CheckedChanged);
            // 
            // stateReferenceBox
            // 
            this.stateReferenceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.stateReferenceBox.Label = "##DataState";
            this.stateReferenceBox.Location = new System.Drawing.Point(3, 26);
            this.stateReferenceBox.Name = "stateReferenceBox";
            this.stateReferenceBox.ReferenceBoxOffset = 115;
            this.stateReferenceBox.SelectedReference = null;
            this.stateReferenceBox.Size = new System.Drawing.Size(304, 26);
            this.stateReferenceBox.TabIndex = 1;
            // 
            // DataObjectDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stateReferenceBox);
            this.Controls.Add(this.isCollectionCheckBox);
            this.Name = "DataObjectDefinitionControl";
            this.Size = new System.Drawing.Size(310, 60);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox isCollectionCheckBox;
        private Controls.ReferencePicker.ElementReferenceBox stateReferenceBox;
    }
}
