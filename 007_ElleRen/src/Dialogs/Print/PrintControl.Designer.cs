namespace ElleRen.Dialogs.Print
{
  partial class PrintControl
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.printPreviewControl = new ElleRen.Controls.PrintPreview.PrintPreviewControl();
            this.sideTabControl = new System.Windows.Forms.TabControl();
            this.diagramsTabPage = new System.Windows.Forms.TabPage();
            this.diagramPicker = new ElleRen.Controls.DiagramPicker.DiagramPicker();
            this.settingsTabPage = new System.Windows.Forms.TabPage();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.printerGroupBox = new System.Windows.Forms.GroupBox();
            this.printerLabel = new System.Windows.Forms.Label();
            this.printersComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.printerInfoLabel = new System.Windows.Forms.Label();
            this.propertiesButton = new System.Windows.Forms.Button();
            this.paperFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.formatLabel = new System.Windows.Forms.Label();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.paperFormatComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.orientationLabel = new System.Windows.Forms.Label();
            this.portraitRadioButton = new System.Windows.Forms.RadioButton();
            this.landscapeRadioButton = new System.Windows.Forms.RadioButton();
            this.widthUnitLabel = new System.Windows.Forms.Label();
            this.heightUnitLabel = new System.Windows.Forms.Label();
            this.marginsGroupBox = new System.Windows.Forms.GroupBox();
            this.leftMarginLabel = new System.Windows.Forms.Label();
            this.rightMarginLabel = new System.Windows.Forms.Label();
            this.topMarginLabel = new System.Windows.Forms.Label();
            this.bottomMarginLabel = new System.Windows.Forms.Label();
            this.leftMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.rightMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.topMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.bottomMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.leftMarginUnitLabel = new System.Windows.Forms.Label();
            this.rightMarginUnitLabel = new System.Windows.Forms.Label();
            this.topMarginUnitLabel = new System.Windows.Forms.Label();
            this.bottomMarginUnitLabel = new System.Windows.Forms.Label();
            this.pagesGroupBox = new System.Windows.Forms.GroupBox();
            this.horizontalLabel = new System.Windows.Forms.Label();
            this.multiplePagesRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalLabel = new System.Windows.Forms.Label();
            this.singlePageRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalPagesNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.verticalPagesNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.autoPagesRadioButton = new System.Windows.Forms.RadioButton();
            this.rangeGroupBox = new System.Windows.Forms.GroupBox();
            this.printAllRadioButton = new System.Windows.Forms.RadioButton();
            this.printOnlySelectionRadioButton = new System.Windows.Forms.RadioButton();
            this.includeEmptyPagesCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.sideTabControl.SuspendLayout();
            this.diagramsTabPage.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            this.panel.SuspendLayout();
            this.printerGroupBox.SuspendLayout();
            this.paperFormatGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            this.marginsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).BeginInit();
            this.pagesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalPagesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalPagesNumericUpDown)).BeginInit();
            this.rangeGroupBox.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.printPreviewControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.sideTabControl);
            this.splitContainer.Size = new System.Drawing.Size(716, 640);
            this.splitContainer.SplitterDistance = 343;
            this.splitContainer.TabIndex = 1;
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl.Location = new System.Drawing.Point(0, 0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.PreviewIsNotUpToDate = false;
            this.printPreviewControl.Size = new System.Drawing.Size(343, 640);
            this.printPreviewControl.TabIndex = 0;
            this.printPreviewControl.PrintCompleted += new System.EventHandler(this.PrintPreviewControl_PrintCompleted);
            // 
            // sideTabControl
            // 
            this.sideTabControl.Controls.Add(this.diagramsTabPage);
            this.sideTabControl.Controls.Add(this.settingsTabPage);
            this.sideTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideTabControl.Location = new System.Drawing.Point(0, 0);
            this.sideTabControl.Name = "sideTabControl";
            this.sideTabControl.SelectedIndex = 0;
            this.sideTabControl.Size = new System.Drawing.Size(369, 640);
            this.sideTabControl.TabIndex = 0;
            // 
            // diagramsTabPage
            // 
            this.diagramsTabPage.Controls.Add(this.diagramPicker);
            this.diagramsTabPage.Location = new System.Drawing.Point(4, 24);
            this.diagramsTabPage.Name = "diagramsTabPage";
            this.diagramsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.diagramsTabPage.Size = new System.Drawing.Size(361, 585);
            this.diagramsTabPage.TabIndex = 0;
            this.diagramsTabPage.Text = "##Diagrams";
            this.diagramsTabPage.UseVisualStyleBackColor = true;
            // 
            // diagramPicker
            // 
            this.diagramPicker.AllowMultiSelection = true;
            this.diagramPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramPicker.Location = new System.Drawing.Point(3, 3);
            this.diagramPicker.Name = "diagramPicker";
            this.diagramPicker.ShowSelectionButtons = false;
            this.diagramPicker.Size = new System.Drawing.Size(355, 579);
            this.diagramPicker.TabIndex = 0;
            this.diagramPicker.SelectedDiagramsChanged += new ElleRen.Controls.DiagramPicker.DiagramPicker.SelectedDiagramsChangedEventHandler(this.DiagramPicker_SelectedDiagramsChanged);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.settingsPanel);
            this.settingsTabPage.Location = new System.Drawing.Point(4, 24);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTabPage.Size = new System.Drawing.Size(361, 612);
            this.settingsTabPage.TabIndex = 1;
            this.settingsTabPage.Text = "##Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 200;
            this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.rangeGroupBox);
            this.panel.Controls.Add(this.pagesGroupBox);
            this.panel.Controls.Add(this.marginsGroupBox);
            this.panel.Controls.Add(this.paperFormatGroupBox);
            this.panel.Controls.Add(this.printerGroupBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(6);
            this.panel.Size = new System.Drawing.Size(355, 558);
            this.panel.TabIndex = 4;
            this.panel.Text = "panel";
            // 
            // printerGroupBox
            // 
            this.printerGroupBox.Controls.Add(this.propertiesButton);
            this.printerGroupBox.Controls.Add(this.printerInfoLabel);
            this.printerGroupBox.Controls.Add(this.printersComboBox);
            this.printerGroupBox.Controls.Add(this.printerLabel);
            this.printerGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.printerGroupBox.Location = new System.Drawing.Point(6, 6);
            this.printerGroupBox.Name = "printerGroupBox";
            this.printerGroupBox.Size = new System.Drawing.Size(343, 77);
            this.printerGroupBox.TabIndex = 0;
            this.printerGroupBox.TabStop = false;
            this.printerGroupBox.Text = "##PrinterGroup";
            // 
            // printerLabel
            // 
            this.printerLabel.AutoSize = true;
            this.printerLabel.Location = new System.Drawing.Point(6, 22);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new System.Drawing.Size(56, 15);
            this.printerLabel.TabIndex = 0;
            this.printerLabel.Text = "##Printer";
            // 
            // printersComboBox
            // 
            this.printersComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.printersComboBox.AutoCompleteFromDropDown = false;
            this.printersComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.printersComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.printersComboBox.AutoHeight = true;
            this.printersComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.printersComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.printersComboBox.ButtonSize = 20;
            this.printersComboBox.CustomItemDrawing = false;
            this.printersComboBox.DataSource = null;
            this.printersComboBox.DisplayMember = null;
            this.printersComboBox.DropDownHeight = 0;
            this.printersComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.printersComboBox.DropDownWidth = 0;
            this.printersComboBox.ItemCreationFunc = null;
            this.printersComboBox.ItemHeight = null;
            this.printersComboBox.ItemOffset = 3;
            this.printersComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.printersComboBox.Localizer = null;
            this.printersComboBox.Location = new System.Drawing.Point(84, 19);
            this.printersComboBox.MaxDropDownItems = 10;
            this.printersComboBox.MaxLength = 32767;
            this.printersComboBox.Name = "printersComboBox";
            this.printersComboBox.SelectedIndex = -1;
            this.printersComboBox.SelectedItem = null;
            this.printersComboBox.SelectedListItem = null;
            this.printersComboBox.SelectedValue = null;
            this.printersComboBox.SelectionLength = 0;
            this.printersComboBox.SelectionStart = 0;
            this.printersComboBox.ShowBorder = true;
            this.printersComboBox.Size = new System.Drawing.Size(253, 24);
            this.printersComboBox.TabIndex = 1;
            this.printersComboBox.UseDefaultTheme = true;
            this.printersComboBox.UseSystemTheme = true;
            this.printersComboBox.ValueMember = null;
            this.printersComboBox.SelectedIndexChanged += new System.EventHandler(this.PrintersComboBox_SelectedIndexChanged);
            // 
            // printerInfoLabel
            // 
            this.printerInfoLabel.AutoSize = true;
            this.printerInfoLabel.Location = new System.Drawing.Point(175, 51);
            this.printerInfoLabel.Name = "printerInfoLabel";
            this.printerInfoLabel.Size = new System.Drawing.Size(12, 15);
            this.printerInfoLabel.TabIndex = 3;
            this.printerInfoLabel.Text = "-";
            // 
            // propertiesButton
            // 
            this.propertiesButton.Location = new System.Drawing.Point(84, 46);
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Size = new System.Drawing.Size(85, 23);
            this.propertiesButton.TabIndex = 2;
            this.propertiesButton.Text = "##Properties";
            this.propertiesButton.UseVisualStyleBackColor = true;
            this.propertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
            // 
            // paperFormatGroupBox
            // 
            this.paperFormatGroupBox.Controls.Add(this.heightUnitLabel);
            this.paperFormatGroupBox.Controls.Add(this.widthUnitLabel);
            this.paperFormatGroupBox.Controls.Add(this.landscapeRadioButton);
            this.paperFormatGroupBox.Controls.Add(this.portraitRadioButton);
            this.paperFormatGroupBox.Controls.Add(this.orientationLabel);
            this.paperFormatGroupBox.Controls.Add(this.heightNumericUpDown);
            this.paperFormatGroupBox.Controls.Add(this.heightLabel);
            this.paperFormatGroupBox.Controls.Add(this.paperFormatComboBox);
            this.paperFormatGroupBox.Controls.Add(this.widthNumericUpDown);
            this.paperFormatGroupBox.Controls.Add(this.widthLabel);
            this.paperFormatGroupBox.Controls.Add(this.formatLabel);
            this.paperFormatGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.paperFormatGroupBox.Location = new System.Drawing.Point(6, 83);
            this.paperFormatGroupBox.Name = "paperFormatGroupBox";
            this.paperFormatGroupBox.Size = new System.Drawing.Size(343, 151);
            this.paperFormatGroupBox.TabIndex = 1;
            this.paperFormatGroupBox.TabStop = false;
            this.paperFormatGroupBox.Text = "##PaperFormat";
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(6, 25);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(59, 15);
            this.formatLabel.TabIndex = 0;
            this.formatLabel.Text = "##Format";
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(6, 50);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(53, 15);
            this.widthLabel.TabIndex = 2;
            this.widthLabel.Text = "##Width";
            // 
            // widthNumericUpDown
            // 
            this.widthNumericUpDown.AutoHeight = true;
            this.widthNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.widthNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.widthNumericUpDown.ButtonSize = 20;
            this.widthNumericUpDown.DecimalPlaces = 2;
            this.widthNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.widthNumericUpDown.Location = new System.Drawing.Point(84, 48);
            this.widthNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.widthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.ShowBorder = true;
            this.widthNumericUpDown.Size = new System.Drawing.Size(79, 22);
            this.widthNumericUpDown.TabIndex = 3;
            this.widthNumericUpDown.ThousandsSeparator = false;
            this.widthNumericUpDown.UseDefaultTheme = true;
            this.widthNumericUpDown.UseSystemTheme = true;
            this.widthNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.WidthNumericUpDown_ValueChanged);
            this.widthNumericUpDown.Validated += new System.EventHandler(this.WidthNumericUpDown_Validated);
            // 
            // paperFormatComboBox
            // 
            this.paperFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paperFormatComboBox.AutoCompleteFromDropDown = false;
            this.paperFormatComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.paperFormatComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.paperFormatComboBox.AutoHeight = true;
            this.paperFormatComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.paperFormatComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.paperFormatComboBox.ButtonSize = 20;
            this.paperFormatComboBox.CustomItemDrawing = false;
            this.paperFormatComboBox.DataSource = null;
            this.paperFormatComboBox.DisplayMember = null;
            this.paperFormatComboBox.DropDownHeight = 0;
            this.paperFormatComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            this.paperFormatComboBox.DropDownWidth = 0;
            this.paperFormatComboBox.ItemCreationFunc = null;
            this.paperFormatComboBox.ItemHeight = null;
            this.paperFormatComboBox.ItemOffset = 3;
            this.paperFormatComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.paperFormatComboBox.Localizer = null;
            this.paperFormatComboBox.Location = new System.Drawing.Point(84, 22);
            this.paperFormatComboBox.MaxDropDownItems = 10;
            this.paperFormatComboBox.MaxLength = 32767;
            this.paperFormatComboBox.Name = "paperFormatComboBox";
            this.paperFormatComboBox.SelectedIndex = -1;
            this.paperFormatComboBox.SelectedItem = null;
            this.paperFormatComboBox.SelectedListItem = null;
            this.paperFormatComboBox.SelectedValue = null;
            this.paperFormatComboBox.SelectionLength = 0;
            this.paperFormatComboBox.SelectionStart = 0;
            this.paperFormatComboBox.ShowBorder = true;
            this.paperFormatComboBox.Size = new System.Drawing.Size(253, 24);
            this.paperFormatComboBox.TabIndex = 1;
            this.paperFormatComboBox.UseDefaultTheme = true;
            this.paperFormatComboBox.UseSystemTheme = true;
            this.paperFormatComboBox.ValueMember = null;
            this.paperFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.PaperFormatComboBox_SelectedIndexChanged);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 76);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(57, 15);
            this.heightLabel.TabIndex = 4;
            this.heightLabel.Text = "##Height";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.AutoHeight = true;
            this.heightNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.heightNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.heightNumericUpDown.ButtonSize = 20;
            this.heightNumericUpDown.DecimalPlaces = 2;
            this.heightNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.heightNumericUpDown.Location = new System.Drawing.Point(84, 74);
            this.heightNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.heightNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.ShowBorder = true;
            this.heightNumericUpDown.Size = new System.Drawing.Size(79, 22);
            this.heightNumericUpDown.TabIndex = 5;
            this.heightNumericUpDown.ThousandsSeparator = false;
            this.heightNumericUpDown.UseDefaultTheme = true;
            this.heightNumericUpDown.UseSystemTheme = true;
            this.heightNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.HeightNumericUpDown_ValueChanged);
            this.heightNumericUpDown.Validated += new System.EventHandler(this.HeightNumericUpDown_Validated);
            // 
            // orientationLabel
            // 
            this.orientationLabel.AutoSize = true;
            this.orientationLabel.Location = new System.Drawing.Point(6, 102);
            this.orientationLabel.Name = "orientationLabel";
            this.orientationLabel.Size = new System.Drawing.Size(81, 15);
            this.orientationLabel.TabIndex = 6;
            this.orientationLabel.Text = "##Orientation";
            // 
            // portraitRadioButton
            // 
            this.portraitRadioButton.AutoSize = true;
            this.portraitRadioButton.Checked = true;
            this.portraitRadioButton.Location = new System.Drawing.Point(84, 100);
            this.portraitRadioButton.Name = "portraitRadioButton";
            this.portraitRadioButton.Size = new System.Drawing.Size(78, 19);
            this.portraitRadioButton.TabIndex = 7;
            this.portraitRadioButton.TabStop = true;
            this.portraitRadioButton.Text = "##Portrait";
            this.portraitRadioButton.UseVisualStyleBackColor = true;
            this.portraitRadioButton.CheckedChanged += new System.EventHandler(this.PortraitRadioButton_CheckedChanged);
            // 
            // landscapeRadioButton
            // 
            this.landscapeRadioButton.AutoSize = true;
            this.landscapeRadioButton.Location = new System.Drawing.Point(84, 123);
            this.landscapeRadioButton.Name = "landscapeRadioButton";
            this.landscapeRadioButton.Size = new System.Drawing.Size(95, 19);
            this.landscapeRadioButton.TabIndex = 8;
            this.landscapeRadioButton.TabStop = true;
            this.landscapeRadioButton.Text = "##Landscape";
            this.landscapeRadioButton.UseVisualStyleBackColor = true;
            this.landscapeRadioButton.CheckedChanged += new System.EventHandler(this.LandscapeRadioButton_CheckedChanged);
            // 
            // widthUnitLabel
            // 
            this.widthUnitLabel.AutoSize = true;
            this.widthUnitLabel.Location = new System.Drawing.Point(170, 50);
            this.widthUnitLabel.Name = "widthUnitLabel";
            this.widthUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.widthUnitLabel.TabIndex = 9;
            this.widthUnitLabel.Text = "mm";
            // 
            // heightUnitLabel
            // 
            this.heightUnitLabel.AutoSize = true;
            this.heightUnitLabel.Location = new System.Drawing.Point(170, 76);
            this.heightUnitLabel.Name = "heightUnitLabel";
            this.heightUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.heightUnitLabel.TabIndex = 10;
            this.heightUnitLabel.Text = "mm";
            // 
            // marginsGroupBox
            // 
            this.marginsGroupBox.Controls.Add(this.bottomMarginUnitLabel);
            this.marginsGroupBox.Controls.Add(this.topMarginUnitLabel);
            this.marginsGroupBox.Controls.Add(this.rightMarginUnitLabel);
            this.marginsGroupBox.Controls.Add(this.leftMarginUnitLabel);
            this.marginsGroupBox.Controls.Add(this.bottomMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.topMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.rightMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.leftMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.bottomMarginLabel);
            this.marginsGroupBox.Controls.Add(this.topMarginLabel);
            this.marginsGroupBox.Controls.Add(this.rightMarginLabel);
            this.marginsGroupBox.Controls.Add(this.leftMarginLabel);
            this.marginsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.marginsGroupBox.Location = new System.Drawing.Point(6, 234);
            this.marginsGroupBox.Name = "marginsGroupBox";
            this.marginsGroupBox.Size = new System.Drawing.Size(343, 75);
            this.marginsGroupBox.TabIndex = 2;
            this.marginsGroupBox.TabStop = false;
            this.marginsGroupBox.Text = "##Margins";
            this.marginsGroupBox.Enter += new System.EventHandler(this.MarginsGroupBox_Enter);
            // 
            // leftMarginLabel
            // 
            this.leftMarginLabel.AutoSize = true;
            this.leftMarginLabel.Location = new System.Drawing.Point(6, 22);
            this.leftMarginLabel.Name = "leftMarginLabel";
            this.leftMarginLabel.Size = new System.Drawing.Size(79, 15);
            this.leftMarginLabel.TabIndex = 0;
            this.leftMarginLabel.Text = "##LeftMargin";
            // 
            // rightMarginLabel
            // 
            this.rightMarginLabel.AutoSize = true;
            this.rightMarginLabel.Location = new System.Drawing.Point(6, 48);
            this.rightMarginLabel.Name = "rightMarginLabel";
            this.rightMarginLabel.Size = new System.Drawing.Size(87, 15);
            this.rightMarginLabel.TabIndex = 2;
            this.rightMarginLabel.Text = "##RightMargin";
            // 
            // topMarginLabel
            // 
            this.topMarginLabel.AutoSize = true;
            this.topMarginLabel.Location = new System.Drawing.Point(158, 22);
            this.topMarginLabel.Name = "topMarginLabel";
            this.topMarginLabel.Size = new System.Drawing.Size(78, 15);
            this.topMarginLabel.TabIndex = 4;
            this.topMarginLabel.Text = "##TopMargin";
            // 
            // bottomMarginLabel
            // 
            this.bottomMarginLabel.AutoSize = true;
            this.bottomMarginLabel.Location = new System.Drawing.Point(158, 48);
            this.bottomMarginLabel.Name = "bottomMarginLabel";
            this.bottomMarginLabel.Size = new System.Drawing.Size(99, 15);
            this.bottomMarginLabel.TabIndex = 6;
            this.bottomMarginLabel.Text = "##BottomMargin";
            // 
            // leftMarginNumericUpDown
            // 
            this.leftMarginNumericUpDown.AutoHeight = true;
            this.leftMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.leftMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.leftMarginNumericUpDown.ButtonSize = 20;
            this.leftMarginNumericUpDown.DecimalPlaces = 2;
            this.leftMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.leftMarginNumericUpDown.Location = new System.Drawing.Point(75, 20);
            this.leftMarginNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.leftMarginNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.leftMarginNumericUpDown.Name = "leftMarginNumericUpDown";
            this.leftMarginNumericUpDown.ShowBorder = true;
            this.leftMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.leftMarginNumericUpDown.TabIndex = 1;
            this.leftMarginNumericUpDown.ThousandsSeparator = false;
            this.leftMarginNumericUpDown.UseDefaultTheme = true;
            this.leftMarginNumericUpDown.UseSystemTheme = true;
            this.leftMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.leftMarginNumericUpDown.ValueChanged += new System.EventHandler(this.LeftMarginNumericUpDown_ValueChanged);
            this.leftMarginNumericUpDown.Leave += new System.EventHandler(this.LeftMarginNumericUpDown_Leave);
            this.leftMarginNumericUpDown.Validated += new System.EventHandler(this.LeftMarginNumericUpDown_Validated);
            // 
            // rightMarginNumericUpDown
            // 
            this.rightMarginNumericUpDown.AutoHeight = true;
            this.rightMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.rightMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.rightMarginNumericUpDown.ButtonSize = 20;
            this.rightMarginNumericUpDown.DecimalPlaces = 2;
            this.rightMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.rightMarginNumericUpDown.Location = new System.Drawing.Point(75, 46);
            this.rightMarginNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rightMarginNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rightMarginNumericUpDown.Name = "rightMarginNumericUpDown";
            this.rightMarginNumericUpDown.ShowBorder = true;
            this.rightMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.rightMarginNumericUpDown.TabIndex = 3;
            this.rightMarginNumericUpDown.ThousandsSeparator = false;
            this.rightMarginNumericUpDown.UseDefaultTheme = true;
            this.rightMarginNumericUpDown.UseSystemTheme = true;
            this.rightMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.rightMarginNumericUpDown.ValueChanged += new System.EventHandler(this.RightMarginNumericUpDown_ValueChanged);
            this.rightMarginNumericUpDown.Leave += new System.EventHandler(this.RightMarginNumericUpDown_Leave);
            this.rightMarginNumericUpDown.Validated += new System.EventHandler(this.RightMarginNumericUpDown_Validated);
            // 
            // topMarginNumericUpDown
            // 
            this.topMarginNumericUpDown.AutoHeight = true;
            this.topMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.topMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.topMarginNumericUpDown.ButtonSize = 20;
            this.topMarginNumericUpDown.DecimalPlaces = 2;
            this.topMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.topMarginNumericUpDown.Location = new System.Drawing.Point(227, 20);
            this.topMarginNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.topMarginNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.topMarginNumericUpDown.Name = "topMarginNumericUpDown";
            this.topMarginNumericUpDown.ShowBorder = true;
            this.topMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.topMarginNumericUpDown.TabIndex = 5;
            this.topMarginNumericUpDown.ThousandsSeparator = false;
            this.topMarginNumericUpDown.UseDefaultTheme = true;
            this.topMarginNumericUpDown.UseSystemTheme = true;
            this.topMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.topMarginNumericUpDown.ValueChanged += new System.EventHandler(this.TopMarginNumericUpDown_ValueChanged);
            this.topMarginNumericUpDown.Leave += new System.EventHandler(this.TopMarginNumericUpDown_Leave);
            this.topMarginNumericUpDown.Validated += new System.EventHandler(this.TopMarginNumericUpDown_Validated);
            // 
            // bottomMarginNumericUpDown
            // 
            this.bottomMarginNumericUpDown.AutoHeight = true;
            this.bottomMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.bottomMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.bottomMarginNumericUpDown.ButtonSize = 20;
            this.bottomMarginNumericUpDown.DecimalPlaces = 2;
            this.bottomMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.bottomMarginNumericUpDown.Location = new System.Drawing.Point(227, 46);
            this.bottomMarginNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.bottomMarginNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.bottomMarginNumericUpDown.Name = "bottomMarginNumericUpDown";
            this.bottomMarginNumericUpDown.ShowBorder = true;
            this.bottomMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.bottomMarginNumericUpDown.TabIndex = 7;
            this.bottomMarginNumericUpDown.ThousandsSeparator = false;
            this.bottomMarginNumericUpDown.UseDefaultTheme = true;
            this.bottomMarginNumericUpDown.UseSystemTheme = true;
            this.bottomMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.bottomMarginNumericUpDown.ValueChanged += new System.EventHandler(this.BottomNumericUpDown_ValueChanged);
            this.bottomMarginNumericUpDown.Leave += new System.EventHandler(this.BottomMarginNumericUpDown_Leave);
            this.bottomMarginNumericUpDown.Validated += new System.EventHandler(this.BottomMarginNumericUpDown_Validated);
            // 
            // leftMarginUnitLabel
            // 
            this.leftMarginUnitLabel.AutoSize = true;
            this.leftMarginUnitLabel.Location = new System.Drawing.Point(129, 22);
            this.leftMarginUnitLabel.Name = "leftMarginUnitLabel";
            this.leftMarginUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.leftMarginUnitLabel.TabIndex = 11;
            this.leftMarginUnitLabel.Text = "mm";
            // 
            // rightMarginUnitLabel
            // 
            this.rightMarginUnitLabel.AutoSize = true;
            this.rightMarginUnitLabel.Location = new System.Drawing.Point(129, 48);
            this.rightMarginUnitLabel.Name = "rightMarginUnitLabel";
            this.rightMarginUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.rightMarginUnitLabel.TabIndex = 12;
            this.rightMarginUnitLabel.Text = "mm";
            // 
            // topMarginUnitLabel
            // 
            this.topMarginUnitLabel.AutoSize = true;
            this.topMarginUnitLabel.Location = new System.Drawing.Point(280, 22);
            this.topMarginUnitLabel.Name = "topMarginUnitLabel";
            this.topMarginUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.topMarginUnitLabel.TabIndex = 13;
            this.topMarginUnitLabel.Text = "mm";
            // 
            // bottomMarginUnitLabel
            // 
            this.bottomMarginUnitLabel.AutoSize = true;
            this.bottomMarginUnitLabel.Location = new System.Drawing.Point(280, 48);
            this.bottomMarginUnitLabel.Name = "bottomMarginUnitLabel";
            this.bottomMarginUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.bottomMarginUnitLabel.TabIndex = 14;
            this.bottomMarginUnitLabel.Text = "mm";
            // 
            // pagesGroupBox
            // 
            this.pagesGroupBox.Controls.Add(this.autoPagesRadioButton);
            this.pagesGroupBox.Controls.Add(this.verticalPagesNumericUpDown);
            this.pagesGroupBox.Controls.Add(this.horizontalPagesNumericUpDown);
            this.pagesGroupBox.Controls.Add(this.singlePageRadioButton);
            this.pagesGroupBox.Controls.Add(this.verticalLabel);
            this.pagesGroupBox.Controls.Add(this.multiplePagesRadioButton);
            this.pagesGroupBox.Controls.Add(this.horizontalLabel);
            this.pagesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pagesGroupBox.Location = new System.Drawing.Point(6, 309);
            this.pagesGroupBox.Name = "pagesGroupBox";
            this.pagesGroupBox.Size = new System.Drawing.Size(343, 152);
            this.pagesGroupBox.TabIndex = 3;
            this.pagesGroupBox.TabStop = false;
            this.pagesGroupBox.Text = "##PagesPerDiagram";
            // 
            // horizontalLabel
            // 
            this.horizontalLabel.AutoSize = true;
            this.horizontalLabel.Location = new System.Drawing.Point(30, 91);
            this.horizontalLabel.Name = "horizontalLabel";
            this.horizontalLabel.Size = new System.Drawing.Size(76, 15);
            this.horizontalLabel.TabIndex = 3;
            this.horizontalLabel.Text = "##Horizontal";
            // 
            // multiplePagesRadioButton
            // 
            this.multiplePagesRadioButton.AutoSize = true;
            this.multiplePagesRadioButton.Location = new System.Drawing.Point(9, 65);
            this.multiplePagesRadioButton.Name = "multiplePagesRadioButton";
            this.multiplePagesRadioButton.Size = new System.Drawing.Size(114, 19);
            this.multiplePagesRadioButton.TabIndex = 2;
            this.multiplePagesRadioButton.Text = "##MultiplePages";
            this.multiplePagesRadioButton.UseVisualStyleBackColor = true;
            this.multiplePagesRadioButton.CheckedChanged += new System.EventHandler(this.MultiplePagesRadioButton_CheckedChanged);
            // 
            // verticalLabel
            // 
            this.verticalLabel.AutoSize = true;
            this.verticalLabel.Location = new System.Drawing.Point(30, 117);
            this.verticalLabel.Name = "verticalLabel";
            this.verticalLabel.Size = new System.Drawing.Size(59, 15);
            this.verticalLabel.TabIndex = 5;
            this.verticalLabel.Text = "##Vertical";
            // 
            // singlePageRadioButton
            // 
            this.singlePageRadioButton.AutoSize = true;
            this.singlePageRadioButton.Location = new System.Drawing.Point(9, 42);
            this.singlePageRadioButton.Name = "singlePageRadioButton";
            this.singlePageRadioButton.Size = new System.Drawing.Size(97, 19);
            this.singlePageRadioButton.TabIndex = 1;
            this.singlePageRadioButton.Text = "##SinglePage";
            this.singlePageRadioButton.UseVisualStyleBackColor = true;
            this.singlePageRadioButton.CheckedChanged += new System.EventHandler(this.SinglePageRadioButton_CheckedChanged);
            // 
            // horizontalPagesNumericUpDown
            // 
            this.horizontalPagesNumericUpDown.AutoHeight = true;
            this.horizontalPagesNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.horizontalPagesNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.horizontalPagesNumericUpDown.ButtonSize = 20;
            this.horizontalPagesNumericUpDown.DecimalPlaces = 0;
            this.horizontalPagesNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.Location = new System.Drawing.Point(110, 89);
            this.horizontalPagesNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.Name = "horizontalPagesNumericUpDown";
            this.horizontalPagesNumericUpDown.ShowBorder = true;
            this.horizontalPagesNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.horizontalPagesNumericUpDown.TabIndex = 4;
            this.horizontalPagesNumericUpDown.ThousandsSeparator = false;
            this.horizontalPagesNumericUpDown.UseDefaultTheme = true;
            this.horizontalPagesNumericUpDown.UseSystemTheme = true;
            this.horizontalPagesNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.ValueChanged += new System.EventHandler(this.HorizontalPagesNumericUpDown_ValueChanged);
            // 
            // verticalPagesNumericUpDown
            // 
            this.verticalPagesNumericUpDown.AutoHeight = true;
            this.verticalPagesNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.verticalPagesNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.verticalPagesNumericUpDown.ButtonSize = 20;
            this.verticalPagesNumericUpDown.DecimalPlaces = 0;
            this.verticalPagesNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.Location = new System.Drawing.Point(110, 115);
            this.verticalPagesNumericUpDown.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.Name = "verticalPagesNumericUpDown";
            this.verticalPagesNumericUpDown.ShowBorder = true;
            this.verticalPagesNumericUpDown.Size = new System.Drawing.Size(52, 22);
            this.verticalPagesNumericUpDown.TabIndex = 6;
            this.verticalPagesNumericUpDown.ThousandsSeparator = false;
            this.verticalPagesNumericUpDown.UseDefaultTheme = true;
            this.verticalPagesNumericUpDown.UseSystemTheme = true;
            this.verticalPagesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.ValueChanged += new System.EventHandler(this.VerticalPagesNumericUpDown_ValueChanged);
            // 
            // autoPagesRadioButton
            // 
            this.autoPagesRadioButton.AutoSize = true;
            this.autoPagesRadioButton.Checked = true;
            this.autoPagesRadioButton.Location = new System.Drawing.Point(9, 19);
            this.autoPagesRadioButton.Name = "autoPagesRadioButton";
            this.autoPagesRadioButton.Size = new System.Drawing.Size(65, 19);
            this.autoPagesRadioButton.TabIndex = 0;
            this.autoPagesRadioButton.TabStop = true;
            this.autoPagesRadioButton.Text = "##Auto";
            this.autoPagesRadioButton.UseVisualStyleBackColor = true;
            // 
            // rangeGroupBox
            // 
            this.rangeGroupBox.Controls.Add(this.includeEmptyPagesCheckBox);
            this.rangeGroupBox.Controls.Add(this.printOnlySelectionRadioButton);
            this.rangeGroupBox.Controls.Add(this.printAllRadioButton);
            this.rangeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.rangeGroupBox.Location = new System.Drawing.Point(6, 461);
            this.rangeGroupBox.Name = "rangeGroupBox";
            this.rangeGroupBox.Size = new System.Drawing.Size(343, 89);
            this.rangeGroupBox.TabIndex = 4;
            this.rangeGroupBox.TabStop = false;
            this.rangeGroupBox.Text = "##Range";
            // 
            // printAllRadioButton
            // 
            this.printAllRadioButton.AutoSize = true;
            this.printAllRadioButton.Checked = true;
            this.printAllRadioButton.Location = new System.Drawing.Point(9, 19);
            this.printAllRadioButton.Name = "printAllRadioButton";
            this.printAllRadioButton.Size = new System.Drawing.Size(78, 19);
            this.printAllRadioButton.TabIndex = 0;
            this.printAllRadioButton.TabStop = true;
            this.printAllRadioButton.Text = "##PrintAll";
            this.printAllRadioButton.UseVisualStyleBackColor = true;
            this.printAllRadioButton.CheckedChanged += new System.EventHandler(this.PrintAllRadioButton_CheckedChanged);
            // 
            // printOnlySelectionRadioButton
            // 
            this.printOnlySelectionRadioButton.AutoSize = true;
            this.printOnlySelectionRadioButton.Location = new System.Drawing.Point(9, 42);
            this.printOnlySelectionRadioButton.Name = "printOnlySelectionRadioButton";
            this.printOnlySelectionRadioButton.Size = new System.Drawing.Size(137, 19);
            this.printOnlySelectionRadioButton.TabIndex = 1;
            this.printOnlySelectionRadioButton.Text = "##PrintOnlySelection";
            this.printOnlySelectionRadioButton.UseVisualStyleBackColor = true;
            this.printOnlySelectionRadioButton.CheckedChanged += new System.EventHandler(this.PrintOnlySelectionRadioButton_CheckedChanged);
            // 
            // includeEmptyPagesCheckBox
            // 
            this.includeEmptyPagesCheckBox.AutoSize = true;
            this.includeEmptyPagesCheckBox.Location = new System.Drawing.Point(9, 65);
            this.includeEmptyPagesCheckBox.Name = "includeEmptyPagesCheckBox";
            this.includeEmptyPagesCheckBox.Size = new System.Drawing.Size(105, 19);
            this.includeEmptyPagesCheckBox.TabIndex = 2;
            this.includeEmptyPagesCheckBox.Text = "##EmptyPages";
            this.includeEmptyPagesCheckBox.UseVisualStyleBackColor = true;
            this.includeEmptyPagesCheckBox.CheckedChanged += new System.EventHandler(this.IncludeEmptyPagesCheckBox_CheckedChanged);
            // 
            // settingsPanel
            // 
            this.settingsPanel.AutoScroll = true;
            this.settingsPanel.Controls.Add(this.panel);
            this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPanel.Location = new System.Drawing.Point(3, 3);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new System.Drawing.Size(355, 606);
            this.settingsPanel.TabIndex = 4;
            // 
            // PrintControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "PrintControl";
            this.Size = new System.Drawing.Size(716, 640);
            this.VisibleChanged += new System.EventHandler(this.PrintControl_VisibleChanged);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.sideTabControl.ResumeLayout(false);
            this.diagramsTabPage.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.printerGroupBox.ResumeLayout(false);
            this.printerGroupBox.PerformLayout();
            this.paperFormatGroupBox.ResumeLayout(false);
            this.paperFormatGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            this.marginsGroupBox.ResumeLayout(false);
            this.marginsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).EndInit();
            this.pagesGroupBox.ResumeLayout(false);
            this.pagesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalPagesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalPagesNumericUpDown)).EndInit();
            this.rangeGroupBox.ResumeLayout(false);
            this.rangeGroupBox.PerformLayout();
            this.settingsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.TabControl sideTabControl;
    private System.Windows.Forms.TabPage diagramsTabPage;
    private ElleRen.Controls.DiagramPicker.DiagramPicker diagramPicker;
    private System.Windows.Forms.TabPage settingsTabPage;
    /// <summary>
    /// Control that displays preview of print.
    /// </summary>    
    private ElleRen.Controls.PrintPreview.PrintPreviewControl printPreviewControl;
    private System.Windows.Forms.Timer updateTimer;
    private System.Windows.Forms.Panel settingsPanel;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.GroupBox rangeGroupBox;
    private System.Windows.Forms.CheckBox includeEmptyPagesCheckBox;
    private System.Windows.Forms.RadioButton printOnlySelectionRadioButton;
    private System.Windows.Forms.RadioButton printAllRadioButton;
    private System.Windows.Forms.GroupBox pagesGroupBox;
    private System.Windows.Forms.RadioButton autoPagesRadioButton;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown verticalPagesNumericUpDown;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown horizontalPagesNumericUpDown;
    private System.Windows.Forms.RadioButton singlePageRadioButton;
    private System.Windows.Forms.Label verticalLabel;
    private System.Windows.Forms.RadioButton multiplePagesRadioButton;
    private System.Windows.Forms.Label horizontalLabel;
    private System.Windows.Forms.GroupBox marginsGroupBox;
    private System.Windows.Forms.Label bottomMarginUnitLabel;
    private System.Windows.Forms.Label topMarginUnitLabel;
    private System.Windows.Forms.Label rightMarginUnitLabel;
    private System.Windows.Forms.Label leftMarginUnitLabel;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown bottomMarginNumericUpDown;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown topMarginNumericUpDown;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown rightMarginNumericUpDown;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown leftMarginNumericUpDown;
    private System.Windows.Forms.Label bottomMarginLabel;
    private System.Windows.Forms.Label topMarginLabel;
    private System.Windows.Forms.Label rightMarginLabel;
    private System.Windows.Forms.Label leftMarginLabel;
    private System.Windows.Forms.GroupBox paperFormatGroupBox;
    private System.Windows.Forms.Label heightUnitLabel;
    private System.Windows.Forms.Label widthUnitLabel;
    private System.Windows.Forms.RadioButton landscapeRadioButton;
    private System.Windows.Forms.RadioButton portraitRadioButton;
    private System.Windows.Forms.Label orientationLabel;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown heightNumericUpDown;
    private System.Windows.Forms.Label heightLabel;
    private GarreTix.Controls.ThemedControls.ThemedComboBox paperFormatComboBox;
    private GarreTix.Controls.ThemedControls.ThemedNumericUpDown widthNumericUpDown;
    private System.Windows.Forms.Label widthLabel;
    private System.Windows.Forms.Label formatLabel;
    private System.Windows.Forms.GroupBox printerGroupBox;
    private System.Windows.Forms.Button propertiesButton;
    private System.Windows.Forms.Label printerInfoLabel;
    private GarreTix.Controls.ThemedControls.ThemedComboBox printersComboBox;
    private System.Windows.Forms.Label printerLabel;
  }
}
