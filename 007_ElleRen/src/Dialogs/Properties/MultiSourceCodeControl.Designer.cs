namespace ElleRen.Dialogs.Properties {
    partial class MultiSourceCodeControl {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            languageComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            languageLabel = new System.Windows.Forms.Label();
            bodyCodeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            sectionLabel = new System.Windows.Forms.Label();
            sectionComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            SuspendLayout();
            // 
            // languageComboBox
            // 
            languageComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            languageComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Sofffto;
            languageComboBox.Location = new System.Drawing.Point(97, 3);
            languageComboBox.Name = "languageComboBox";
            languageComboBox.Size = new System.Drawing.Size(394, 21);
            languageComboBox.TabIndex = 1;
            languageComboBox.SelectedIndexChanged += languageComboBox_SelectedIndexChanged;
            // 
            // languageLabel
            // 
            languageLabel.AutoSize = true;
            languageLabel.Location = new System.Drawing.Point(3, 6);
            languageLabel.Name = "languageLabel";
            languageLabel.Size = new System.Drawing.Size(69, 13);
            languageLabel.TabIndex = 0;
            languageLabel.Text = "##Language";
            //
            // bodyCodeEditor
            // 
            bodyCodeEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bodyCodeEditor.BackColor = System.Drawing.SystemColors.Window;
            bodyCodeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bodyCodeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            bodyCodeEditor.DisplayLineNumbers = false;
            bodyCodeEditor.DistinguishEvenLines = false;
            bodyCodeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            bodyCodeEditor.IsReadOnly = false;
            bodyCodeEditor.LineNumberColumnSize = 6;
            bodyCodeEditor.Location = new System.Drawing.Point(6, 60);
            bodyCodeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            bodyCodeEditor.Name = "bodyCodeEditor";
            bodyCodeEditor.Size = new System.Drawing.Size(485, 328);
            bodyCodeEditor.SpacesPerTab = 4;
            bodyCodeEditor.TabIndex = 4;
            bodyCodeEditor.Text = "\r\n";
            bodyCodeEditor.WasChanged = false;
            bodyCodeEditor.TextChanged += bodyCodeEditor_TextChanged;
            // 
            // sectionLabel
            // 
            sectionLabel.AutoSize = true;
            sectionLabel.Location = new System.Drawing.Point(3, 33);
            sectionLabel.Margin = new System.Windows.Forms.Padding(3);
            sectionLabel.Name = "sectionLabel";
            sectionLabel.Size = new System.Drawing.Size(57, 13);
            sectionLabel.TabIndex = 2;
            sectionLabel.Text = "##Section";
            //
            // sectionComboBox
            // 
            sectionComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            sectionComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Sofffto;
            sectionComboBox.Location = new System.Drawing.Point(97, 30);
            sectionComboBox.Name = "sectionComboBox";
            sectionComboBox.Size = new System.Drawing.Size(394, 21);
            sectionComboBox.TabIndex = 3;
            sectionComboBox.SelectedIndexChanged += sectionComboBox_SelectedIndexChanged;
            // 
            // MultiSourceCodeControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(sectionComboBox);
            Controls.Add(sectionLabel);
            Controls.Add(bodyCodeEditor);
            Controls.Add(languageComboBox);
            Controls.Add(languageLabel);
            Name = "MultiSourceCodeControl";
            Size = new System.Drawing.Size(494, 391);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GarreTix.Controls.ThemedControls.ThemedComboBox languageComboBox;
        private System.Windows.Forms.Label languageLabel;
        private GarreTix.Controls.CodeEditorControl.CodeEditor bodyCodeEditor;
        private System.Windows.Forms.Label sectionLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox sectionComboBox;
    }
}
