namespace ElleRen.Dialogs.Print
{
	partial class PrintControl
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Séparateur
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer;

		/// <summary>
		/// Aperçu
		/// </summary>
		private Controls.PrintPreview.PrintPreviewControl printPreviewControl;

		/// <summary>
		/// Onglet des paramètres
		/// </summary>
		private System.Windows.Forms.TabControl sideTabControl;

		/// <summary>
		/// Volet des diagrammes
		/// </summary>
		private System.Windows.Forms.TabPage diagramsTabPage;

		/// <summary>
		/// Sélecteurs de diagrammes
		/// </summary>
		private Controls.DiagramPicker.DiagramPicker diagramPicker;

		/// <summary>
		/// Volet des paramètres
		/// </summary>
		private System.Windows.Forms.TabPage settingsTabPage;

		/// <summary>
		/// Panel des paramétres
		/// </summary>
		private System.Windows.Forms.Panel settingsPanel;

		/// <summary>
		/// Groupe "Marges"
		/// </summary>
		private System.Windows.Forms.GroupBox marginsGroupBox;

		/// <summary>
		/// Maintien un nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.printPreviewControl = new ElleRen.Controls.PrintPreview.PrintPreviewControl();
            this.sideTabControl = new System.Windows.Forms.TabControl();
            this.diagramsTabPage = new System.Windows.Forms.TabPage();
            this.diagramPicker = new ElleRen.Controls.DiagramPicker.DiagramPicker();
            this.settingsTabPage = new System.Windows.Forms.TabPage();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.rangeGroupBox = new System.Windows.Forms.GroupBox();
            this.printOnlySelectionRadioButton = new System.Windows.Forms.RadioButton();
            this.printAllRadioButton = new System.Windows.Forms.RadioButton();
            this.printerGroupBox = new System.Windows.Forms.GroupBox();
            this.propertiesButton = new System.Windows.Forms.Button();
            this.printerInfoLabel = new System.Windows.Forms.Label();
            this.printersComboBox = new System.Windows.Forms.ComboBox();
            this.printerLabel = new System.Windows.Forms.Label();
            this.paperFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.landscapeRadioButton = new System.Windows.Forms.RadioButton();
            this.portraitRadioButton = new System.Windows.Forms.RadioButton();
            this.orientationLabel = new System.Windows.Forms.Label();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.paperFormatComboBox = new System.Windows.Forms.ComboBox();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.widthLabel = new System.Windows.Forms.Label();
            this.formatLabel = new System.Windows.Forms.Label();
            this.pagesGroupBox = new System.Windows.Forms.GroupBox();
            this.verticalPagesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.horizontalPagesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.singlePageRadioButton = new System.Windows.Forms.RadioButton();
            this.verticalLabel = new System.Windows.Forms.Label();
            this.multiplePagesRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalLabel = new System.Windows.Forms.Label();
            this.marginsGroupBox = new System.Windows.Forms.GroupBox();
            this.bottomMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.topMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.rightMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.leftMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.bottomMarginLabel = new System.Windows.Forms.Label();
            this.topMarginLabel = new System.Windows.Forms.Label();
            this.rightMarginLabel = new System.Windows.Forms.Label();
            this.leftMarginLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.sideTabControl.SuspendLayout();
            this.diagramsTabPage.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            this.rangeGroupBox.SuspendLayout();
            this.printerGroupBox.SuspendLayout();
            this.paperFormatGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            this.pagesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalPagesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalPagesNumericUpDown)).BeginInit();
            this.marginsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).BeginInit();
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
            this.splitContainer.Size = new System.Drawing.Size(716, 471);
            this.splitContainer.SplitterDistance = 421;
            this.splitContainer.TabIndex = 1;
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl.Location = new System.Drawing.Point(0, 0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(421, 471);
            this.printPreviewControl.TabIndex = 0;
            // 
            // sideTabControl
            // 
            this.sideTabControl.Controls.Add(this.diagramsTabPage);
            this.sideTabControl.Controls.Add(this.settingsTabPage);
            this.sideTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideTabControl.Location = new System.Drawing.Point(0, 0);
            this.sideTabControl.Name = "sideTabControl";
            this.sideTabControl.SelectedIndex = 0;
            this.sideTabControl.Size = new System.Drawing.Size(291, 471);
            this.sideTabControl.TabIndex = 0;
            // 
            // diagramsTabPage
            // 
            this.diagramsTabPage.Controls.Add(this.diagramPicker);
            this.diagramsTabPage.Location = new System.Drawing.Point(4, 22);
            this.diagramsTabPage.Name = "diagramsTabPage";
            this.diagramsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.diagramsTabPage.Size = new System.Drawing.Size(283, 445);
            this.diagramsTabPage.TabIndex = 0;
            this.diagramsTabPage.Text = "##Diagrams";
            this.diagramsTabPage.UseVisualStyleBackColor = true;
            // 
            // diagramPicker
            // 
            this.diagramPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramPicker.Location = new System.Drawing.Point(3, 3);
            this.diagramPicker.Name = "diagramPicker";
            this.diagramPicker.Size = new System.Drawing.Size(277, 439);
            this.diagramPicker.TabIndex = 0;
            this.diagramPicker.SelectedDiagramsChanged += new ElleRen.Controls.DiagramPicker.DiagramPicker.SelectedDiagramsChangedEventHandler(this.diagramPicker_SelectedDiagramsChanged);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.settingsPanel);
            this.settingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.settingsTabPage.Size = new System.Drawing.Size(283, 536);
            this.settingsTabPage.TabIndex = 1;
            this.settingsTabPage.Text = "##Settings";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsPanel
            // 
            this.settingsPanel.AutoScroll = true;
            this.settingsPanel.Controls.Add(this.rangeGroupBox);
            this.settingsPanel.Controls.Add(this.printerGroupBox);
            this.settingsPanel.Controls.Add(this.paperFormatGroupBox);
            this.settingsPanel.Controls.Add(this.pagesGroupBox);
            this.settingsPanel.Controls.Add(this.marginsGroupBox);
            this.settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPanel.Location = new System.Drawing.Point(3, 3);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new System.Drawing.Size(277, 530);
            this.settingsPanel.TabIndex = 4;
            // 
            // rangeGroupBox
            // 
            this.rangeGroupBox.Controls.Add(this.printOnlySelectionRadioButton);
            this.rangeGroupBox.Controls.Add(this.printAllRadioButton);
            this.rangeGroupBox.Location = new System.Drawing.Point(0, 449);
            this.rangeGroupBox.Name = "rangeGroupBox";
            this.rangeGroupBox.Size = new System.Drawing.Size(277, 64);
            this.rangeGroupBox.TabIndex = 4;
            this.rangeGroupBox.TabStop = false;
            this.rangeGroupBox.Text = "##Range";
            // 
            // printOnlySelectionRadioButton
            // 
            this.printOnlySelectionRadioButton.AutoSize = true;
            this.printOnlySelectionRadioButton.Location = new System.Drawing.Point(6, 42);
            this.printOnlySelectionRadioButton.Name = "printOnlySelectionRadioButton";
            this.printOnlySelectionRadioButton.Size = new System.Drawing.Size(125, 17);
            this.printOnlySelectionRadioButton.TabIndex = 1;
            this.printOnlySelectionRadioButton.Text = "##PrintOnlySelection";
            this.printOnlySelectionRadioButton.UseVisualStyleBackColor = true;
            this.printOnlySelectionRadioButton.CheckedChanged += new System.EventHandler(this.printOnlySelectionRadioButton_CheckedChanged);
            // 
            // printAllRadioButton
            // 
            this.printAllRadioButton.AutoSize = true;
            this.printAllRadioButton.Checked = true;
            this.printAllRadioButton.Location = new System.Drawing.Point(6, 19);
            this.printAllRadioButton.Name = "printAllRadioButton";
            this.printAllRadioButton.Size = new System.Drawing.Size(71, 17);
            this.printAllRadioButton.TabIndex = 0;
            this.printAllRadioButton.TabStop = true;
            this.printAllRadioButton.Text = "##PrintAll";
            this.printAllRadioButton.UseVisualStyleBackColor = true;
            this.printAllRadioButton.CheckedChanged += new System.EventHandler(this.printAllRadioButton_CheckedChanged);
            // 
            // printerGroupBox
            // 
            this.printerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.printerGroupBox.Controls.Add(this.propertiesButton);
            this.printerGroupBox.Controls.Add(this.printerInfoLabel);
            this.printerGroupBox.Controls.Add(this.printersComboBox);
            this.printerGroupBox.Controls.Add(this.printerLabel);
            this.printerGroupBox.Location = new System.Drawing.Point(0, 0);
            this.printerGroupBox.Name = "printerGroupBox";
            this.printerGroupBox.Size = new System.Drawing.Size(274, 77);
            this.printerGroupBox.TabIndex = 0;
            this.printerGroupBox.TabStop = false;
            this.printerGroupBox.Text = "##PrinterGroup";
            // 
            // propertiesButton
            // 
            this.propertiesButton.Location = new System.Drawing.Point(84, 46);
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Size = new System.Drawing.Size(85, 23);
            this.propertiesButton.TabIndex = 2;
            this.propertiesButton.Text = "##Properties";
            this.propertiesButton.UseVisualStyleBackColor = true;
            // 
            // printerInfoLabel
            // 
            this.printerInfoLabel.AutoSize = true;
            this.printerInfoLabel.Location = new System.Drawing.Point(175, 51);
            this.printerInfoLabel.Name = "printerInfoLabel";
            this.printerInfoLabel.Size = new System.Drawing.Size(10, 13);
            this.printerInfoLabel.TabIndex = 3;
            this.printerInfoLabel.Text = "-";
            // 
            // printersComboBox
            // 
            this.printersComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.printersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printersComboBox.FormattingEnabled = true;
            this.printersComboBox.Location = new System.Drawing.Point(84, 19);
            this.printersComboBox.Name = "printersComboBox";
            this.printersComboBox.Size = new System.Drawing.Size(179, 21);
            this.printersComboBox.TabIndex = 1;
            this.printersComboBox.SelectedIndexChanged += new System.EventHandler(this.printersComboBox_SelectedIndexChanged);
            // 
            // printerLabel
            // 
            this.printerLabel.AutoSize = true;
            this.printerLabel.Location = new System.Drawing.Point(6, 22);
            this.printerLabel.Name = "printerLabel";
            this.printerLabel.Size = new System.Drawing.Size(51, 13);
            this.printerLabel.TabIndex = 0;
            this.printerLabel.Text = "##Printer";
            // 
            // paperFormatGroupBox
            // 
            this.paperFormatGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paperFormatGroupBox.Controls.Add(this.landscapeRadioButton);
            this.paperFormatGroupBox.Controls.Add(this.portraitRadioButton);
            this.paperFormatGroupBox.Controls.Add(this.orientationLabel);
            this.paperFormatGroupBox.Controls.Add(this.heightNumericUpDown);
            this.paperFormatGroupBox.Controls.Add(this.heightLabel);
            this.paperFormatGroupBox.Controls.Add(this.paperFormatComboBox);
            this.paperFormatGroupBox.Controls.Add(this.widthNumericUpDown);
            this.paperFormatGroupBox.Controls.Add(this.widthLabel);
            this.paperFormatGroupBox.Controls.Add(this.formatLabel);
            this.paperFormatGroupBox.Location = new System.Drawing.Point(0, 83);
            this.paperFormatGroupBox.Name = "paperFormatGroupBox";
            this.paperFormatGroupBox.Size = new System.Drawing.Size(274, 151);
            this.paperFormatGroupBox.TabIndex = 1;
            this.paperFormatGroupBox.TabStop = false;
            this.paperFormatGroupBox.Text = "##PaperFormat";
            // 
            // landscapeRadioButton
            // 
            this.landscapeRadioButton.AutoSize = true;
            this.landscapeRadioButton.Location = new System.Drawing.Point(84, 123);
            this.landscapeRadioButton.Name = "landscapeRadioButton";
            this.landscapeRadioButton.Size = new System.Drawing.Size(92, 17);
            this.landscapeRadioButton.TabIndex = 8;
            this.landscapeRadioButton.TabStop = true;
            this.landscapeRadioButton.Text = "##Landscape";
            this.landscapeRadioButton.UseVisualStyleBackColor = true;
            this.landscapeRadioButton.CheckedChanged += new System.EventHandler(this.landscapeRadioButton_CheckedChanged);
            // 
            // portraitRadioButton
            // 
            this.portraitRadioButton.AutoSize = true;
            this.portraitRadioButton.Checked = true;
            this.portraitRadioButton.Location = new System.Drawing.Point(84, 100);
            this.portraitRadioButton.Name = "portraitRadioButton";
            this.portraitRadioButton.Size = new System.Drawing.Size(72, 17);
            this.portraitRadioButton.TabIndex = 7;
            this.portraitRadioButton.TabStop = true;
            this.portraitRadioButton.Text = "##Portrait";
            this.portraitRadioButton.UseVisualStyleBackColor = true;
            this.portraitRadioButton.CheckedChanged += new System.EventHandler(this.portraitRadioButton_CheckedChanged);
            // 
            // orientationLabel
            // 
            this.orientationLabel.AutoSize = true;
            this.orientationLabel.Location = new System.Drawing.Point(6, 102);
            this.orientationLabel.Name = "orientationLabel";
            this.orientationLabel.Size = new System.Drawing.Size(72, 13);
            this.orientationLabel.TabIndex = 6;
            this.orientationLabel.Text = "##Orientation";
            // 
            // heightNumericUpDown
            // 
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
            this.heightNumericUpDown.Size = new System.Drawing.Size(79, 20);
            this.heightNumericUpDown.TabIndex = 5;
            this.heightNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.heightNumericUpDown_ValueChanged);
            this.heightNumericUpDown.Validated += new System.EventHandler(this.heightNumericUpDown_Validated);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 76);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(52, 13);
            this.heightLabel.TabIndex = 4;
            this.heightLabel.Text = "##Height";
            // 
            // paperFormatComboBox
            // 
            this.paperFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paperFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paperFormatComboBox.FormattingEnabled = true;
            this.paperFormatComboBox.Location = new System.Drawing.Point(84, 22);
            this.paperFormatComboBox.Name = "paperFormatComboBox";
            this.paperFormatComboBox.Size = new System.Drawing.Size(179, 21);
            this.paperFormatComboBox.TabIndex = 1;
            this.paperFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.paperFormatComboBox_SelectedIndexChanged);
            // 
            // widthNumericUpDown
            // 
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
            this.widthNumericUpDown.Size = new System.Drawing.Size(79, 20);
            this.widthNumericUpDown.TabIndex = 3;
            this.widthNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.widthNumericUpDown_ValueChanged);
            this.widthNumericUpDown.Validated += new System.EventHandler(this.widthNumericUpDown_Validated);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(6, 50);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(49, 13);
            this.widthLabel.TabIndex = 2;
            this.widthLabel.Text = "##Width";
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(6, 25);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Size = new System.Drawing.Size(53, 13);
            this.formatLabel.TabIndex = 0;
            this.formatLabel.Text = "##Format";
            // 
            // pagesGroupBox
            // 
            this.pagesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagesGroupBox.Controls.Add(this.verticalPagesNumericUpDown);
            this.pagesGroupBox.Controls.Add(this.horizontalPagesNumericUpDown);
            this.pagesGroupBox.Controls.Add(this.singlePageRadioButton);
            this.pagesGroupBox.Controls.Add(this.verticalLabel);
            this.pagesGroupBox.Controls.Add(this.multiplePagesRadioButton);
            this.pagesGroupBox.Controls.Add(this.horizontalLabel);
            this.pagesGroupBox.Location = new System.Drawing.Point(0, 321);
            this.pagesGroupBox.Name = "pagesGroupBox";
            this.pagesGroupBox.Size = new System.Drawing.Size(274, 122);
            this.pagesGroupBox.TabIndex = 3;
            this.pagesGroupBox.TabStop = false;
            this.pagesGroupBox.Text = "##PagesPerDiagram";
            // 
            // verticalPagesNumericUpDown
            // 
            this.verticalPagesNumericUpDown.Location = new System.Drawing.Point(107, 92);
            this.verticalPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.Name = "verticalPagesNumericUpDown";
            this.verticalPagesNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.verticalPagesNumericUpDown.TabIndex = 5;
            this.verticalPagesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.verticalPagesNumericUpDown.ValueChanged += new System.EventHandler(this.verticalPagesNumericUpDown_ValueChanged);
            // 
            // horizontalPagesNumericUpDown
            // 
            this.horizontalPagesNumericUpDown.Location = new System.Drawing.Point(107, 66);
            this.horizontalPagesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.Name = "horizontalPagesNumericUpDown";
            this.horizontalPagesNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.horizontalPagesNumericUpDown.TabIndex = 3;
            this.horizontalPagesNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.horizontalPagesNumericUpDown.ValueChanged += new System.EventHandler(this.horizontalPagesNumericUpDown_ValueChanged);
            // 
            // singlePageRadioButton
            // 
            this.singlePageRadioButton.AutoSize = true;
            this.singlePageRadioButton.Checked = true;
            this.singlePageRadioButton.Location = new System.Drawing.Point(6, 19);
            this.singlePageRadioButton.Name = "singlePageRadioButton";
            this.singlePageRadioButton.Size = new System.Drawing.Size(93, 17);
            this.singlePageRadioButton.TabIndex = 0;
            this.singlePageRadioButton.TabStop = true;
            this.singlePageRadioButton.Text = "##SinglePage";
            this.singlePageRadioButton.UseVisualStyleBackColor = true;
            this.singlePageRadioButton.CheckedChanged += new System.EventHandler(this.singlePageRadioButton_CheckedChanged);
            // 
            // verticalLabel
            // 
            this.verticalLabel.AutoSize = true;
            this.verticalLabel.Location = new System.Drawing.Point(27, 94);
            this.verticalLabel.Name = "verticalLabel";
            this.verticalLabel.Size = new System.Drawing.Size(56, 13);
            this.verticalLabel.TabIndex = 4;
            this.verticalLabel.Text = "##Vertical";
            // 
            // multiplePagesRadioButton
            // 
            this.multiplePagesRadioButton.AutoSize = true;
            this.multiplePagesRadioButton.Location = new System.Drawing.Point(6, 42);
            this.multiplePagesRadioButton.Name = "multiplePagesRadioButton";
            this.multiplePagesRadioButton.Size = new System.Drawing.Size(105, 17);
            this.multiplePagesRadioButton.TabIndex = 1;
            this.multiplePagesRadioButton.Text = "##MultiplePages";
            this.multiplePagesRadioButton.UseVisualStyleBackColor = true;
            this.multiplePagesRadioButton.CheckedChanged += new System.EventHandler(this.multiplePagesRadioButton_CheckedChanged);
            // 
            // horizontalLabel
            // 
            this.horizontalLabel.AutoSize = true;
            this.horizontalLabel.Location = new System.Drawing.Point(27, 68);
            this.horizontalLabel.Name = "horizontalLabel";
            this.horizontalLabel.Size = new System.Drawing.Size(68, 13);
            this.horizontalLabel.TabIndex = 2;
            this.horizontalLabel.Text = "##Horizontal";
            // 
            // marginsGroupBox
            // 
            this.marginsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marginsGroupBox.Controls.Add(this.bottomMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.topMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.rightMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.leftMarginNumericUpDown);
            this.marginsGroupBox.Controls.Add(this.bottomMarginLabel);
            this.marginsGroupBox.Controls.Add(this.topMarginLabel);
            this.marginsGroupBox.Controls.Add(this.rightMarginLabel);
            this.marginsGroupBox.Controls.Add(this.leftMarginLabel);
            this.marginsGroupBox.Location = new System.Drawing.Point(0, 240);
            this.marginsGroupBox.Name = "marginsGroupBox";
            this.marginsGroupBox.Size = new System.Drawing.Size(274, 75);
            this.marginsGroupBox.TabIndex = 2;
            this.marginsGroupBox.TabStop = false;
            this.marginsGroupBox.Text = "##Margins";
            this.marginsGroupBox.Enter += new System.EventHandler(this.marginsGroupBox_Enter);
            // 
            // bottomMarginNumericUpDown
            // 
            this.bottomMarginNumericUpDown.DecimalPlaces = 2;
            this.bottomMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.bottomMarginNumericUpDown.Location = new System.Drawing.Point(202, 46);
            this.bottomMarginNumericUpDown.Name = "bottomMarginNumericUpDown";
            this.bottomMarginNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.bottomMarginNumericUpDown.TabIndex = 7;
            this.bottomMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.bottomMarginNumericUpDown.ValueChanged += new System.EventHandler(this.bottomNumericUpDown_ValueChanged);
            this.bottomMarginNumericUpDown.Validated += new System.EventHandler(this.bottomMarginNumericUpDown_Validated);
            // 
            // topMarginNumericUpDown
            // 
            this.topMarginNumericUpDown.DecimalPlaces = 2;
            this.topMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.topMarginNumericUpDown.Location = new System.Drawing.Point(202, 20);
            this.topMarginNumericUpDown.Name = "topMarginNumericUpDown";
            this.topMarginNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.topMarginNumericUpDown.TabIndex = 5;
            this.topMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.topMarginNumericUpDown.ValueChanged += new System.EventHandler(this.topMarginNumericUpDown_ValueChanged);
            this.topMarginNumericUpDown.Validated += new System.EventHandler(this.topMarginNumericUpDown_Validated);
            // 
            // rightMarginNumericUpDown
            // 
            this.rightMarginNumericUpDown.DecimalPlaces = 2;
            this.rightMarginNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.rightMarginNumericUpDown.Location = new System.Drawing.Point(75, 46);
            this.rightMarginNumericUpDown.Name = "rightMarginNumericUpDown";
            this.rightMarginNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.rightMarginNumericUpDown.TabIndex = 3;
            this.rightMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.rightMarginNumericUpDown.ValueChanged += new System.EventHandler(this.rightMarginNumericUpDown_ValueChanged);
            this.rightMarginNumericUpDown.Validated += new System.EventHandler(this.rightMarginNumericUpDown_Validated);
            // 
            // leftMarginNumericUpDown
            // 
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
            this.leftMarginNumericUpDown.Name = "leftMarginNumericUpDown";
            this.leftMarginNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.leftMarginNumericUpDown.TabIndex = 1;
            this.leftMarginNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.leftMarginNumericUpDown.ValueChanged += new System.EventHandler(this.leftMarginNumericUpDown_ValueChanged);
            this.leftMarginNumericUpDown.Validated += new System.EventHandler(this.leftMarginNumericUpDown_Validated);
            // 
            // bottomMarginLabel
            // 
            this.bottomMarginLabel.AutoSize = true;
            this.bottomMarginLabel.Location = new System.Drawing.Point(133, 48);
            this.bottomMarginLabel.Name = "bottomMarginLabel";
            this.bottomMarginLabel.Size = new System.Drawing.Size(86, 13);
            this.bottomMarginLabel.TabIndex = 6;
            this.bottomMarginLabel.Text = "##BottomMargin";
            // 
            // topMarginLabel
            // 
            this.topMarginLabel.AutoSize = true;
            this.topMarginLabel.Location = new System.Drawing.Point(133, 22);
            this.topMarginLabel.Name = "topMarginLabel";
            this.topMarginLabel.Size = new System.Drawing.Size(72, 13);
            this.topMarginLabel.TabIndex = 4;
            this.topMarginLabel.Text = "##TopMargin";
            // 
            // rightMarginLabel
            // 
            this.rightMarginLabel.AutoSize = true;
            this.rightMarginLabel.Location = new System.Drawing.Point(6, 48);
            this.rightMarginLabel.Name = "rightMarginLabel";
            this.rightMarginLabel.Size = new System.Drawing.Size(78, 13);
            this.rightMarginLabel.TabIndex = 2;
            this.rightMarginLabel.Text = "##RightMargin";
            // 
            // leftMarginLabel
            // 
            this.leftMarginLabel.AutoSize = true;
            this.leftMarginLabel.Location = new System.Drawing.Point(6, 22);
            this.leftMarginLabel.Name = "leftMarginLabel";
            this.leftMarginLabel.Size = new System.Drawing.Size(71, 13);
            this.leftMarginLabel.TabIndex = 0;
            this.leftMarginLabel.Text = "##LeftMargin";
            // 
            // PrintControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "PrintControl";
            this.Size = new System.Drawing.Size(716, 471);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.sideTabControl.ResumeLayout(false);
            this.diagramsTabPage.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.rangeGroupBox.ResumeLayout(false);
            this.rangeGroupBox.PerformLayout();
            this.printerGroupBox.ResumeLayout(false);
            this.printerGroupBox.PerformLayout();
            this.paperFormatGroupBox.ResumeLayout(false);
            this.paperFormatGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            this.pagesGroupBox.ResumeLayout(false);
            this.pagesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalPagesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalPagesNumericUpDown)).EndInit();
            this.marginsGroupBox.ResumeLayout(false);
            this.marginsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
        private System.Windows.Forms.GroupBox printerGroupBox;
        private System.Windows.Forms.Label printerInfoLabel;
        private System.Windows.Forms.Button propertiesButton;
        private System.Windows.Forms.ComboBox printersComboBox;
        private System.Windows.Forms.Label printerLabel;
        private System.Windows.Forms.GroupBox paperFormatGroupBox;
        private System.Windows.Forms.RadioButton landscapeRadioButton;
        private System.Windows.Forms.RadioButton portraitRadioButton;
        private System.Windows.Forms.Label orientationLabel;
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.ComboBox paperFormatComboBox;
        private System.Windows.Forms.NumericUpDown widthNumericUpDown;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.GroupBox pagesGroupBox;
        private System.Windows.Forms.NumericUpDown verticalPagesNumericUpDown;
        private System.Windows.Forms.NumericUpDown horizontalPagesNumericUpDown;
        private System.Windows.Forms.RadioButton singlePageRadioButton;
        private System.Windows.Forms.Label verticalLabel;
        private System.Windows.Forms.RadioButton multiplePagesRadioButton;
        private System.Windows.Forms.Label horizontalLabel;
        private System.Windows.Forms.NumericUpDown bottomMarginNumericUpDown;
        private System.Windows.Forms.NumericUpDown topMarginNumericUpDown;
        private System.Windows.Forms.NumericUpDown rightMarginNumericUpDown;
        private System.Windows.Forms.NumericUpDown leftMarginNumericUpDown;
        private System.Windows.Forms.Label bottomMarginLabel;
        private System.Windows.Forms.Label topMarginLabel;
        private System.Windows.Forms.Label rightMarginLabel;
        private System.Windows.Forms.Label leftMarginLabel;
        private System.Windows.Forms.GroupBox rangeGroupBox;
        private System.Windows.Forms.RadioButton printOnlySelectionRadioButton;
        private System.Windows.Forms.RadioButton printAllRadioButton;

    }
}
