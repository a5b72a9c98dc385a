/*
 * Builds the control's layout: a docked tab control with output, content and warnings pages, and
 * the starting values the event handlers expect, such as relative size at 100%, disabled 800×600
 * pixel boxes and a transparent background with its colour pickers disabled. The warnings page is
 * created here, but the constructor removes it and only SetWarnings puts it back.
 */
using System.Windows.Forms;

using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.Exporting
{
    partial class BatchExportSettingsControl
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
            // components is filled by InitializeComponent and owns the image list; a finalizer
            // call (disposing false) skips it.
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchExportSettingsControl));
            mainTabControl = new System.Windows.Forms.TabControl();
            outputTabPage = new System.Windows.Forms.TabPage();
            existingFilesGroupBox = new System.Windows.Forms.GroupBox();
            keepBothFilesRadioButton = new System.Windows.Forms.RadioButton();
            skipIfExistsRadioButton = new System.Windows.Forms.RadioButton();
            replaceRadioButton = new System.Windows.Forms.RadioButton();
            individualHandlingRadioButton = new System.Windows.Forms.RadioButton();
            filesGroupBox = new System.Windows.Forms.GroupBox();
            createSubdirectoriesByProjectHierarchyCheckBox = new System.Windows.Forms.CheckBox();
            fileNamesLabel = new System.Windows.Forms.Label();
            diagramNameStyleComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            customNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            customNameRadioButton = new System.Windows.Forms.RadioButton();
            diagramNameRadioButton = new System.Windows.Forms.RadioButton();
            browseButton = new System.Windows.Forms.Button();
            outputPathComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            outputPathLabel = new System.Windows.Forms.Label();
            formatGroupBox = new System.Windows.Forms.GroupBox();
            formatComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            imageFormatLabel = new System.Windows.Forms.Label();
            contentTabPage = new System.Windows.Forms.TabPage();
            backgroundGroupBox = new System.Windows.Forms.GroupBox();
            transparentCheckBox = new System.Windows.Forms.CheckBox();
            backgroundColorComboBox2 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            backgroundColor2Label = new System.Windows.Forms.Label();
            backgroundColorComboBox1 = new GarreTix.Controls.ColorCombo.ColorComboBox();
            backgroundColorLabel = new System.Windows.Forms.Label();
            sizeGroupBox = new System.Windows.Forms.GroupBox();
            relativeHeightLabel = new System.Windows.Forms.Label();
            relativeWidthLabel = new System.Windows.Forms.Label();
            relativeSizeRadioButton = new System.Windows.Forms.RadioButton();
            absoluteSizeRadioButton = new System.Windows.Forms.RadioButton();
            heightPercentLabel = new System.Windows.Forms.Label();
            relativeHeightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            widthPercentLabel = new System.Windows.Forms.Label();
            relativeWidthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            heightPixelLabel = new System.Windows.Forms.Label();
            widthPixelLabel = new System.Windows.Forms.Label();
            heightTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            heightLabel = new System.Windows.Forms.Label();
            widthTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            widthLabel = new System.Windows.Forms.Label();
            contentGroupBox = new System.Windows.Forms.GroupBox();
            hopsOnIntersectionsCheckBox = new System.Windows.Forms.CheckBox();
            exportOnlyActiveLayerCheckBox = new System.Windows.Forms.CheckBox();
            exportHiddenLayersCheckBox = new System.Windows.Forms.CheckBox();
            warningTabPage = new System.Windows.Forms.TabPage();
            warningEnhancedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            imageList = new System.Windows.Forms.ImageList(components);
            resultGroupBox = new System.Windows.Forms.GroupBox();
            openDirectoryOnCompletedCheckBox = new System.Windows.Forms.CheckBox();
            mainTabControl.SuspendLayout();
            outputTabPage.SuspendLayout();
            existingFilesGroupBox.SuspendLayout();
            filesGroupBox.SuspendLayout();
            formatGroupBox.SuspendLayout();
            contentTabPage.SuspendLayout();
            backgroundGroupBox.SuspendLayout();
            sizeGroupBox.SuspendLayout();
            contentGroupBox.SuspendLayout();
            warningTabPage.SuspendLayout();
            resultGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // mainTabControl
            // 
            mainTabControl.Controls.Add(outputTabPage);
            mainTabControl.Controls.Add(contentTabPage);
            mainTabControl.Controls.Add(warningTabPage);
            mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mainTabControl.ImageList = imageList;
            mainTabControl.Location = new System.Drawing.Point(0, 0);
            mainTabControl.Name = "mainTabControl";
            mainTabControl.SelectedIndex = 0;
            mainTabControl.Size = new System.Drawing.Size(327, 438);
            mainTabControl.TabIndex = 13;
            // 
            // outputTabPage
            // 
            outputTabPage.AutoScroll = true;
            outputTabPage.Controls.Add(resultGroupBox);
            outputTabPage.Controls.Add(existingFilesGroupBox);
            outputTabPage.Controls.Add(filesGroupBox);
            outputTabPage.Controls.Add(formatGroupBox);
            outputTabPage.Location = new System.Drawing.Point(4, 23);
            outputTabPage.Name = "outputTabPage";
            outputTabPage.Padding = new System.Windows.Forms.Padding(3);
            outputTabPage.Size = new System.Drawing.Size(319, 411);
            outputTabPage.TabIndex = 0;
            outputTabPage.Text = "##Output";
            outputTabPage.UseVisualStyleBackColor = true;
            // 
            // existingFilesGroupBox
            // 
            existingFilesGroupBox.Controls.Add(keepBothFilesRadioButton);
            existingFilesGroupBox.Controls.Add(skipIfExistsRadioButton);
            existingFilesGroupBox.Controls.Add(replaceRadioButton);
            existingFilesGroupBox.Controls.Add(individualHandlingRadioButton);
            existingFilesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            existingFilesGroupBox.Location = new System.Drawing.Point(3, 217);
            existingFilesGroupBox.Name = "existingFilesGroupBox";
            existingFilesGroupBox.Size = new System.Drawing.Size(313, 116);
            existingFilesGroupBox.TabIndex = 2;
            existingFilesGroupBox.TabStop = false;
            existingFilesGroupBox.Text = "##ExistingFiles";
            // 
            // keepBothFilesRadioButton
            // 
            keepBothFilesRadioButton.AutoSize = true;
            keepBothFilesRadioButton.Location = new System.Drawing.Point(9, 89);
            keepBothFilesRadioButton.Name = "keepBothFilesRadioButton";
            keepBothFilesRadioButton.Size = new System.Drawing.Size(107, 17);
            keepBothFilesRadioButton.TabIndex = 3;
            keepBothFilesRadioButton.Text = "##KeepBothFiles";
            keepBothFilesRadioButton.UseVisualStyleBackColor = true;
            // 
            // skipIfExistsRadioButton
            // 
            skipIfExistsRadioButton.AutoSize = true;
            skipIfExistsRadioButton.Location = new System.Drawing.Point(9, 66);
            skipIfExistsRadioButton.Name = "skipIfExistsRadioButton";
            skipIfExistsRadioButton.Size = new System.Drawing.Size(93, 17);
            skipIfExistsRadioButton.TabIndex = 2;
            skipIfExistsRadioButton.Text = "##SkipIfExists";
            skipIfExistsRadioButton.UseVisualStyleBackColor = true;
            // 
            // replaceRadioButton
            // 
            replaceRadioButton.AutoSize = true;
            replaceRadioButton.Location = new System.Drawing.Point(9, 43);
            replaceRadioButton.Name = "replaceRadioButton";
            replaceRadioButton.Size = new System.Drawing.Size(139, 17);
            replaceRadioButton.TabIndex = 1;
            replaceRadioButton.Text = "##ReplaceWithNewFile";
            replaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // individualHandlingRadioButton
            // 
            individualHandlingRadioButton.AutoSize = true;
            individualHandlingRadioButton.Checked = true;
            individualHandlingRadioButton.Location = new System.Drawing.Point(9, 20);
            individualHandlingRadioButton.Name = "individualHandlingRadioButton";
            individualHandlingRadioButton.Size = new System.Drawing.Size(126, 17);
            individualHandlingRadioButton.TabIndex = 0;
            individualHandlingRadioButton.TabStop = true;
            individualHandlingRadioButton.Text = "##IndividualHandling";
            individualHandlingRadioButton.UseVisualStyleBackColor = true;
            // 
            // filesGroupBox
            // 
            filesGroupBox.Controls.Add(createSubdirectoriesByProjectHierarchyCheckBox);
            filesGroupBox.Controls.Add(fileNamesLabel);
            filesGroupBox.Controls.Add(diagramNameStyleComboBox);
            filesGroupBox.Controls.Add(customNameTextBox);
            filesGroupBox.Controls.Add(customNameRadioButton);
            filesGroupBox.Controls.Add(diagramNameRadioButton);
            filesGroupBox.Controls.Add(browseButton);
            filesGroupBox.Controls.Add(outputPathComboBox);
            filesGroupBox.Controls.Add(outputPathLabel);
            filesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            filesGroupBox.Location = new System.Drawing.Point(3, 58);
            filesGroupBox.Name = "filesGroupBox";
            filesGroupBox.Size = new System.Drawing.Size(313, 159);
            filesGroupBox.TabIndex = 1;
            filesGroupBox.TabStop = false;
            filesGroupBox.Text = "##Files";
            // 
            // createSubdirectoriesByProjectHierarchyCheckBox
            // 
            createSubdirectoriesByProjectHierarchyCheckBox.AutoSize = true;
            createSubdirectoriesByProjectHierarchyCheckBox.Location = new System.Drawing.Point(9, 120);
            createSubdirectoriesByProjectHierarchyCheckBox.Name = "createSubdirectoriesByProjectHierarchyCheckBox";
            createSubdirectoriesByProjectHierarchyCheckBox.Size = new System.Drawing.Size(228, 17);
            createSubdirectoriesByProjectHierarchyCheckBox.TabIndex = 13;
            createSubdirectoriesByProjectHierarchyCheckBox.Text = "##CreateSubdirectoriesByProjectHierarchy";
            createSubdirectoriesByProjectHierarchyCheckBox.UseVisualStyleBackColor = true;
            createSubdirectoriesByProjectHierarchyCheckBox.CheckedChanged += createSubdirectoriesByProjectHierarchyCheckBox_CheckedChanged;
            // 
            // fileNamesLabel
            // 
            fileNamesLabel.AutoSize = true;
            fileNamesLabel.Location = new System.Drawing.Point(6, 19);
            fileNamesLabel.Margin = new System.Windows.Forms.Padding(3);
            fileNamesLabel.Name = "fileNamesLabel";
            fileNamesLabel.Size = new System.Drawing.Size(70, 13);
            fileNamesLabel.TabIndex = 7;
            fileNamesLabel.Text = "##FileNames";
            // 
            // diagramNameStyleComboBox
            // 
            diagramNameStyleComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            diagramNameStyleComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ListBox;
            diagramNameStyleComboBox.Location = new System.Drawing.Point(134, 41);
            diagramNameStyleComboBox.Name = "diagramNameStyleComboBox";
            diagramNameStyleComboBox.Size = new System.Drawing.Size(173, 21);
            diagramNameStyleComboBox.TabIndex = 6;
            diagramNameStyleComboBox.SelectedIndexChanged += diagramNameStyleComboBox_SelectedIndexChanged;
            // 
            // customNameTextBox
            // 
            customNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            customNameTextBox.Location = new System.Drawing.Point(134, 69);
            customNameTextBox.Name = "customNameTextBox";
            customNameTextBox.Size = new System.Drawing.Size(173, 20);
            customNameTextBox.TabIndex = 5;
            customNameTextBox.Text = "<ModelName>_Diagram<Index>_<DiagramName>";
            customNameTextBox.TextChanged += customNameTextBox_TextChanged;
            // 
            // customNameRadioButton
            // 
            customNameRadioButton.AutoSize = true;
            customNameRadioButton.Location = new System.Drawing.Point(20, 69);
            customNameRadioButton.Name = "customNameRadioButton";
            customNameRadioButton.Size = new System.Drawing.Size(74, 17);
            customNameRadioButton.TabIndex = 4;
            customNameRadioButton.Text = "##Custom";
            customNameRadioButton.UseVisualStyleBackColor = true;
            customNameRadioButton.CheckedChanged += customNameRadioButton_CheckedChanged;
            // 
            // diagramNameRadioButton
            // 
            diagramNameRadioButton.AutoSize = true;
            diagramNameRadioButton.Checked = true;
            diagramNameRadioButton.Location = new System.Drawing.Point(20, 42);
            diagramNameRadioButton.Name = "diagramNameRadioButton";
            diagramNameRadioButton.Size = new System.Drawing.Size(106, 17);
            diagramNameRadioButton.TabIndex = 3;
            diagramNameRadioButton.TabStop = true;
            diagramNameRadioButton.Text = "##DiagramName";
            diagramNameRadioButton.UseVisualStyleBackColor = true;
            diagramNameRadioButton.CheckedChanged += diagramNameRadioButton_CheckedChanged;
            // 
            // browseButton
            // 
            browseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            browseButton.Location = new System.Drawing.Point(277, 92);
            browseButton.Name = "browseButton";
            browseButton.Size = new System.Drawing.Size(30, 23);
            browseButton.TabIndex = 2;
            browseButton.Text = "...";
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += browseButton_Click;
            // 
            // outputPathComboBox
            // 
            outputPathComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            outputPathComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDown;
            outputPathComboBox.Location = new System.Drawing.Point(134, 94);
            outputPathComboBox.Name = "outputPathComboBox";
            outputPathComboBox.Size = new System.Drawing.Size(140, 21);
            outputPathComboBox.TabIndex = 1;
            outputPathComboBox.TextChanged += outputPathTextBox_TextChanged;
            // 
            // outputPathLabel
            // 
            outputPathLabel.AutoSize = true;
            outputPathLabel.Location = new System.Drawing.Point(6, 97);
            outputPathLabel.Name = "outputPathLabel";
            outputPathLabel.Size = new System.Drawing.Size(95, 13);
            outputPathLabel.TabIndex = 0;
            outputPathLabel.Text = "##OutputDirectory";
            // 
            // formatGroupBox
            // 
            formatGroupBox.Controls.Add(formatComboBox);
            formatGroupBox.Controls.Add(imageFormatLabel);
            formatGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            formatGroupBox.Location = new System.Drawing.Point(3, 3);
            formatGroupBox.Name = "formatGroupBox";
            formatGroupBox.Size = new System.Drawing.Size(313, 55);
            formatGroupBox.TabIndex = 0;
            formatGroupBox.TabStop = false;
            formatGroupBox.Text = "##Format";
            // 
            // formatComboBox
            // 
            formatComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            formatComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.ListBox;
            formatComboBox.Location = new System.Drawing.Point(125, 19);
            formatComboBox.Name = "formatComboBox";
            formatComboBox.Size = new System.Drawing.Size(182, 21);
            formatComboBox.TabIndex = 7;
            formatComboBox.SelectedIndexChanged += formatComboBox_SelectedIndexChanged;
            // 
            // imageFormatLabel
            // 
            imageFormatLabel.AutoSize = true;
            imageFormatLabel.Location = new System.Drawing.Point(6, 22);
            imageFormatLabel.Name = "imageFormatLabel";
            imageFormatLabel.Size = new System.Drawing.Size(82, 13);
            imageFormatLabel.TabIndex = 1;
            imageFormatLabel.Text = "##ImageFormat";
            // 
            // contentTabPage
            // 
            contentTabPage.AutoScroll = true;
            contentTabPage.Controls.Add(backgroundGroupBox);
            contentTabPage.Controls.Add(sizeGroupBox);
            contentTabPage.Controls.Add(contentGroupBox);
            contentTabPage.Location = new System.Drawing.Point(4, 23);
            contentTabPage.Name = "contentTabPage";
            contentTabPage.Padding = new System.Windows.Forms.Padding(3);
            contentTabPage.Size = new System.Drawing.Size(319, 370);
            contentTabPage.TabIndex = 1;
            contentTabPage.Text = "##Content";
            contentTabPage.UseVisualStyleBackColor = true;
            // 
            // backgroundGroupBox
            // 
            backgroundGroupBox.Controls.Add(transparentCheckBox);
            backgroundGroupBox.Controls.Add(backgroundColorComboBox2);
            backgroundGroupBox.Controls.Add(backgroundColor2Label);
            backgroundGroupBox.Controls.Add(backgroundColorComboBox1);
            backgroundGroupBox.Controls.Add(backgroundColorLabel);
            backgroundGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            backgroundGroupBox.Location = new System.Drawing.Point(3, 253);
            backgroundGroupBox.Name = "backgroundGroupBox";
            backgroundGroupBox.Size = new System.Drawing.Size(313, 101);
            backgroundGroupBox.TabIndex = 7;
            backgroundGroupBox.TabStop = false;
            backgroundGroupBox.Text = "##Background";
            // 
            // transparentCheckBox
            // 
            transparentCheckBox.AutoSize = true;
            transparentCheckBox.Checked = true;
            transparentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            transparentCheckBox.Location = new System.Drawing.Point(9, 19);
            transparentCheckBox.Name = "transparentCheckBox";
            transparentCheckBox.Size = new System.Drawing.Size(97, 17);
            transparentCheckBox.TabIndex = 0;
            transparentCheckBox.Text = "##Transparent";
            transparentCheckBox.UseVisualStyleBackColor = true;
            transparentCheckBox.CheckedChanged += transparentCheckBox_CheckedChanged;
            // 
            // backgroundColorComboBox2
            // 
            backgroundColorComboBox2.Enabled = false;
            backgroundColorComboBox2.Location = new System.Drawing.Point(99, 69);
            backgroundColorComboBox2.Name = "backgroundColorComboBox2";
            backgroundColorComboBox2.SelectedColor = System.Drawing.Color.White;
            backgroundColorComboBox2.Size = new System.Drawing.Size(103, 23);
            backgroundColorComboBox2.TabIndex = 2;
            backgroundColorComboBox2.ColorChanged += backgroundColorComboBox2_ColorChanged;
            // 
            // backgroundColor2Label
            // 
            backgroundColor2Label.AutoSize = true;
            backgroundColor2Label.Enabled = false;
            backgroundColor2Label.Location = new System.Drawing.Point(6, 75);
            backgroundColor2Label.Name = "backgroundColor2Label";
            backgroundColor2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            backgroundColor2Label.Size = new System.Drawing.Size(51, 17);
            backgroundColor2Label.TabIndex = 9;
            backgroundColor2Label.Text = "##Color2";
            // 
            // backgroundColorComboBox1
            // 
            backgroundColorComboBox1.Enabled = false;
            backgroundColorComboBox1.Location = new System.Drawing.Point(99, 40);
            backgroundColorComboBox1.Name = "backgroundColorComboBox1";
            backgroundColorComboBox1.SelectedColor = System.Drawing.Color.LightGray;
            backgroundColorComboBox1.Size = new System.Drawing.Size(103, 23);
            backgroundColorComboBox1.TabIndex = 1;
            backgroundColorComboBox1.ColorChanged += backgroundColorComboBox1_ColorChanged;
            // 
            // backgroundColorLabel
            // 
            backgroundColorLabel.AutoSize = true;
            backgroundColorLabel.Enabled = false;
            backgroundColorLabel.Location = new System.Drawing.Point(6, 46);
            backgroundColorLabel.Name = "backgroundColorLabel";
            backgroundColorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            backgroundColorLabel.Size = new System.Drawing.Size(51, 17);
            backgroundColorLabel.TabIndex = 7;
            backgroundColorLabel.Text = "##Color1";
            // 
            // sizeGroupBox
            // 
            sizeGroupBox.Controls.Add(relativeHeightLabel);
            sizeGroupBox.Controls.Add(relativeWidthLabel);
            sizeGroupBox.Controls.Add(relativeSizeRadioButton);
            sizeGroupBox.Controls.Add(absoluteSizeRadioButton);
            sizeGroupBox.Controls.Add(heightPercentLabel);
            sizeGroupBox.Controls.Add(relativeHeightTextBox);
            sizeGroupBox.Controls.Add(widthPercentLabel);
            sizeGroupBox.Controls.Add(relativeWidthTextBox);
            sizeGroupBox.Controls.Add(heightPixelLabel);
            sizeGroupBox.Controls.Add(widthPixelLabel);
            sizeGroupBox.Controls.Add(heightTextBox);
            sizeGroupBox.Controls.Add(heightLabel);
            sizeGroupBox.Controls.Add(widthTextBox);
            sizeGroupBox.Controls.Add(widthLabel);
            sizeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            sizeGroupBox.Location = new System.Drawing.Point(3, 93);
            sizeGroupBox.Name = "sizeGroupBox";
            sizeGroupBox.Size = new System.Drawing.Size(313, 160);
            sizeGroupBox.TabIndex = 6;
            sizeGroupBox.TabStop = false;
            sizeGroupBox.Text = "##Size";
            // 
            // relativeHeightLabel
            // 
            relativeHeightLabel.AutoSize = true;
            relativeHeightLabel.Location = new System.Drawing.Point(28, 132);
            relativeHeightLabel.Name = "relativeHeightLabel";
            relativeHeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            relativeHeightLabel.Size = new System.Drawing.Size(52, 17);
            relativeHeightLabel.TabIndex = 19;
            relativeHeightLabel.Text = "##Height";
            // 
            // relativeWidthLabel
            // 
            relativeWidthLabel.AutoSize = true;
            relativeWidthLabel.Location = new System.Drawing.Point(28, 106);
            relativeWidthLabel.Name = "relativeWidthLabel";
            relativeWidthLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            relativeWidthLabel.Size = new System.Drawing.Size(49, 17);
            relativeWidthLabel.TabIndex = 18;
            relativeWidthLabel.Text = "##Width";
            // 
            // relativeSizeRadioButton
            // 
            relativeSizeRadioButton.AutoSize = true;
            relativeSizeRadioButton.Checked = true;
            relativeSizeRadioButton.Location = new System.Drawing.Point(6, 86);
            relativeSizeRadioButton.Name = "relativeSizeRadioButton";
            relativeSizeRadioButton.Size = new System.Drawing.Size(78, 17);
            relativeSizeRadioButton.TabIndex = 17;
            relativeSizeRadioButton.TabStop = true;
            relativeSizeRadioButton.Text = "##Relative";
            relativeSizeRadioButton.UseVisualStyleBackColor = true;
            relativeSizeRadioButton.CheckedChanged += relativeSizeRadioButton_CheckedChanged;
            // 
            // absoluteSizeRadioButton
            // 
            absoluteSizeRadioButton.AutoSize = true;
            absoluteSizeRadioButton.Location = new System.Drawing.Point(6, 20);
            absoluteSizeRadioButton.Name = "absoluteSizeRadioButton";
            absoluteSizeRadioButton.Size = new System.Drawing.Size(80, 17);
            absoluteSizeRadioButton.TabIndex = 16;
            absoluteSizeRadioButton.Text = "##Absolute";
            absoluteSizeRadioButton.UseVisualStyleBackColor = true;
            absoluteSizeRadioButton.CheckedChanged += absoluteSizeRadioButton_CheckedChanged;
            // 
            // heightPercentLabel
            // 
            heightPercentLabel.AutoSize = true;
            heightPercentLabel.Location = new System.Drawing.Point(227, 132);
            heightPercentLabel.Name = "heightPercentLabel";
            heightPercentLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            heightPercentLabel.Size = new System.Drawing.Size(15, 17);
            heightPercentLabel.TabIndex = 15;
            heightPercentLabel.Text = "%";
            // 
            // relativeHeightTextBox
            // 
            relativeHeightTextBox.Location = new System.Drawing.Point(121, 129);
            relativeHeightTextBox.Name = "relativeHeightTextBox";
            relativeHeightTextBox.Size = new System.Drawing.Size(100, 20);
            relativeHeightTextBox.TabIndex = 5;
            relativeHeightTextBox.Text = "100";
            relativeHeightTextBox.TextChanged += relativeHeightTextBox_TextChanged;
            // 
            // widthPercentLabel
            // 
            widthPercentLabel.AutoSize = true;
            widthPercentLabel.Location = new System.Drawing.Point(227, 106);
            widthPercentLabel.Name = "widthPercentLabel";
            widthPercentLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            widthPercentLabel.Size = new System.Drawing.Size(15, 17);
            widthPercentLabel.TabIndex = 13;
            widthPercentLabel.Text = "%";
            // 
            // relativeWidthTextBox
            // 
            relativeWidthTextBox.Location = new System.Drawing.Point(121, 103);
            relativeWidthTextBox.Name = "relativeWidthTextBox";
            relativeWidthTextBox.Size = new System.Drawing.Size(100, 20);
            relativeWidthTextBox.TabIndex = 4;
            relativeWidthTextBox.Text = "100";
            relativeWidthTextBox.TextChanged += relativeWidthTextBox_TextChanged;
            // 
            // heightPixelLabel
            // 
            heightPixelLabel.AutoSize = true;
            heightPixelLabel.Location = new System.Drawing.Point(227, 66);
            heightPixelLabel.Name = "heightPixelLabel";
            heightPixelLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            heightPixelLabel.Size = new System.Drawing.Size(18, 17);
            heightPixelLabel.TabIndex = 11;
            heightPixelLabel.Text = "px";
            // 
            // widthPixelLabel
            // 
            widthPixelLabel.AutoSize = true;
            widthPixelLabel.Location = new System.Drawing.Point(227, 40);
            widthPixelLabel.Name = "widthPixelLabel";
            widthPixelLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            widthPixelLabel.Size = new System.Drawing.Size(18, 17);
            widthPixelLabel.TabIndex = 10;
            widthPixelLabel.Text = "px";
            // 
            // heightTextBox
            // 
            heightTextBox.Enabled = false;
            heightTextBox.Location = new System.Drawing.Point(121, 63);
            heightTextBox.Name = "heightTextBox";
            heightTextBox.Size = new System.Drawing.Size(100, 20);
            heightTextBox.TabIndex = 3;
            heightTextBox.Text = "600";
            heightTextBox.TextChanged += heightTextBox_TextChanged;
            // 
            // heightLabel
            // 
            heightLabel.AutoSize = true;
            heightLabel.Location = new System.Drawing.Point(28, 66);
            heightLabel.Name = "heightLabel";
            heightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            heightLabel.Size = new System.Drawing.Size(52, 17);
            heightLabel.TabIndex = 1;
            heightLabel.Text = "##Height";
            // 
            // widthTextBox
            // 
            widthTextBox.Enabled = false;
            widthTextBox.Location = new System.Drawing.Point(121, 37);
            widthTextBox.Name = "widthTextBox";
            widthTextBox.Size = new System.Drawing.Size(100, 20);
            widthTextBox.TabIndex = 2;
            widthTextBox.Text = "800";
            widthTextBox.TextChanged += widthTextBox_TextChanged;
            // 
            // widthLabel
            // 
            widthLabel.AutoSize = true;
            widthLabel.Location = new System.Drawing.Point(28, 40);
            widthLabel.Name = "widthLabel";
            widthLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            widthLabel.Size = new System.Drawing.Size(49, 17);
            widthLabel.TabIndex = 0;
            widthLabel.Text = "##Width";
            // 
            // contentGroupBox
            // 
            contentGroupBox.Controls.Add(hopsOnIntersectionsCheckBox);
            contentGroupBox.Controls.Add(exportOnlyActiveLayerCheckBox);
            contentGroupBox.Controls.Add(exportHiddenLayersCheckBox);
            contentGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            contentGroupBox.Location = new System.Drawing.Point(3, 3);
            contentGroupBox.Name = "contentGroupBox";
            contentGroupBox.Size = new System.Drawing.Size(313, 90);
            contentGroupBox.TabIndex = 5;
            contentGroupBox.TabStop = false;
            contentGroupBox.Text = "##ExportContent";
            // 
            // hopsOnIntersectionsCheckBox
            // 
            hopsOnIntersectionsCheckBox.AutoSize = true;
            hopsOnIntersectionsCheckBox.Location = new System.Drawing.Point(9, 65);
            hopsOnIntersectionsCheckBox.Name = "hopsOnIntersectionsCheckBox";
            hopsOnIntersectionsCheckBox.Size = new System.Drawing.Size(139, 17);
            hopsOnIntersectionsCheckBox.TabIndex = 3;
            hopsOnIntersectionsCheckBox.Text = "##HopsOnIntersections";
            hopsOnIntersectionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportOnlyActiveLayerCheckBox
            // 
            exportOnlyActiveLayerCheckBox.AutoSize = true;
            exportOnlyActiveLayerCheckBox.Location = new System.Drawing.Point(9, 19);
            exportOnlyActiveLayerCheckBox.Name = "exportOnlyActiveLayerCheckBox";
            exportOnlyActiveLayerCheckBox.Size = new System.Drawing.Size(147, 17);
            exportOnlyActiveLayerCheckBox.TabIndex = 0;
            exportOnlyActiveLayerCheckBox.Text = "##ExportOnlyActiveLayer";
            exportOnlyActiveLayerCheckBox.UseVisualStyleBackColor = true;
            exportOnlyActiveLayerCheckBox.CheckedChanged += exportOnlyActiveLayerCheckBox_CheckedChanged;
            // 
            // exportHiddenLayersCheckBox
            // 
            exportHiddenLayersCheckBox.AutoSize = true;
            exportHiddenLayersCheckBox.Location = new System.Drawing.Point(9, 42);
            exportHiddenLayersCheckBox.Name = "exportHiddenLayersCheckBox";
            exportHiddenLayersCheckBox.Size = new System.Drawing.Size(135, 17);
            exportHiddenLayersCheckBox.TabIndex = 1;
            exportHiddenLayersCheckBox.Text = "##ExportHiddenLayers";
            exportHiddenLayersCheckBox.UseVisualStyleBackColor = true;
            exportHiddenLayersCheckBox.CheckedChanged += exportHiddenLayersCheckBox_CheckedChanged;
            // 
            // warningTabPage
            // 
            warningTabPage.Controls.Add(warningEnhancedListBox);
            warningTabPage.ImageKey = "Warning.png";
            warningTabPage.Location = new System.Drawing.Point(4, 23);
            warningTabPage.Name = "warningTabPage";
            warningTabPage.Padding = new System.Windows.Forms.Padding(3);
            warningTabPage.Size = new System.Drawing.Size(319, 370);
            warningTabPage.TabIndex = 2;
            warningTabPage.Text = "##Warnings";
            warningTabPage.UseVisualStyleBackColor = true;
            // 
            // warningEnhancedListBox
            // 
            warningEnhancedListBox.AllowDrop = true;
            warningEnhancedListBox.AllowItemMoving = false;
            warningEnhancedListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            warningEnhancedListBox.AutoHideScrollbar = false;
            warningEnhancedListBox.BackColor = System.Drawing.Color.White;
            warningEnhancedListBox.CheckOnClick = false;
            warningEnhancedListBox.BasicGroupHeaderHeight = 18;
            warningEnhancedListBox.BasicItemHeight = 60;
            warningEnhancedListBox.ListBoxType = null;
            warningEnhancedListBox.Location = new System.Drawing.Point(6, 6);
            warningEnhancedListBox.Name = "warningEnhancedListBox";
            warningEnhancedListBox.ScrollY = 0;
            warningEnhancedListBox.SelectedIndex = -1;
            warningEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            warningEnhancedListBox.ShowCheckBoxes = false;
            warningEnhancedListBox.Size = new System.Drawing.Size(307, 358);
            warningEnhancedListBox.TabIndex = 0;
            // 
            // imageList
            // 
            imageList.Images.Add(new System.Drawing.Bitmap(16, 16)); // the .resx holds no image stream: a blank Warning.png
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "Warning.png");
            // 
            // resultGroupBox
            // 
            resultGroupBox.Controls.Add(openDirectoryOnCompletedCheckBox);
            resultGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            resultGroupBox.Location = new System.Drawing.Point(3, 333);
            resultGroupBox.Name = "resultGroupBox";
            resultGroupBox.Size = new System.Drawing.Size(313, 52);
            resultGroupBox.TabIndex = 3;
            resultGroupBox.TabStop = false;
            resultGroupBox.Text = "##Result";
            // 
            // openDirectoryOnCompletedCheckBox
            // 
            openDirectoryOnCompletedCheckBox.AutoSize = true;
            openDirectoryOnCompletedCheckBox.Location = new System.Drawing.Point(6, 19);
            openDirectoryOnCompletedCheckBox.Name = "openDirectoryOnCompletedCheckBox";
            openDirectoryOnCompletedCheckBox.Size = new System.Drawing.Size(204, 17);
            openDirectoryOnCompletedCheckBox.TabIndex = 14;
            openDirectoryOnCompletedCheckBox.Text = "##OpenOutputDirectoryOnCompleted";
            openDirectoryOnCompletedCheckBox.UseVisualStyleBackColor = true;
            openDirectoryOnCompletedCheckBox.CheckedChanged += openDirectoryOnCompletedCheckBox_CheckedChanged;
            // 
            // BatchExportSettingsControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(mainTabControl);
            Name = "BatchExportSettingsControl";
            Size = new System.Drawing.Size(327, 438);
            mainTabControl.ResumeLayout(false);
            outputTabPage.ResumeLayout(false);
            existingFilesGroupBox.ResumeLayout(false);
            existingFilesGroupBox.PerformLayout();
            filesGroupBox.ResumeLayout(false);
            filesGroupBox.PerformLayout();
            formatGroupBox.ResumeLayout(false);
            formatGroupBox.PerformLayout();
            contentTabPage.ResumeLayout(false);
            backgroundGroupBox.ResumeLayout(false);
            backgroundGroupBox.PerformLayout();
            sizeGroupBox.ResumeLayout(false);
            sizeGroupBox.PerformLayout();
            contentGroupBox.ResumeLayout(false);
            contentGroupBox.PerformLayout();
            warningTabPage.ResumeLayout(false);
            resultGroupBox.ResumeLayout(false);
            resultGroupBox.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The constructor and SetWarnings add and remove pages at run time, so page order here is
        /// not fixed.
        /// </summary>
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage outputTabPage;
        private System.Windows.Forms.GroupBox formatGroupBox;
        private ThemedComboBox formatComboBox;
        private System.Windows.Forms.Label imageFormatLabel;
        private System.Windows.Forms.GroupBox filesGroupBox;
        private System.Windows.Forms.CheckBox createSubdirectoriesByProjectHierarchyCheckBox;
        private System.Windows.Forms.Label fileNamesLabel;
        /// <summary>
        /// Its handler checks the diagram-name radio only while this box has focus, so SetSettings
        /// can change the index without flipping the radio.
        /// </summary>
        private ThemedComboBox diagramNameStyleComboBox;
        private ThemedTextBox customNameTextBox;
        private System.Windows.Forms.RadioButton customNameRadioButton;
        private System.Windows.Forms.RadioButton diagramNameRadioButton;
        private System.Windows.Forms.Button browseButton;
        /// <summary>
        /// The text here feeds GetSettings, ValidateData and SaveNewPath, and each change raises
        /// SettingsChanges.
        /// </summary>
        private ThemedComboBox outputPathComboBox;
        private System.Windows.Forms.Label outputPathLabel;
        private System.Windows.Forms.TabPage contentTabPage;
        private System.Windows.Forms.GroupBox contentGroupBox;
        private System.Windows.Forms.CheckBox exportOnlyActiveLayerCheckBox;
        private System.Windows.Forms.CheckBox exportHiddenLayersCheckBox;
        private System.Windows.Forms.GroupBox backgroundGroupBox;
        /// <summary>
        /// Starts checked, so the two colour combos and labels start disabled, matching what its
        /// handler would set.
        /// </summary>
        private System.Windows.Forms.CheckBox transparentCheckBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox2;
        private System.Windows.Forms.Label backgroundColor2Label;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox1;
        private System.Windows.Forms.Label backgroundColorLabel;
        private System.Windows.Forms.GroupBox sizeGroupBox;
        private System.Windows.Forms.Label relativeHeightLabel;
        private System.Windows.Forms.Label relativeWidthLabel;
        /// <summary>
        /// Starts checked; the handler enables only the pair of boxes for the checked mode.
        /// Entering 150 gives a BatchWidth of 1.5 in GetSettings.
        /// </summary>
        private System.Windows.Forms.RadioButton relativeSizeRadioButton;
        private System.Windows.Forms.RadioButton absoluteSizeRadioButton;
        private System.Windows.Forms.Label heightPercentLabel;
        private ThemedTextBox relativeHeightTextBox;
        private System.Windows.Forms.Label widthPercentLabel;
        private ThemedTextBox relativeWidthTextBox;
        private System.Windows.Forms.Label heightPixelLabel;
        private System.Windows.Forms.Label widthPixelLabel;
        private ThemedTextBox heightTextBox;
        private System.Windows.Forms.Label heightLabel;
        private ThemedTextBox widthTextBox;
        private System.Windows.Forms.Label widthLabel;
        /// <summary>
        /// SetWarnings removes it and adds it back only for a non-empty dictionary, so it always
        /// ends up as the last tab.
        /// </summary>
        private System.Windows.Forms.TabPage warningTabPage;
        private GarreTix.Controls.EnhancedList.EnhancedListBox warningEnhancedListBox;
        /// <summary>
        /// Its "Warning.png" key matches the warnings page's ImageKey.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox existingFilesGroupBox;
        private System.Windows.Forms.RadioButton keepBothFilesRadioButton;
        private System.Windows.Forms.RadioButton skipIfExistsRadioButton;
        private System.Windows.Forms.RadioButton replaceRadioButton;
        private System.Windows.Forms.RadioButton individualHandlingRadioButton;
        private CheckBox hopsOnIntersectionsCheckBox;
        private GroupBox resultGroupBox;
        private CheckBox openDirectoryOnCompletedCheckBox;
    }
}
