using System.ComponentModel;

namespace ElleRen.Dialogs.Properties.Fields;
partial class AttributeEditorForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.elementPropertyPage = new ElleRen.Dialogs.Properties.ModelPart.ElementPropertyPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chooseStereotypesButton = new System.Windows.Forms.Button();
            this.stereotypeComboBox = new ElleRen.Dialogs.Properties.StereotypeComboBox();
            this.stereotypesLabel = new System.Windows.Forms.Label();
            this.hyperLinkTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.hyperlinkUrlLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.customIDTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.customIDLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.documentationTabPage = new System.Windows.Forms.TabPage();
            this.multiDocumentationControl = new ElleRen.Controls.Documentation.MultiDocumentationControl();
            this.taggedValuesTabPage = new System.Windows.Forms.TabPage();
            this.taggedValuesControl = new ElleRen.Dialogs.Properties.TaggedValuesControl();
            this.sourceCodeTabPage = new System.Windows.Forms.TabPage();
            this.propertySourceCodeControl = new ElleRen.Dialogs.Properties.MultiSourceCodeControl();
            this.styleTabPage = new System.Windows.Forms.TabPage();
            this.stylePicker = new ElleRen.Dialogs.Styles.StylePicker();
            this.associatedDiagramsTabPage = new System.Windows.Forms.TabPage();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.mainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.documentationTabPage.SuspendLayout();
            this.taggedValuesTabPage.SuspendLayout();
            this.sourceCodeTabPage.SuspendLayout();
            this.styleTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mainTabControl.Controls.Add(this.generalTabPage);
            this.mainTabControl.Controls.Add(this.documentationTabPage);
            this.mainTabControl.Controls.Add(this.taggedValuesTabPage);
            this.mainTabControl.Controls.Add(this.sourceCodeTabPage);
            this.mainTabControl.Controls.Add(this.styleTabPage);
            this.mainTabControl.Controls.Add(this.associatedDiagramsTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(12, 12);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(533, 428);
            this.mainTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.Controls.Add(this.elementPropertyPage);
            this.generalTabPage.Controls.Add(this.panel1);
            this.generalTabPage.Location = new System.Drawing.Point(4, 24);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Size = new System.Drawing.Size(525, 400);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // elementPropertyPage
            // 
            this.elementPropertyPage.AutoHeight = true;
            this.elementPropertyPage.AutoScroll = true;
            this.elementPropertyPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.elementPropertyPage.FieldHeight = 24;
            this.elementPropertyPage.IncludeFieldsWithCustomEditor = false;
            this.elementPropertyPage.LevelOffset = 20;
            this.elementPropertyPage.Location = new System.Drawing.Point(0, 129);
            this.elementPropertyPage.MinimumLabelWidth = 200;
            this.elementPropertyPage.ModelElement = null;
            this.elementPropertyPage.Name = "elementPropertyPage";
            this.elementPropertyPage.RowOffset = 6;
            this.elementPropertyPage.Size = new System.Drawing.Size(525, 2);
            this.elementPropertyPage.SuppressLayoutUpdate = true;
            this.elementPropertyPage.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chooseStereotypesButton);
            this.panel1.Controls.Add(this.stereotypeComboBox);
            this.panel1.Controls.Add(this.stereotypesLabel);
            this.panel1.Controls.Add(this.hyperLinkTextBox);
            this.panel1.Controls.Add(this.hyperlinkUrlLabel);
            this.panel1.Controls.Add(this.browseButton);
            this.panel1.Controls.Add(this.customIDTextBox);
            this.panel1.Controls.Add(this.customIDLabel);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.nameLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(525, 129);
            this.panel1.TabIndex = 11;
            // 
            // chooseStereotypesButton
            // 
            this.chooseStereotypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseStereotypesButton.Location = new System.Drawing.Point(493, 99);
            this.chooseStereotypesButton.Name = "chooseStereotypesButton";
            this.chooseStereotypesButton.Size = new System.Drawing.Size(25, 24);
            this.chooseStereotypesButton.TabIndex = 9;
            this.chooseStereotypesButton.Text = "...";
            this.chooseStereotypesButton.UseVisualStyleBackColor = true;
            this.chooseStereotypesButton.Click += new System.EventHandler(this.ChooseStereotypesButton_Click);
            // 
            // stereotypeComboBox
            // 
            this.stereotypeComboBox.AllowCustomValues = true;
            this.stereotypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stereotypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.stereotypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.stereotypeComboBox.EditedItem = null;
            this.stereotypeComboBox.ItemOffset = 3;
            this.stereotypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.stereotypeComboBox.Location = new System.Drawing.Point(106, 99);
            this.stereotypeComboBox.Name = "stereotypeComboBox";
            this.stereotypeComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.stereotypeComboBox.ShowBorder = true;
            this.stereotypeComboBox.Size = new System.Drawing.Size(381, 24);
            this.stereotypeComboBox.TabIndex = 8;
            this.stereotypeComboBox.UseDefaultTheme = true;
            this.stereotypeComboBox.SelectedItemsChanged += new System.EventHandler(this.StereotypeComboBox_SelectedItemsChanged);
            // 
            // stereotypesLabel
            // 
            this.stereotypesLabel.AutoSize = true;
            this.stereotypesLabel.Location = new System.Drawing.Point(7, 105);
            this.stereotypesLabel.Name = "stereotypesLabel";
            this.stereotypesLabel.Size = new System.Drawing.Size(82, 15);
            this.stereotypesLabel.TabIndex = 7;
            this.stereotypesLabel.Text = "##Stereotypes";
            // 
            // hyperLinkTextBox
            // 
            this.hyperLinkTextBox.AcceptsReturn = false;
            this.hyperLinkTextBox.AcceptsTab = false;
            this.hyperLinkTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hyperLinkTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.hyperLinkTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.hyperLinkTextBox.AutoHeight = false;
            this.hyperLinkTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.hyperLinkTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.hyperLinkTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.hyperLinkTextBox.Location = new System.Drawing.Point(106, 67);
            this.hyperLinkTextBox.MaxLength = 32767;
            this.hyperLinkTextBox.Modified = false;
            this.hyperLinkTextBox.Multiline = false;
            this.hyperLinkTextBox.Name = "hyperLinkTextBox";
            this.hyperLinkTextBox.PasswordChar = '\0';
            this.hyperLinkTextBox.ReadOnly = false;
            this.hyperLinkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.hyperLinkTextBox.SelectedText = "";
            this.hyperLinkTextBox.SelectionLength = 0;
            this.hyperLinkTextBox.SelectionStart = 0;
            this.hyperLinkTextBox.ShowBorder = true;
            this.hyperLinkTextBox.Size = new System.Drawing.Size(381, 24);
            this.hyperLinkTextBox.TabIndex = 5;
            this.hyperLinkTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.hyperLinkTextBox.UseDefaultTheme = true;
            this.hyperLinkTextBox.UseSystemPasswordChar = false;
            this.hyperLinkTextBox.UseSystemTheme = true;
            this.hyperLinkTextBox.WaterMarkText = "";
            this.hyperLinkTextBox.WordWrap = true;
            this.hyperLinkTextBox.TextChanged += new System.EventHandler(this.HyperLinkTextBox_TextChanged);
            // 
            // hyperlinkUrlLabel
            // 
            this.hyperlinkUrlLabel.AutoSize = true;
            this.hyperlinkUrlLabel.Location = new System.Drawing.Point(7, 73);
            this.hyperlinkUrlLabel.Name = "hyperlinkUrlLabel";
            this.hyperlinkUrlLabel.Size = new System.Drawing.Size(42, 15);
            this.hyperlinkUrlLabel.TabIndex = 4;
            this.hyperlinkUrlLabel.Text = "##URL";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Location = new System.Drawing.Point(493, 67);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(25, 24);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // customIDTextBox
            // 
            this.customIDTextBox.AcceptsReturn = false;
            this.customIDTextBox.AcceptsTab = false;
            this.customIDTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customIDTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.customIDTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.customIDTextBox.AutoHeight = false;
            this.customIDTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.customIDTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.customIDTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.customIDTextBox.Location = new System.Drawing.Point(106, 37);
            this.customIDTextBox.MaxLength = 32767;
            this.customIDTextBox.Modified = false;
            this.customIDTextBox.Multiline = false;
            this.customIDTextBox.Name = "customIDTextBox";
            this.customIDTextBox.PasswordChar = '\0';
            this.customIDTextBox.ReadOnly = false;
            this.customIDTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.customIDTextBox.SelectedText = "";
            this.customIDTextBox.SelectionLength = 0;
            this.customIDTextBox.SelectionStart = 0;
            this.customIDTextBox.ShowBorder = true;
            this.customIDTextBox.Size = new System.Drawing.Size(412, 24);
            this.customIDTextBox.TabIndex = 3;
            this.customIDTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.customIDTextBox.UseDefaultTheme = true;
            this.customIDTextBox.UseSystemPasswordChar = false;
            this.customIDTextBox.UseSystemTheme = true;
            this.customIDTextBox.WaterMarkText = "";
            this.customIDTextBox.WordWrap = true;
            this.customIDTextBox.TextChanged += new System.EventHandler(this.CustomIDTextBox_TextChanged);
            // 
            // customIDLabel
            // 
            this.customIDLabel.AutoSize = true;
            this.customIDLabel.Location = new System.Drawing.Point(7, 43);
            this.customIDLabel.Name = "customIDLabel";
            this.customIDLabel.Size = new System.Drawing.Size(32, 15);
            this.customIDLabel.TabIndex = 2;
            this.customIDLabel.Text = "##ID";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
            this.nameTextBox.AutoHeight = false;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Location = new System.Drawing.Point(106, 7);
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
            this.nameTextBox.Size = new System.Drawing.Size(412, 24);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            this.nameTextBox.Paint += new System.Windows.Forms.PaintEventHandler(this.NameTextBox_Paint);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nameLabel.Location = new System.Drawing.Point(7, 13);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(55, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##Name";
            // 
            // documentationTabPage
            // 
            this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
            this.documentationTabPage.Location = new System.Drawing.Point(4, 24);
            this.documentationTabPage.Name = "documentationTabPage";
            this.documentationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.documentationTabPage.Size = new System.Drawing.Size(525, 400);
            this.documentationTabPage.TabIndex = 1;
            this.documentationTabPage.Text = "##Documentation";
            this.documentationTabPage.UseVisualStyleBackColor = true;
            // 
            // multiDocumentationControl
            // 
            this.multiDocumentationControl.ActiveElement = null;
            this.multiDocumentationControl.AIRequest = null;
            this.multiDocumentationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiDocumentationControl.Location = new System.Drawing.Point(3, 3);
            this.multiDocumentationControl.Name = "multiDocumentationControl";
            this.multiDocumentationControl.Project = null;
            this.multiDocumentationControl.ShowAIButton = false;
            this.multiDocumentationControl.Size = new System.Drawing.Size(519, 394);
            this.multiDocumentationControl.TabIndex = 0;
            this.multiDocumentationControl.FormattedTextChanged += new ElleRen.Controls.FormattedTextEditor.FormattedTextChangedEventHandler(this.DocumentationControl_FormattedTextChanged);
            // 
            // taggedValuesTabPage
            // 
            this.taggedValuesTabPage.Controls.Add(this.taggedValuesControl);
            this.taggedValuesTabPage.Location = new System.Drawing.Point(4, 24);
            this.taggedValuesTabPage.Name = "taggedValuesTabPage";
            this.taggedValuesTabPage.Size = new System.Drawing.Size(525, 400);
            this.taggedValuesTabPage.TabIndex = 4;
            this.taggedValuesTabPage.Text = "##TaggedValues";
            this.taggedValuesTabPage.UseVisualStyleBackColor = true;
            // 
            // taggedValuesControl
            // 
            this.taggedValuesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taggedValuesControl.Location = new System.Drawing.Point(0, 0);
            this.taggedValuesControl.Name = "taggedValuesControl";
            this.taggedValuesControl.Project = null;
            this.taggedValuesControl.Size = new System.Drawing.Size(525, 400);
            this.taggedValuesControl.TabIndex = 0;
            this.taggedValuesControl.TaggedValuesChanged += new System.EventHandler(this.TaggedValuesControl_TaggedValuesChanged);
            // 
            // sourceCodeTabPage
            // 
            this.sourceCodeTabPage.Controls.Add(this.propertySourceCodeControl);
            this.sourceCodeTabPage.Location = new System.Drawing.Point(4, 24);
            this.sourceCodeTabPage.Name = "sourceCodeTabPage";
            this.sourceCodeTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.sourceCodeTabPage.Size = new System.Drawing.Size(525, 400);
            this.sourceCodeTabPage.TabIndex = 6;
            this.sourceCodeTabPage.Text = "##SourceCode";
            this.sourceCodeTabPage.UseVisualStyleBackColor = true;
            // 
            // propertySourceCodeControl
            // 
            this.propertySourceCodeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertySourceCodeControl.Location = new System.Drawing.Point(4, 4);
            this.propertySourceCodeControl.Name = "propertySourceCodeControl";
            this.propertySourceCodeControl.Size = new System.Drawing.Size(517, 392);
            this.propertySourceCodeControl.TabIndex = 0;
            // 
            // styleTabPage
            // 
            this.styleTabPage.Controls.Add(this.stylePicker);
            this.styleTabPage.Location = new System.Drawing.Point(4, 24);
            this.styleTabPage.Name = "styleTabPage";
            this.styleTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.styleTabPage.Size = new System.Drawing.Size(192, 72);
            this.styleTabPage.TabIndex = 7;
            this.styleTabPage.Text = "##Style";
            this.styleTabPage.UseVisualStyleBackColor = true;
            // 
            // stylePicker
            // 
            this.stylePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stylePicker.Location = new System.Drawing.Point(3, 3);
            this.stylePicker.Name = "stylePicker";
            this.stylePicker.Size = new System.Drawing.Size(186, 66);
            this.stylePicker.TabIndex = 1;
            // 
            // associatedDiagramsTabPage
            // 
            this.associatedDiagramsTabPage.Location = new System.Drawing.Point(4, 24);
            this.associatedDiagramsTabPage.Name = "associatedDiagramsTabPage";
            this.associatedDiagramsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.associatedDiagramsTabPage.Size = new System.Drawing.Size(192, 72);
            this.associatedDiagramsTabPage.TabIndex = 8;
            this.associatedDiagramsTabPage.Text = "##AssociatedDiagrams";
            this.associatedDiagramsTabPage.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(470, 446);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(389, 446);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // AttributeEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(557, 481);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(495, 519);
            this.Name = "AttributeEditorForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attribute Editor";
            this.mainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.documentationTabPage.ResumeLayout(false);
            this.taggedValuesTabPage.ResumeLayout(false);
            this.sourceCodeTabPage.ResumeLayout(false);
            this.styleTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.TabControl mainTabControl;
    private System.Windows.Forms.TabPage generalTabPage;
    private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.TabPage documentationTabPage;
    private ElleRen.Controls.Documentation.MultiDocumentationControl multiDocumentationControl;
    private System.Windows.Forms.TabPage taggedValuesTabPage;
    private ElleRen.Dialogs.Properties.TaggedValuesControl taggedValuesControl;
    private GarreTix.Controls.ThemedControls.ThemedTextBox customIDTextBox;
    private System.Windows.Forms.Label customIDLabel;
    private System.Windows.Forms.TabPage sourceCodeTabPage;
    private ElleRen.Dialogs.Properties.MultiSourceCodeControl propertySourceCodeControl;
    private System.Windows.Forms.TabPage styleTabPage;
    private ElleRen.Dialogs.Styles.StylePicker stylePicker;
    private ElleRen.Dialogs.Properties.ModelPart.ElementPropertyPage elementPropertyPage;
    private System.Windows.Forms.Button chooseStereotypesButton;
    private ElleRen.Dialogs.Properties.StereotypeComboBox stereotypeComboBox;
    private System.Windows.Forms.Label stereotypesLabel;
    private GarreTix.Controls.ThemedControls.ThemedTextBox hyperLinkTextBox;
    private System.Windows.Forms.Label hyperlinkUrlLabel;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.TabPage associatedDiagramsTabPage;
    private System.Windows.Forms.Panel panel1;
}
