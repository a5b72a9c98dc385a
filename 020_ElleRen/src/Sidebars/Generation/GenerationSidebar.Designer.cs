namespace ElleRen.Sidebars.Generation
{
  partial class GenerationSidebar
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
    private void InitializeComponent()
    {
      this.generaionCodeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
      this.generationSettingsGroupBox = new System.Windows.Forms.GroupBox();
      this.onlySelectedRadioButton = new System.Windows.Forms.RadioButton();
      this.wholeDiagramRadioButton = new System.Windows.Forms.RadioButton();
      this.generationLanguageToolStrip = new System.Windows.Forms.ToolStrip();
      this.languageToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.templateToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.generateButton = new System.Windows.Forms.ToolStripButton();
      this.generationSettingsGroupBox.SuspendLayout();
      this.generationLanguageToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // generaionCodeEditor
      // 
      this.generaionCodeEditor.BackColor = System.Drawing.SystemColors.Window;
      this.generaionCodeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.generaionCodeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.generaionCodeEditor.DisplayLineNumbers = false;
      this.generaionCodeEditor.DistinguishEvenLines = false;
      this.generaionCodeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.generaionCodeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.generaionCodeEditor.LineNumberColumnSize = 6;
      this.generaionCodeEditor.Location = new System.Drawing.Point(0, 69);
      this.generaionCodeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.generaionCodeEditor.Name = "generaionCodeEditor";
      this.generaionCodeEditor.Size = new System.Drawing.Size(416, 71);
      this.generaionCodeEditor.TabIndex = 9;
      this.generaionCodeEditor.WasChanged = false;
      // 
      // generationSettingsGroupBox
      // 
      this.generationSettingsGroupBox.Controls.Add(this.onlySelectedRadioButton);
      this.generationSettingsGroupBox.Controls.Add(this.wholeDiagramRadioButton);
      this.generationSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.generationSettingsGroupBox.Location = new System.Drawing.Point(0, 23);
      this.generationSettingsGroupBox.Name = "generationSettingsGroupBox";
      this.generationSettingsGroupBox.Size = new System.Drawing.Size(416, 46);
      this.generationSettingsGroupBox.TabIndex = 7;
      this.generationSettingsGroupBox.TabStop = false;
      this.generationSettingsGroupBox.Text = "Generate From";
      // 
      // onlySelectedRadioButton
      // 
      this.onlySelectedRadioButton.AutoSize = true;
      this.onlySelectedRadioButton.Location = new System.Drawing.Point(110, 19);
      this.onlySelectedRadioButton.Name = "onlySelectedRadioButton";
      this.onlySelectedRadioButton.Size = new System.Drawing.Size(113, 17);
      this.onlySelectedRadioButton.TabIndex = 1;
      this.onlySelectedRadioButton.Text = "Selected Elements";
      this.onlySelectedRadioButton.UseVisualStyleBackColor = true;
      // 
      // wholeDiagramRadioButton
      // 
      this.wholeDiagramRadioButton.AutoSize = true;
      this.wholeDiagramRadioButton.Checked = true;
      this.wholeDiagramRadioButton.Location = new System.Drawing.Point(6, 19);
      this.wholeDiagramRadioButton.Name = "wholeDiagramRadioButton";
      this.wholeDiagramRadioButton.Size = new System.Drawing.Size(98, 17);
      this.wholeDiagramRadioButton.TabIndex = 0;
      this.wholeDiagramRadioButton.TabStop = true;
      this.wholeDiagramRadioButton.Text = "Whole Diagram";
      this.wholeDiagramRadioButton.UseVisualStyleBackColor = true;
      // 
      // generationLanguageToolStrip
      // 
      this.generationLanguageToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.generationLanguageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripComboBox,
            this.templateToolStripComboBox,
            this.generateButton});
      this.generationLanguageToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this.generationLanguageToolStrip.Location = new System.Drawing.Point(0, 0);
      this.generationLanguageToolStrip.Name = "generationLanguageToolStrip";
      this.generationLanguageToolStrip.Size = new System.Drawing.Size(416, 23);
      this.generationLanguageToolStrip.TabIndex = 8;
      // 
      // languageToolStripComboBox
      // 
      this.languageToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.languageToolStripComboBox.DropDownWidth = 150;
      this.languageToolStripComboBox.Name = "languageToolStripComboBox";
      this.languageToolStripComboBox.Size = new System.Drawing.Size(100, 23);
      this.languageToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.languageToolStripComboBox_SelectedIndexChanged);
      // 
      // templateToolStripComboBox
      // 
      this.templateToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.templateToolStripComboBox.DropDownWidth = 150;
      this.templateToolStripComboBox.Name = "templateToolStripComboBox";
      this.templateToolStripComboBox.Size = new System.Drawing.Size(150, 23);
      // 
      // generateButton
      // 
      this.generateButton.Image = global::ElleRen.Properties.Resources.Generation;
      this.generateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.generateButton.Name = "generateButton";
      this.generateButton.Size = new System.Drawing.Size(74, 20);
      this.generateButton.Text = "Generate";
      this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
      // 
      // GenerationSidebar
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.generaionCodeEditor);
      this.Controls.Add(this.generationSettingsGroupBox);
      this.Controls.Add(this.generationLanguageToolStrip);
      this.Name = "GenerationSidebar";
      this.Size = new System.Drawing.Size(416, 140);
      this.generationSettingsGroupBox.ResumeLayout(false);
      this.generationSettingsGroupBox.PerformLayout();
      this.generationLanguageToolStrip.ResumeLayout(false);
      this.generationLanguageToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private GarreTix.Controls.CodeEditorControl.CodeEditor generaionCodeEditor;
    private System.Windows.Forms.GroupBox generationSettingsGroupBox;
    private System.Windows.Forms.RadioButton onlySelectedRadioButton;
    private System.Windows.Forms.RadioButton wholeDiagramRadioButton;
    private System.Windows.Forms.ToolStrip generationLanguageToolStrip;
    private System.Windows.Forms.ToolStripComboBox languageToolStripComboBox;
    private System.Windows.Forms.ToolStripComboBox templateToolStripComboBox;
    private System.Windows.Forms.ToolStripButton generateButton;
  }
}
