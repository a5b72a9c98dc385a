using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.Containers;

public partial class ContainerLayoutSettingsForm
{
    private Button? cancelButton;
    private Button? okButton;
    private Label? allLabel;
    private ThemedNumericUpDown? allPaddingNumericUpDown;
    private ThemedNumericUpDown? leftPaddingNumericUpDown;
    private Label? leftPaddingLabel;
    private ThemedNumericUpDown? rightPaddingNumericUpDown;
    private Label? rightPaddingLabel;
    private ThemedNumericUpDown? bottomPaddingNumericUpDown;
    private Label? bottomPaddingLabel;
    private ThemedNumericUpDown? topPaddingNumericUpDown;
    private Label? topPaddingLabel;
    private GroupBox? paddingGroupBox;
    private Label? offsetLabel;
    private ThemedNumericUpDown? offsetNumericUpDown;
    private CheckBox? autoWidthOrHeightCheckBox;
    private GroupBox? stackLayoutGroupBox;
    private GroupBox? typeGroupBox;
    private GroupBox? flowLayoutGroupBox;
    private Label? lineOffsetLabel;
    private ThemedNumericUpDown? lineOffsetNumericUpDown;
    private Label? flowOffsetLabel;
    private ThemedNumericUpDown? flowOffsetNumericUpDown;
    private GroupBox? tableLayoutGroupBox;
    private Label? verticalOffsetLabel;
    private ThemedNumericUpDown? verticalOffsetNumericUpDown;
    private Label? horizontalOffsetLabel;
    private ThemedNumericUpDown? horizontalOffsetNumericUpDown;
    private CheckBox? autoColumnsCheckBox;
    private Label? rowsLabel;
    private ThemedNumericUpDown? rowsNumericUpDown;
    private Label? columnsLabel;
    private ThemedNumericUpDown? columnsNumericUpDown;
    private CheckBox? fitElementsToCellsCheckBox;
    private GroupBox? directionGroupBox;
    private RadioButton? topToBottomRadioButton;
    private RadioButton? bottomToTopRadioButton;
    private RadioButton? rightToLeftRadioButton;
    private RadioButton? leftToRightRadioButton;
    private CheckBox? fitElementsCheckBox;
    private Label? containerTypeLabel;
    private ThemedComboBox? layoutThemedComboBox;
    private Panel? panel;
    private Panel? panel2;
    private RadioButton? flowHorizontalRadioButton;
    private RadioButton? flowVerticalRadioButton;
    private Panel? panel1;
    private RadioButton? flowTopToBottomRadioButton;
    private RadioButton? flowBottomToTopRadioButton;
    private RadioButton? flowRightToLeftRadioButton;
    private RadioButton? flowLeftToRightRadioButton;
    private CheckBox? alternateFlowDirectionCheckBox;
    private GroupBox? flowDirectionsGroupBox;
    private GroupBox? pyramidGroupBox;
    private CheckBox? overlappedCheckBox;
    private GroupBox? treeGroupBox;
    private Label? siblingOffsetLabel;
    private ThemedNumericUpDown? siblingOffsetNumericUpDown;
    private Label? levelOffsetLabel;
    private ThemedNumericUpDown? levelOffsetNumericUpDown;
    private Label? perpendicularBranchOffsetLabel;
    private ThemedNumericUpDown? perpendicularBranchOffsetNumericUpDown;
    private Label? perpendicularBranchLevelLabel;
    private ThemedNumericUpDown? perpendicularBranchesLevelNumericUpDown;
    private CheckBox? perpendicularBranchesCheckBox;
    private CheckBox? allowMultiCellContentCheckBox;
    private CheckBox? autoRowsCheckBox;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
        cancelButton = new Button();
        okButton = new Button();
        allLabel = new Label();
        allPaddingNumericUpDown = new ThemedNumericUpDown();
        leftPaddingNumericUpDown = new ThemedNumericUpDown();
        leftPaddingLabel = new Label();
        rightPaddingNumericUpDown = new ThemedNumericUpDown();
        rightPaddingLabel = new Label();
        bottomPaddingNumericUpDown = new ThemedNumericUpDown();
        bottomPaddingLabel = new Label();
        topPaddingNumericUpDown = new ThemedNumericUpDown();
        topPaddingLabel = new Label();
        paddingGroupBox = new GroupBox();
        offsetLabel = new Label();
        offsetNumericUpDown = new ThemedNumericUpDown();
        autoWidthOrHeightCheckBox = new CheckBox();
        stackLayoutGroupBox = new GroupBox();
        fitElementsCheckBox = new CheckBox();
        typeGroupBox = new GroupBox();
        containerTypeLabel = new Label();
        layoutThemedComboBox = new ThemedComboBox();
        flowLayoutGroupBox = new GroupBox();
        lineOffsetLabel = new Label();
        lineOffsetNumericUpDown = new ThemedNumericUpDown();
        flowOffsetLabel = new Label();
        flowOffsetNumericUpDown = new ThemedNumericUpDown();
        alternateFlowDirectionCheckBox = new CheckBox();
        panel2 = new Panel();
        flowHorizontalRadioButton = new RadioButton();
        flowVerticalRadioButton = new RadioButton();
        panel1 = new Panel();
        flowTopToBottomRadioButton = new RadioButton();
        flowBottomToTopRadioButton = new RadioButton();
        panel = new Panel();
        flowRightToLeftRadioButton = new RadioButton();
        flowLeftToRightRadioButton = new RadioButton();
        tableLayoutGroupBox = new GroupBox();
        allowMultiCellContentCheckBox = new CheckBox();
        fitElementsToCellsCheckBox = new CheckBox();
        autoColumnsCheckBox = new CheckBox();
        rowsLabel = new Label();
        rowsNumericUpDown = new ThemedNumericUpDown();
        columnsLabel = new Label();
        columnsNumericUpDown = new ThemedNumericUpDown();
        verticalOffsetLabel = new Label();
        verticalOffsetNumericUpDown = new ThemedNumericUpDown();
        horizontalOffsetLabel = new Label();
        horizontalOffsetNumericUpDown = new ThemedNumericUpDown();
        directionGroupBox = new GroupBox();
        topToBottomRadioButton = new RadioButton();
        bottomToTopRadioButton = new RadioButton();
        rightToLeftRadioButton = new RadioButton();
        leftToRightRadioButton = new RadioButton();
        flowDirectionsGroupBox = new GroupBox();
        pyramidGroupBox = new GroupBox();
        overlappedCheckBox = new CheckBox();
        treeGroupBox = new GroupBox();
        perpendicularBranchesCheckBox = new CheckBox();
        perpendicularBranchOffsetNumericUpDown = new ThemedNumericUpDown();
        perpendicularBranchesLevelNumericUpDown = new ThemedNumericUpDown();
        perpendicularBranchOffsetLabel = new Label();
        perpendicularBranchLevelLabel = new Label();
        siblingOffsetLabel = new Label();
        siblingOffsetNumericUpDown = new ThemedNumericUpDown();
        levelOffsetLabel = new Label();
        levelOffsetNumericUpDown = new ThemedNumericUpDown();
        autoRowsCheckBox = new CheckBox();
        ((System.ComponentModel.ISupportInitialize)allPaddingNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)leftPaddingNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rightPaddingNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bottomPaddingNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)topPaddingNumericUpDown).BeginInit();
        paddingGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)offsetNumericUpDown).BeginInit();
        stackLayoutGroupBox.SuspendLayout();
        typeGroupBox.SuspendLayout();
        flowLayoutGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lineOffsetNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)flowOffsetNumericUpDown).BeginInit();
        panel2.SuspendLayout();
        panel1.SuspendLayout();
        panel.SuspendLayout();
        tableLayoutGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rowsNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)columnsNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)verticalOffsetNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)horizontalOffsetNumericUpDown).BeginInit();
        directionGroupBox.SuspendLayout();
        flowDirectionsGroupBox.SuspendLayout();
        pyramidGroupBox.SuspendLayout();
        treeGroupBox.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)perpendicularBranchOffsetNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)perpendicularBranchesLevelNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).BeginInit();
        ((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).BeginInit();
        SuspendLayout();
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(392, 839);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 7;
        cancelButton.Text = "%%Buttons.Cancel";
        cancelButton.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(311, 839);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 6;
        okButton.Text = "%%Buttons.OK";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OkButton_Click);
        // 
        // allLabel
        // 
        allLabel.AutoSize = true;
        allLabel.Location = new Point(6, 20);
        allLabel.Name = "allLabel";
        allLabel.Size = new Size(35, 15);
        allLabel.TabIndex = 0;
        allLabel.Text = "##All";
        allLabel.TextChanged += new EventHandler(AllLabel_TextChanged);
        // 
        // allPaddingNumericUpDown
        // 
        allPaddingNumericUpDown.AutoHeight = true;
        allPaddingNumericUpDown.BackColor = SystemColors.Window;
        allPaddingNumericUpDown.BorderColor = SystemColors.WindowFrame;
        allPaddingNumericUpDown.ButtonSize = 20;
        allPaddingNumericUpDown.DecimalPlaces = 0;
        allPaddingNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        allPaddingNumericUpDown.Location = new Point(89, 18);
        allPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        allPaddingNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        allPaddingNumericUpDown.Name = "allPaddingNumericUpDown";
        allPaddingNumericUpDown.ShowBorder = true;
        allPaddingNumericUpDown.Size = new Size(135, 22);
        allPaddingNumericUpDown.TabIndex = 1;
        allPaddingNumericUpDown.ThousandsSeparator = false;
        allPaddingNumericUpDown.UseDefaultTheme = true;
        allPaddingNumericUpDown.UseSystemTheme = true;
        allPaddingNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        allPaddingNumericUpDown.ValueChanged += new EventHandler(AllPaddingNumericUpDown_ValueChanged);
        allPaddingNumericUpDown.TextChanged += new EventHandler(AllPaddingNumericUpDown_TextChanged);
        // 
        // leftPaddingNumericUpDown
        // 
        leftPaddingNumericUpDown.AutoHeight = true;
        leftPaddingNumericUpDown.BackColor = SystemColors.Window;
        leftPaddingNumericUpDown.BorderColor = SystemColors.WindowFrame;
        leftPaddingNumericUpDown.ButtonSize = 20;
        leftPaddingNumericUpDown.DecimalPlaces = 0;
        leftPaddingNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        leftPaddingNumericUpDown.Location = new Point(120, 44);
        leftPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        leftPaddingNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        leftPaddingNumericUpDown.Name = "leftPaddingNumericUpDown";
        leftPaddingNumericUpDown.ShowBorder = true;
        leftPaddingNumericUpDown.Size = new Size(104, 22);
        leftPaddingNumericUpDown.TabIndex = 3;
        leftPaddingNumericUpDown.ThousandsSeparator = false;
        leftPaddingNumericUpDown.UseDefaultTheme = true;
        leftPaddingNumericUpDown.UseSystemTheme = true;
        leftPaddingNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // leftPaddingLabel
        // 
        leftPaddingLabel.AutoSize = true;
        leftPaddingLabel.Location = new Point(21, 46);
        leftPaddingLabel.Name = "leftPaddingLabel";
        leftPaddingLabel.Size = new Size(41, 15);
        leftPaddingLabel.TabIndex = 2;
        leftPaddingLabel.Text = "##Left";
        // 
        // rightPaddingNumericUpDown
        // 
        rightPaddingNumericUpDown.AutoHeight = true;
        rightPaddingNumericUpDown.BackColor = SystemColors.Window;
        rightPaddingNumericUpDown.BorderColor = SystemColors.WindowFrame;
        rightPaddingNumericUpDown.ButtonSize = 20;
        rightPaddingNumericUpDown.DecimalPlaces = 0;
        rightPaddingNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        rightPaddingNumericUpDown.Location = new Point(120, 70);
        rightPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        rightPaddingNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        rightPaddingNumericUpDown.Name = "rightPaddingNumericUpDown";
        rightPaddingNumericUpDown.ShowBorder = true;
        rightPaddingNumericUpDown.Size = new Size(104, 22);
        rightPaddingNumericUpDown.TabIndex = 5;
        rightPaddingNumericUpDown.ThousandsSeparator = false;
        rightPaddingNumericUpDown.UseDefaultTheme = true;
        rightPaddingNumericUpDown.UseSystemTheme = true;
        rightPaddingNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // rightPaddingLabel
        // 
        rightPaddingLabel.AutoSize = true;
        rightPaddingLabel.Location = new Point(21, 72);
        rightPaddingLabel.Name = "rightPaddingLabel";
        rightPaddingLabel.Size = new Size(49, 15);
        rightPaddingLabel.TabIndex = 4;
        rightPaddingLabel.Text = "##Right";
        // 
        // bottomPaddingNumericUpDown
        // 
        bottomPaddingNumericUpDown.AutoHeight = true;
        bottomPaddingNumericUpDown.BackColor = SystemColors.Window;
        bottomPaddingNumericUpDown.BorderColor = SystemColors.WindowFrame;
        bottomPaddingNumericUpDown.ButtonSize = 20;
        bottomPaddingNumericUpDown.DecimalPlaces = 0;
        bottomPaddingNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        bottomPaddingNumericUpDown.Location = new Point(331, 70);
        bottomPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        bottomPaddingNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        bottomPaddingNumericUpDown.Name = "bottomPaddingNumericUpDown";
        bottomPaddingNumericUpDown.ShowBorder = true;
        bottomPaddingNumericUpDown.Size = new Size(104, 22);
        bottomPaddingNumericUpDown.TabIndex = 9;
        bottomPaddingNumericUpDown.ThousandsSeparator = false;
        bottomPaddingNumericUpDown.UseDefaultTheme = true;
        bottomPaddingNumericUpDown.UseSystemTheme = true;
        bottomPaddingNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // bottomPaddingLabel
        // 
        bottomPaddingLabel.AutoSize = true;
        bottomPaddingLabel.Location = new Point(233, 72);
        bottomPaddingLabel.Name = "bottomPaddingLabel";
        bottomPaddingLabel.Size = new Size(61, 15);
        bottomPaddingLabel.TabIndex = 8;
        bottomPaddingLabel.Text = "##Bottom";
        // 
        // topPaddingNumericUpDown
        // 
        topPaddingNumericUpDown.AutoHeight = true;
        topPaddingNumericUpDown.BackColor = SystemColors.Window;
        topPaddingNumericUpDown.BorderColor = SystemColors.WindowFrame;
        topPaddingNumericUpDown.ButtonSize = 20;
        topPaddingNumericUpDown.DecimalPlaces = 0;
        topPaddingNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        topPaddingNumericUpDown.Location = new Point(331, 44);
        topPaddingNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        topPaddingNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        topPaddingNumericUpDown.Name = "topPaddingNumericUpDown";
        topPaddingNumericUpDown.ShowBorder = true;
        topPaddingNumericUpDown.Size = new Size(104, 22);
        topPaddingNumericUpDown.TabIndex = 7;
        topPaddingNumericUpDown.ThousandsSeparator = false;
        topPaddingNumericUpDown.UseDefaultTheme = true;
        topPaddingNumericUpDown.UseSystemTheme = true;
        topPaddingNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // topPaddingLabel
        // 
        topPaddingLabel.AutoSize = true;
        topPaddingLabel.Location = new Point(233, 46);
        topPaddingLabel.Name = "topPaddingLabel";
        topPaddingLabel.Size = new Size(40, 15);
        topPaddingLabel.TabIndex = 6;
        topPaddingLabel.Text = "##Top";
        // 
        // paddingGroupBox
        // 
        paddingGroupBox.Controls.Add(allLabel);
        paddingGroupBox.Controls.Add(bottomPaddingNumericUpDown);
        paddingGroupBox.Controls.Add(allPaddingNumericUpDown);
        paddingGroupBox.Controls.Add(bottomPaddingLabel);
        paddingGroupBox.Controls.Add(leftPaddingLabel);
        paddingGroupBox.Controls.Add(topPaddingNumericUpDown);
        paddingGroupBox.Controls.Add(leftPaddingNumericUpDown);
        paddingGroupBox.Controls.Add(topPaddingLabel);
        paddingGroupBox.Controls.Add(rightPaddingLabel);
        paddingGroupBox.Controls.Add(rightPaddingNumericUpDown);
        paddingGroupBox.Dock = DockStyle.Top;
        paddingGroupBox.Location = new Point(8, 134);
        paddingGroupBox.Name = "paddingGroupBox";
        paddingGroupBox.Size = new Size(462, 105);
        paddingGroupBox.TabIndex = 2;
        paddingGroupBox.TabStop = false;
        paddingGroupBox.Text = "##Padding";
        // 
        // offsetLabel
        // 
        offsetLabel.AutoSize = true;
        offsetLabel.Location = new Point(6, 21);
        offsetLabel.Name = "offsetLabel";
        offsetLabel.Size = new Size(53, 15);
        offsetLabel.TabIndex = 0;
        offsetLabel.Text = "##Offset";
        // 
        // offsetNumericUpDown
        // 
        offsetNumericUpDown.AutoHeight = true;
        offsetNumericUpDown.BackColor = SystemColors.Window;
        offsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        offsetNumericUpDown.ButtonSize = 20;
        offsetNumericUpDown.DecimalPlaces = 0;
        offsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        offsetNumericUpDown.Location = new Point(120, 19);
        offsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        offsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        offsetNumericUpDown.Name = "offsetNumericUpDown";
        offsetNumericUpDown.ShowBorder = true;
        offsetNumericUpDown.Size = new Size(104, 22);
        offsetNumericUpDown.TabIndex = 1;
        offsetNumericUpDown.ThousandsSeparator = false;
        offsetNumericUpDown.UseDefaultTheme = true;
        offsetNumericUpDown.UseSystemTheme = true;
        offsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // autoWidthOrHeightCheckBox
        // 
        autoWidthOrHeightCheckBox.AutoSize = true;
        autoWidthOrHeightCheckBox.Location = new Point(9, 45);
        autoWidthOrHeightCheckBox.Name = "autoWidthOrHeightCheckBox";
        autoWidthOrHeightCheckBox.Size = new Size(147, 19);
        autoWidthOrHeightCheckBox.TabIndex = 2;
        autoWidthOrHeightCheckBox.Text = "##AutoWidthOrHeight";
        autoWidthOrHeightCheckBox.UseVisualStyleBackColor = true;
        // 
        // stackLayoutGroupBox
        // 
        stackLayoutGroupBox.Controls.Add(fitElementsCheckBox);
        stackLayoutGroupBox.Controls.Add(offsetLabel);
        stackLayoutGroupBox.Controls.Add(autoWidthOrHeightCheckBox);
        stackLayoutGroupBox.Controls.Add(offsetNumericUpDown);
        stackLayoutGroupBox.Dock = DockStyle.Top;
        stackLayoutGroupBox.Location = new Point(8, 239);
        stackLayoutGroupBox.Name = "stackLayoutGroupBox";
        stackLayoutGroupBox.Size = new Size(462, 73);
        stackLayoutGroupBox.TabIndex = 3;
        stackLayoutGroupBox.TabStop = false;
        // 
        // fitElementsCheckBox
        // 
        fitElementsCheckBox.AutoSize = true;
        fitElementsCheckBox.Location = new Point(158, 45);
        fitElementsCheckBox.Name = "fitElementsCheckBox";
        fitElementsCheckBox.Size = new Size(115, 19);
        fitElementsCheckBox.TabIndex = 3;
        fitElementsCheckBox.Text = "##FitAllElements";
        fitElementsCheckBox.UseVisualStyleBackColor = true;
        // 
        // typeGroupBox
        // 
        typeGroupBox.Controls.Add(containerTypeLabel);
        typeGroupBox.Controls.Add(layoutThemedComboBox);
        typeGroupBox.Dock = DockStyle.Top;
        typeGroupBox.Location = new Point(8, 8);
        typeGroupBox.Name = "typeGroupBox";
        typeGroupBox.Size = new Size(462, 55);
        typeGroupBox.TabIndex = 0;
        typeGroupBox.TabStop = false;
        typeGroupBox.Text = "##ContainerType";
        // 
        // containerTypeLabel
        // 
        containerTypeLabel.AutoSize = true;
        containerTypeLabel.Location = new Point(9, 23);
        containerTypeLabel.Name = "containerTypeLabel";
        containerTypeLabel.Size = new Size(57, 15);
        containerTypeLabel.TabIndex = 5;
        containerTypeLabel.Text = "##Layout";
        // 
        // layoutThemedComboBox
        // 
        layoutThemedComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        layoutThemedComboBox.AutoCompleteFromDropDown = false;
        layoutThemedComboBox.AutoCompleteMode = AutoCompleteMode.None;
        layoutThemedComboBox.AutoCompleteSource = AutoCompleteSource.None;
        layoutThemedComboBox.AutoHeight = true;
        layoutThemedComboBox.BackColor = SystemColors.Window;
        layoutThemedComboBox.BorderColor = SystemColors.WindowFrame;
        layoutThemedComboBox.ButtonSize = 20;
        layoutThemedComboBox.CustomItemDrawing = false;
        layoutThemedComboBox.DataSource = null;
        layoutThemedComboBox.DisplayMember = null;
        layoutThemedComboBox.DropDownHeight = 0;
        layoutThemedComboBox.DropDownKind = ComboBoxKind.DropDownList;
        layoutThemedComboBox.DropDownWidth = 0;
        layoutThemedComboBox.ItemCreationFunc = null;
        layoutThemedComboBox.ItemHeight = null;
        layoutThemedComboBox.ItemOffset = 3;
        layoutThemedComboBox.ItemPadding = new Padding(2);
        layoutThemedComboBox.Localizer = null;
        layoutThemedComboBox.Location = new Point(145, 19);
        layoutThemedComboBox.MaxDropDownItems = 10;
        layoutThemedComboBox.MaxLength = 32767;
        layoutThemedComboBox.Name = "layoutThemedComboBox";
        layoutThemedComboBox.SelectedIndex = -1;
        layoutThemedComboBox.SelectedItem = null;
        layoutThemedComboBox.SelectedListItem = null;
        layoutThemedComboBox.SelectedValue = null;
        layoutThemedComboBox.SelectionLength = 0;
        layoutThemedComboBox.SelectionStart = 0;
        layoutThemedComboBox.ShowBorder = true;
        layoutThemedComboBox.Size = new Size(306, 24);
        layoutThemedComboBox.TabIndex = 4;
        layoutThemedComboBox.UseDefaultTheme = true;
        layoutThemedComboBox.UseSystemTheme = true;
        layoutThemedComboBox.ValueMember = null;
        layoutThemedComboBox.SelectedIndexChanged += new EventHandler(LayoutThemedComboBox_SelectedIndexChanged);
        // 
        // flowLayoutGroupBox
        // 
        flowLayoutGroupBox.Controls.Add(lineOffsetLabel);
        flowLayoutGroupBox.Controls.Add(lineOffsetNumericUpDown);
        flowLayoutGroupBox.Controls.Add(flowOffsetLabel);
        flowLayoutGroupBox.Controls.Add(flowOffsetNumericUpDown);
        flowLayoutGroupBox.Dock = DockStyle.Top;
        flowLayoutGroupBox.Location = new Point(8, 312);
        flowLayoutGroupBox.Name = "flowLayoutGroupBox";
        flowLayoutGroupBox.Size = new Size(462, 52);
        flowLayoutGroupBox.TabIndex = 4;
        flowLayoutGroupBox.TabStop = false;
        // 
        // lineOffsetLabel
        // 
        lineOffsetLabel.AutoSize = true;
        lineOffsetLabel.Location = new Point(233, 23);
        lineOffsetLabel.Name = "lineOffsetLabel";
        lineOffsetLabel.Size = new Size(75, 15);
        lineOffsetLabel.TabIndex = 2;
        lineOffsetLabel.Text = "##LineOffset";
        // 
        // lineOffsetNumericUpDown
        // 
        lineOffsetNumericUpDown.AutoHeight = true;
        lineOffsetNumericUpDown.BackColor = SystemColors.Window;
        lineOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        lineOffsetNumericUpDown.ButtonSize = 20;
        lineOffsetNumericUpDown.DecimalPlaces = 0;
        lineOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        lineOffsetNumericUpDown.Location = new Point(331, 19);
        lineOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        lineOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        lineOffsetNumericUpDown.Name = "lineOffsetNumericUpDown";
        lineOffsetNumericUpDown.ShowBorder = true;
        lineOffsetNumericUpDown.Size = new Size(104, 22);
        lineOffsetNumericUpDown.TabIndex = 3;
        lineOffsetNumericUpDown.ThousandsSeparator = false;
        lineOffsetNumericUpDown.UseDefaultTheme = true;
        lineOffsetNumericUpDown.UseSystemTheme = true;
        lineOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // flowOffsetLabel
        // 
        flowOffsetLabel.AutoSize = true;
        flowOffsetLabel.Location = new Point(9, 23);
        flowOffsetLabel.Name = "flowOffsetLabel";
        flowOffsetLabel.Size = new Size(78, 15);
        flowOffsetLabel.TabIndex = 0;
        flowOffsetLabel.Text = "##FlowOffset";
        // 
        // flowOffsetNumericUpDown
        // 
        flowOffsetNumericUpDown.AutoHeight = true;
        flowOffsetNumericUpDown.BackColor = SystemColors.Window;
        flowOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        flowOffsetNumericUpDown.ButtonSize = 20;
        flowOffsetNumericUpDown.DecimalPlaces = 0;
        flowOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        flowOffsetNumericUpDown.Location = new Point(120, 19);
        flowOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        flowOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        flowOffsetNumericUpDown.Name = "flowOffsetNumericUpDown";
        flowOffsetNumericUpDown.ShowBorder = true;
        flowOffsetNumericUpDown.Size = new Size(104, 22);
        flowOffsetNumericUpDown.TabIndex = 1;
        flowOffsetNumericUpDown.ThousandsSeparator = false;
        flowOffsetNumericUpDown.UseDefaultTheme = true;
        flowOffsetNumericUpDown.UseSystemTheme = true;
        flowOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        flowOffsetNumericUpDown.ValueChanged += new EventHandler(FlowOffsetNumericUpDown_ValueChanged);
        // 
        // alternateFlowDirectionCheckBox
        // 
        alternateFlowDirectionCheckBox.AutoSize = true;
        alternateFlowDirectionCheckBox.Dock = DockStyle.Top;
        alternateFlowDirectionCheckBox.Location = new Point(3, 101);
        alternateFlowDirectionCheckBox.Name = "alternateFlowDirectionCheckBox";
        alternateFlowDirectionCheckBox.Padding = new Padding(3, 0, 0, 0);
        alternateFlowDirectionCheckBox.Size = new Size(456, 19);
        alternateFlowDirectionCheckBox.TabIndex = 7;
        alternateFlowDirectionCheckBox.Text = "##AlternateFlowDirection";
        alternateFlowDirectionCheckBox.UseVisualStyleBackColor = true;
        alternateFlowDirectionCheckBox.CheckedChanged += new EventHandler(AlternateFlowDirectionCheckBox_CheckedChanged);
        // 
        // panel2
        // 
        panel2.AutoSize = true;
        panel2.Controls.Add(flowHorizontalRadioButton);
        panel2.Controls.Add(flowVerticalRadioButton);
        panel2.Dock = DockStyle.Top;
        panel2.Location = new Point(3, 69);
        panel2.Name = "panel2";
        panel2.Padding = new Padding(0, 0, 0, 4);
        panel2.Size = new Size(456, 32);
        panel2.TabIndex = 6;
        panel2.TabStop = true;
        // 
        // flowHorizontalRadioButton
        // 
        flowHorizontalRadioButton.AutoSize = true;
        flowHorizontalRadioButton.Checked = true;
        flowHorizontalRadioButton.Location = new Point(6, 3);
        flowHorizontalRadioButton.Name = "flowHorizontalRadioButton";
        flowHorizontalRadioButton.Size = new Size(94, 19);
        flowHorizontalRadioButton.TabIndex = 0;
        flowHorizontalRadioButton.TabStop = true;
        flowHorizontalRadioButton.Text = "##Horizontal";
        flowHorizontalRadioButton.UseVisualStyleBackColor = true;
        // 
        // flowVerticalRadioButton
        // 
        flowVerticalRadioButton.AutoSize = true;
        flowVerticalRadioButton.Location = new Point(139, 6);
        flowVerticalRadioButton.Name = "flowVerticalRadioButton";
        flowVerticalRadioButton.Size = new Size(77, 19);
        flowVerticalRadioButton.TabIndex = 1;
        flowVerticalRadioButton.Text = "##Vertical";
        flowVerticalRadioButton.UseVisualStyleBackColor = true;
        // 
        // panel1
        // 
        panel1.AutoSize = true;
        panel1.Controls.Add(flowTopToBottomRadioButton);
        panel1.Controls.Add(flowBottomToTopRadioButton);
        panel1.Dock = DockStyle.Top;
        panel1.Location = new Point(3, 44);
        panel1.Name = "panel1";
        panel1.Size = new Size(456, 25);
        panel1.TabIndex = 5;
        panel1.TabStop = true;
        // 
        // flowTopToBottomRadioButton
        // 
        flowTopToBottomRadioButton.AutoSize = true;
        flowTopToBottomRadioButton.Checked = true;
        flowTopToBottomRadioButton.Location = new Point(6, 3);
        flowTopToBottomRadioButton.Name = "flowTopToBottomRadioButton";
        flowTopToBottomRadioButton.Size = new Size(110, 19);
        flowTopToBottomRadioButton.TabIndex = 0;
        flowTopToBottomRadioButton.TabStop = true;
        flowTopToBottomRadioButton.Text = "##TopToBottom";
        flowTopToBottomRadioButton.UseVisualStyleBackColor = true;
        // 
        // flowBottomToTopRadioButton
        // 
        flowBottomToTopRadioButton.AutoSize = true;
        flowBottomToTopRadioButton.Location = new Point(139, 3);
        flowBottomToTopRadioButton.Name = "flowBottomToTopRadioButton";
        flowBottomToTopRadioButton.Size = new Size(110, 19);
        flowBottomToTopRadioButton.TabIndex = 1;
        flowBottomToTopRadioButton.Text = "##BottomToTop";
        flowBottomToTopRadioButton.UseVisualStyleBackColor = true;
        // 
        // panel
        // 
        panel.AutoSize = true;
        panel.Controls.Add(flowRightToLeftRadioButton);
        panel.Controls.Add(flowLeftToRightRadioButton);
        panel.Dock = DockStyle.Top;
        panel.Location = new Point(3, 19);
        panel.Name = "panel";
        panel.Size = new Size(456, 25);
        panel.TabIndex = 4;
        panel.TabStop = true;
        // 
        // flowRightToLeftRadioButton
        // 
        flowRightToLeftRadioButton.AutoSize = true;
        flowRightToLeftRadioButton.Location = new Point(139, 3);
        flowRightToLeftRadioButton.Name = "flowRightToLeftRadioButton";
        flowRightToLeftRadioButton.Size = new Size(99, 19);
        flowRightToLeftRadioButton.TabIndex = 1;
        flowRightToLeftRadioButton.Text = "##RightToLeft";
        flowRightToLeftRadioButton.UseVisualStyleBackColor = true;
        // 
        // flowLeftToRightRadioButton
        // 
        flowLeftToRightRadioButton.AutoSize = true;
        flowLeftToRightRadioButton.Checked = true;
        flowLeftToRightRadioButton.Location = new Point(6, 3);
        flowLeftToRightRadioButton.Name = "flowLeftToRightRadioButton";
        flowLeftToRightRadioButton.Size = new Size(99, 19);
        flowLeftToRightRadioButton.TabIndex = 0;
        flowLeftToRightRadioButton.TabStop = true;
        flowLeftToRightRadioButton.Text = "##LeftToRight";
        flowLeftToRightRadioButton.UseVisualStyleBackColor = true;
        // 
        // tableLayoutGroupBox
        // 
        tableLayoutGroupBox.Controls.Add(autoRowsCheckBox);
        tableLayoutGroupBox.Controls.Add(allowMultiCellContentCheckBox);
        tableLayoutGroupBox.Controls.Add(fitElementsToCellsCheckBox);
        tableLayoutGroupBox.Controls.Add(autoColumnsCheckBox);
        tableLayoutGroupBox.Controls.Add(rowsLabel);
        tableLayoutGroupBox.Controls.Add(rowsNumericUpDown);
        tableLayoutGroupBox.Controls.Add(columnsLabel);
        tableLayoutGroupBox.Controls.Add(columnsNumericUpDown);
        tableLayoutGroupBox.Controls.Add(verticalOffsetLabel);
        tableLayoutGroupBox.Controls.Add(verticalOffsetNumericUpDown);
        tableLayoutGroupBox.Controls.Add(horizontalOffsetLabel);
        tableLayoutGroupBox.Controls.Add(horizontalOffsetNumericUpDown);
        tableLayoutGroupBox.Dock = DockStyle.Top;
        tableLayoutGroupBox.Location = new Point(8, 364);
        tableLayoutGroupBox.Name = "tableLayoutGroupBox";
        tableLayoutGroupBox.Size = new Size(462, 136);
        tableLayoutGroupBox.TabIndex = 5;
        tableLayoutGroupBox.TabStop = false;
        // 
        // allowMultiCellContentCheckBox
        // 
        allowMultiCellContentCheckBox.AutoSize = true;
        allowMultiCellContentCheckBox.Location = new Point(233, 104);
        allowMultiCellContentCheckBox.Name = "allowMultiCellContentCheckBox";
        allowMultiCellContentCheckBox.Size = new Size(161, 19);
        allowMultiCellContentCheckBox.TabIndex = 10;
        allowMultiCellContentCheckBox.Text = "##AllowMultiCellContent";
        allowMultiCellContentCheckBox.UseVisualStyleBackColor = true;
        // 
        // fitElementsToCellsCheckBox
        // 
        fitElementsToCellsCheckBox.AutoSize = true;
        fitElementsToCellsCheckBox.Location = new Point(9, 103);
        fitElementsToCellsCheckBox.Name = "fitElementsToCellsCheckBox";
        fitElementsToCellsCheckBox.Size = new Size(138, 19);
        fitElementsToCellsCheckBox.TabIndex = 9;
        fitElementsToCellsCheckBox.Text = "##FitElementsToCells";
        fitElementsToCellsCheckBox.UseVisualStyleBackColor = true;
        // 
        // autoColumnsCheckBox
        // 
        autoColumnsCheckBox.AutoSize = true;
        autoColumnsCheckBox.Location = new Point(233, 49);
        autoColumnsCheckBox.Name = "autoColumnsCheckBox";
        autoColumnsCheckBox.Size = new Size(114, 19);
        autoColumnsCheckBox.TabIndex = 4;
        autoColumnsCheckBox.Text = "##AutoColumns";
        autoColumnsCheckBox.UseVisualStyleBackColor = true;
        autoColumnsCheckBox.CheckedChanged += new EventHandler(AutoColumnsCheckBox_CheckedChanged);
        // 
        // rowsLabel
        // 
        rowsLabel.AutoSize = true;
        rowsLabel.Location = new Point(9, 78);
        rowsLabel.Name = "rowsLabel";
        rowsLabel.Size = new Size(49, 15);
        rowsLabel.TabIndex = 7;
        rowsLabel.Text = "##Rows";
        // 
        // rowsNumericUpDown
        // 
        rowsNumericUpDown.AutoHeight = true;
        rowsNumericUpDown.BackColor = SystemColors.Window;
        rowsNumericUpDown.BorderColor = SystemColors.WindowFrame;
        rowsNumericUpDown.ButtonSize = 20;
        rowsNumericUpDown.DecimalPlaces = 0;
        rowsNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        rowsNumericUpDown.Location = new Point(120, 75);
        rowsNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        rowsNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        rowsNumericUpDown.Name = "rowsNumericUpDown";
        rowsNumericUpDown.ShowBorder = true;
        rowsNumericUpDown.Size = new Size(104, 22);
        rowsNumericUpDown.TabIndex = 8;
        rowsNumericUpDown.ThousandsSeparator = false;
        rowsNumericUpDown.UseDefaultTheme = true;
        rowsNumericUpDown.UseSystemTheme = true;
        rowsNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
        // 
        // columnsLabel
        // 
        columnsLabel.AutoSize = true;
        columnsLabel.Location = new Point(9, 49);
        columnsLabel.Name = "columnsLabel";
        columnsLabel.Size = new Size(69, 15);
        columnsLabel.TabIndex = 5;
        columnsLabel.Text = "##Columns";
        // 
        // columnsNumericUpDown
        // 
        columnsNumericUpDown.AutoHeight = true;
        columnsNumericUpDown.BackColor = SystemColors.Window;
        columnsNumericUpDown.BorderColor = SystemColors.WindowFrame;
        columnsNumericUpDown.ButtonSize = 20;
        columnsNumericUpDown.DecimalPlaces = 0;
        columnsNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        columnsNumericUpDown.Location = new Point(120, 47);
        columnsNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        columnsNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        columnsNumericUpDown.Name = "columnsNumericUpDown";
        columnsNumericUpDown.ShowBorder = true;
        columnsNumericUpDown.Size = new Size(104, 22);
        columnsNumericUpDown.TabIndex = 6;
        columnsNumericUpDown.ThousandsSeparator = false;
        columnsNumericUpDown.UseDefaultTheme = true;
        columnsNumericUpDown.UseSystemTheme = true;
        columnsNumericUpDown.Value = new decimal(new int[] { 3, 0, 0, 0 });
        // 
        // verticalOffsetLabel
        // 
        verticalOffsetLabel.AutoSize = true;
        verticalOffsetLabel.Location = new Point(233, 23);
        verticalOffsetLabel.Name = "verticalOffsetLabel";
        verticalOffsetLabel.Size = new Size(91, 15);
        verticalOffsetLabel.TabIndex = 2;
        verticalOffsetLabel.Text = "##VerticalOffset";
        // 
        // verticalOffsetNumericUpDown
        // 
        verticalOffsetNumericUpDown.AutoHeight = true;
        verticalOffsetNumericUpDown.BackColor = SystemColors.Window;
        verticalOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        verticalOffsetNumericUpDown.ButtonSize = 20;
        verticalOffsetNumericUpDown.DecimalPlaces = 0;
        verticalOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        verticalOffsetNumericUpDown.Location = new Point(331, 19);
        verticalOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        verticalOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        verticalOffsetNumericUpDown.Name = "verticalOffsetNumericUpDown";
        verticalOffsetNumericUpDown.ShowBorder = true;
        verticalOffsetNumericUpDown.Size = new Size(104, 22);
        verticalOffsetNumericUpDown.TabIndex = 3;
        verticalOffsetNumericUpDown.ThousandsSeparator = false;
        verticalOffsetNumericUpDown.UseDefaultTheme = true;
        verticalOffsetNumericUpDown.UseSystemTheme = true;
        verticalOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // horizontalOffsetLabel
        // 
        horizontalOffsetLabel.AutoSize = true;
        horizontalOffsetLabel.Location = new Point(9, 23);
        horizontalOffsetLabel.Name = "horizontalOffsetLabel";
        horizontalOffsetLabel.Size = new Size(108, 15);
        horizontalOffsetLabel.TabIndex = 0;
        horizontalOffsetLabel.Text = "##HorizontalOffset";
        // 
        // horizontalOffsetNumericUpDown
        // 
        horizontalOffsetNumericUpDown.AutoHeight = true;
        horizontalOffsetNumericUpDown.BackColor = SystemColors.Window;
        horizontalOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        horizontalOffsetNumericUpDown.ButtonSize = 20;
        horizontalOffsetNumericUpDown.DecimalPlaces = 0;
        horizontalOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        horizontalOffsetNumericUpDown.Location = new Point(120, 19);
        horizontalOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        horizontalOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        horizontalOffsetNumericUpDown.Name = "horizontalOffsetNumericUpDown";
        horizontalOffsetNumericUpDown.ShowBorder = true;
        horizontalOffsetNumericUpDown.Size = new Size(104, 22);
        horizontalOffsetNumericUpDown.TabIndex = 1;
        horizontalOffsetNumericUpDown.ThousandsSeparator = false;
        horizontalOffsetNumericUpDown.UseDefaultTheme = true;
        horizontalOffsetNumericUpDown.UseSystemTheme = true;
        horizontalOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // directionGroupBox
        // 
        directionGroupBox.Controls.Add(topToBottomRadioButton);
        directionGroupBox.Controls.Add(bottomToTopRadioButton);
        directionGroupBox.Controls.Add(rightToLeftRadioButton);
        directionGroupBox.Controls.Add(leftToRightRadioButton);
        directionGroupBox.Dock = DockStyle.Top;
        directionGroupBox.Location = new Point(8, 63);
        directionGroupBox.Name = "directionGroupBox";
        directionGroupBox.Size = new Size(462, 71);
        directionGroupBox.TabIndex = 1;
        directionGroupBox.TabStop = false;
        directionGroupBox.Text = "##Direction";
        // 
        // topToBottomRadioButton
        // 
        topToBottomRadioButton.AutoSize = true;
        topToBottomRadioButton.Location = new Point(150, 19);
        topToBottomRadioButton.Name = "topToBottomRadioButton";
        topToBottomRadioButton.Size = new Size(110, 19);
        topToBottomRadioButton.TabIndex = 2;
        topToBottomRadioButton.Text = "##TopToBottom";
        topToBottomRadioButton.UseVisualStyleBackColor = true;
        // 
        // bottomToTopRadioButton
        // 
        bottomToTopRadioButton.AutoSize = true;
        bottomToTopRadioButton.Location = new Point(150, 42);
        bottomToTopRadioButton.Name = "bottomToTopRadioButton";
        bottomToTopRadioButton.Size = new Size(110, 19);
        bottomToTopRadioButton.TabIndex = 3;
        bottomToTopRadioButton.Text = "##BottomToTop";
        bottomToTopRadioButton.UseVisualStyleBackColor = true;
        // 
        // rightToLeftRadioButton
        // 
        rightToLeftRadioButton.AutoSize = true;
        rightToLeftRadioButton.Location = new Point(9, 42);
        rightToLeftRadioButton.Name = "rightToLeftRadioButton";
        rightToLeftRadioButton.Size = new Size(99, 19);
        rightToLeftRadioButton.TabIndex = 1;
        rightToLeftRadioButton.Text = "##RightToLeft";
        rightToLeftRadioButton.UseVisualStyleBackColor = true;
        // 
        // leftToRightRadioButton
        // 
        leftToRightRadioButton.AutoSize = true;
        leftToRightRadioButton.Checked = true;
        leftToRightRadioButton.Location = new Point(9, 19);
        leftToRightRadioButton.Name = "leftToRightRadioButton";
        leftToRightRadioButton.Size = new Size(99, 19);
        leftToRightRadioButton.TabIndex = 0;
        leftToRightRadioButton.TabStop = true;
        leftToRightRadioButton.Text = "##LeftToRight";
        leftToRightRadioButton.UseVisualStyleBackColor = true;
        // 
        // flowDirectionsGroupBox
        // 
        flowDirectionsGroupBox.Controls.Add(alternateFlowDirectionCheckBox);
        flowDirectionsGroupBox.Controls.Add(panel2);
        flowDirectionsGroupBox.Controls.Add(panel1);
        flowDirectionsGroupBox.Controls.Add(panel);
        flowDirectionsGroupBox.Dock = DockStyle.Top;
        flowDirectionsGroupBox.Location = new Point(8, 500);
        flowDirectionsGroupBox.Name = "flowDirectionsGroupBox";
        flowDirectionsGroupBox.Size = new Size(462, 124);
        flowDirectionsGroupBox.TabIndex = 8;
        flowDirectionsGroupBox.TabStop = false;
        // 
        // pyramidGroupBox
        // 
        pyramidGroupBox.Controls.Add(overlappedCheckBox);
        pyramidGroupBox.Dock = DockStyle.Top;
        pyramidGroupBox.Location = new Point(8, 624);
        pyramidGroupBox.Name = "pyramidGroupBox";
        pyramidGroupBox.Size = new Size(462, 51);
        pyramidGroupBox.TabIndex = 9;
        pyramidGroupBox.TabStop = false;
        // 
        // overlappedCheckBox
        // 
        overlappedCheckBox.AutoSize = true;
        overlappedCheckBox.Location = new Point(6, 22);
        overlappedCheckBox.Name = "overlappedCheckBox";
        overlappedCheckBox.Size = new Size(149, 19);
        overlappedCheckBox.TabIndex = 2;
        overlappedCheckBox.Text = "##OverlappedElements";
        overlappedCheckBox.UseVisualStyleBackColor = true;
        // 
        // treeGroupBox
        // 
        treeGroupBox.Controls.Add(perpendicularBranchesCheckBox);
        treeGroupBox.Controls.Add(perpendicularBranchOffsetNumericUpDown);
        treeGroupBox.Controls.Add(perpendicularBranchesLevelNumericUpDown);
        treeGroupBox.Controls.Add(perpendicularBranchOffsetLabel);
        treeGroupBox.Controls.Add(perpendicularBranchLevelLabel);
        treeGroupBox.Controls.Add(siblingOffsetLabel);
        treeGroupBox.Controls.Add(siblingOffsetNumericUpDown);
        treeGroupBox.Controls.Add(levelOffsetLabel);
        treeGroupBox.Controls.Add(levelOffsetNumericUpDown);
        treeGroupBox.Dock = DockStyle.Top;
        treeGroupBox.Location = new Point(8, 675);
        treeGroupBox.Name = "treeGroupBox";
        treeGroupBox.Size = new Size(462, 113);
        treeGroupBox.TabIndex = 10;
        treeGroupBox.TabStop = false;
        // 
        // perpendicularBranchesCheckBox
        // 
        perpendicularBranchesCheckBox.AutoSize = true;
        perpendicularBranchesCheckBox.Location = new Point(6, 55);
        perpendicularBranchesCheckBox.Name = "perpendicularBranchesCheckBox";
        perpendicularBranchesCheckBox.Size = new Size(161, 19);
        perpendicularBranchesCheckBox.TabIndex = 11;
        perpendicularBranchesCheckBox.Text = "##PerpendicularBranches";
        perpendicularBranchesCheckBox.UseVisualStyleBackColor = true;
        // 
        // perpendicularBranchOffsetNumericUpDown
        // 
        perpendicularBranchOffsetNumericUpDown.AutoHeight = true;
        perpendicularBranchOffsetNumericUpDown.BackColor = SystemColors.Window;
        perpendicularBranchOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        perpendicularBranchOffsetNumericUpDown.ButtonSize = 20;
        perpendicularBranchOffsetNumericUpDown.DecimalPlaces = 0;
        perpendicularBranchOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        perpendicularBranchOffsetNumericUpDown.Location = new Point(346, 77);
        perpendicularBranchOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        perpendicularBranchOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        perpendicularBranchOffsetNumericUpDown.Name = "perpendicularBranchOffsetNumericUpDown";
        perpendicularBranchOffsetNumericUpDown.ShowBorder = true;
        perpendicularBranchOffsetNumericUpDown.Size = new Size(104, 22);
        perpendicularBranchOffsetNumericUpDown.TabIndex = 9;
        perpendicularBranchOffsetNumericUpDown.ThousandsSeparator = false;
        perpendicularBranchOffsetNumericUpDown.UseDefaultTheme = true;
        perpendicularBranchOffsetNumericUpDown.UseSystemTheme = true;
        perpendicularBranchOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // perpendicularBranchesLevelNumericUpDown
        // 
        perpendicularBranchesLevelNumericUpDown.AutoHeight = true;
        perpendicularBranchesLevelNumericUpDown.BackColor = SystemColors.Window;
        perpendicularBranchesLevelNumericUpDown.BorderColor = SystemColors.WindowFrame;
        perpendicularBranchesLevelNumericUpDown.ButtonSize = 20;
        perpendicularBranchesLevelNumericUpDown.DecimalPlaces = 0;
        perpendicularBranchesLevelNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        perpendicularBranchesLevelNumericUpDown.Location = new Point(135, 75);
        perpendicularBranchesLevelNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        perpendicularBranchesLevelNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        perpendicularBranchesLevelNumericUpDown.Name = "perpendicularBranchesLevelNumericUpDown";
        perpendicularBranchesLevelNumericUpDown.ShowBorder = true;
        perpendicularBranchesLevelNumericUpDown.Size = new Size(104, 22);
        perpendicularBranchesLevelNumericUpDown.TabIndex = 7;
        perpendicularBranchesLevelNumericUpDown.ThousandsSeparator = false;
        perpendicularBranchesLevelNumericUpDown.UseDefaultTheme = true;
        perpendicularBranchesLevelNumericUpDown.UseSystemTheme = true;
        perpendicularBranchesLevelNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // perpendicularBranchOffsetLabel
        // 
        perpendicularBranchOffsetLabel.AutoSize = true;
        perpendicularBranchOffsetLabel.Location = new Point(248, 77);
        perpendicularBranchOffsetLabel.Name = "perpendicularBranchOffsetLabel";
        perpendicularBranchOffsetLabel.Size = new Size(163, 15);
        perpendicularBranchOffsetLabel.TabIndex = 8;
        perpendicularBranchOffsetLabel.Text = "##PerpendicularBranchOffset";
        // 
        // perpendicularBranchLevelLabel
        // 
        perpendicularBranchLevelLabel.AutoSize = true;
        perpendicularBranchLevelLabel.Location = new Point(21, 77);
        perpendicularBranchLevelLabel.Name = "perpendicularBranchLevelLabel";
        perpendicularBranchLevelLabel.Size = new Size(158, 15);
        perpendicularBranchLevelLabel.TabIndex = 6;
        perpendicularBranchLevelLabel.Text = "##PerpendicularBranchLevel";
        // 
        // siblingOffsetLabel
        // 
        siblingOffsetLabel.AutoSize = true;
        siblingOffsetLabel.Location = new Point(233, 24);
        siblingOffsetLabel.Name = "siblingOffsetLabel";
        siblingOffsetLabel.Size = new Size(89, 15);
        siblingOffsetLabel.TabIndex = 4;
        siblingOffsetLabel.Text = "##SiblingOffset";
        // 
        // siblingOffsetNumericUpDown
        // 
        siblingOffsetNumericUpDown.AutoHeight = true;
        siblingOffsetNumericUpDown.BackColor = SystemColors.Window;
        siblingOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        siblingOffsetNumericUpDown.ButtonSize = 20;
        siblingOffsetNumericUpDown.DecimalPlaces = 0;
        siblingOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        siblingOffsetNumericUpDown.Location = new Point(331, 24);
        siblingOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        siblingOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        siblingOffsetNumericUpDown.Name = "siblingOffsetNumericUpDown";
        siblingOffsetNumericUpDown.ShowBorder = true;
        siblingOffsetNumericUpDown.Size = new Size(104, 22);
        siblingOffsetNumericUpDown.TabIndex = 5;
        siblingOffsetNumericUpDown.ThousandsSeparator = false;
        siblingOffsetNumericUpDown.UseDefaultTheme = true;
        siblingOffsetNumericUpDown.UseSystemTheme = true;
        siblingOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // levelOffsetLabel
        // 
        levelOffsetLabel.AutoSize = true;
        levelOffsetLabel.Location = new Point(6, 24);
        levelOffsetLabel.Name = "levelOffsetLabel";
        levelOffsetLabel.Size = new Size(80, 15);
        levelOffsetLabel.TabIndex = 2;
        levelOffsetLabel.Text = "##LevelOffset";
        // 
        // levelOffsetNumericUpDown
        // 
        levelOffsetNumericUpDown.AutoHeight = true;
        levelOffsetNumericUpDown.BackColor = SystemColors.Window;
        levelOffsetNumericUpDown.BorderColor = SystemColors.WindowFrame;
        levelOffsetNumericUpDown.ButtonSize = 20;
        levelOffsetNumericUpDown.DecimalPlaces = 0;
        levelOffsetNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
        levelOffsetNumericUpDown.Location = new Point(120, 22);
        levelOffsetNumericUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        levelOffsetNumericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        levelOffsetNumericUpDown.Name = "levelOffsetNumericUpDown";
        levelOffsetNumericUpDown.ShowBorder = true;
        levelOffsetNumericUpDown.Size = new Size(104, 22);
        levelOffsetNumericUpDown.TabIndex = 3;
        levelOffsetNumericUpDown.ThousandsSeparator = false;
        levelOffsetNumericUpDown.UseDefaultTheme = true;
        levelOffsetNumericUpDown.UseSystemTheme = true;
        levelOffsetNumericUpDown.Value = new decimal(new int[] { 0, 0, 0, 0 });
        // 
        // autoRowsCheckBox
        // 
        autoRowsCheckBox.AutoSize = true;
        autoRowsCheckBox.Location = new Point(233, 77);
        autoRowsCheckBox.Name = "autoRowsCheckBox";
        autoRowsCheckBox.Size = new Size(94, 19);
        autoRowsCheckBox.TabIndex = 11;
        autoRowsCheckBox.Text = "##AutoRows";
        autoRowsCheckBox.UseVisualStyleBackColor = true;
        autoRowsCheckBox.CheckedChanged += new EventHandler(AutoColumnsCheckBox_CheckedChanged);
        // 
        // ContainerLayoutSettingsForm
        // 
        AcceptButton = okButton;
        AutoScaleMode = AutoScaleMode.None;
        CancelButton = cancelButton;
        ClientSize = new Size(478, 873);
        Controls.Add(treeGroupBox);
        Controls.Add(pyramidGroupBox);
        Controls.Add(flowDirectionsGroupBox);
        Controls.Add(tableLayoutGroupBox);
        Controls.Add(flowLayoutGroupBox);
        Controls.Add(stackLayoutGroupBox);
        Controls.Add(paddingGroupBox);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        Controls.Add(directionGroupBox);
        Controls.Add(typeGroupBox);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ContainerLayoutSettingsForm";
        Padding = new Padding(8);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "ContainerLayoutSettingsForm";
        Load += new EventHandler(ContainerLayoutSettingsForm_Load);
        ((System.ComponentModel.ISupportInitialize)allPaddingNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)leftPaddingNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)rightPaddingNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)bottomPaddingNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)topPaddingNumericUpDown).EndInit();
        paddingGroupBox.ResumeLayout(false);
        paddingGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)offsetNumericUpDown).EndInit();
        stackLayoutGroupBox.ResumeLayout(false);
        stackLayoutGroupBox.PerformLayout();
        typeGroupBox.ResumeLayout(false);
        typeGroupBox.PerformLayout();
        flowLayoutGroupBox.ResumeLayout(false);
        flowLayoutGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)lineOffsetNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)flowOffsetNumericUpDown).EndInit();
        panel2.ResumeLayout(false);
        panel2.PerformLayout();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panel.ResumeLayout(false);
        panel.PerformLayout();
        tableLayoutGroupBox.ResumeLayout(false);
        tableLayoutGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)rowsNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)columnsNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)verticalOffsetNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)horizontalOffsetNumericUpDown).EndInit();
        directionGroupBox.ResumeLayout(false);
        directionGroupBox.PerformLayout();
        flowDirectionsGroupBox.ResumeLayout(false);
        flowDirectionsGroupBox.PerformLayout();
        pyramidGroupBox.ResumeLayout(false);
        pyramidGroupBox.PerformLayout();
        treeGroupBox.ResumeLayout(false);
        treeGroupBox.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)perpendicularBranchOffsetNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)perpendicularBranchesLevelNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).EndInit();
        ((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).EndInit();
        ResumeLayout(false);
    }
}
