using System.Windows.Forms;

namespace ElleRen.Sidebars.Generation;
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
            this.generatedCodeEditor = new GarreTix.Controls.CodeEditorControl.CodeEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.templateComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.generateButton = new System.Windows.Forms.Button();
            this.optionsButton = new System.Windows.Forms.Button();
            this.languageComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.generateFromLabel = new System.Windows.Forms.Label();
            this.wholeDiagramRadioButton = new System.Windows.Forms.RadioButton();
            this.onlySelectedRadioButton = new System.Windows.Forms.RadioButton();
            this.templateLabel = new System.Windows.Forms.Label();
            this.languageLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // generatedCodeEditor
            // 
            this.generatedCodeEditor.BackColor = System.Drawing.SystemColors.Window;
            this.generatedCodeEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.generatedCodeEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.generatedCodeEditor.DisplayLineNumbers = false;
            this.generatedCodeEditor.DistinguishEvenLines = false;
            this.generatedCodeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generatedCodeEditor.EmptyContentPlaceholderText = null;
            this.generatedCodeEditor.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.generatedCodeEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.generatedCodeEditor.IsReadOnly = false;
            this.generatedCodeEditor.LineNumberColumnSize = 6;
            this.generatedCodeEditor.Location = new System.Drawing.Point(0, 104);
            this.generatedCodeEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.generatedCodeEditor.Name = "generatedCodeEditor";
            this.generatedCodeEditor.PreserveOffset = false;
            this.generatedCodeEditor.SearchMatchCase = false;
            this.generatedCodeEditor.SearchMatchWholeWord = false;
            this.generatedCodeEditor.Size = new System.Drawing.Size(416, 127);
            this.generatedCodeEditor.SpacesPerTab = 4;
            this.generatedCodeEditor.TabIndex = 9;
            this.generatedCodeEditor.WasChanged = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.templateLabel);
            this.panel1.Controls.Add(this.languageLabel);
            this.panel1.Controls.Add(this.templateComboBox);
            this.panel1.Controls.Add(this.generateButton);
            this.panel1.Controls.Add(this.optionsButton);
            this.panel1.Controls.Add(this.languageComboBox);
            this.panel1.Controls.Add(this.generateFromLabel);
            this.panel1.Controls.Add(this.wholeDiagramRadioButton);
            this.panel1.Controls.Add(this.onlySelectedRadioButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(200, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 104);
            this.panel1.TabIndex = 10;
            // 
            // templateComboBox
            // 
            this.templateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.templateComboBox.AutoCompleteFromDropDown = false;
            this.templateComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.templateComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.templateComboBox.AutoHeight = true;
            this.templateComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.templateComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.templateComboBox.ButtonSize = 20;
            this.templateComboBox.CustomItemDrawing = false;
            this.templateComboBox.DataSource = null;
            this.templateComboBox.DisplayMember = null;
            this.templateComboBox.DropDownHeight = 0;
            this.templateComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Simple;
            this.templateComboBox.DropDownWidth = 0;
            this.templateComboBox.ItemCreationFunc = null;
            this.templateComboBox.ItemHeight = null;
            this.templateComboBox.ItemOffset = 3;
            this.templateComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.templateComboBox.Localizer = null;
            this.templateComboBox.Location = new System.Drawing.Point(95, 31);
            this.templateComboBox.MaxDropDownItems = 10;
            this.templateComboBox.MaxLength = 32767;
            this.templateComboBox.Name = "templateComboBox";
            this.templateComboBox.SelectedIndex = -1;
            this.templateComboBox.SelectedItem = null;
            this.templateComboBox.SelectedListItem = null;
            this.templateComboBox.SelectedValue = null;
            this.templateComboBox.SelectionLength = 0;
            this.templateComboBox.SelectionStart = 0;
            this.templateComboBox.ShowBorder = true;
            this.templateComboBox.Size = new System.Drawing.Size(212, 24);
            this.templateComboBox.TabIndex = 6;
            this.templateComboBox.UseDefaultTheme = true;
            this.templateComboBox.UseSystemTheme = true;
            this.templateComboBox.ValueMember = null;
            this.templateComboBox.Load += new System.EventHandler(this.TemplateComboBox_Load);
            // 
            // generateButton
            // 
            this.generateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.generateButton.Location = new System.Drawing.Point(313, 60);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(100, 38);
            this.generateButton.TabIndex = 5;
            this.generateButton.Text = "Generate";
            this.generateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // optionsButton
            // 
            this.optionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsButton.Location = new System.Drawing.Point(313, 31);
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new System.Drawing.Size(100, 24);
            this.optionsButton.TabIndex = 4;
            this.optionsButton.Text = "Options";
            this.optionsButton.UseVisualStyleBackColor = true;
            this.optionsButton.Click += new System.EventHandler(this.OptionsButton_Click);
            // 
            // languageComboBox
            // 
            this.languageComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.languageComboBox.AutoCompleteFromDropDown = false;
            this.languageComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.languageComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.languageComboBox.AutoHeight = true;
            this.languageComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.languageComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.languageComboBox.ButtonSize = 20;
            this.languageComboBox.CustomItemDrawing = false;
            this.languageComboBox.DataSource = null;
            this.languageComboBox.DisplayMember = null;
            this.languageComboBox.DropDownHeight = 0;
            this.languageComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Simple;
            this.languageComboBox.DropDownWidth = 0;
            this.languageComboBox.ItemCreationFunc = null;
            this.languageComboBox.ItemHeight = null;
            this.languageComboBox.ItemOffset = 3;
            this.languageComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.languageComboBox.Localizer = null;
            this.languageComboBox.Location = new System.Drawing.Point(95, 5);
            this.languageComboBox.MaxDropDownItems = 10;
            this.languageComboBox.MaxLength = 32767;
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.SelectedIndex = -1;
            this.languageComboBox.SelectedItem = null;
            this.languageComboBox.SelectedListItem = null;
            this.languageComboBox.SelectedValue = null;
            this.languageComboBox.SelectionLength = 0;
            this.languageComboBox.SelectionStart = 0;
            this.languageComboBox.ShowBorder = true;
            this.languageComboBox.Size = new System.Drawing.Size(212, 24);
            this.languageComboBox.TabIndex = 3;
            this.languageComboBox.UseDefaultTheme = true;
            this.languageComboBox.UseSystemTheme = true;
            this.languageComboBox.ValueMember = null;
            this.languageComboBox.SelectedItemChanged += new System.EventHandler(this.LanguageComboBox_SelectedItemChanged);
            // 
            // generateFromLabel
            // 
            this.generateFromLabel.AutoSize = true;
            this.generateFromLabel.Location = new System.Drawing.Point(3, 60);
            this.generateFromLabel.Name = "generateFromLabel";
            this.generateFromLabel.Size = new System.Drawing.Size(86, 15);
            this.generateFromLabel.TabIndex = 2;
            this.generateFromLabel.Text = "Generate from:";
            // 
            // wholeDiagramRadioButton
            // 
            this.wholeDiagramRadioButton.AutoSize = true;
            this.wholeDiagramRadioButton.Checked = true;
            this.wholeDiagramRadioButton.Location = new System.Drawing.Point(95, 58);
            this.wholeDiagramRadioButton.Name = "wholeDiagramRadioButton";
            this.wholeDiagramRadioButton.Size = new System.Drawing.Size(107, 19);
            this.wholeDiagramRadioButton.TabIndex = 0;
            this.wholeDiagramRadioButton.TabStop = true;
            this.wholeDiagramRadioButton.Text = "Whole Diagram";
            this.wholeDiagramRadioButton.UseVisualStyleBackColor = true;
            // 
            // onlySelectedRadioButton
            // 
            this.onlySelectedRadioButton.AutoSize = true;
            this.onlySelectedRadioButton.Location = new System.Drawing.Point(95, 81);
            this.onlySelectedRadioButton.Name = "onlySelectedRadioButton";
            this.onlySelectedRadioButton.Size = new System.Drawing.Size(120, 19);
            this.onlySelectedRadioButton.TabIndex = 1;
            this.onlySelectedRadioButton.Text = "Selected Elements";
            this.onlySelectedRadioButton.UseVisualStyleBackColor = true;
            // 
            // templateLabel
            // 
            this.templateLabel.AutoSize = true;
            this.templateLabel.Location = new System.Drawing.Point(3, 36);
            this.templateLabel.Name = "templateLabel";
            this.templateLabel.Size = new System.Drawing.Size(58, 15);
            this.templateLabel.TabIndex = 8;
            this.templateLabel.Text = "Template:";
            // 
            // languageLabel
            // 
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new System.Drawing.Point(3, 10);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(62, 15);
            this.languageLabel.TabIndex = 7;
            this.languageLabel.Text = "Language:";
            // 
            // GenerationSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.generatedCodeEditor);
            this.Controls.Add(this.panel1);
            this.Name = "GenerationSidebar";
            this.Size = new System.Drawing.Size(416, 231);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private GarreTix.Controls.CodeEditorControl.CodeEditor generatedCodeEditor;
    private Panel panel1;
    private Label templateLabel;
    private Label languageLabel;
    private GarreTix.Controls.ThemedControls.ThemedComboBox templateComboBox;
    private Button generateButton;
    private Button optionsButton;
    private GarreTix.Controls.ThemedControls.ThemedComboBox languageComboBox;
    private Label generateFromLabel;
    private RadioButton wholeDiagramRadioButton;
    private RadioButton onlySelectedRadioButton;
}
