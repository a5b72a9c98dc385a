using GarreTix.Controls.ThemedControls;
using System.ComponentModel;
namespace ElleRen.Dialogs.DataSources
{
    partial class DataSourceTypeForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.dataSourceTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.dataSourceTypeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 67);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(224, 67);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += this.okButton_Click;
            // 
            // dataSourceTypeComboBox
            // 
            this.dataSourceTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataSourceTypeComboBox.AutoCompleteFromDropDown = false;
            this.dataSourceTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dataSourceTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dataSourceTypeComboBox.AutoHeight = true;
            this.dataSourceTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.dataSourceTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.dataSourceTypeComboBox.ButtonSize = 20;
            this.dataSourceTypeComboBox.CustomItemDrawing = false;
            this.dataSourceTypeComboBox.DataSource = null;
            this.dataSourceTypeComboBox.DisplayMember = null;
            this.dataSourceTypeComboBox.DropDownHeight = 0;
            this.dataSourceTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Normal;
            this.dataSourceTypeComboBox.DropDownWidth = 0;
            this.dataSourceTypeComboBox.ItemCreationFunc = null;
            this.dataSourceTypeComboBox.ItemHeight = null;
            this.dataSourceTypeComboBox.ItemOffset = 3;
            this.dataSourceTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.dataSourceTypeComboBox.Localizer = null;
            this.dataSourceTypeComboBox.Location = new System.Drawing.Point(12, 27);
            this.dataSourceTypeComboBox.MaxDropDownItems = 10;
            this.dataSourceTypeComboBox.MaxLength = 32767;
            this.dataSourceTypeComboBox.Name = "dataSourceTypeComboBox";
            this.dataSourceTypeComboBox.SelectedIndex = -1;
            this.dataSourceTypeComboBox.SelectedItem = null;
            this.dataSourceTypeComboBox.SelectedListItem = null;
            this.dataSourceTypeComboBox.SelectedValue = null;
            this.dataSourceTypeComboBox.SelectionLength = 0;
            this.dataSourceTypeComboBox.SelectionStart = 0;
            this.dataSourceTypeComboBox.ShowBorder = true;
            this.dataSourceTypeComboBox.Size = new System.Drawing.Size(368, 24);
            this.dataSourceTypeComboBox.TabIndex = 7;
            this.dataSourceTypeComboBox.UseDefaultTheme = true;
            this.dataSourceTypeComboBox.UseSystemTheme = true;
            this.dataSourceTypeComboBox.ValueMember = null;
            // 
            // dataSourceTypeLabel
            // 
            this.dataSourceTypeLabel.AutoSize = true;
            this.dataSourceTypeLabel.Location = new System.Drawing.Point(12, 9);
            this.dataSourceTypeLabel.Name = "dataSourceTypeLabel";
            this.dataSourceTypeLabel.Size = new System.Drawing.Size(105, 15);
            this.dataSourceTypeLabel.TabIndex = 8;
            this.dataSourceTypeLabel.Text = "##DataSourceType";
            // 
            // DataSourceTypeForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(392, 102);
            this.Controls.Add(this.dataSourceTypeLabel);
            this.Controls.Add(this.dataSourceTypeComboBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSourceTypeForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Source";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private ThemedComboBox dataSourceTypeComboBox;
        private System.Windows.Forms.Label dataSourceTypeLabel;
    }
}
