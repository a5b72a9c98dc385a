using GarreTix.Controls.ThemedControls;
using System.ComponentModel;

namespace ElleRen.Dialogs.DataSources
{
    partial class DataPreviewForm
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.typePanel = new System.Windows.Forms.Panel();
            this.dataSourceTypeTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.changeTypeButton = new System.Windows.Forms.Button();
            this.dataSourceTypeLabel = new System.Windows.Forms.Label();
            this.specificPanel = new System.Windows.Forms.Panel();
            this.typePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // typePanel
            // 
            this.typePanel.Controls.Add(this.dataSourceTypeTextBox);
            this.typePanel.Controls.Add(this.nameLabel);
            this.typePanel.Controls.Add(this.nameTextBox);
            this.typePanel.Controls.Add(this.changeTypeButton);
            this.typePanel.Controls.Add(this.dataSourceTypeLabel);
            this.typePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.typePanel.Location = new System.Drawing.Point(0, 0);
            this.typePanel.Name = "typePanel";
            this.typePanel.Size = new System.Drawing.Size(817, 57);
            this.typePanel.TabIndex = 0;
            // 
            // dataSourceTypeTextBox
            // 
            this.dataSourceTypeTextBox.AcceptsTab = false;
            this.dataSourceTypeTextBox.AcceptsReturn = false;
            this.dataSourceTypeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataSourceTypeTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dataSourceTypeTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dataSourceTypeTextBox.AutoHeight = true;
            this.dataSourceTypeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.dataSourceTypeTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.dataSourceTypeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dataSourceTypeTextBox.Location = new System.Drawing.Point(139, 29);
            this.dataSourceTypeTextBox.MaxLength = 32767;
            this.dataSourceTypeTextBox.Modified = false;
            this.dataSourceTypeTextBox.Multiline = false;
            this.dataSourceTypeTextBox.Name = "dataSourceTypeTextBox";
            this.dataSourceTypeTextBox.PasswordChar = '\0';
            this.dataSourceTypeTextBox.ReadOnly = true;
            this.dataSourceTypeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataSourceTypeTextBox.SelectedText = "";
            this.dataSourceTypeTextBox.SelectionLength = 0;
            this.dataSourceTypeTextBox.SelectionStart = 0;
            this.dataSourceTypeTextBox.ShowBorder = true;
            this.dataSourceTypeTextBox.Size = new System.Drawing.Size(582, 22);
            this.dataSourceTypeTextBox.TabIndex = 3;
            this.dataSourceTypeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.dataSourceTypeTextBox.UseDefaultTheme = true;
            this.dataSourceTypeTextBox.UseSystemPasswordChar = false;
            this.dataSourceTypeTextBox.UseSystemTheme = true;
            this.dataSourceTypeTextBox.WaterMarkText = "";
            this.dataSourceTypeTextBox.WordWrap = true;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(113, 15);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##DataSourceName";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Location = new System.Drawing.Point(139, 3);
            this.nameTextBox.MaxLength = 32767;
            this.nameTextBox.Modified = false;
            this.nameTextBox.Multiline = false;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PasswordChar = '\0';
            this.nameTextBox.ReadOnly = false;
            this.nameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.nameTextBox.SelectedText = "";
            this.nameTextBox.SelectionLength = 0;
            this.nameTextBox.SelectionStart = 0;
            this.nameTextBox.ShowBorder = true;
            this.nameTextBox.Size = new System.Drawing.Size(675, 22);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += this.NameTextBox_TextChanged;
            this.nameTextBox.Leave += this.NameTextBox_Leave;
            // 
            // changeTypeButton
            // 
            this.changeTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.changeTypeButton.Location = new System.Drawing.Point(727, 27);
            this.changeTypeButton.Name = "changeTypeButton";
            this.changeTypeButton.Size = new System.Drawing.Size(87, 23);
            this.changeTypeButton.TabIndex = 4;
            this.changeTypeButton.Text = "##Change";
            this.changeTypeButton.UseVisualStyleBackColor = true;
            this.changeTypeButton.Click += this.SetButton_Click;
            // 
            // dataSourceTypeLabel
            // 
            this.dataSourceTypeLabel.AutoSize = true;
            this.dataSourceTypeLabel.Location = new System.Drawing.Point(3, 32);
            this.dataSourceTypeLabel.Name = "dataSourceTypeLabel";
            this.dataSourceTypeLabel.Size = new System.Drawing.Size(105, 15);
            this.dataSourceTypeLabel.TabIndex = 2;
            this.dataSourceTypeLabel.Text = "##DataSourceType";
            // 
            // specificPanel
            // 
            this.specificPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specificPanel.Location = new System.Drawing.Point(0, 57);
            this.specificPanel.Name = "specificPanel";
            this.specificPanel.Size = new System.Drawing.Size(817, 489);
            this.specificPanel.TabIndex = 1;
            // 
            // DataPreviewForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.specificPanel);
            this.Controls.Add(this.typePanel);
            this.Name = "DataPreviewForm";
            this.Size = new System.Drawing.Size(817, 546);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.typePanel.ResumeLayout(false);
            this.typePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel typePanel;
        private System.Windows.Forms.Label dataSourceTypeLabel;
        private System.Windows.Forms.Panel specificPanel;
        private System.Windows.Forms.Button changeTypeButton;
        private System.Windows.Forms.Label nameLabel;
        private ThemedTextBox nameTextBox;
        private ThemedTextBox dataSourceTypeTextBox;
    }
}
