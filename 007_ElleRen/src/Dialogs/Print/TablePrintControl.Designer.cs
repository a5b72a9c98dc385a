namespace ElleRen.Dialogs.Print
{
    partial class TablePrintControl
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
            splitContainer = new System.Windows.Forms.SplitContainer();
            printPreviewControl = new Controls.PrintPreview.PrintPreviewControl();
            sideTabControl = new System.Windows.Forms.TabControl();
            columnsTabPage = new System.Windows.Forms.TabPage();
            columnListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            actionPanel = new System.Windows.Forms.Panel();
            moveUpButton = new System.Windows.Forms.Button();
            moveDownButton = new System.Windows.Forms.Button();
            settingsTabPage = new System.Windows.Forms.TabPage();
            settingsPanel = new System.Windows.Forms.Panel();
            styleGroupBox = new System.Windows.Forms.GroupBox();
            borderColorLabel = new System.Windows.Forms.Label();
            borderColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            alternateBackColorLabel = new System.Windows.Forms.Label();
            alternateTextColorLabel = new System.Windows.Forms.Label();
            backColorLabel = new System.Windows.Forms.Label();
            textColorLabel = new System.Windows.Forms.Label();
            headerBackColorLabel = new System.Windows.Forms.Label();
            headerTextColorLabel = new System.Windows.Forms.Label();
            alternateBackColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            alternateTextColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            backColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            textColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            headerBackColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            headerTextColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            fitToPageWidthCheckBox = new System.Windows.Forms.CheckBox();
            headerFontButton = new System.Windows.Forms.Button();
            headerFontTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            headerFontLabel = new System.Windows.Forms.Label();
            chooseFontButton = new System.Windows.Forms.Button();
            fontTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            fontLabel = new System.Windows.Forms.Label();
            printerGroupBox = new System.Windows.Forms.GroupBox();
            propertiesButton = new System.Windows.Forms.Button();
            printerInfoLabel = new System.Windows.Forms.Label();
            printersComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            printerLabel = new System.Windows.Forms.Label();
            paperFormatGroupBox = new System.Windows.Forms.GroupBox();
            landscapeRadioButton = new System.Windows.Forms.RadioButton();
            portraitRadioButton = new System.Windows.Forms.RadioButton();
            orientationLabel = new System.Windows.Forms.Label();
            heightNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            heightLabel = new System.Windows.Forms.Label();
            paperFormatComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            widthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            widthLabel = new System.Windows.Forms.Label();
            formatLabel = new System.Windows.Forms.Label();
            marginsGroupBox = new System.Windows.Forms.GroupBox();
            bottomMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            topMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            rightMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            leftMarginNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            bottomMarginLabel = new System.Windows.Forms.Label();
            topMarginLabel = new System.Windows.Forms.Label();
            rightMarginLabel = new System.Windows.Forms.Label();
            leftMarginLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            sideTabControl.SuspendLayout();
            columnsTabPage.SuspendLayout();
            actionPanel.SuspendLayout();
            settingsTabPage.SuspendLayout();
            settingsPanel.SuspendLayout();
            styleGroupBox.SuspendLayout();
            printerGroupBox.SuspendLayout();
            paperFormatGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)heightNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)widthNumericUpDown).BeginInit();
            marginsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bottomMarginNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)topMarginNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rightMarginNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)leftMarginNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(printPreviewControl);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(sideTabControl);
            splitContainer.Size = new System.Drawing.Size(716, 673);
            splitContainer.SplitterDistance = 421;
            splitContainer.TabIndex = 1;
            // 
            // printPreviewControl
            // 
            printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            printPreviewControl.Location = new System.Drawing.Point(0, 0);
            printPreviewControl.Name = "printPreviewControl";
            printPreviewControl.PreviewIsNotUpToDate = false;
            printPreviewControl.Size = new System.Drawing.Size(421, 673);
            printPreviewControl.TabIndex = 0;
            // 
            // sideTabControl
            // 
            sideTabControl.Controls.Add(columnsTabPage);
            sideTabControl.Controls.Add(settingsTabPage);
            sideTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            sideTabControl.Location = new System.Drawing.Point(0, 0);
            sideTabControl.Name = "sideTabControl";
            sideTabControl.SelectedIndex = 0;
            sideTabControl.Size = new System.Drawing.Size(291, 673);
            sideTabControl.TabIndex = 0;
            // 
            // columnsTabPage
            // 
            columnsTabPage.Controls.Add(columnListBox);
            columnsTabPage.Controls.Add(actionPanel);
            columnsTabPage.Location = new System.Drawing.Point(4, 24);
            columnsTabPage.Name = "columnsTabPage";
            columnsTabPage.Padding = new System.Windows.Forms.Padding(3);
            columnsTabPage.Size = new System.Drawing.Size(283, 645);
            columnsTabPage.TabIndex = 0;
            columnsTabPage.Text = "##Columns";
            columnsTabPage.UseVisualStyleBackColor = true;
            // 
            // columnListBox
            // 
            columnListBox.AllowDrop = true;
            columnListBox.AllowItemMoving = false;
            columnListBox.AutoHideScrollbar = false;
            columnListBox.BackColor = System.Drawing.SystemColors.Window;
            columnListBox.BasicGroupHeaderHeight = 18;
            columnListBox.BasicItemHeight = 20;
            columnListBox.CheckOnClick = true;
            columnListBox.CustomItemDrawing = false;
            columnListBox.DisplayMember = null;
            columnListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            columnListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            columnListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F);
            columnListBox.ItemPadding = new System.Windows.Forms.Padding(0);
            columnListBox.LineBackgroundAlternating = true;
            columnListBox.ListBoxType = null;
            columnListBox.Location = new System.Drawing.Point(3, 3);
            columnListBox.Name = "columnListBox";
            columnListBox.ScrollY = 0;
            columnListBox.SelectedIndex = -1;
            columnListBox.SelectedValue = null;
            columnListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.MultiExtended;
            columnListBox.ShowCheckBoxes = true;
            columnListBox.ShowEmptyGroups = true;
            columnListBox.Size = new System.Drawing.Size(277, 608);
            columnListBox.TabIndex = 0;
            columnListBox.UseDefaultTheme = true;
            columnListBox.UseDifferentStyleForUnfocusedSelection = true;
            columnListBox.ValueMember = null;
            columnListBox.ItemChecked += ColumnListBox_ItemChecked;
            // 
            // actionPanel
            // 
            actionPanel.Controls.Add(moveUpButton);
            actionPanel.Controls.Add(moveDownButton);
            actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            actionPanel.Location = new System.Drawing.Point(3, 611);
            actionPanel.Name = "actionPanel";
            actionPanel.Size = new System.Drawing.Size(277, 31);
            actionPanel.TabIndex = 2;
            // 
            // moveUpButton
            // 
            moveUpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveUpButton.Location = new System.Drawing.Point(239, 3);
            moveUpButton.Name = "moveUpButton";
            moveUpButton.Size = new System.Drawing.Size(35, 23);
            moveUpButton.TabIndex = 11;
            moveUpButton.UseVisualStyleBackColor = true;
            moveUpButton.Click += MoveUpButton_Click;
            // 
            // moveDownButton
            // 
            moveDownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveDownButton.Location = new System.Drawing.Point(199, 3);
            moveDownButton.Name = "moveDownButton";
            moveDownButton.Size = new System.Drawing.Size(35, 23);
            moveDownButton.TabIndex = 10;
            moveDownButton.UseVisualStyleBackColor = true;
            moveDownButton.Click += MoveDownButton_Click;
            // 
            // settingsTabPage
            // 
            settingsTabPage.Controls.Add(settingsPanel);
            settingsTabPage.Location = new System.Drawing.Point(4, 24);
            settingsTabPage.Name = "settingsTabPage";
            settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            settingsTabPage.Size = new System.Drawing.Size(283, 645);
            settingsTabPage.TabIndex = 1;
            settingsTabPage.Text = "##Settings";
            settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // settingsPanel
            // 
            settingsPanel.AutoScroll = true;
            settingsPanel.Controls.Add(styleGroupBox);
            settingsPanel.Controls.Add(printerGroupBox);
            settingsPanel.Controls.Add(paperFormatGroupBox);
            settingsPanel.Controls.Add(marginsGroupBox);
            settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            settingsPanel.Location = new System.Drawing.Point(3, 3);
            settingsPanel.Name = "settingsPanel";
            settingsPanel.Size = new System.Drawing.Size(277, 639);
            settingsPanel.TabIndex = 4;
            // 
            // styleGroupBox
            // 
            styleGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            styleGroupBox.Controls.Add(borderColorLabel);
            styleGroupBox.Controls.Add(borderColorComboBox);
            styleGroupBox.Controls.Add(alternateBackColorLabel);
            styleGroupBox.Controls.Add(alternateTextColorLabel);
            styleGroupBox.Controls.Add(backColorLabel);
            styleGroupBox.Controls.Add(textColorLabel);
            styleGroupBox.Controls.Add(headerBackColorLabel);
            styleGroupBox.Controls.Add(headerTextColorLabel);
            styleGroupBox.Controls.Add(alternateBackColorComboBox);
            styleGroupBox.Controls.Add(alternateTextColorComboBox);
            styleGroupBox.Controls.Add(backColorComboBox);
            styleGroupBox.Controls.Add(textColorComboBox);
            styleGroupBox.Controls.Add(headerBackColorComboBox);
            styleGroupBox.Controls.Add(headerTextColorComboBox);
            styleGroupBox.Controls.Add(fitToPageWidthCheckBox);
            styleGroupBox.Controls.Add(headerFontButton);
            styleGroupBox.Controls.Add(headerFontTextBox);
            styleGroupBox.Controls.Add(headerFontLabel);
            styleGroupBox.Controls.Add(chooseFontButton);
            styleGroupBox.Controls.Add(fontTextBox);
            styleGroupBox.Controls.Add(fontLabel);
            styleGroupBox.Location = new System.Drawing.Point(0, 321);
            styleGroupBox.Name = "styleGroupBox";
            styleGroupBox.Size = new System.Drawing.Size(274, 315);
            styleGroupBox.TabIndex = 3;
            styleGroupBox.TabStop = false;
            styleGroupBox.Text = "##Style";
            // 
            // borderColorLabel
            // 
            borderColorLabel.AutoSize = true;
            borderColorLabel.Location = new System.Drawing.Point(6, 256);
            borderColorLabel.Name = "borderColorLabel";
            borderColorLabel.Size = new System.Drawing.Size(85, 15);
            borderColorLabel.TabIndex = 18;
            borderColorLabel.Text = "##BorderColor";
            // 
            // borderColorComboBox
            // 
            borderColorComboBox.Location = new System.Drawing.Point(128, 252);
            borderColorComboBox.Name = "borderColorComboBox";
            borderColorComboBox.SelectedColor = System.Drawing.Color.Black;
            borderColorComboBox.Size = new System.Drawing.Size(98, 23);
            borderColorComboBox.TabIndex = 19;
            borderColorComboBox.ColorChanged += BorderColorComboBox_ColorChanged;
            // 
            // alternateBackColorLabel
            // 
            alternateBackColorLabel.AutoSize = true;
            alternateBackColorLabel.Location = new System.Drawing.Point(6, 227);
            alternateBackColorLabel.Name = "alternateBackColorLabel";
            alternateBackColorLabel.Size = new System.Drawing.Size(123, 15);
            alternateBackColorLabel.TabIndex = 16;
            alternateBackColorLabel.Text = "##AlternateBackColor";
            // 
            // alternateTextColorLabel
            // 
            alternateTextColorLabel.AutoSize = true;
            alternateTextColorLabel.Location = new System.Drawing.Point(6, 198);
            alternateTextColorLabel.Name = "alternateTextColorLabel";
            alternateTextColorLabel.Size = new System.Drawing.Size(119, 15);
            alternateTextColorLabel.TabIndex = 14;
            alternateTextColorLabel.Text = "##AlternateTextColor";
            // 
            // backColorLabel
            // 
            backColorLabel.AutoSize = true;
            backColorLabel.Location = new System.Drawing.Point(6, 169);
            backColorLabel.Name = "backColorLabel";
            backColorLabel.Size = new System.Drawing.Size(75, 15);
            backColorLabel.TabIndex = 12;
            backColorLabel.Text = "##BackColor";
            // 
            // textColorLabel
            // 
            textColorLabel.AutoSize = true;
            textColorLabel.Location = new System.Drawing.Point(6, 140);
            textColorLabel.Name = "textColorLabel";
            textColorLabel.Size = new System.Drawing.Size(71, 15);
            textColorLabel.TabIndex = 10;
            textColorLabel.Text = "##TextColor";
            // 
            // headerBackColorLabel
            // 
            headerBackColorLabel.AutoSize = true;
            headerBackColorLabel.Location = new System.Drawing.Point(6, 111);
            headerBackColorLabel.Name = "headerBackColorLabel";
            headerBackColorLabel.Size = new System.Drawing.Size(113, 15);
            headerBackColorLabel.TabIndex = 8;
            headerBackColorLabel.Text = "##HeaderBackColor";
            // 
            // headerTextColorLabel
            // 
            headerTextColorLabel.AutoSize = true;
            headerTextColorLabel.Location = new System.Drawing.Point(6, 82);
            headerTextColorLabel.Name = "headerTextColorLabel";
            headerTextColorLabel.Size = new System.Drawing.Size(109, 15);
            headerTextColorLabel.TabIndex = 6;
            headerTextColorLabel.Text = "##HeaderTextColor";
            // 
            // alternateBackColorComboBox
            // 
            alternateBackColorComboBox.Location = new System.Drawing.Point(128, 223);
            alternateBackColorComboBox.Name = "alternateBackColorComboBox";
            alternateBackColorComboBox.SelectedColor = System.Drawing.Color.Black;
            alternateBackColorComboBox.Size = new System.Drawing.Size(98, 23);
            alternateBackColorComboBox.TabIndex = 17;
            alternateBackColorComboBox.ColorChanged += AlternateBackColorComboBox_ColorChanged;
            // 
            // alternateTextColorComboBox
            // 
            alternateTextColorComboBox.Location = new System.Drawing.Point(128, 194);
            alternateTextColorComboBox.Name = "alternateTextColor";
            alternateTextColorComboBox.SelectedColor = System.Drawing.Color.Black;
            alternateTextColorComboBox.Size = new System.Drawing.Size(98, 23);
            alternateTextColorComboBox.TabIndex = 15;
            alternateTextColorComboBox.ColorChanged += AlternateTextColor_ColorChanged;
            // 
            // backColorComboBox
            // 
            backColorComboBox.Location = new System.Drawing.Point(128, 165);
            backColorComboBox.Name = "backColorComboBox";
            backColorComboBox.SelectedColor = System.Drawing.Color.Black;
            backColorComboBox.Size = new System.Drawing.Size(98, 23);
            backColorComboBox.TabIndex = 13;
            backColorComboBox.ColorChanged += BackColorComboBox_ColorChanged;
            // 
            // textColorComboBox
            // 
            textColorComboBox.Location = new System.Drawing.Point(128, 136);
            textColorComboBox.Name = "textColorComboBox";
            textColorComboBox.SelectedColor = System.Drawing.Color.Black;
            textColorComboBox.Size = new System.Drawing.Size(98, 23);
            textColorComboBox.TabIndex = 11;
            textColorComboBox.ColorChanged += TextColorComboBox_ColorChanged;
            // 
            // headerBackColorComboBox
            // 
            headerBackColorComboBox.Location = new System.Drawing.Point(128, 107);
            headerBackColorComboBox.Name = "headerBackColorComboBox";
            headerBackColorComboBox.SelectedColor = System.Drawing.Color.Black;
            headerBackColorComboBox.Size = new System.Drawing.Size(98, 23);
            headerBackColorComboBox.TabIndex = 9;
            headerBackColorComboBox.ColorChanged += HeaderBackColorComboBox_ColorChanged;
            // 
            // headerTextColorComboBox
            // 
            headerTextColorComboBox.Location = new System.Drawing.Point(128, 78);
            headerTextColorComboBox.Name = "headerTextColorComboBox";
            headerTextColorComboBox.SelectedColor = System.Drawing.Color.Black;
            headerTextColorComboBox.Size = new System.Drawing.Size(98, 23);
            headerTextColorComboBox.TabIndex = 7;
            headerTextColorComboBox.ColorChanged += HeaderTextColorComboBox_ColorChanged;
            // 
            // fitToPageWidthCheckBox
            // 
            fitToPageWidthCheckBox.AutoSize = true;
            fitToPageWidthCheckBox.Location = new System.Drawing.Point(6, 281);
            fitToPageWidthCheckBox.Name = "fitToPageWidthCheckBox";
            fitToPageWidthCheckBox.Size = new System.Drawing.Size(123, 19);
            fitToPageWidthCheckBox.TabIndex = 20;
            fitToPageWidthCheckBox.Text = "##FitToPageWidth";
            fitToPageWidthCheckBox.UseVisualStyleBackColor = true;
            fitToPageWidthCheckBox.CheckedChanged += FitToPageWidthCheckBox_CheckedChanged;
            // 
            // headerFontButton
            // 
            headerFontButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            headerFontButton.Location = new System.Drawing.Point(232, 21);
            headerFontButton.Name = "headerFontButton";
            headerFontButton.Size = new System.Drawing.Size(36, 23);
            headerFontButton.TabIndex = 2;
            headerFontButton.Text = "...";
            headerFontButton.UseVisualStyleBackColor = true;
            headerFontButton.Click += HeaderFontButton_Click;
            // 
            // headerFontTextBox
            // 
            headerFontTextBox.AcceptsReturn = false;
            headerFontTextBox.AcceptsTab = false;
            headerFontTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            headerFontTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            headerFontTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            headerFontTextBox.AutoHeight = true;
            headerFontTextBox.BackColor = System.Drawing.SystemColors.Window;
            headerFontTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            headerFontTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            headerFontTextBox.Location = new System.Drawing.Point(95, 22);
            headerFontTextBox.MaxLength = 32767;
            headerFontTextBox.Modified = false;
            headerFontTextBox.Multiline = false;
            headerFontTextBox.Name = "headerFontTextBox";
            headerFontTextBox.PasswordChar = '\0';
            headerFontTextBox.ReadOnly = true;
            headerFontTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            headerFontTextBox.SelectedText = "";
            headerFontTextBox.SelectionLength = 0;
            headerFontTextBox.SelectionStart = 0;
            headerFontTextBox.ShowBorder = true;
            headerFontTextBox.Size = new System.Drawing.Size(131, 22);
            headerFontTextBox.TabIndex = 1;
            headerFontTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            headerFontTextBox.UseDefaultTheme = true;
            headerFontTextBox.UseSystemPasswordChar = false;
            headerFontTextBox.UseSystemTheme = true;
            headerFontTextBox.WaterMarkText = "";
            headerFontTextBox.WordWrap = true;
            // 
            // headerFontLabel
            // 
            headerFontLabel.AutoSize = true;
            headerFontLabel.Location = new System.Drawing.Point(6, 25);
            headerFontLabel.Name = "headerFontLabel";
            headerFontLabel.Size = new System.Drawing.Size(83, 15);
            headerFontLabel.TabIndex = 0;
            headerFontLabel.Text = "##HeaderFont";
            // 
            // chooseFontButton
            // 
            chooseFontButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chooseFontButton.Location = new System.Drawing.Point(232, 49);
            chooseFontButton.Name = "chooseFontButton";
            chooseFontButton.Size = new System.Drawing.Size(36, 23);
            chooseFontButton.TabIndex = 5;
            chooseFontButton.Text = "...";
            chooseFontButton.UseVisualStyleBackColor = true;
            chooseFontButton.Click += ChooseFontButton_Click;
            // 
            // fontTextBox
            // 
            fontTextBox.AcceptsReturn = false;
            fontTextBox.AcceptsTab = false;
            fontTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            fontTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            fontTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            fontTextBox.AutoHeight = true;
            fontTextBox.BackColor = System.Drawing.SystemColors.Window;
            fontTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            fontTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            fontTextBox.Location = new System.Drawing.Point(95, 50);
            fontTextBox.MaxLength = 32767;
            fontTextBox.Modified = false;
            fontTextBox.Multiline = false;
            fontTextBox.Name = "fontTextBox";
            fontTextBox.PasswordChar = '\0';
            fontTextBox.ReadOnly = true;
            fontTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            fontTextBox.SelectedText = "";
            fontTextBox.SelectionLength = 0;
            fontTextBox.SelectionStart = 0;
            fontTextBox.ShowBorder = true;
            fontTextBox.Size = new System.Drawing.Size(131, 22);
            fontTextBox.TabIndex = 4;
            fontTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            fontTextBox.UseDefaultTheme = true;
            fontTextBox.UseSystemPasswordChar = false;
            fontTextBox.UseSystemTheme = true;
            fontTextBox.WaterMarkText = "";
            fontTextBox.WordWrap = true;
            // 
            // fontLabel
            // 
            fontLabel.AutoSize = true;
            fontLabel.Location = new System.Drawing.Point(6, 53);
            fontLabel.Name = "fontLabel";
            fontLabel.Size = new System.Drawing.Size(45, 15);
            fontLabel.TabIndex = 3;
            fontLabel.Text = "##Font";
            // 
            // printerGroupBox
            // 
            printerGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            printerGroupBox.Controls.Add(propertiesButton);
            printerGroupBox.Controls.Add(printerInfoLabel);
            printerGroupBox.Controls.Add(printersComboBox);
            printerGroupBox.Controls.Add(printerLabel);
            printerGroupBox.Location = new System.Drawing.Point(0, 0);
            printerGroupBox.Name = "printerGroupBox";
            printerGroupBox.Size = new System.Drawing.Size(274, 77);
            printerGroupBox.TabIndex = 0;
            printerGroupBox.TabStop = false;
            printerGroupBox.Text = "##PrinterGroup";
            // 
            // propertiesButton
            // 
            propertiesButton.Location = new System.Drawing.Point(84, 46);
            propertiesButton.Name = "propertiesButton";
            propertiesButton.Size = new System.Drawing.Size(85, 23);
            propertiesButton.TabIndex = 2;
            propertiesButton.Text = "##Properties";
            propertiesButton.UseVisualStyleBackColor = true;
            // 
            // printerInfoLabel
            // 
            printerInfoLabel.AutoSize = true;
            printerInfoLabel.Location = new System.Drawing.Point(175, 51);
            printerInfoLabel.Name = "printerInfoLabel";
            printerInfoLabel.Size = new System.Drawing.Size(12, 15);
            printerInfoLabel.TabIndex = 3;
            printerInfoLabel.Text = "-";
            // 
            // printersComboBox
            // 
            printersComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            printersComboBox.AutoCompleteFromDropDown = false;
            printersComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            printersComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            printersComboBox.AutoHeight = true;
            printersComboBox.BackColor = System.Drawing.SystemColors.Window;
            printersComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            printersComboBox.ButtonSize = 20;
            printersComboBox.CustomItemDrawing = false;
            printersComboBox.DataSource = null;
            printersComboBox.DisplayMember = null;
            printersComboBox.DropDownHeight = 0;
            printersComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            printersComboBox.DropDownWidth = 0;
            printersComboBox.ItemCreationFunc = null;
            printersComboBox.ItemHeight = null;
            printersComboBox.ItemOffset = 3;
            printersComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            printersComboBox.Localizer = null;
            printersComboBox.Location = new System.Drawing.Point(84, 19);
            printersComboBox.MaxDropDownItems = 10;
            printersComboBox.MaxLength = 32767;
            printersComboBox.Name = "printersComboBox";
            printersComboBox.SelectedIndex = -1;
            printersComboBox.SelectedItem = null;
            printersComboBox.SelectedListItem = null;
            printersComboBox.SelectedValue = null;
            printersComboBox.SelectionLength = 0;
            printersComboBox.SelectionStart = 0;
            printersComboBox.ShowBorder = true;
            printersComboBox.Size = new System.Drawing.Size(179, 24);
            printersComboBox.TabIndex = 1;
            printersComboBox.UseDefaultTheme = true;
            printersComboBox.UseSystemTheme = true;
            printersComboBox.ValueMember = null;
            printersComboBox.SelectedIndexChanged += PrintersComboBox_SelectedIndexChanged;
            // 
            // printerLabel
            // 
            printerLabel.AutoSize = true;
            printerLabel.Location = new System.Drawing.Point(6, 22);
            printerLabel.Name = "printerLabel";
            printerLabel.Size = new System.Drawing.Size(56, 15);
            printerLabel.TabIndex = 0;
            printerLabel.Text = "##Printer";
            // 
            // paperFormatGroupBox
            // 
            paperFormatGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            paperFormatGroupBox.Controls.Add(landscapeRadioButton);
            paperFormatGroupBox.Controls.Add(portraitRadioButton);
            paperFormatGroupBox.Controls.Add(orientationLabel);
            paperFormatGroupBox.Controls.Add(heightNumericUpDown);
            paperFormatGroupBox.Controls.Add(heightLabel);
            paperFormatGroupBox.Controls.Add(paperFormatComboBox);
            paperFormatGroupBox.Controls.Add(widthNumericUpDown);
            paperFormatGroupBox.Controls.Add(widthLabel);
            paperFormatGroupBox.Controls.Add(formatLabel);
            paperFormatGroupBox.Location = new System.Drawing.Point(0, 83);
            paperFormatGroupBox.Name = "paperFormatGroupBox";
            paperFormatGroupBox.Size = new System.Drawing.Size(274, 151);
            paperFormatGroupBox.TabIndex = 1;
            paperFormatGroupBox.TabStop = false;
            paperFormatGroupBox.Text = "##PaperFormat";
            // 
            // landscapeRadioButton
            // 
            landscapeRadioButton.AutoSize = true;
            landscapeRadioButton.Location = new System.Drawing.Point(84, 123);
            landscapeRadioButton.Name = "landscapeRadioButton";
            landscapeRadioButton.Size = new System.Drawing.Size(95, 19);
            landscapeRadioButton.TabIndex = 8;
            landscapeRadioButton.TabStop = true;
            landscapeRadioButton.Text = "##Landscape";
            landscapeRadioButton.UseVisualStyleBackColor = true;
            landscapeRadioButton.CheckedChanged += LandscapeRadioButton_CheckedChanged;
            // 
            // portraitRadioButton
            // 
            portraitRadioButton.AutoSize = true;
            portraitRadioButton.Checked = true;
            portraitRadioButton.Location = new System.Drawing.Point(84, 100);
            portraitRadioButton.Name = "portraitRadioButton";
            portraitRadioButton.Size = new System.Drawing.Size(78, 19);
            portraitRadioButton.TabIndex = 7;
            portraitRadioButton.TabStop = true;
            portraitRadioButton.Text = "##Portrait";
            portraitRadioButton.UseVisualStyleBackColor = true;
            portraitRadioButton.CheckedChanged += PortraitRadioButton_CheckedChanged;
            // 
            // orientationLabel
            // 
            orientationLabel.AutoSize = true;
            orientationLabel.Location = new System.Drawing.Point(6, 102);
            orientationLabel.Name = "orientationLabel";
            orientationLabel.Size = new System.Drawing.Size(81, 15);
            orientationLabel.TabIndex = 6;
            orientationLabel.Text = "##Orientation";
            // 
            // heightNumericUpDown
            // 
            heightNumericUpDown.AutoHeight = true;
            heightNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            heightNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            heightNumericUpDown.ButtonSize = 20;
            heightNumericUpDown.DecimalPlaces = 2;
            heightNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            heightNumericUpDown.IsPercentage = false;
            heightNumericUpDown.Location = new System.Drawing.Point(84, 74);
            heightNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            heightNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            heightNumericUpDown.Name = "heightNumericUpDown";
            heightNumericUpDown.ShowBorder = true;
            heightNumericUpDown.Size = new System.Drawing.Size(79, 22);
            heightNumericUpDown.TabIndex = 5;
            heightNumericUpDown.ThousandsSeparator = false;
            heightNumericUpDown.UseDefaultTheme = true;
            heightNumericUpDown.UseSystemTheme = true;
            heightNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            heightNumericUpDown.ValueChanged += HeightNumericUpDown_ValueChanged;
            heightNumericUpDown.Validated += HeightNumericUpDown_Validated;
            // 
            // heightLabel
            // 
            heightLabel.AutoSize = true;
            heightLabel.Location = new System.Drawing.Point(6, 76);
            heightLabel.Name = "heightLabel";
            heightLabel.Size = new System.Drawing.Size(57, 15);
            heightLabel.TabIndex = 4;
            heightLabel.Text = "##Height";
            // 
            // paperFormatComboBox
            // 
            paperFormatComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            paperFormatComboBox.AutoCompleteFromDropDown = false;
            paperFormatComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            paperFormatComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            paperFormatComboBox.AutoHeight = true;
            paperFormatComboBox.BackColor = System.Drawing.SystemColors.Window;
            paperFormatComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            paperFormatComboBox.ButtonSize = 20;
            paperFormatComboBox.CustomItemDrawing = false;
            paperFormatComboBox.DataSource = null;
            paperFormatComboBox.DisplayMember = null;
            paperFormatComboBox.DropDownHeight = 0;
            paperFormatComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            paperFormatComboBox.DropDownWidth = 0;
            paperFormatComboBox.ItemCreationFunc = null;
            paperFormatComboBox.ItemHeight = null;
            paperFormatComboBox.ItemOffset = 3;
            paperFormatComboBox.ItemPadding = new System.Windows.Forms.Padding(2);
            paperFormatComboBox.Localizer = null;
            paperFormatComboBox.Location = new System.Drawing.Point(84, 22);
            paperFormatComboBox.MaxDropDownItems = 10;
            paperFormatComboBox.MaxLength = 32767;
            paperFormatComboBox.Name = "paperFormatComboBox";
            paperFormatComboBox.SelectedIndex = -1;
            paperFormatComboBox.SelectedItem = null;
            paperFormatComboBox.SelectedListItem = null;
            paperFormatComboBox.SelectedValue = null;
            paperFormatComboBox.SelectionLength = 0;
            paperFormatComboBox.SelectionStart = 0;
            paperFormatComboBox.ShowBorder = true;
            paperFormatComboBox.Size = new System.Drawing.Size(179, 24);
            paperFormatComboBox.TabIndex = 1;
            paperFormatComboBox.UseDefaultTheme = true;
            paperFormatComboBox.UseSystemTheme = true;
            paperFormatComboBox.ValueMember = null;
            paperFormatComboBox.SelectedIndexChanged += PaperFormatComboBox_SelectedIndexChanged;
            // 
            // widthNumericUpDown
            // 
            widthNumericUpDown.AutoHeight = true;
            widthNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            widthNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            widthNumericUpDown.ButtonSize = 20;
            widthNumericUpDown.DecimalPlaces = 2;
            widthNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            widthNumericUpDown.IsPercentage = false;
            widthNumericUpDown.Location = new System.Drawing.Point(84, 48);
            widthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            widthNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            widthNumericUpDown.Name = "widthNumericUpDown";
            widthNumericUpDown.ShowBorder = true;
            widthNumericUpDown.Size = new System.Drawing.Size(79, 22);
            widthNumericUpDown.TabIndex = 3;
            widthNumericUpDown.ThousandsSeparator = false;
            widthNumericUpDown.UseDefaultTheme = true;
            widthNumericUpDown.UseSystemTheme = true;
            widthNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            widthNumericUpDown.ValueChanged += WidthNumericUpDown_ValueChanged;
            widthNumericUpDown.Validated += WidthNumericUpDown_Validated;
            // 
            // widthLabel
            // 
            widthLabel.AutoSize = true;
            widthLabel.Location = new System.Drawing.Point(6, 50);
            widthLabel.Name = "widthLabel";
            widthLabel.Size = new System.Drawing.Size(53, 15);
            widthLabel.TabIndex = 2;
            widthLabel.Text = "##Width";
            // 
            // formatLabel
            // 
            formatLabel.AutoSize = true;
            formatLabel.Location = new System.Drawing.Point(6, 25);
            formatLabel.Name = "formatLabel";
            formatLabel.Size = new System.Drawing.Size(59, 15);
            formatLabel.TabIndex = 0;
            formatLabel.Text = "##Format";
            // 
            // marginsGroupBox
            // 
            marginsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            marginsGroupBox.Controls.Add(bottomMarginNumericUpDown);
            marginsGroupBox.Controls.Add(topMarginNumericUpDown);
            marginsGroupBox.Controls.Add(rightMarginNumericUpDown);
            marginsGroupBox.Controls.Add(leftMarginNumericUpDown);
            marginsGroupBox.Controls.Add(bottomMarginLabel);
            marginsGroupBox.Controls.Add(topMarginLabel);
            marginsGroupBox.Controls.Add(rightMarginLabel);
            marginsGroupBox.Controls.Add(leftMarginLabel);
            marginsGroupBox.Location = new System.Drawing.Point(0, 240);
            marginsGroupBox.Name = "marginsGroupBox";
            marginsGroupBox.Size = new System.Drawing.Size(274, 75);
            marginsGroupBox.TabIndex = 2;
            marginsGroupBox.TabStop = false;
            marginsGroupBox.Text = "##Margins";
            marginsGroupBox.Enter += MarginsGroupBox_Enter;
            // 
            // bottomMarginNumericUpDown
            // 
            bottomMarginNumericUpDown.AutoHeight = true;
            bottomMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            bottomMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            bottomMarginNumericUpDown.ButtonSize = 20;
            bottomMarginNumericUpDown.DecimalPlaces = 2;
            bottomMarginNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            bottomMarginNumericUpDown.IsPercentage = false;
            bottomMarginNumericUpDown.Location = new System.Drawing.Point(202, 46);
            bottomMarginNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            bottomMarginNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            bottomMarginNumericUpDown.Name = "bottomMarginNumericUpDown";
            bottomMarginNumericUpDown.ShowBorder = true;
            bottomMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            bottomMarginNumericUpDown.TabIndex = 7;
            bottomMarginNumericUpDown.ThousandsSeparator = false;
            bottomMarginNumericUpDown.UseDefaultTheme = true;
            bottomMarginNumericUpDown.UseSystemTheme = true;
            bottomMarginNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            bottomMarginNumericUpDown.ValueChanged += BottomNumericUpDown_ValueChanged;
            bottomMarginNumericUpDown.Validated += BottomMarginNumericUpDown_Validated;
            // 
            // topMarginNumericUpDown
            // 
            topMarginNumericUpDown.AutoHeight = true;
            topMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            topMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            topMarginNumericUpDown.ButtonSize = 20;
            topMarginNumericUpDown.DecimalPlaces = 2;
            topMarginNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            topMarginNumericUpDown.IsPercentage = false;
            topMarginNumericUpDown.Location = new System.Drawing.Point(202, 20);
            topMarginNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            topMarginNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            topMarginNumericUpDown.Name = "topMarginNumericUpDown";
            topMarginNumericUpDown.ShowBorder = true;
            topMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            topMarginNumericUpDown.TabIndex = 5;
            topMarginNumericUpDown.ThousandsSeparator = false;
            topMarginNumericUpDown.UseDefaultTheme = true;
            topMarginNumericUpDown.UseSystemTheme = true;
            topMarginNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            topMarginNumericUpDown.ValueChanged += TopMarginNumericUpDown_ValueChanged;
            topMarginNumericUpDown.Validated += TopMarginNumericUpDown_Validated;
            // 
            // rightMarginNumericUpDown
            // 
            rightMarginNumericUpDown.AutoHeight = true;
            rightMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            rightMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            rightMarginNumericUpDown.ButtonSize = 20;
            rightMarginNumericUpDown.DecimalPlaces = 2;
            rightMarginNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            rightMarginNumericUpDown.IsPercentage = false;
            rightMarginNumericUpDown.Location = new System.Drawing.Point(75, 46);
            rightMarginNumericUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            rightMarginNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            rightMarginNumericUpDown.Name = "rightMarginNumericUpDown";
            rightMarginNumericUpDown.ShowBorder = true;
            rightMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            rightMarginNumericUpDown.TabIndex = 3;
            rightMarginNumericUpDown.ThousandsSeparator = false;
            rightMarginNumericUpDown.UseDefaultTheme = true;
            rightMarginNumericUpDown.UseSystemTheme = true;
            rightMarginNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            rightMarginNumericUpDown.ValueChanged += RightMarginNumericUpDown_ValueChanged;
            rightMarginNumericUpDown.Validated += RightMarginNumericUpDown_Validated;
            // 
            // leftMarginNumericUpDown
            // 
            leftMarginNumericUpDown.AutoHeight = true;
            leftMarginNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            leftMarginNumericUpDown.BorderColor = System.Drawing.SystemColors.WindowFrame;
            leftMarginNumericUpDown.ButtonSize = 20;
            leftMarginNumericUpDown.DecimalPlaces = 2;
            leftMarginNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            leftMarginNumericUpDown.IsPercentage = false;
            leftMarginNumericUpDown.Location = new System.Drawing.Point(75, 20);
            leftMarginNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            leftMarginNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            leftMarginNumericUpDown.Name = "leftMarginNumericUpDown";
            leftMarginNumericUpDown.ShowBorder = true;
            leftMarginNumericUpDown.Size = new System.Drawing.Size(52, 22);
            leftMarginNumericUpDown.TabIndex = 1;
            leftMarginNumericUpDown.ThousandsSeparator = false;
            leftMarginNumericUpDown.UseDefaultTheme = true;
            leftMarginNumericUpDown.UseSystemTheme = true;
            leftMarginNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            leftMarginNumericUpDown.ValueChanged += LeftMarginNumericUpDown_ValueChanged;
            leftMarginNumericUpDown.Validated += LeftMarginNumericUpDown_Validated;
            // 
            // bottomMarginLabel
            // 
            bottomMarginLabel.AutoSize = true;
            bottomMarginLabel.Location = new System.Drawing.Point(133, 48);
            bottomMarginLabel.Name = "bottomMarginLabel";
            bottomMarginLabel.Size = new System.Drawing.Size(99, 15);
            bottomMarginLabel.TabIndex = 6;
            bottomMarginLabel.Text = "##BottomMargin";
            // 
            // topMarginLabel
            // 
            topMarginLabel.AutoSize = true;
            topMarginLabel.Location = new System.Drawing.Point(133, 22);
            topMarginLabel.Name = "topMarginLabel";
            topMarginLabel.Size = new System.Drawing.Size(78, 15);
            topMarginLabel.TabIndex = 4;
            topMarginLabel.Text = "##TopMargin";
            // 
            // rightMarginLabel
            // 
            rightMarginLabel.AutoSize = true;
            rightMarginLabel.Location = new System.Drawing.Point(6, 48);
            rightMarginLabel.Name = "rightMarginLabel";
            rightMarginLabel.Size = new System.Drawing.Size(87, 15);
            rightMarginLabel.TabIndex = 2;
            rightMarginLabel.Text = "##RightMargin";
            // 
            // leftMarginLabel
            // 
            leftMarginLabel.AutoSize = true;
            leftMarginLabel.Location = new System.Drawing.Point(6, 22);
            leftMarginLabel.Name = "leftMarginLabel";
            leftMarginLabel.Size = new System.Drawing.Size(79, 15);
            leftMarginLabel.TabIndex = 0;
            leftMarginLabel.Text = "##LeftMargin";
            // 
            // TablePrintControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(splitContainer);
            Name = "TablePrintControl";
            Size = new System.Drawing.Size(716, 673);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            sideTabControl.ResumeLayout(false);
            columnsTabPage.ResumeLayout(false);
            actionPanel.ResumeLayout(false);
            settingsTabPage.ResumeLayout(false);
            settingsPanel.ResumeLayout(false);
            styleGroupBox.ResumeLayout(false);
            styleGroupBox.PerformLayout();
            printerGroupBox.ResumeLayout(false);
            printerGroupBox.PerformLayout();
            paperFormatGroupBox.ResumeLayout(false);
            paperFormatGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)heightNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)widthNumericUpDown).EndInit();
            marginsGroupBox.ResumeLayout(false);
            marginsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bottomMarginNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)topMarginNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)rightMarginNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)leftMarginNumericUpDown).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer;
        private Controls.PrintPreview.PrintPreviewControl printPreviewControl;
        private System.Windows.Forms.TabControl sideTabControl;
        private System.Windows.Forms.TabPage columnsTabPage;
        private System.Windows.Forms.TabPage settingsTabPage;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.GroupBox printerGroupBox;
        private System.Windows.Forms.Button propertiesButton;
        private System.Windows.Forms.Label printerInfoLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox printersComboBox;
        private System.Windows.Forms.Label printerLabel;
        private System.Windows.Forms.GroupBox paperFormatGroupBox;
        private System.Windows.Forms.RadioButton landscapeRadioButton;
        private System.Windows.Forms.RadioButton portraitRadioButton;
        private System.Windows.Forms.Label orientationLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown heightNumericUpDown;
        private System.Windows.Forms.Label heightLabel;
        private GarreTix.Controls.ThemedControls.ThemedComboBox paperFormatComboBox;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown widthNumericUpDown;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.GroupBox marginsGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown bottomMarginNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown topMarginNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown rightMarginNumericUpDown;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown leftMarginNumericUpDown;
        private System.Windows.Forms.Label bottomMarginLabel;
        private System.Windows.Forms.Label topMarginLabel;
        private System.Windows.Forms.Label rightMarginLabel;
        private System.Windows.Forms.Label leftMarginLabel;
        private GarreTix.Controls.EnhancedList.EnhancedListBox columnListBox;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.GroupBox styleGroupBox;
        private System.Windows.Forms.Button chooseFontButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox fontTextBox;
        private System.Windows.Forms.Label fontLabel;
        private System.Windows.Forms.Button headerFontButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox headerFontTextBox;
        private System.Windows.Forms.Label headerFontLabel;
        private System.Windows.Forms.Label alternateBackColorLabel;
        private System.Windows.Forms.Label alternateTextColorLabel;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Label textColorLabel;
        private System.Windows.Forms.Label headerBackColorLabel;
        private System.Windows.Forms.Label headerTextColorLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox alternateBackColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox alternateTextColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox backColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox textColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox headerBackColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox headerTextColorComboBox;
        private System.Windows.Forms.CheckBox fitToPageWidthCheckBox;
        private System.Windows.Forms.Label borderColorLabel;
        private GarreTix.Controls.ColorCombo.ColorComboBox borderColorComboBox;
    }
}
