namespace ElleRen.Dialogs.Exporting {
    partial class ImageExportSettingForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.backgroundColorLabel = new System.Windows.Forms.Label();
            this.exportOnlyActiveLayerCheckBox = new System.Windows.Forms.CheckBox();
            this.exportHiddenLayersCheckBox = new System.Windows.Forms.CheckBox();
            this.backgroundGroupBox = new System.Windows.Forms.GroupBox();
            this.transparentCheckBox = new System.Windows.Forms.CheckBox();
            this.backgroundColorComboBox2 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.backgroundColor2Label = new System.Windows.Forms.Label();
            this.backgroundColorComboBox1 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.contentGroupBox = new System.Windows.Forms.GroupBox();
            this.sizeGroupBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.relativeHeightTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.relativeWidthTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pdfSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.pageSizeComboBox = new System.Windows.Forms.ComboBox();
            this.pageSizeLabel = new System.Windows.Forms.Label();
            this.dpiTextBox = new System.Windows.Forms.TextBox();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.formatComboBox = new System.Windows.Forms.ComboBox();
            this.imageFormatLabel = new System.Windows.Forms.Label();
            this.backgroundGroupBox.SuspendLayout();
            this.contentGroupBox.SuspendLayout();
            this.sizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pdfSizeGroupBox.SuspendLayout();
            this.formatGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(209, 410);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(290, 410);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.AutoSize = true;
            this.backgroundColorLabel.Enabled = false;
            this.backgroundColorLabel.Location = new System.Drawing.Point(17, 46);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.backgroundColorLabel.Size = new System.Drawing.Size(51, 17);
            this.backgroundColorLabel.TabIndex = 7;
            this.backgroundColorLabel.Text = "##Color1";
            // 
            // exportOnlyActiveLayerCheckBox
            // 
            this.exportOnlyActiveLayerCheckBox.AutoSize = true;
            this.exportOnlyActiveLayerCheckBox.Location = new System.Drawing.Point(9, 19);
            this.exportOnlyActiveLayerCheckBox.Name = "exportOnlyActiveLayerCheckBox";
            this.exportOnlyActiveLayerCheckBox.Size = new System.Drawing.Size(147, 17);
            this.exportOnlyActiveLayerCheckBox.TabIndex = 0;
            this.exportOnlyActiveLayerCheckBox.Text = "##ExportOnlyActiveLayer";
            this.exportOnlyActiveLayerCheckBox.UseVisualStyleBackColor = true;
            this.exportOnlyActiveLayerCheckBox.CheckedChanged += new System.EventHandler(this.exportOnlyActiveLayerCheckBox_CheckedChanged);
            // 
            // exportHiddenLayersCheckBox
            // 
            this.exportHiddenLayersCheckBox.AutoSize = true;
            this.exportHiddenLayersCheckBox.Location = new System.Drawing.Point(9, 42);
            this.exportHiddenLayersCheckBox.Name = "exportHiddenLayersCheckBox";
            this.exportHiddenLayersCheckBox.Size = new System.Drawing.Size(135, 17);
            this.exportHiddenLayersCheckBox.TabIndex = 1;
            this.exportHiddenLayersCheckBox.Text = "##ExportHiddenLayers";
            this.exportHiddenLayersCheckBox.UseVisualStyleBackColor = true;
            // 
            // backgroundGroupBox
            // 
            this.backgroundGroupBox.Controls.Add(this.transparentCheckBox);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorComboBox2);
            this.backgroundGroupBox.Controls.Add(this.backgroundColor2Label);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorComboBox1);
            this.backgroundGroupBox.Controls.Add(this.backgroundColorLabel);
            this.backgroundGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.backgroundGroupBox.Location = new System.Drawing.Point(8, 292);
            this.backgroundGroupBox.Name = "backgroundGroupBox";
            this.backgroundGroupBox.Size = new System.Drawing.Size(357, 101);
            this.backgroundGroupBox.TabIndex = 2;
            this.backgroundGroupBox.TabStop = false;
            this.backgroundGroupBox.Text = "##Background";
            // 
            // transparentCheckBox
            // 
            this.transparentCheckBox.AutoSize = true;
            this.transparentCheckBox.Checked = true;
            this.transparentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.transparentCheckBox.Location = new System.Drawing.Point(9, 19);
            this.transparentCheckBox.Name = "transparentCheckBox";
            this.transparentCheckBox.Size = new System.Drawing.Size(97, 17);
            this.transparentCheckBox.TabIndex = 0;
            this.transparentCheckBox.Text = "##Transparent";
            this.transparentCheckBox.UseVisualStyleBackColor = true;
            this.transparentCheckBox.CheckedChanged += new System.EventHandler(this.transparentCheckBox_CheckedChanged);
            // 
            // backgroundColorComboBox2
            // 
            this.backgroundColorComboBox2.Enabled = false;
            this.backgroundColorComboBox2.Location = new System.Drawing.Point(99, 69);
            this.backgroundColorComboBox2.Name = "backgroundColorComboBox2";
            this.backgroundColorComboBox2.SelectedColor = System.Drawing.Color.White;
            this.backgroundColorComboBox2.Size = new System.Drawing.Size(103, 23);
            this.backgroundColorComboBox2.TabIndex = 2;
            // 
            // backgroundColor2Label
            // 
            this.backgroundColor2Label.AutoSize = true;
            this.backgroundColor2Label.Enabled = false;
            this.backgroundColor2Label.Location = new System.Drawing.Point(17, 75);
            this.backgroundColor2Label.Name = "backgroundColor2Label";
            this.backgroundColor2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.backgroundColor2Label.Size = new System.Drawing.Size(51, 17);
            this.backgroundColor2Label.TabIndex = 9;
            this.backgroundColor2Label.Text = "##Color2";
            // 
            // backgroundColorComboBox1
            // 
            this.backgroundColorComboBox1.Enabled = false;
            this.backgroundColorComboBox1.Location = new System.Drawing.Point(99, 40);
            this.backgroundColorComboBox1.Name = "backgroundColorComboBox1";
            this.backgroundColorComboBox1.SelectedColor = System.Drawing.Color.LightGray;
            this.backgroundColorComboBox1.Size = new System.Drawing.Size(103, 23);
            this.backgroundColorComboBox1.TabIndex = 1;
            // 
            // contentGroupBox
            // 
            this.contentGroupBox.Controls.Add(this.exportOnlyActiveLayerCheckBox);
            this.contentGroupBox.Controls.Add(this.exportHiddenLayersCheckBox);
            this.contentGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentGroupBox.Location = new System.Drawing.Point(8, 63);
            this.contentGroupBox.Name = "contentGroupBox";
            this.contentGroupBox.Size = new System.Drawing.Size(357, 72);
            this.contentGroupBox.TabIndex = 0;
            this.contentGroupBox.TabStop = false;
            this.contentGroupBox.Text = "##ExportContent";
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Controls.Add(this.label4);
            this.sizeGroupBox.Controls.Add(this.relativeHeightTextBox);
            this.sizeGroupBox.Controls.Add(this.label3);
            this.sizeGroupBox.Controls.Add(this.relativeWidthTextBox);
            this.sizeGroupBox.Controls.Add(this.label2);
            this.sizeGroupBox.Controls.Add(this.label1);
            this.sizeGroupBox.Controls.Add(this.heightTextBox);
            this.sizeGroupBox.Controls.Add(this.heightLabel);
            this.sizeGroupBox.Controls.Add(this.widthTextBox);
            this.sizeGroupBox.Controls.Add(this.widthLabel);
            this.sizeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeGroupBox.Location = new System.Drawing.Point(8, 135);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new System.Drawing.Size(357, 77);
            this.sizeGroupBox.TabIndex = 1;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "##Size";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(306, 48);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label4.Size = new System.Drawing.Size(15, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "%";
            // 
            // relativeHeightTextBox
            // 
            this.relativeHeightTextBox.Location = new System.Drawing.Point(229, 45);
            this.relativeHeightTextBox.Name = "relativeHeightTextBox";
            this.relativeHeightTextBox.Size = new System.Drawing.Size(71, 20);
            this.relativeHeightTextBox.TabIndex = 5;
            this.relativeHeightTextBox.TextChanged += new System.EventHandler(this.relativeHeightTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 22);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label3.Size = new System.Drawing.Size(15, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "%";
            // 
            // relativeWidthTextBox
            // 
            this.relativeWidthTextBox.Location = new System.Drawing.Point(229, 19);
            this.relativeWidthTextBox.Name = "relativeWidthTextBox";
            this.relativeWidthTextBox.Size = new System.Drawing.Size(71, 20);
            this.relativeWidthTextBox.TabIndex = 4;
            this.relativeWidthTextBox.TextChanged += new System.EventHandler(this.relativeWidthTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 48);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label2.Size = new System.Drawing.Size(18, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "px";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(205, 22);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.label1.Size = new System.Drawing.Size(18, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "px";
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new System.Drawing.Point(99, 45);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(100, 20);
            this.heightTextBox.TabIndex = 3;
            this.heightTextBox.TextChanged += new System.EventHandler(this.heightTextBox_TextChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 48);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.heightLabel.Size = new System.Drawing.Size(52, 17);
            this.heightLabel.TabIndex = 1;
            this.heightLabel.Text = "##Height";
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new System.Drawing.Point(99, 19);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(100, 20);
            this.widthTextBox.TabIndex = 2;
            this.widthTextBox.TextChanged += new System.EventHandler(this.widthTextBox_TextChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(6, 22);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.widthLabel.Size = new System.Drawing.Size(49, 17);
            this.widthLabel.TabIndex = 0;
            this.widthLabel.Text = "##Width";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pdfSizeGroupBox
            // 
            this.pdfSizeGroupBox.Controls.Add(this.pageSizeComboBox);
            this.pdfSizeGroupBox.Controls.Add(this.pageSizeLabel);
            this.pdfSizeGroupBox.Controls.Add(this.dpiTextBox);
            this.pdfSizeGroupBox.Controls.Add(this.dpiLabel);
            this.pdfSizeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pdfSizeGroupBox.Location = new System.Drawing.Point(8, 212);
            this.pdfSizeGroupBox.Name = "pdfSizeGroupBox";
            this.pdfSizeGroupBox.Size = new System.Drawing.Size(357, 80);
            this.pdfSizeGroupBox.TabIndex = 6;
            this.pdfSizeGroupBox.TabStop = false;
            this.pdfSizeGroupBox.Text = "##Size";
            // 
            // pageSizeComboBox
            // 
            this.pageSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageSizeComboBox.FormattingEnabled = true;
            this.pageSizeComboBox.Location = new System.Drawing.Point(100, 19);
            this.pageSizeComboBox.Name = "pageSizeComboBox";
            this.pageSizeComboBox.Size = new System.Drawing.Size(200, 21);
            this.pageSizeComboBox.TabIndex = 16;
            // 
            // pageSizeLabel
            // 
            this.pageSizeLabel.AutoSize = true;
            this.pageSizeLabel.Location = new System.Drawing.Point(6, 22);
            this.pageSizeLabel.Name = "pageSizeLabel";
            this.pageSizeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.pageSizeLabel.Size = new System.Drawing.Size(66, 17);
            this.pageSizeLabel.TabIndex = 1;
            this.pageSizeLabel.Text = "##PageSize";
            // 
            // dpiTextBox
            // 
            this.dpiTextBox.Location = new System.Drawing.Point(99, 46);
            this.dpiTextBox.Name = "dpiTextBox";
            this.dpiTextBox.Size = new System.Drawing.Size(100, 20);
            this.dpiTextBox.TabIndex = 2;
            this.dpiTextBox.Text = "100";
            // 
            // dpiLabel
            // 
            this.dpiLabel.AutoSize = true;
            this.dpiLabel.Location = new System.Drawing.Point(6, 49);
            this.dpiLabel.Name = "dpiLabel";
            this.dpiLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.dpiLabel.Size = new System.Drawing.Size(39, 17);
            this.dpiLabel.TabIndex = 0;
            this.dpiLabel.Text = "##DPI";
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Controls.Add(this.formatComboBox);
            this.formatGroupBox.Controls.Add(this.imageFormatLabel);
            this.formatGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.formatGroupBox.Location = new System.Drawing.Point(8, 8);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new System.Drawing.Size(357, 55);
            this.formatGroupBox.TabIndex = 7;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "##Format";
            // 
            // formatComboBox
            // 
            this.formatComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.formatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox.FormattingEnabled = true;
            this.formatComboBox.Location = new System.Drawing.Point(125, 19);
            this.formatComboBox.Name = "formatComboBox";
            this.formatComboBox.Size = new System.Drawing.Size(226, 21);
            this.formatComboBox.TabIndex = 7;
            // 
            // imageFormatLabel
            // 
            this.imageFormatLabel.AutoSize = true;
            this.imageFormatLabel.Location = new System.Drawing.Point(6, 22);
            this.imageFormatLabel.Name = "imageFormatLabel";
            this.imageFormatLabel.Size = new System.Drawing.Size(82, 13);
            this.imageFormatLabel.TabIndex = 1;
            this.imageFormatLabel.Text = "##ImageFormat";
            // 
            // ImageExportSettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(373, 444);
            this.Controls.Add(this.backgroundGroupBox);
            this.Controls.Add(this.pdfSizeGroupBox);
            this.Controls.Add(this.sizeGroupBox);
            this.Controls.Add(this.contentGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.formatGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageExportSettingForm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Settings";
            this.backgroundGroupBox.ResumeLayout(false);
            this.backgroundGroupBox.PerformLayout();
            this.contentGroupBox.ResumeLayout(false);
            this.contentGroupBox.PerformLayout();
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pdfSizeGroupBox.ResumeLayout(false);
            this.pdfSizeGroupBox.PerformLayout();
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox1;
        private System.Windows.Forms.Label backgroundColorLabel;
        private System.Windows.Forms.CheckBox exportOnlyActiveLayerCheckBox;
        private System.Windows.Forms.CheckBox exportHiddenLayersCheckBox;
        private System.Windows.Forms.GroupBox backgroundGroupBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox2;
        private System.Windows.Forms.Label backgroundColor2Label;
        private System.Windows.Forms.GroupBox contentGroupBox;
        private System.Windows.Forms.GroupBox sizeGroupBox;
        private System.Windows.Forms.TextBox heightTextBox;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.TextBox widthTextBox;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox relativeHeightTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox relativeWidthTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox transparentCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.GroupBox pdfSizeGroupBox;
        private System.Windows.Forms.TextBox dpiTextBox;
        private System.Windows.Forms.Label dpiLabel;
        private System.Windows.Forms.ComboBox pageSizeComboBox;
        private System.Windows.Forms.Label pageSizeLabel;
        private System.Windows.Forms.GroupBox formatGroupBox;
        private System.Windows.Forms.ComboBox formatComboBox;
        private System.Windows.Forms.Label imageFormatLabel;
    }
}
