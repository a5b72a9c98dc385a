namespace ElleRen.Forms.ProjectDocumenting.Dialogs {
    partial class ParagraphForm {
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
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            tabControl = new System.Windows.Forms.TabControl();
            generalTabPage = new System.Windows.Forms.TabPage();
            parAlignmentGroupBox = new System.Windows.Forms.GroupBox();
            justifiedAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            rightAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            centerAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            leftAlignmentRadioButton = new System.Windows.Forms.RadioButton();
            stopsGroupBox = new System.Windows.Forms.GroupBox();
            firstLineIndentUnitLabel = new System.Windows.Forms.Label();
            rightIndentUnitLabel = new System.Windows.Forms.Label();
            unitComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            firstLineIndentLabel = new System.Windows.Forms.Label();
            firstLineIndentUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            leftIndentLabel = new System.Windows.Forms.Label();
            leftIndentUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            rightIndentLabel = new System.Windows.Forms.Label();
            rightIndentUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            spacingGroupBox = new System.Windows.Forms.GroupBox();
            spaceAfterUnitLabel = new System.Windows.Forms.Label();
            spaceBeforeUnitLabel = new System.Windows.Forms.Label();
            spaceBeforeLabel = new System.Windows.Forms.Label();
            lineSpacingUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            spaceBeforeUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            lineSpacingLabel = new System.Windows.Forms.Label();
            spaceAfterLabel = new System.Windows.Forms.Label();
            spaceAfterUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
            tabsTabPage = new System.Windows.Forms.TabPage();
            tabLeaderGroupBox = new System.Windows.Forms.GroupBox();
            underscoreRadioButton = new System.Windows.Forms.RadioButton();
            hyphenRadioButton = new System.Windows.Forms.RadioButton();
            dotRadioButton = new System.Windows.Forms.RadioButton();
            noneGuideRadioButton = new System.Windows.Forms.RadioButton();
            tabUnitLabel = new System.Windows.Forms.Label();
            alignmentGroupBox = new System.Windows.Forms.GroupBox();
            rightRadioButton = new System.Windows.Forms.RadioButton();
            centerRadioButton = new System.Windows.Forms.RadioButton();
            leftRadioButton = new System.Windows.Forms.RadioButton();
            removeAllButton = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            tabValueTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            addButton = new System.Windows.Forms.Button();
            tabGrid = new GarreTix.Controls.FastGrid.FastGrid();
            tabControl.SuspendLayout();
            generalTabPage.SuspendLayout();
            parAlignmentGroupBox.SuspendLayout();
            stopsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)firstLineIndentUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)leftIndentUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rightIndentUpDown).BeginInit();
            spacingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lineSpacingUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spaceBeforeUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spaceAfterUpDown).BeginInit();
            tabsTabPage.SuspendLayout();
            tabLeaderGroupBox.SuspendLayout();
            alignmentGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(252, 360);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(333, 360);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl.Controls.Add(generalTabPage);
            tabControl.Controls.Add(tabsTabPage);
            tabControl.Location = new System.Drawing.Point(12, 12);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(396, 342);
            tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            generalTabPage.Controls.Add(parAlignmentGroupBox);
            generalTabPage.Controls.Add(stopsGroupBox);
            generalTabPage.Controls.Add(spacingGroupBox);
            generalTabPage.Location = new System.Drawing.Point(4, 22);
            generalTabPage.Name = "generalTabPage";
            generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            generalTabPage.Size = new System.Drawing.Size(388, 316);
            generalTabPage.TabIndex = 0;
            generalTabPage.Text = "##General";
            generalTabPage.UseVisualStyleBackColor = true;
            // 
            // parAlignmentGroupBox
            // 
            parAlignmentGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            parAlignmentGroupBox.Controls.Add(justifiedAlignmentRadioButton);
            parAlignmentGroupBox.Controls.Add(rightAlignmentRadioButton);
            parAlignmentGroupBox.Controls.Add(centerAlignmentRadioButton);
            parAlignmentGroupBox.Controls.Add(leftAlignmentRadioButton);
            parAlignmentGroupBox.Location = new System.Drawing.Point(6, 6);
            parAlignmentGroupBox.Name = "parAlignmentGroupBox";
            parAlignmentGroupBox.Size = new System.Drawing.Size(376, 49);
            parAlignmentGroupBox.TabIndex = 0;
            parAlignmentGroupBox.TabStop = false;
            parAlignmentGroupBox.Text = "##Alignment";
            // 
            // justifiedAlignmentRadioButton
            // 
            justifiedAlignmentRadioButton.AutoSize = true;
            justifiedAlignmentRadioButton.Location = new System.Drawing.Point(276, 19);
            justifiedAlignmentRadioButton.Name = "justifiedAlignmentRadioButton";
            justifiedAlignmentRadioButton.Size = new System.Drawing.Size(77, 17);
            justifiedAlignmentRadioButton.TabIndex = 3;
            justifiedAlignmentRadioButton.TabStop = true;
            justifiedAlignmentRadioButton.Text = "##Justified";
            justifiedAlignmentRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightAlignmentRadioButton
            // 
            rightAlignmentRadioButton.AutoSize = true;
            rightAlignmentRadioButton.Location = new System.Drawing.Point(186, 19);
            rightAlignmentRadioButton.Name = "rightAlignmentRadioButton";
            rightAlignmentRadioButton.Size = new System.Drawing.Size(64, 17);
            rightAlignmentRadioButton.TabIndex = 2;
            rightAlignmentRadioButton.TabStop = true;
            rightAlignmentRadioButton.Text = "##Right";
            rightAlignmentRadioButton.UseVisualStyleBackColor = true;
            // 
            // centerAlignmentRadioButton
            // 
            centerAlignmentRadioButton.AutoSize = true;
            centerAlignmentRadioButton.Location = new System.Drawing.Point(96, 19);
            centerAlignmentRadioButton.Name = "centerAlignmentRadioButton";
            centerAlignmentRadioButton.Size = new System.Drawing.Size(70, 17);
            centerAlignmentRadioButton.TabIndex = 1;
            centerAlignmentRadioButton.TabStop = true;
            centerAlignmentRadioButton.Text = "##Center";
            centerAlignmentRadioButton.UseVisualStyleBackColor = true;
            // 
            // leftAlignmentRadioButton
            // 
            leftAlignmentRadioButton.AutoSize = true;
            leftAlignmentRadioButton.Location = new System.Drawing.Point(6, 19);
            leftAlignmentRadioButton.Name = "leftAlignmentRadioButton";
            leftAlignmentRadioButton.Size = new System.Drawing.Size(57, 17);
            leftAlignmentRadioButton.TabIndex = 0;
            leftAlignmentRadioButton.TabStop = true;
            leftAlignmentRadioButton.Text = "##Left";
            leftAlignmentRadioButton.UseVisualStyleBackColor = true;
            // 
            // stopsGroupBox
            // 
            stopsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            stopsGroupBox.Controls.Add(firstLineIndentUnitLabel);
            stopsGroupBox.Controls.Add(rightIndentUnitLabel);
            stopsGroupBox.Controls.Add(unitComboBox);
            stopsGroupBox.Controls.Add(firstLineIndentLabel);
            stopsGroupBox.Controls.Add(firstLineIndentUpDown);
            stopsGroupBox.Controls.Add(leftIndentLabel);
            stopsGroupBox.Controls.Add(leftIndentUpDown);
            stopsGroupBox.Controls.Add(rightIndentLabel);
            stopsGroupBox.Controls.Add(rightIndentUpDown);
            stopsGroupBox.Location = new System.Drawing.Point(6, 61);
            stopsGroupBox.Name = "stopsGroupBox";
            stopsGroupBox.Size = new System.Drawing.Size(376, 100);
            stopsGroupBox.TabIndex = 1;
            stopsGroupBox.TabStop = false;
            stopsGroupBox.Text = "##Stops";
            // 
            // firstLineIndentUnitLabel
            // 
            firstLineIndentUnitLabel.AutoSize = true;
            firstLineIndentUnitLabel.Location = new System.Drawing.Point(256, 73);
            firstLineIndentUnitLabel.Name = "firstLineIndentUnitLabel";
            firstLineIndentUnitLabel.Size = new System.Drawing.Size(25, 13);
            firstLineIndentUnitLabel.TabIndex = 8;
            firstLineIndentUnitLabel.Text = "......";
            // 
            // rightIndentUnitLabel
            // 
            rightIndentUnitLabel.AutoSize = true;
            rightIndentUnitLabel.Location = new System.Drawing.Point(256, 47);
            rightIndentUnitLabel.Name = "rightIndentUnitLabel";
            rightIndentUnitLabel.Size = new System.Drawing.Size(25, 13);
            rightIndentUnitLabel.TabIndex = 5;
            rightIndentUnitLabel.Text = "......";
            // 
            // unitComboBox
            // 
            unitComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.NoEdit;
            unitComboBox.Location = new System.Drawing.Point(256, 18);
            unitComboBox.Name = "unitComboBox";
            unitComboBox.Size = new System.Drawing.Size(97, 21);
            unitComboBox.TabIndex = 2;
            unitComboBox.SelectedIndexChanged += UnitComboBox_SelectedIndexChanged;
            // 
            // firstLineIndentLabel
            // 
            firstLineIndentLabel.AutoSize = true;
            firstLineIndentLabel.Location = new System.Drawing.Point(6, 73);
            firstLineIndentLabel.Name = "firstLineIndentLabel";
            firstLineIndentLabel.Size = new System.Drawing.Size(90, 13);
            firstLineIndentLabel.TabIndex = 6;
            firstLineIndentLabel.Text = "##FirstLineIndent";
            // 
            // firstLineIndentUpDown
            // 
            firstLineIndentUpDown.DecimalPlaces = 2;
            firstLineIndentUpDown.Location = new System.Drawing.Point(130, 71);
            firstLineIndentUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            firstLineIndentUpDown.Name = "firstLineIndentUpDown";
            firstLineIndentUpDown.Size = new System.Drawing.Size(120, 20);
            firstLineIndentUpDown.TabIndex = 7;
            // 
            // leftIndentLabel
            // 
            leftIndentLabel.AutoSize = true;
            leftIndentLabel.Location = new System.Drawing.Point(6, 21);
            leftIndentLabel.Name = "leftIndentLabel";
            leftIndentLabel.Size = new System.Drawing.Size(69, 13);
            leftIndentLabel.TabIndex = 0;
            leftIndentLabel.Text = "##LeftIndent";
            // 
            // leftIndentUpDown
            // 
            leftIndentUpDown.DecimalPlaces = 2;
            leftIndentUpDown.Location = new System.Drawing.Point(130, 19);
            leftIndentUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            leftIndentUpDown.Name = "leftIndentUpDown";
            leftIndentUpDown.Size = new System.Drawing.Size(120, 20);
            leftIndentUpDown.TabIndex = 1;
            // 
            // rightIndentLabel
            // 
            rightIndentLabel.AutoSize = true;
            rightIndentLabel.Location = new System.Drawing.Point(6, 47);
            rightIndentLabel.Name = "rightIndentLabel";
            rightIndentLabel.Size = new System.Drawing.Size(76, 13);
            rightIndentLabel.TabIndex = 3;
            rightIndentLabel.Text = "##RightIndent";
            // 
            // rightIndentUpDown
            // 
            rightIndentUpDown.DecimalPlaces = 2;
            rightIndentUpDown.Location = new System.Drawing.Point(130, 45);
            rightIndentUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            rightIndentUpDown.Name = "rightIndentUpDown";
            rightIndentUpDown.Size = new System.Drawing.Size(120, 20);
            rightIndentUpDown.TabIndex = 4;
            // 
            // spacingGroupBox
            // 
            spacingGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            spacingGroupBox.Controls.Add(spaceAfterUnitLabel);
            spacingGroupBox.Controls.Add(spaceBeforeUnitLabel);
            spacingGroupBox.Controls.Add(spaceBeforeLabel);
            spacingGroupBox.Controls.Add(lineSpacingUpDown);
            spacingGroupBox.Controls.Add(spaceBeforeUpDown);
            spacingGroupBox.Controls.Add(lineSpacingLabel);
            spacingGroupBox.Controls.Add(spaceAfterLabel);
            spacingGroupBox.Controls.Add(spaceAfterUpDown);
            spacingGroupBox.Location = new System.Drawing.Point(6, 168);
            spacingGroupBox.Name = "spacingGroupBox";
            spacingGroupBox.Size = new System.Drawing.Size(376, 109);
            spacingGroupBox.TabIndex = 2;
            spacingGroupBox.TabStop = false;
            spacingGroupBox.Text = "##Spacing";
            // 
            // spaceAfterUnitLabel
            // 
            spaceAfterUnitLabel.AutoSize = true;
            spaceAfterUnitLabel.Location = new System.Drawing.Point(256, 47);
            spaceAfterUnitLabel.Name = "spaceAfterUnitLabel";
            spaceAfterUnitLabel.Size = new System.Drawing.Size(25, 13);
            spaceAfterUnitLabel.TabIndex = 5;
            spaceAfterUnitLabel.Text = "......";
            // 
            // spaceBeforeUnitLabel
            // 
            spaceBeforeUnitLabel.AutoSize = true;
            spaceBeforeUnitLabel.Location = new System.Drawing.Point(256, 21);
            spaceBeforeUnitLabel.Name = "spaceBeforeUnitLabel";
            spaceBeforeUnitLabel.Size = new System.Drawing.Size(25, 13);
            spaceBeforeUnitLabel.TabIndex = 2;
            spaceBeforeUnitLabel.Text = "......";
            // 
            // spaceBeforeLabel
            // 
            spaceBeforeLabel.AutoSize = true;
            spaceBeforeLabel.Location = new System.Drawing.Point(6, 21);
            spaceBeforeLabel.Name = "spaceBeforeLabel";
            spaceBeforeLabel.Size = new System.Drawing.Size(83, 13);
            spaceBeforeLabel.TabIndex = 0;
            spaceBeforeLabel.Text = "##SpaceBefore";
            // 
            // lineSpacingUpDown
            // 
            lineSpacingUpDown.DecimalPlaces = 1;
            lineSpacingUpDown.Location = new System.Drawing.Point(130, 83);
            lineSpacingUpDown.Name = "lineSpacingUpDown";
            lineSpacingUpDown.Size = new System.Drawing.Size(120, 20);
            lineSpacingUpDown.TabIndex = 7;
            // 
            // spaceBeforeUpDown
            // 
            spaceBeforeUpDown.DecimalPlaces = 2;
            spaceBeforeUpDown.Location = new System.Drawing.Point(130, 19);
            spaceBeforeUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            spaceBeforeUpDown.Name = "spaceBeforeUpDown";
            spaceBeforeUpDown.Size = new System.Drawing.Size(120, 20);
            spaceBeforeUpDown.TabIndex = 1;
            // 
            // lineSpacingLabel
            // 
            lineSpacingLabel.AutoSize = true;
            lineSpacingLabel.Location = new System.Drawing.Point(6, 85);
            lineSpacingLabel.Name = "lineSpacingLabel";
            lineSpacingLabel.Size = new System.Drawing.Size(80, 13);
            lineSpacingLabel.TabIndex = 6;
            lineSpacingLabel.Text = "##LineSpacing";
            // 
            // spaceAfterLabel
            // 
            spaceAfterLabel.AutoSize = true;
            spaceAfterLabel.Location = new System.Drawing.Point(6, 47);
            spaceAfterLabel.Name = "spaceAfterLabel";
            spaceAfterLabel.Size = new System.Drawing.Size(74, 13);
            spaceAfterLabel.TabIndex = 3;
            spaceAfterLabel.Text = "##SpaceAfter";
            // 
            // spaceAfterUpDown
            // 
            spaceAfterUpDown.DecimalPlaces = 2;
            spaceAfterUpDown.Location = new System.Drawing.Point(130, 45);
            spaceAfterUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            spaceAfterUpDown.Name = "spaceAfterUpDown";
            spaceAfterUpDown.Size = new System.Drawing.Size(120, 20);
            spaceAfterUpDown.TabIndex = 4;
            // 
            // tabsTabPage
            // 
            tabsTabPage.Controls.Add(tabLeaderGroupBox);
            tabsTabPage.Controls.Add(tabUnitLabel);
            tabsTabPage.Controls.Add(alignmentGroupBox);
            tabsTabPage.Controls.Add(removeAllButton);
            tabsTabPage.Controls.Add(removeButton);
            tabsTabPage.Controls.Add(tabValueTextBox);
            tabsTabPage.Controls.Add(addButton);
            tabsTabPage.Controls.Add(tabGrid);
            tabsTabPage.Location = new System.Drawing.Point(4, 22);
            tabsTabPage.Name = "tabsTabPage";
            tabsTabPage.Padding = new System.Windows.Forms.Padding(3);
            tabsTabPage.Size = new System.Drawing.Size(388, 316);
            tabsTabPage.TabIndex = 1;
            tabsTabPage.Text = "##Tabs";
            tabsTabPage.UseVisualStyleBackColor = true;
            // 
            // tabLeaderGroupBox
            // 
            tabLeaderGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            tabLeaderGroupBox.Controls.Add(underscoreRadioButton);
            tabLeaderGroupBox.Controls.Add(hyphenRadioButton);
            tabLeaderGroupBox.Controls.Add(dotRadioButton);
            tabLeaderGroupBox.Controls.Add(noneGuideRadioButton);
            tabLeaderGroupBox.Location = new System.Drawing.Point(252, 136);
            tabLeaderGroupBox.Name = "tabLeaderGroupBox";
            tabLeaderGroupBox.Size = new System.Drawing.Size(130, 116);
            tabLeaderGroupBox.TabIndex = 4;
            tabLeaderGroupBox.TabStop = false;
            tabLeaderGroupBox.Text = "##TabLeaderCharacter";
            // 
            // underscoreRadioButton
            // 
            underscoreRadioButton.AutoSize = true;
            underscoreRadioButton.Location = new System.Drawing.Point(7, 89);
            underscoreRadioButton.Name = "underscoreRadioButton";
            underscoreRadioButton.Size = new System.Drawing.Size(94, 17);
            underscoreRadioButton.TabIndex = 3;
            underscoreRadioButton.TabStop = true;
            underscoreRadioButton.Text = "##Underscore";
            underscoreRadioButton.UseVisualStyleBackColor = true;
            underscoreRadioButton.CheckedChanged += UnderscoreRadioButton_CheckedChanged;
            // 
            // hyphenRadioButton
            // 
            hyphenRadioButton.AutoSize = true;
            hyphenRadioButton.Location = new System.Drawing.Point(7, 66);
            hyphenRadioButton.Name = "hyphenRadioButton";
            hyphenRadioButton.Size = new System.Drawing.Size(76, 17);
            hyphenRadioButton.TabIndex = 2;
            hyphenRadioButton.TabStop = true;
            hyphenRadioButton.Text = "##Hyphen";
            hyphenRadioButton.UseVisualStyleBackColor = true;
            hyphenRadioButton.CheckedChanged += HyphenRadioButton_CheckedChanged;
            // 
            // dotRadioButton
            // 
            dotRadioButton.AutoSize = true;
            dotRadioButton.Location = new System.Drawing.Point(7, 43);
            dotRadioButton.Name = "dotRadioButton";
            dotRadioButton.Size = new System.Drawing.Size(56, 17);
            dotRadioButton.TabIndex = 1;
            dotRadioButton.TabStop = true;
            dotRadioButton.Text = "##Dot";
            dotRadioButton.UseVisualStyleBackColor = true;
            dotRadioButton.CheckedChanged += DotRadioButton_CheckedChanged;
            // 
            // noneGuideRadioButton
            // 
            noneGuideRadioButton.AutoSize = true;
            noneGuideRadioButton.Location = new System.Drawing.Point(7, 20);
            noneGuideRadioButton.Name = "noneGuideRadioButton";
            noneGuideRadioButton.Size = new System.Drawing.Size(65, 17);
            noneGuideRadioButton.TabIndex = 0;
            noneGuideRadioButton.TabStop = true;
            noneGuideRadioButton.Text = "##None";
            noneGuideRadioButton.UseVisualStyleBackColor = true;
            noneGuideRadioButton.CheckedChanged += NoneGuideRadioButton_CheckedChanged;
            // 
            // tabUnitLabel
            // 
            tabUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            tabUnitLabel.AutoSize = true;
            tabUnitLabel.Location = new System.Drawing.Point(221, 11);
            tabUnitLabel.Name = "tabUnitLabel";
            tabUnitLabel.Size = new System.Drawing.Size(25, 13);
            tabUnitLabel.TabIndex = 1;
            tabUnitLabel.Text = "......";
            // 
            // alignmentGroupBox
            // 
            alignmentGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            alignmentGroupBox.Controls.Add(rightRadioButton);
            alignmentGroupBox.Controls.Add(centerRadioButton);
            alignmentGroupBox.Controls.Add(leftRadioButton);
            alignmentGroupBox.Location = new System.Drawing.Point(252, 35);
            alignmentGroupBox.Name = "alignmentGroupBox";
            alignmentGroupBox.Size = new System.Drawing.Size(130, 95);
            alignmentGroupBox.TabIndex = 3;
            alignmentGroupBox.TabStop = false;
            alignmentGroupBox.Text = "##TabAlignment";
            // 
            // rightRadioButton
            // 
            rightRadioButton.AutoSize = true;
            rightRadioButton.Location = new System.Drawing.Point(7, 66);
            rightRadioButton.Name = "rightRadioButton";
            rightRadioButton.Size = new System.Drawing.Size(129, 17);
            rightRadioButton.TabIndex = 2;
            rightRadioButton.TabStop = true;
            rightRadioButton.Text = "##RightTabAlignment";
            rightRadioButton.UseVisualStyleBackColor = true;
            rightRadioButton.CheckedChanged += RightRadioButton_CheckedChanged;
            // 
            // centerRadioButton
            // 
            centerRadioButton.AutoSize = true;
            centerRadioButton.Location = new System.Drawing.Point(7, 43);
            centerRadioButton.Name = "centerRadioButton";
            centerRadioButton.Size = new System.Drawing.Size(135, 17);
            centerRadioButton.TabIndex = 1;
            centerRadioButton.TabStop = true;
            centerRadioButton.Text = "##CenterTabAlignment";
            centerRadioButton.UseVisualStyleBackColor = true;
            centerRadioButton.CheckedChanged += CenterRadioButton_CheckedChanged;
            // 
            // leftRadioButton
            // 
            leftRadioButton.AutoSize = true;
            leftRadioButton.Location = new System.Drawing.Point(7, 20);
            leftRadioButton.Name = "leftRadioButton";
            leftRadioButton.Size = new System.Drawing.Size(122, 17);
            leftRadioButton.TabIndex = 0;
            leftRadioButton.TabStop = true;
            leftRadioButton.Text = "##LeftTabAlignment";
            leftRadioButton.UseVisualStyleBackColor = true;
            leftRadioButton.CheckedChanged += LeftRadioButton_CheckedChanged;
            // 
            // removeAllButton
            // 
            removeAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            removeAllButton.Location = new System.Drawing.Point(252, 287);
            removeAllButton.Name = "removeAllButton";
            removeAllButton.Size = new System.Drawing.Size(90, 23);
            removeAllButton.TabIndex = 6;
            removeAllButton.Text = "##RemoveAll";
            removeAllButton.UseVisualStyleBackColor = true;
            removeAllButton.Click += RemoveAllButton_Click;
            // 
            // removeButton
            // 
            removeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            removeButton.Location = new System.Drawing.Point(252, 258);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(90, 23);
            removeButton.TabIndex = 5;
            removeButton.Text = "##Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += RemoveButton_Click;
            // 
            // tabValueTextBox
            // 
            tabValueTextBox.AcceptsReturn = true;
            tabValueTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabValueTextBox.Location = new System.Drawing.Point(6, 8);
            tabValueTextBox.Name = "tabValueTextBox";
            tabValueTextBox.Size = new System.Drawing.Size(209, 20);
            tabValueTextBox.TabIndex = 0;
            tabValueTextBox.Enter += TabValueTextBox_Enter;
            tabValueTextBox.KeyDown += TabValueTextBox_KeyDown;
            tabValueTextBox.Leave += TabValueTextBox_Leave;
            // 
            // addButton
            // 
            addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addButton.Location = new System.Drawing.Point(252, 6);
            addButton.Name = "addButton";
            addButton.Size = new System.Drawing.Size(130, 23);
            addButton.TabIndex = 1;
            addButton.Text = "##Add";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += AddButton_Click;
            // 
            // tabGrid
            // 
            tabGrid.AllowAddNewRow = false;
            tabGrid.AllowColumnDrag = false;
            tabGrid.AllowEditing = true;
            tabGrid.AllowMultiSelect = false;
            tabGrid.AllowRowDrag = false;
            tabGrid.AllowRowResizing = false;
            tabGrid.AllowSort = true;
            tabGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabGrid.BackColor = System.Drawing.SystemColors.Window;
            tabGrid.ColumnAutoSize = false;
            tabGrid.DefaultRowHeight = 25;
            tabGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Edit;
            tabGrid.ExtendLastColumn = false;
            tabGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            tabGrid.FixedColumns = 1;
            tabGrid.FixedRows = 1;
            tabGrid.Location = new System.Drawing.Point(6, 34);
            tabGrid.Name = "tabGrid";
            tabGrid.OffsetOnlyTreeColumn = false;
            tabGrid.ShowColumnLines = true;
            tabGrid.ShowRowLines = true;
            tabGrid.Size = new System.Drawing.Size(240, 276);
            tabGrid.TabIndex = 2;
            tabGrid.VerticalTextInColumns = false;
            tabGrid.CurrentRowChanged += TabGrid_CurrentRowChanged;
            tabGrid.CellEdited += TabGrid_CellEdited;
            // 
            // ParagraphForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(420, 395);
            Controls.Add(tabControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(436, 433);
            Name = "ParagraphForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ParagraphForm";
            tabControl.ResumeLayout(false);
            generalTabPage.ResumeLayout(false);
            parAlignmentGroupBox.ResumeLayout(false);
            parAlignmentGroupBox.PerformLayout();
            stopsGroupBox.ResumeLayout(false);
            stopsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)firstLineIndentUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)leftIndentUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)rightIndentUpDown).EndInit();
            spacingGroupBox.ResumeLayout(false);
            spacingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lineSpacingUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)spaceBeforeUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)spaceAfterUpDown).EndInit();
            tabsTabPage.ResumeLayout(false);
            tabsTabPage.PerformLayout();
            tabLeaderGroupBox.ResumeLayout(false);
            tabLeaderGroupBox.PerformLayout();
            alignmentGroupBox.ResumeLayout(false);
            alignmentGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown firstLineIndentUpDown;
        private System.Windows.Forms.Label firstLineIndentLabel;
        private System.Windows.Forms.TabPage tabsTabPage;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown leftIndentUpDown;
        private System.Windows.Forms.Label leftIndentLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown rightIndentUpDown;
        private System.Windows.Forms.Label rightIndentLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown spaceAfterUpDown;
        private System.Windows.Forms.Label spaceAfterLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown spaceBeforeUpDown;
        private System.Windows.Forms.Label spaceBeforeLabel;
        private GarreTix.Controls.ThemedControls.ThemedNumericUpDown lineSpacingUpDown;
        private System.Windows.Forms.Label lineSpacingLabel;
        private System.Windows.Forms.Button removeAllButton;
        private System.Windows.Forms.Button removeButton;
        private GarreTix.Controls.ThemedControls.ThemedTextBox tabValueTextBox;
        private System.Windows.Forms.Button addButton;
        private GarreTix.Controls.FastGrid.FastGrid tabGrid;
        private System.Windows.Forms.GroupBox alignmentGroupBox;
        private System.Windows.Forms.RadioButton rightRadioButton;
        private System.Windows.Forms.RadioButton centerRadioButton;
        private System.Windows.Forms.RadioButton leftRadioButton;
        private System.Windows.Forms.GroupBox parAlignmentGroupBox;
        private System.Windows.Forms.RadioButton justifiedAlignmentRadioButton;
        private System.Windows.Forms.RadioButton rightAlignmentRadioButton;
        private System.Windows.Forms.RadioButton centerAlignmentRadioButton;
        private System.Windows.Forms.RadioButton leftAlignmentRadioButton;
        private System.Windows.Forms.GroupBox stopsGroupBox;
        private System.Windows.Forms.GroupBox spacingGroupBox;
        private GarreTix.Controls.ThemedControls.ThemedComboBox unitComboBox;
        private System.Windows.Forms.Label firstLineIndentUnitLabel;
        private System.Windows.Forms.Label rightIndentUnitLabel;
        private System.Windows.Forms.Label spaceAfterUnitLabel;
        private System.Windows.Forms.Label spaceBeforeUnitLabel;
        private System.Windows.Forms.Label tabUnitLabel;
        private System.Windows.Forms.GroupBox tabLeaderGroupBox;
        private System.Windows.Forms.RadioButton underscoreRadioButton;
        private System.Windows.Forms.RadioButton hyphenRadioButton;
        private System.Windows.Forms.RadioButton dotRadioButton;
        private System.Windows.Forms.RadioButton noneGuideRadioButton;
    }
}
