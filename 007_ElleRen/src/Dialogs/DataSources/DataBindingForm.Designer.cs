namespace ElleRen.Dialogs.DataSources
{
    partial class DataBindingForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBindingForm));
            this.specifyButton = new System.Windows.Forms.Button();
            this.dataMappingLabel = new System.Windows.Forms.Label();
            this.dataMappingTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.dataSourceTypeLabel = new System.Windows.Forms.Label();
            this.transformationTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.chooseButton = new System.Windows.Forms.Button();
            this.targetLabel = new System.Windows.Forms.Label();
            this.targetTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.dataSourceComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            this.dataSourceLabel = new System.Windows.Forms.Label();
            this.newDataSourceButton = new System.Windows.Forms.Button();
            this.panel = new GarreTix.Controls.StyledPanel.SelectablePanel();
            this.recordLimitNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.recordLimitLabel = new System.Windows.Forms.Label();
            this.recordOffsetNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            this.recordOffsetLabel = new System.Windows.Forms.Label();
            this.chooseTypeButton = new System.Windows.Forms.Button();
            this.targetTypeLabel = new System.Windows.Forms.Label();
            this.targetTypeComboBox = new ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordLimitNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordOffsetNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // specifyButton
            // 
            this.specifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.specifyButton.Location = new System.Drawing.Point(535, 146);
            this.specifyButton.Name = "specifyButton";
            this.specifyButton.Size = new System.Drawing.Size(87, 23);
            this.specifyButton.TabIndex = 15;
            this.specifyButton.Text = "##Specify";
            this.specifyButton.UseVisualStyleBackColor = true;
            this.specifyButton.Click += new System.EventHandler(this.SpecifyButton_Click);
            // 
            // dataMappingLabel
            // 
            this.dataMappingLabel.AutoSize = true;
            this.dataMappingLabel.Location = new System.Drawing.Point(3, 150);
            this.dataMappingLabel.Name = "dataMappingLabel";
            this.dataMappingLabel.Size = new System.Drawing.Size(93, 15);
            this.dataMappingLabel.TabIndex = 13;
            this.dataMappingLabel.Text = "##DataMapping";
            // 
            // dataMappingTextBox
            // 
            this.dataMappingTextBox.AcceptsReturn = false;
            this.dataMappingTextBox.AcceptsTab = false;
            this.dataMappingTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataMappingTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dataMappingTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dataMappingTextBox.AutoHeight = true;
            this.dataMappingTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.dataMappingTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.dataMappingTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.dataMappingTextBox.Location = new System.Drawing.Point(160, 146);
            this.dataMappingTextBox.MaxLength = 32767;
            this.dataMappingTextBox.Modified = false;
            this.dataMappingTextBox.Multiline = false;
            this.dataMappingTextBox.Name = "dataMappingTextBox";
            this.dataMappingTextBox.PasswordChar = '\0';
            this.dataMappingTextBox.ReadOnly = true;
            this.dataMappingTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataMappingTextBox.SelectedText = "";
            this.dataMappingTextBox.SelectionLength = 0;
            this.dataMappingTextBox.SelectionStart = 0;
            this.dataMappingTextBox.ShowBorder = true;
            this.dataMappingTextBox.Size = new System.Drawing.Size(369, 22);
            this.dataMappingTextBox.TabIndex = 14;
            this.dataMappingTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.dataMappingTextBox.UseDefaultTheme = true;
            this.dataMappingTextBox.UseSystemPasswordChar = false;
            this.dataMappingTextBox.UseSystemTheme = true;
            this.dataMappingTextBox.WaterMarkText = "";
            this.dataMappingTextBox.WordWrap = true;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(118, 15);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "##DataBindingName";
            // 
            // nameTextBox
            // 
            this.nameTextBox.AcceptsReturn = false;
            this.nameTextBox.AcceptsTab = false;
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.nameTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.nameTextBox.AutoHeight = true;
            this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.nameTextBox.Location = new System.Drawing.Point(160, 3);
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
            this.nameTextBox.Size = new System.Drawing.Size(462, 22);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.nameTextBox.UseDefaultTheme = true;
            this.nameTextBox.UseSystemPasswordChar = false;
            this.nameTextBox.UseSystemTheme = true;
            this.nameTextBox.WaterMarkText = "";
            this.nameTextBox.WordWrap = true;
            this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // dataSourceTypeLabel
            // 
            this.dataSourceTypeLabel.AutoSize = true;
            this.dataSourceTypeLabel.Location = new System.Drawing.Point(3, 62);
            this.dataSourceTypeLabel.Name = "dataSourceTypeLabel";
            this.dataSourceTypeLabel.Size = new System.Drawing.Size(149, 15);
            this.dataSourceTypeLabel.TabIndex = 5;
            this.dataSourceTypeLabel.Text = "##DataTransformationType";
            // 
            // transformationTypeComboBox
            // 
            this.transformationTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transformationTypeComboBox.AutoCompleteFromDropDown = false;
            this.transformationTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.transformationTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.transformationTypeComboBox.AutoHeight = false;
            this.transformationTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.transformationTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.transformationTypeComboBox.ButtonSize = 20;
            this.transformationTypeComboBox.CustomItemDrawing = false;
            this.transformationTypeComboBox.DataSource = null;
            this.transformationTypeComboBox.DisplayMember = null;
            this.transformationTypeComboBox.DropDownHeight = 0;
            this.transformationTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            this.transformationTypeComboBox.DropDownWidth = 0;
            this.transformationTypeComboBox.ItemCreationFunc = null;
            this.transformationTypeComboBox.ItemHeight = null;
            this.transformationTypeComboBox.ItemOffset = 3;
            this.transformationTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.transformationTypeComboBox.Localizer = null;
            this.transformationTypeComboBox.Location = new System.Drawing.Point(160, 60);
            this.transformationTypeComboBox.MaxDropDownItems = 10;
            this.transformationTypeComboBox.MaxLength = 32767;
            this.transformationTypeComboBox.Name = "transformationTypeComboBox";
            this.transformationTypeComboBox.SelectedIndex = -1;
            this.transformationTypeComboBox.SelectedItem = null;
            this.transformationTypeComboBox.SelectedListItem = null;
            this.transformationTypeComboBox.SelectedValue = null;
            this.transformationTypeComboBox.SelectionLength = 0;
            this.transformationTypeComboBox.SelectionStart = 0;
            this.transformationTypeComboBox.ShowBorder = true;
            this.transformationTypeComboBox.Size = new System.Drawing.Size(462, 22);
            this.transformationTypeComboBox.TabIndex = 6;
            this.transformationTypeComboBox.UseDefaultTheme = true;
            this.transformationTypeComboBox.UseSystemTheme = true;
            this.transformationTypeComboBox.ValueMember = null;
            this.transformationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TransformationTypeComboBox_SelectedIndexChanged);
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseButton.Location = new System.Drawing.Point(535, 88);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(87, 23);
            this.chooseButton.TabIndex = 9;
            this.chooseButton.Text = "##Browse";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.ChooseButton_Click);
            // 
            // targetLabel
            // 
            this.targetLabel.AutoSize = true;
            this.targetLabel.Location = new System.Drawing.Point(3, 92);
            this.targetLabel.Name = "targetLabel";
            this.targetLabel.Size = new System.Drawing.Size(53, 15);
            this.targetLabel.TabIndex = 7;
            this.targetLabel.Text = "##Target";
            // 
            // targetTextBox
            // 
            this.targetTextBox.AcceptsReturn = false;
            this.targetTextBox.AcceptsTab = false;
            this.targetTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.targetTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.targetTextBox.AutoHeight = true;
            this.targetTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.targetTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.targetTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.targetTextBox.Location = new System.Drawing.Point(160, 88);
            this.targetTextBox.MaxLength = 32767;
            this.targetTextBox.Modified = false;
            this.targetTextBox.Multiline = false;
            this.targetTextBox.Name = "targetTextBox";
            this.targetTextBox.PasswordChar = '\0';
            this.targetTextBox.ReadOnly = true;
            this.targetTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.targetTextBox.SelectedText = "";
            this.targetTextBox.SelectionLength = 0;
            this.targetTextBox.SelectionStart = 0;
            this.targetTextBox.ShowBorder = true;
            this.targetTextBox.Size = new System.Drawing.Size(369, 22);
            this.targetTextBox.TabIndex = 8;
            this.targetTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.targetTextBox.UseDefaultTheme = true;
            this.targetTextBox.UseSystemPasswordChar = false;
            this.targetTextBox.UseSystemTheme = true;
            this.targetTextBox.WaterMarkText = "";
            this.targetTextBox.WordWrap = true;
            // 
            // dataSourceComboBox
            // 
            this.dataSourceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataSourceComboBox.AutoCompleteFromDropDown = false;
            this.dataSourceComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.dataSourceComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.dataSourceComboBox.AutoHeight = false;
            this.dataSourceComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.dataSourceComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.dataSourceComboBox.ButtonSize = 20;
            this.dataSourceComboBox.CustomItemDrawing = false;
            this.dataSourceComboBox.DataSource = null;
            this.dataSourceComboBox.DisplayMember = null;
            this.dataSourceComboBox.DropDownHeight = 0;
            this.dataSourceComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            this.dataSourceComboBox.DropDownWidth = 0;
            this.dataSourceComboBox.ItemCreationFunc = null;
            this.dataSourceComboBox.ItemHeight = null;
            this.dataSourceComboBox.ItemOffset = 3;
            this.dataSourceComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.dataSourceComboBox.Localizer = null;
            this.dataSourceComboBox.Location = new System.Drawing.Point(160, 31);
            this.dataSourceComboBox.MaxDropDownItems = 10;
            this.dataSourceComboBox.MaxLength = 32767;
            this.dataSourceComboBox.Name = "dataSourceComboBox";
            this.dataSourceComboBox.SelectedIndex = -1;
            this.dataSourceComboBox.SelectedItem = null;
            this.dataSourceComboBox.SelectedListItem = null;
            this.dataSourceComboBox.SelectedValue = null;
            this.dataSourceComboBox.SelectionLength = 0;
            this.dataSourceComboBox.SelectionStart = 0;
            this.dataSourceComboBox.ShowBorder = true;
            this.dataSourceComboBox.Size = new System.Drawing.Size(369, 22);
            this.dataSourceComboBox.TabIndex = 3;
            this.dataSourceComboBox.UseDefaultTheme = true;
            this.dataSourceComboBox.UseSystemTheme = true;
            this.dataSourceComboBox.ValueMember = null;
            this.dataSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.DataSourceComboBox_SelectedIndexChanged);
            // 
            // dataSourceLabel
            // 
            this.dataSourceLabel.AutoSize = true;
            this.dataSourceLabel.Location = new System.Drawing.Point(3, 34);
            this.dataSourceLabel.Name = "dataSourceLabel";
            this.dataSourceLabel.Size = new System.Drawing.Size(81, 15);
            this.dataSourceLabel.TabIndex = 2;
            this.dataSourceLabel.Text = "##DataSource";
            // 
            // newDataSourceButton
            // 
            this.newDataSourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.newDataSourceButton.Location = new System.Drawing.Point(535, 31);
            this.newDataSourceButton.Name = "newDataSourceButton";
            this.newDataSourceButton.Size = new System.Drawing.Size(87, 23);
            this.newDataSourceButton.TabIndex = 4;
            this.newDataSourceButton.Text = "##New";
            this.newDataSourceButton.UseVisualStyleBackColor = true;
            this.newDataSourceButton.Click += new System.EventHandler(this.NewDataSourceButton_Click);
            // 
            // panel
            // 
            this.panel.AllowDrop = true;
            this.panel.Controls.Add(this.recordLimitNumericUpDown);
            this.panel.Controls.Add(this.recordLimitLabel);
            this.panel.Controls.Add(this.recordOffsetNumericUpDown);
            this.panel.Controls.Add(this.recordOffsetLabel);
            this.panel.Controls.Add(this.chooseTypeButton);
            this.panel.Controls.Add(this.targetTypeLabel);
            this.panel.Controls.Add(this.targetTypeComboBox);
            this.panel.Controls.Add(this.newDataSourceButton);
            this.panel.Controls.Add(this.dataSourceComboBox);
            this.panel.Controls.Add(this.dataSourceLabel);
            this.panel.Controls.Add(this.chooseButton);
            this.panel.Controls.Add(this.targetLabel);
            this.panel.Controls.Add(this.targetTextBox);
            this.panel.Controls.Add(this.transformationTypeComboBox);
            this.panel.Controls.Add(this.specifyButton);
            this.panel.Controls.Add(this.dataMappingLabel);
            this.panel.Controls.Add(this.dataMappingTextBox);
            this.panel.Controls.Add(this.nameLabel);
            this.panel.Controls.Add(this.nameTextBox);
            this.panel.Controls.Add(this.dataSourceTypeLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.ProcessAllKeys = true;
            this.panel.Size = new System.Drawing.Size(625, 231);
            this.panel.SuppressUpdate = false;
            this.panel.TabIndex = 13;
            this.panel.Text = "selectablePanel1";
            // 
            // recordLimitNumericUpDown
            // 
            this.recordLimitNumericUpDown.AutoHeight = true;
            this.recordLimitNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.recordLimitNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.recordLimitNumericUpDown.ButtonSize = 20;
            this.recordLimitNumericUpDown.DecimalPlaces = 0;
            this.recordLimitNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.recordLimitNumericUpDown.Location = new System.Drawing.Point(160, 202);
            this.recordLimitNumericUpDown.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.recordLimitNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.recordLimitNumericUpDown.Name = "recordLimitNumericUpDown";
            this.recordLimitNumericUpDown.ShowBorder = true;
            this.recordLimitNumericUpDown.Size = new System.Drawing.Size(130, 22);
            this.recordLimitNumericUpDown.TabIndex = 20;
            this.recordLimitNumericUpDown.ThousandsSeparator = false;
            this.recordLimitNumericUpDown.UseDefaultTheme = true;
            this.recordLimitNumericUpDown.UseSystemTheme = true;
            this.recordLimitNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.recordLimitNumericUpDown.ValueChanged += new System.EventHandler(this.RecordLimitNumericUpDown_ValueChanged);
            // 
            // recordLimitLabel
            // 
            this.recordLimitLabel.AutoSize = true;
            this.recordLimitLabel.Location = new System.Drawing.Point(3, 206);
            this.recordLimitLabel.Name = "recordLimitLabel";
            this.recordLimitLabel.Size = new System.Drawing.Size(85, 15);
            this.recordLimitLabel.TabIndex = 19;
            this.recordLimitLabel.Text = "##RecordLimit";
            // 
            // recordOffsetNumericUpDown
            // 
            this.recordOffsetNumericUpDown.AutoHeight = true;
            this.recordOffsetNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.recordOffsetNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.recordOffsetNumericUpDown.ButtonSize = 20;
            this.recordOffsetNumericUpDown.DecimalPlaces = 0;
            this.recordOffsetNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.recordOffsetNumericUpDown.Location = new System.Drawing.Point(160, 174);
            this.recordOffsetNumericUpDown.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.recordOffsetNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.recordOffsetNumericUpDown.Name = "recordOffsetNumericUpDown";
            this.recordOffsetNumericUpDown.ShowBorder = true;
            this.recordOffsetNumericUpDown.Size = new System.Drawing.Size(130, 22);
            this.recordOffsetNumericUpDown.TabIndex = 18;
            this.recordOffsetNumericUpDown.ThousandsSeparator = false;
            this.recordOffsetNumericUpDown.UseDefaultTheme = true;
            this.recordOffsetNumericUpDown.UseSystemTheme = true;
            this.recordOffsetNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.recordOffsetNumericUpDown.ValueChanged += new System.EventHandler(this.RecordOffsetNumericUpDown_ValueChanged);
            // 
            // recordOffsetLabel
            // 
            this.recordOffsetLabel.AutoSize = true;
            this.recordOffsetLabel.Location = new System.Drawing.Point(3, 178);
            this.recordOffsetLabel.Name = "recordOffsetLabel";
            this.recordOffsetLabel.Size = new System.Drawing.Size(90, 15);
            this.recordOffsetLabel.TabIndex = 16;
            this.recordOffsetLabel.Text = "##RecordOffset";
            // 
            // chooseTypeButton
            // 
            this.chooseTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chooseTypeButton.Location = new System.Drawing.Point(535, 117);
            this.chooseTypeButton.Name = "chooseTypeButton";
            this.chooseTypeButton.Size = new System.Drawing.Size(87, 23);
            this.chooseTypeButton.TabIndex = 12;
            this.chooseTypeButton.Text = "##Browse";
            this.chooseTypeButton.UseVisualStyleBackColor = true;
            this.chooseTypeButton.Click += new System.EventHandler(this.ChooseTypeButton_Click);
            // 
            // targetTypeLabel
            // 
            this.targetTypeLabel.AutoSize = true;
            this.targetTypeLabel.Location = new System.Drawing.Point(3, 121);
            this.targetTypeLabel.Name = "targetTypeLabel";
            this.targetTypeLabel.Size = new System.Drawing.Size(77, 15);
            this.targetTypeLabel.TabIndex = 10;
            this.targetTypeLabel.Text = "##TargetType";
            // 
            // targetTypeComboBox
            // 
            this.targetTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetTypeComboBox.AutoCompleteFromDropDown = false;
            this.targetTypeComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.targetTypeComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.targetTypeComboBox.AutoHeight = false;
            this.targetTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.targetTypeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.targetTypeComboBox.ButtonSize = 20;
            this.targetTypeComboBox.CustomItemDrawing = false;
            this.targetTypeComboBox.DataSource = null;
            this.targetTypeComboBox.DefaultIcon = null;
            this.targetTypeComboBox.DisplayMember = null;
            this.targetTypeComboBox.DropDownHeight = 252;
            this.targetTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            this.targetTypeComboBox.DropDownWidth = 0;
            this.targetTypeComboBox.IncludeEntities = true;
            this.targetTypeComboBox.IncludeRelationships = true;
            this.targetTypeComboBox.ItemCreationFunc = null;
            this.targetTypeComboBox.ItemHeight = 25;
            this.targetTypeComboBox.ItemOffset = 3;
            this.targetTypeComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            this.targetTypeComboBox.Localizer = null;
            this.targetTypeComboBox.Location = new System.Drawing.Point(160, 116);
            this.targetTypeComboBox.MaxDropDownItems = 10;
            this.targetTypeComboBox.MaxLength = 32767;
            this.targetTypeComboBox.Name = "targetTypeComboBox";
            this.targetTypeComboBox.SelectedIndex = 0;
            this.targetTypeComboBox.SelectionLength = 0;
            this.targetTypeComboBox.SelectionStart = 0;
            this.targetTypeComboBox.ShowBorder = true;
            this.targetTypeComboBox.Size = new System.Drawing.Size(369, 24);
            this.targetTypeComboBox.TabIndex = 11;
            this.targetTypeComboBox.UseDefaultTheme = true;
            this.targetTypeComboBox.UseSystemTheme = true;
            this.targetTypeComboBox.ValueMember = null;
            this.targetTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.TargetTypeComboBox_SelectedIndexChanged);
            // 
            // DataBindingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel);
            this.Name = "DataBindingForm";
            this.Size = new System.Drawing.Size(625, 231);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordLimitNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordOffsetNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        private GarreTix.Controls.BetterToolbars.Model.Item addToProjectButton;
        private System.Windows.Forms.Button specifyButton;
        private System.Windows.Forms.Label dataMappingLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox dataMappingTextBox;
        private System.Windows.Forms.Label nameLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.Label dataSourceTypeLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox transformationTypeComboBox;
        private System.Windows.Forms.Button chooseButton;
        private System.Windows.Forms.Label targetLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox targetTextBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox dataSourceComboBox;
        private System.Windows.Forms.Label dataSourceLabel;
        private System.Windows.Forms.Button newDataSourceButton;
        private GarreTix.Controls.StyledPanel.SelectablePanel panel;
        private System.Windows.Forms.Label targetTypeLabel;
        private ElleRen.Controls.SpecialComboBoxes.ElementTypeComboBox targetTypeComboBox;
        private System.Windows.Forms.Button chooseTypeButton;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown recordLimitNumericUpDown;
        private System.Windows.Forms.Label recordLimitLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown recordOffsetNumericUpDown;
        private System.Windows.Forms.Label recordOffsetLabel;
    }
}
