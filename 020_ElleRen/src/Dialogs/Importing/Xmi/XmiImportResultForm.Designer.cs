namespace ElleRen.Dialogs.Importing.Xmi
{
    partial class XmiImportResultForm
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

        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.importedTreeView = new System.Windows.Forms.TreeView();
            this.createDiagramsCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(339, 391);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(420, 391);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // importedTreeView
            // 
            this.importedTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.importedTreeView.Location = new System.Drawing.Point(12, 12);
            this.importedTreeView.Name = "importedTreeView";
            this.importedTreeView.Size = new System.Drawing.Size(483, 373);
            this.importedTreeView.TabIndex = 2;
            this.importedTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.importedTreeView_AfterCheck);
            // 
            // createDiagramsCheckBox
            // 
            this.createDiagramsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createDiagramsCheckBox.AutoSize = true;
            this.createDiagramsCheckBox.Checked = true;
            this.createDiagramsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createDiagramsCheckBox.Location = new System.Drawing.Point(12, 391);
            this.createDiagramsCheckBox.Name = "createDiagramsCheckBox";
            this.createDiagramsCheckBox.Size = new System.Drawing.Size(115, 17);
            this.createDiagramsCheckBox.TabIndex = 3;
            this.createDiagramsCheckBox.Text = "##CreateDiagrams";
            this.createDiagramsCheckBox.UseVisualStyleBackColor = true;
            this.createDiagramsCheckBox.CheckedChanged += new System.EventHandler(this.createDiagramsCheckBox_CheckedChanged);
            // 
            // XmiImportResultForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(507, 426);
            this.Controls.Add(this.createDiagramsCheckBox);
            this.Controls.Add(this.importedTreeView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XmiImportResultForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Result";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TreeView importedTreeView;
        private System.Windows.Forms.CheckBox createDiagramsCheckBox;
    }
}
