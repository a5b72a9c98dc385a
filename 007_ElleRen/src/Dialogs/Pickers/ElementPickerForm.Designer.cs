namespace ElleRen.Dialogs.Pickers
{
    partial class ElementPickerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.projectTreeControl = new ElleRen.Controls.ReferencePicker.ProjectTreeControl();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(342, 403);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(423, 403);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // projectTreeControl
            // 
            this.projectTreeControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.projectTreeControl.Location = new System.Drawing.Point(12, 12);
            this.projectTreeControl.Name = "projectTreeControl";
            this.projectTreeControl.Size = new System.Drawing.Size(486, 385);
            this.projectTreeControl.TabIndex = 7;
            this.projectTreeControl.ElementSelected += new ElleRen.Controls.ReferencePicker.ProjectTreeControl.ProjectTreeSelectionHandler(this.ProjectTreeControl_ElementSelected);
            this.projectTreeControl.ElementChoiceConfirmed += new ElleRen.Controls.ReferencePicker.ProjectTreeControl.ProjectTreeSelectionHandler(this.ProjectTreeControl_ElementChoiceConfirmed);
            // 
            // ElementPickerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(510, 438);
            this.Controls.Add(this.projectTreeControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElementPickerForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ElementPickerForm";
            this.ResumeLayout(false);
        }
    }
}
