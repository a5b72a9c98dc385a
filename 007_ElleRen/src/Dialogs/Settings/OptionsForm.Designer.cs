namespace ElleRen.Dialogs.Settings
{
    partial class OptionsForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.settingTabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.generalPanel = new System.Windows.Forms.Panel();
            this.generalGroupBox = new System.Windows.Forms.GroupBox();
            this.restoreOpenWindowsOnLoadedCheckBox = new System.Windows.Forms.CheckBox();
            this.showProjectOverviewOnLoadedCheckBox = new System.Windows.Forms.CheckBox();
            this.showFullProjectPathInWindowTitleCheckBox = new System.Windows.Forms.CheckBox();
            this.showTabThumbnailsCheckBox = new System.Windows.Forms.CheckBox();
            this.showSidebarChoiceCheckBox = new System.Windows.Forms.CheckBox();
            this.showNavigationBarCheckBox = new System.Windows.Forms.CheckBox();
            this.showStartPageCheckBox = new System.Windows.Forms.CheckBox();
            this.tabBarGroupBox = new System.Windows.Forms.GroupBox();
            this.tabSizingLabel = new System.Windows.Forms.Label();
            this.preferMoreTabsRadioButton = new System.Windows.Forms.RadioButton();
            this.preferFullNamesOnTabsRadioButton = new System.Windows.Forms.RadioButton();
            this.showNavigationArrowsCheckBox = new System.Windows.Forms.CheckBox();
            this.maximumTabWidthLabel = new System.Windows.Forms.Label();
            this.minimumTabWidthLabel = new System.Windows.Forms.Label();
            this.minimumTabWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maximumTabWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabCyclingLabel = new System.Windows.Forms.Label();
            this.cycleInTabOrderRadioButton = new System.Windows.Forms.RadioButton();
            this.cycleByLastOpenOrderRadioButton = new System.Windows.Forms.RadioButton();
            this.dpiGroupBox = new System.Windows.Forms.GroupBox();
            this.dpiChangesWarningLabel = new System.Windows.Forms.Label();
            this.customDpiComboBox = new System.Windows.Forms.ComboBox();
            this.customDpiRadioButton = new System.Windows.Forms.RadioButton();
            this.systemDpiRadioButton = new System.Windows.Forms.RadioButton();
            this.recentFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.clearRecentFilesButton = new System.Windows.Forms.Button();
            this.recentFilesInMenuLabel = new System.Windows.Forms.Label();
            this.recentFilesInStartPageLabel = new System.Windows.Forms.Label();
            this.recentFilesInMenuNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.recentFilesInStartPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.languageGroupBox = new System.Windows.Forms.GroupBox();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.languageLabel = new System.Windows.Forms.Label();
            this.panelGroupBox = new System.Windows.Forms.GroupBox();
            this.autoHideToolboxCheckBox = new System.Windows.Forms.CheckBox();
            this.autoHideToolboxScrollbarCheckBox = new System.Windows.Forms.CheckBox();
            this.layoutBarCheckBox = new System.Windows.Forms.CheckBox();
            this.statusBarCheckBox = new System.Windows.Forms.CheckBox();
            this.toolboxCheckBox = new System.Windows.Forms.CheckBox();
            this.standardBarCheckBox = new System.Windows.Forms.CheckBox();
            this.shortcutKeysGroupBox = new System.Windows.Forms.GroupBox();
            this.ctrlAltShortcutKeysCheckBox = new System.Windows.Forms.CheckBox();
            this.savingTabPage = new System.Windows.Forms.TabPage();
            this.openWindowsSavingGroupBox = new System.Windows.Forms.GroupBox();
            this.doNotSaveOpenWindowsRadioButton = new System.Windows.Forms.RadioButton();
            this.saveOpenWindowsToProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.saveOpenWindowsToSeparateUserFileRadioButton = new System.Windows.Forms.RadioButton();
            this.projectSavingGroupBox = new System.Windows.Forms.GroupBox();
            this.relativeLinkToImagesRadioButton = new System.Windows.Forms.RadioButton();
            this.copyImagesToProjectDirectoryRadioButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.embedImagesRadioButton = new System.Windows.Forms.RadioButton();
            this.embedCustomDiagramsCheckBox = new System.Windows.Forms.CheckBox();
            this.autoExportGroupBox = new System.Windows.Forms.GroupBox();
            this.exportXmiCheckBox = new System.Windows.Forms.CheckBox();
            this.exportImagesCheckBox = new System.Windows.Forms.CheckBox();
            this.imageExportSettingsButton = new System.Windows.Forms.Button();
            this.xmiSubFolderTextBox = new System.Windows.Forms.TextBox();
            this.imagesSubFolderTextBox = new System.Windows.Forms.TextBox();
            this.exportDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.browseCustomExportFolderButton = new System.Windows.Forms.Button();
            this.autoExportCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.autoExportPlaceLabel = new System.Windows.Forms.Label();
            this.backupGroupBox = new System.Windows.Forms.GroupBox();
            this.smartBackupPreservingCheckBox = new System.Windows.Forms.CheckBox();
            this.lastPreservedBackupsNumberLabel = new System.Windows.Forms.Label();
            this.backupDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.browseCustomBackupFolderButton = new System.Windows.Forms.Button();
            this.autoBackupCheckBox = new System.Windows.Forms.CheckBox();
            this.minutesLabel = new System.Windows.Forms.Label();
            this.backupsNumberComboBox = new System.Windows.Forms.ComboBox();
            this.backupIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.backupEveryLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.userProfileTabPage = new System.Windows.Forms.TabPage();
            this.personalDataGroupBox = new System.Windows.Forms.GroupBox();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.initialsTextBox = new System.Windows.Forms.TextBox();
            this.initialsLabel = new System.Windows.Forms.Label();
            this.lastNameLabel = new System.Windows.Forms.Label();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.diagramEditorTabPage = new System.Windows.Forms.TabPage();
            this.diagramEditorPanel = new System.Windows.Forms.Panel();
            this.mouseWheelGroupBox = new System.Windows.Forms.GroupBox();
            this.mouseWheelWithShiftComboBox = new System.Windows.Forms.ComboBox();
            this.mouseWheelWithCtrlComboBox = new System.Windows.Forms.ComboBox();
            this.defaultMouseWheelComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.renamingGroupBox = new System.Windows.Forms.GroupBox();
            this.editingEnterActionComboBox = new System.Windows.Forms.ComboBox();
            this.editingConfirmationLabel = new System.Windows.Forms.Label();
            this.secondClickRenamingRadioButton = new System.Windows.Forms.RadioButton();
            this.doubleClickRenamingRadioButton = new System.Windows.Forms.RadioButton();
            this.singleClickRenamingRadioButton = new System.Windows.Forms.RadioButton();
            this.clipboardGroupBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.exportedSizeLabel = new System.Windows.Forms.Label();
            this.exportedImageSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pasteAsInstanceOfExistingRadioButton = new System.Windows.Forms.RadioButton();
            this.pasteAsIndependentCopyRadioButton = new System.Windows.Forms.RadioButton();
            this.showPasteDialogCheckBox = new System.Windows.Forms.CheckBox();
            this.generalDiagramEditorGroupBox = new System.Windows.Forms.GroupBox();
            this.naturalLineBreaksCheckBox = new System.Windows.Forms.CheckBox();
            this.highlightReferencesCheckBox = new System.Windows.Forms.CheckBox();
            this.movingThresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.movingThresholdLabel = new System.Windows.Forms.Label();
            this.enableElementWholeAreaMovingCheckBox = new System.Windows.Forms.CheckBox();
            this.drawHopOnRelationshipIntersectionCheckBox = new System.Windows.Forms.CheckBox();
            this.smoothScrollingCheckBox = new System.Windows.Forms.CheckBox();
            this.preserveWidthIfPossibleCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSizeOnlyIfBiggerRadioButton = new System.Windows.Forms.RadioButton();
            this.autoSizeAlwaysRadioButton = new System.Windows.Forms.RadioButton();
            this.autoSizeElementsCheckBox = new System.Windows.Forms.CheckBox();
            this.relationsAlwaysOnTopCheckBox = new System.Windows.Forms.CheckBox();
            this.autoScrollCheckBox = new System.Windows.Forms.CheckBox();
            this.containerGroupBox = new System.Windows.Forms.GroupBox();
            this.preferSelectionOverMoveInsideContainersCheckBox = new System.Windows.Forms.CheckBox();
            this.addToContainerLabel = new System.Windows.Forms.Label();
            this.whenCursorOverContainerRadioButton = new System.Windows.Forms.RadioButton();
            this.fullyOverlappedElementsRadioButton = new System.Windows.Forms.RadioButton();
            this.partiallyOverlappedElementsRadioButton = new System.Windows.Forms.RadioButton();
            this.containerAutoInflateCheckBox = new System.Windows.Forms.CheckBox();
            this.askForContainerInflationCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultElementSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.formatVirtualAsItalicCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultRepositoryLevelComboBox = new System.Windows.Forms.ComboBox();
            this.defaultRepositoryLevelLabel = new System.Windows.Forms.Label();
            this.defaultRoleVisibilityComboBox = new System.Windows.Forms.ComboBox();
            this.defaultOperationVisibilityComboBox = new System.Windows.Forms.ComboBox();
            this.defaultAttributeVisibilityComboBox = new System.Windows.Forms.ComboBox();
            this.defaultRoleVisibilityLabel = new System.Windows.Forms.Label();
            this.defaultShowNullabilityCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultOperationVisibilityLabel = new System.Windows.Forms.Label();
            this.defaultAttributeVisibilityLabel = new System.Windows.Forms.Label();
            this.defaultLineStyleComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SnapLinesGroupBox = new System.Windows.Forms.GroupBox();
            this.autoSnapLinesCheckBox = new System.Windows.Forms.CheckBox();
            this.snappingDistanceLabel = new System.Windows.Forms.Label();
            this.snappingDistanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.designGroupBox = new System.Windows.Forms.GroupBox();
            this.backgroundColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.background2ColorComboBox = new GarreTix.Controls.ColorCombo.ColorComboBox();
            this.backgroundColorLabel = new System.Windows.Forms.Label();
            this.backgroundColor2Label = new System.Windows.Forms.Label();
            this.gridGroupBox = new System.Windows.Forms.GroupBox();
            this.gridTypeComboBox = new System.Windows.Forms.ComboBox();
            this.snapToGridCheckBox = new System.Windows.Forms.CheckBox();
            this.verticalGridLabel = new System.Windows.Forms.Label();
            this.gridTypeLabel = new System.Windows.Forms.Label();
            this.horizontalGridLabel = new System.Windows.Forms.Label();
            this.horizontalGridNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.verticalGridNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.gridCheckBox = new System.Windows.Forms.CheckBox();
            this.formatTabPage = new System.Windows.Forms.TabPage();
            this.sourceCodeFontLabel = new System.Windows.Forms.Label();
            this.sourceCodeFontSettingControl = new GarreTix.Controls.FontSetter.FontSettingControl();
            this.glossaryDefaultFontLabel = new System.Windows.Forms.Label();
            this.glossaryFontSettingControl = new GarreTix.Controls.FontSetter.FontSettingControl();
            this.documentationDefaultFontLabel = new System.Windows.Forms.Label();
            this.documentationFontSettingControl = new GarreTix.Controls.FontSetter.FontSettingControl();
            this.projectTreeTabPage = new System.Windows.Forms.TabPage();
            this.openingGroupBox = new System.Windows.Forms.GroupBox();
            this.navigationDoubleClickRadioButton = new System.Windows.Forms.RadioButton();
            this.navigationSingleClickRadioButton = new System.Windows.Forms.RadioButton();
            this.projectTreeInitialStateGroupBox = new System.Windows.Forms.GroupBox();
            this.restoreSavedStateRadioButton = new System.Windows.Forms.RadioButton();
            this.expandedFoldersRadioButton = new System.Windows.Forms.RadioButton();
            this.expandedProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.collapsedRadioButton = new System.Windows.Forms.RadioButton();
            this.fullyExpandedRadioButton = new System.Windows.Forms.RadioButton();
            this.emailTabPage = new System.Windows.Forms.TabPage();
            this.emailSignatureTextBox = new System.Windows.Forms.TextBox();
            this.emailSignatureLabel = new System.Windows.Forms.Label();
            this.useSystemEmailClientCheckBox = new System.Windows.Forms.CheckBox();
            this.emailServerUseSslCheckBox = new System.Windows.Forms.CheckBox();
            this.emailServerPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.emailServerPasswordTextBox = new System.Windows.Forms.TextBox();
            this.emailServerPasswordLabel = new System.Windows.Forms.Label();
            this.emailServerUserNameTextBox = new System.Windows.Forms.TextBox();
            this.emailServerUserNameLabel = new System.Windows.Forms.Label();
            this.emailServerPortLabel = new System.Windows.Forms.Label();
            this.emailServerHostTextBox = new System.Windows.Forms.TextBox();
            this.emailServerHostLabel = new System.Windows.Forms.Label();
            this.updateTabPage = new System.Windows.Forms.TabPage();
            this.proxyGroupBox = new System.Windows.Forms.GroupBox();
            this.customProxyPanel = new System.Windows.Forms.Panel();
            this.proxyPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.proxyHostTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.customProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.defaultProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.noProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.updateGroupBox = new System.Windows.Forms.GroupBox();
            this.fastUpdateRadioButton = new System.Windows.Forms.RadioButton();
            this.downloadSetupRadioButton = new System.Windows.Forms.RadioButton();
            this.notifyNewVersionRadioButton = new System.Windows.Forms.RadioButton();
            this.turnOffRadioButton = new System.Windows.Forms.RadioButton();
            this.foldersTabPage = new System.Windows.Forms.TabPage();
            this.defaultFoldersControl = new ElleRen.Dialogs.Settings.Folders.DefaultFoldersControl();
            this.ribbonTabPage = new System.Windows.Forms.TabPage();
            this.ribbonEditorControl = new ElleRen.Dialogs.Settings.UserActions.RibbonEditorControl();
            this.menuTabPage = new System.Windows.Forms.TabPage();
            this.menuEditorControl = new ElleRen.Dialogs.Settings.UserActions.MenuEditorControl();
            this.toolbarTabPage = new System.Windows.Forms.TabPage();
            this.toolStripEditorControl = new ElleRen.Dialogs.Settings.UserActions.ToolStripEditorControl();
            this.serverTabPage = new System.Windows.Forms.TabPage();
            this.credentialsGroupBox = new System.Windows.Forms.GroupBox();
            this.serverPasswordTextBox = new System.Windows.Forms.TextBox();
            this.serverPasswordLabel = new System.Windows.Forms.Label();
            this.serverUserNameTextBox = new System.Windows.Forms.TextBox();
            this.serverUserNameLabel = new System.Windows.Forms.Label();
            this.connectionGroupBox = new System.Windows.Forms.GroupBox();
            this.spnIdentityNameTextBox = new System.Windows.Forms.TextBox();
            this.spnIdentityNameLabel = new System.Windows.Forms.Label();
            this.upnIdentityNameTextBox = new System.Windows.Forms.TextBox();
            this.upnIdentityNameLabel = new System.Windows.Forms.Label();
            this.dnsIdentityNameTextBox = new System.Windows.Forms.TextBox();
            this.dnsIdentityNameLabel = new System.Windows.Forms.Label();
            this.onlyServerRadioButton = new System.Windows.Forms.RadioButton();
            this.bothPreferServerRadioButton = new System.Windows.Forms.RadioButton();
            this.bothPreferLocalRadioButton = new System.Windows.Forms.RadioButton();
            this.onlyLocalRadioButton = new System.Windows.Forms.RadioButton();
            this.clientModeLabel = new System.Windows.Forms.Label();
            this.dataChunkSizeLabel = new System.Windows.Forms.Label();
            this.dataChunkSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.connectionTimeoutLabel = new System.Windows.Forms.Label();
            this.connectionTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.serverAddressTextBox = new System.Windows.Forms.TextBox();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.sharepointTabPage = new System.Windows.Forms.TabPage();
            this.sharepointPasswordConfirmationTextBox = new System.Windows.Forms.TextBox();
            this.sharepointPasswordConfirmationLabel = new System.Windows.Forms.Label();
            this.sharepointPasswordTextBox = new System.Windows.Forms.TextBox();
            this.sharepointPasswordLabel = new System.Windows.Forms.Label();
            this.sharepointUserTextBox = new System.Windows.Forms.TextBox();
            this.sharepointUserLabel = new System.Windows.Forms.Label();
            this.sharepointDomainTextBox = new System.Windows.Forms.TextBox();
            this.sharepointDomainLabel = new System.Windows.Forms.Label();
            this.defaultButton = new System.Windows.Forms.Button();
            this.defaultElementVisibilityComboBox = new System.Windows.Forms.ComboBox();
            this.defaultElementVisibilityLabel = new System.Windows.Forms.Label();
            this.settingTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.generalPanel.SuspendLayout();
            this.generalGroupBox.SuspendLayout();
            this.tabBarGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minimumTabWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximumTabWidthNumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.dpiGroupBox.SuspendLayout();
            this.recentFilesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesInMenuNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesInStartPageNumericUpDown)).BeginInit();
            this.languageGroupBox.SuspendLayout();
            this.panelGroupBox.SuspendLayout();
            this.shortcutKeysGroupBox.SuspendLayout();
            this.savingTabPage.SuspendLayout();
            this.openWindowsSavingGroupBox.SuspendLayout();
            this.projectSavingGroupBox.SuspendLayout();
            this.autoExportGroupBox.SuspendLayout();
            this.backupGroupBox.SuspendLayout();
            this.userProfileTabPage.SuspendLayout();
            this.personalDataGroupBox.SuspendLayout();
            this.diagramEditorTabPage.SuspendLayout();
            this.diagramEditorPanel.SuspendLayout();
            this.mouseWheelGroupBox.SuspendLayout();
            this.renamingGroupBox.SuspendLayout();
            this.clipboardGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportedImageSizeNumericUpDown)).BeginInit();
            this.generalDiagramEditorGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.movingThresholdNumericUpDown)).BeginInit();
            this.containerGroupBox.SuspendLayout();
            this.defaultElementSettingsGroupBox.SuspendLayout();
            this.SnapLinesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.snappingDistanceNumericUpDown)).BeginInit();
            this.designGroupBox.SuspendLayout();
            this.gridGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalGridNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalGridNumericUpDown)).BeginInit();
            this.formatTabPage.SuspendLayout();
            this.projectTreeTabPage.SuspendLayout();
            this.openingGroupBox.SuspendLayout();
            this.projectTreeInitialStateGroupBox.SuspendLayout();
            this.emailTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailServerPortNumericUpDown)).BeginInit();
            this.updateTabPage.SuspendLayout();
            this.proxyGroupBox.SuspendLayout();
            this.customProxyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxyPortNumericUpDown)).BeginInit();
            this.updateGroupBox.SuspendLayout();
            this.foldersTabPage.SuspendLayout();
            this.ribbonTabPage.SuspendLayout();
            this.menuTabPage.SuspendLayout();
            this.toolbarTabPage.SuspendLayout();
            this.serverTabPage.SuspendLayout();
            this.credentialsGroupBox.SuspendLayout();
            this.connectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataChunkSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTimeoutNumericUpDown)).BeginInit();
            this.sharepointTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(742, 653);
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
            this.okButton.Location = new System.Drawing.Point(661, 653);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // settingTabControl
            // 
            this.settingTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingTabControl.Controls.Add(this.generalTabPage);
            this.settingTabControl.Controls.Add(this.savingTabPage);
            this.settingTabControl.Controls.Add(this.userProfileTabPage);
            this.settingTabControl.Controls.Add(this.diagramEditorTabPage);
            this.settingTabControl.Controls.Add(this.formatTabPage);
            this.settingTabControl.Controls.Add(this.projectTreeTabPage);
            this.settingTabControl.Controls.Add(this.emailTabPage);
            this.settingTabControl.Controls.Add(this.updateTabPage);
            this.settingTabControl.Controls.Add(this.foldersTabPage);
            this.settingTabControl.Controls.Add(this.ribbonTabPage);
            this.settingTabControl.Controls.Add(this.menuTabPage);
            this.settingTabControl.Controls.Add(this.toolbarTabPage);
            this.settingTabControl.Controls.Add(this.serverTabPage);
            this.settingTabControl.Controls.Add(this.sharepointTabPage);
            this.settingTabControl.Location = new System.Drawing.Point(12, 12);
            this.settingTabControl.Name = "settingTabControl";
            this.settingTabControl.SelectedIndex = 0;
            this.settingTabControl.Size = new System.Drawing.Size(805, 635);
            this.settingTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.Controls.Add(this.generalPanel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(797, 609);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "##GeneralTab";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // generalPanel
            // 
            this.generalPanel.AutoSize = true;
            this.generalPanel.Controls.Add(this.generalGroupBox);
            this.generalPanel.Controls.Add(this.tabBarGroupBox);
            this.generalPanel.Controls.Add(this.dpiGroupBox);
            this.generalPanel.Controls.Add(this.recentFilesGroupBox);
            this.generalPanel.Controls.Add(this.languageGroupBox);
            this.generalPanel.Controls.Add(this.panelGroupBox);
            this.generalPanel.Controls.Add(this.shortcutKeysGroupBox);
            this.generalPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalPanel.Location = new System.Drawing.Point(3, 3);
            this.generalPanel.Name = "generalPanel";
            this.generalPanel.Size = new System.Drawing.Size(791, 533);
            this.generalPanel.TabIndex = 0;
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.generalGroupBox.Controls.Add(this.restoreOpenWindowsOnLoadedCheckBox);
            this.generalGroupBox.Controls.Add(this.showProjectOverviewOnLoadedCheckBox);
            this.generalGroupBox.Controls.Add(this.showFullProjectPathInWindowTitleCheckBox);
            this.generalGroupBox.Controls.Add(this.showTabThumbnailsCheckBox);
            this.generalGroupBox.Controls.Add(this.showSidebarChoiceCheckBox);
            this.generalGroupBox.Controls.Add(this.showNavigationBarCheckBox);
            this.generalGroupBox.Controls.Add(this.showStartPageCheckBox);
            this.generalGroupBox.Location = new System.Drawing.Point(3, 3);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Size = new System.Drawing.Size(519, 110);
            this.generalGroupBox.TabIndex = 0;
            this.generalGroupBox.TabStop = false;
            // 
            // restoreOpenWindowsOnLoadedCheckBox
            // 
            this.restoreOpenWindowsOnLoadedCheckBox.AutoSize = true;
            this.restoreOpenWindowsOnLoadedCheckBox.Location = new System.Drawing.Point(9, 64);
            this.restoreOpenWindowsOnLoadedCheckBox.Name = "restoreOpenWindowsOnLoadedCheckBox";
            this.restoreOpenWindowsOnLoadedCheckBox.Size = new System.Drawing.Size(197, 17);
            this.restoreOpenWindowsOnLoadedCheckBox.TabIndex = 2;
            this.restoreOpenWindowsOnLoadedCheckBox.Text = "##RestoreOpenWindowsOnLoaded";
            this.restoreOpenWindowsOnLoadedCheckBox.UseVisualStyleBackColor = true;
            // 
            // showProjectOverviewOnLoadedCheckBox
            // 
            this.showProjectOverviewOnLoadedCheckBox.AutoSize = true;
            this.showProjectOverviewOnLoadedCheckBox.Location = new System.Drawing.Point(9, 41);
            this.showProjectOverviewOnLoadedCheckBox.Name = "showProjectOverviewOnLoadedCheckBox";
            this.showProjectOverviewOnLoadedCheckBox.Size = new System.Drawing.Size(195, 17);
            this.showProjectOverviewOnLoadedCheckBox.TabIndex = 1;
            this.showProjectOverviewOnLoadedCheckBox.Text = "##ShowProjectOverviewOnLoaded";
            this.showProjectOverviewOnLoadedCheckBox.UseVisualStyleBackColor = true;
            // 
            // showFullProjectPathInWindowTitleCheckBox
            // 
            this.showFullProjectPathInWindowTitleCheckBox.AutoSize = true;
            this.showFullProjectPathInWindowTitleCheckBox.Location = new System.Drawing.Point(274, 18);
            this.showFullProjectPathInWindowTitleCheckBox.Name = "showFullProjectPathInWindowTitleCheckBox";
            this.showFullProjectPathInWindowTitleCheckBox.Size = new System.Drawing.Size(206, 17);
            this.showFullProjectPathInWindowTitleCheckBox.TabIndex = 3;
            this.showFullProjectPathInWindowTitleCheckBox.Text = "##ShowFullProjectPathInWindowTitle";
            this.showFullProjectPathInWindowTitleCheckBox.UseVisualStyleBackColor = true;
            // 
            // showTabThumbnailsCheckBox
            // 
            this.showTabThumbnailsCheckBox.AutoSize = true;
            this.showTabThumbnailsCheckBox.Location = new System.Drawing.Point(274, 64);
            this.showTabThumbnailsCheckBox.Name = "showTabThumbnailsCheckBox";
            this.showTabThumbnailsCheckBox.Size = new System.Drawing.Size(140, 17);
            this.showTabThumbnailsCheckBox.TabIndex = 5;
            this.showTabThumbnailsCheckBox.Text = "##ShowTabThumbnails";
            this.showTabThumbnailsCheckBox.UseVisualStyleBackColor = true;
            // 
            // showSidebarChoiceCheckBox
            // 
            this.showSidebarChoiceCheckBox.AutoSize = true;
            this.showSidebarChoiceCheckBox.Location = new System.Drawing.Point(274, 87);
            this.showSidebarChoiceCheckBox.Name = "showSidebarChoiceCheckBox";
            this.showSidebarChoiceCheckBox.Size = new System.Drawing.Size(135, 17);
            this.showSidebarChoiceCheckBox.TabIndex = 6;
            this.showSidebarChoiceCheckBox.Text = "##ShowSidebarSwitch";
            this.showSidebarChoiceCheckBox.UseVisualStyleBackColor = true;
            // 
            // showNavigationBarCheckBox
            // 
            this.showNavigationBarCheckBox.AutoSize = true;
            this.showNavigationBarCheckBox.Location = new System.Drawing.Point(275, 41);
            this.showNavigationBarCheckBox.Name = "showNavigationBarCheckBox";
            this.showNavigationBarCheckBox.Size = new System.Drawing.Size(134, 17);
            this.showNavigationBarCheckBox.TabIndex = 4;
            this.showNavigationBarCheckBox.Text = "##ShowNavigationBar";
            this.showNavigationBarCheckBox.UseVisualStyleBackColor = true;
            // 
            // showStartPageCheckBox
            // 
            this.showStartPageCheckBox.AutoSize = true;
            this.showStartPageCheckBox.Location = new System.Drawing.Point(9, 18);
            this.showStartPageCheckBox.Name = "showStartPageCheckBox";
            this.showStartPageCheckBox.Size = new System.Drawing.Size(114, 17);
            this.showStartPageCheckBox.TabIndex = 0;
            this.showStartPageCheckBox.Text = "##ShowStartPage";
            this.showStartPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabBarGroupBox
            // 
            this.tabBarGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabBarGroupBox.Controls.Add(this.tabSizingLabel);
            this.tabBarGroupBox.Controls.Add(this.preferMoreTabsRadioButton);
            this.tabBarGroupBox.Controls.Add(this.preferFullNamesOnTabsRadioButton);
            this.tabBarGroupBox.Controls.Add(this.showNavigationArrowsCheckBox);
            this.tabBarGroupBox.Controls.Add(this.maximumTabWidthLabel);
            this.tabBarGroupBox.Controls.Add(this.minimumTabWidthLabel);
            this.tabBarGroupBox.Controls.Add(this.minimumTabWidthNumericUpDown);
            this.tabBarGroupBox.Controls.Add(this.maximumTabWidthNumericUpDown);
            this.tabBarGroupBox.Controls.Add(this.panel1);
            this.tabBarGroupBox.Location = new System.Drawing.Point(3, 334);
            this.tabBarGroupBox.Name = "tabBarGroupBox";
            this.tabBarGroupBox.Size = new System.Drawing.Size(785, 103);
            this.tabBarGroupBox.TabIndex = 5;
            this.tabBarGroupBox.TabStop = false;
            this.tabBarGroupBox.Text = "##TabBarGroup";
            // 
            // tabSizingLabel
            // 
            this.tabSizingLabel.AutoSize = true;
            this.tabSizingLabel.Location = new System.Drawing.Point(6, 20);
            this.tabSizingLabel.Name = "tabSizingLabel";
            this.tabSizingLabel.Size = new System.Drawing.Size(68, 13);
            this.tabSizingLabel.TabIndex = 7;
            this.tabSizingLabel.Text = "##TabSizing";
            // 
            // preferMoreTabsRadioButton
            // 
            this.preferMoreTabsRadioButton.AutoSize = true;
            this.preferMoreTabsRadioButton.Location = new System.Drawing.Point(31, 66);
            this.preferMoreTabsRadioButton.Name = "preferMoreTabsRadioButton";
            this.preferMoreTabsRadioButton.Size = new System.Drawing.Size(115, 17);
            this.preferMoreTabsRadioButton.TabIndex = 1;
            this.preferMoreTabsRadioButton.TabStop = true;
            this.preferMoreTabsRadioButton.Text = "##PreferMoreTabs";
            this.preferMoreTabsRadioButton.UseVisualStyleBackColor = true;
            // 
            // preferFullNamesOnTabsRadioButton
            // 
            this.preferFullNamesOnTabsRadioButton.AutoSize = true;
            this.preferFullNamesOnTabsRadioButton.Location = new System.Drawing.Point(31, 43);
            this.preferFullNamesOnTabsRadioButton.Name = "preferFullNamesOnTabsRadioButton";
            this.preferFullNamesOnTabsRadioButton.Size = new System.Drawing.Size(154, 17);
            this.preferFullNamesOnTabsRadioButton.TabIndex = 0;
            this.preferFullNamesOnTabsRadioButton.TabStop = true;
            this.preferFullNamesOnTabsRadioButton.Text = "##PreferFullNamesOnTabs";
            this.preferFullNamesOnTabsRadioButton.UseVisualStyleBackColor = true;
            // 
            // showNavigationArrowsCheckBox
            // 
            this.showNavigationArrowsCheckBox.AutoSize = true;
            this.showNavigationArrowsCheckBox.Location = new System.Drawing.Point(237, 69);
            this.showNavigationArrowsCheckBox.Name = "showNavigationArrowsCheckBox";
            this.showNavigationArrowsCheckBox.Size = new System.Drawing.Size(150, 17);
            this.showNavigationArrowsCheckBox.TabIndex = 2;
            this.showNavigationArrowsCheckBox.Text = "##ShowNavigationArrows";
            this.showNavigationArrowsCheckBox.UseVisualStyleBackColor = true;
            // 
            // maximumTabWidthLabel
            // 
            this.maximumTabWidthLabel.AutoSize = true;
            this.maximumTabWidthLabel.Location = new System.Drawing.Point(234, 46);
            this.maximumTabWidthLabel.Name = "maximumTabWidthLabel";
            this.maximumTabWidthLabel.Size = new System.Drawing.Size(93, 13);
            this.maximumTabWidthLabel.TabIndex = 5;
            this.maximumTabWidthLabel.Text = "##MaximumWidth";
            // 
            // minimumTabWidthLabel
            // 
            this.minimumTabWidthLabel.AutoSize = true;
            this.minimumTabWidthLabel.Location = new System.Drawing.Point(234, 20);
            this.minimumTabWidthLabel.Name = "minimumTabWidthLabel";
            this.minimumTabWidthLabel.Size = new System.Drawing.Size(90, 13);
            this.minimumTabWidthLabel.TabIndex = 3;
            this.minimumTabWidthLabel.Text = "##MinimumWidth";
            // 
            // minimumTabWidthNumericUpDown
            // 
            this.minimumTabWidthNumericUpDown.Location = new System.Drawing.Point(353, 17);
            this.minimumTabWidthNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.minimumTabWidthNumericUpDown.Name = "minimumTabWidthNumericUpDown";
            this.minimumTabWidthNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.minimumTabWidthNumericUpDown.TabIndex = 4;
            // 
            // maximumTabWidthNumericUpDown
            // 
            this.maximumTabWidthNumericUpDown.Location = new System.Drawing.Point(353, 43);
            this.maximumTabWidthNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.maximumTabWidthNumericUpDown.Name = "maximumTabWidthNumericUpDown";
            this.maximumTabWidthNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.maximumTabWidthNumericUpDown.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabCyclingLabel);
            this.panel1.Controls.Add(this.cycleInTabOrderRadioButton);
            this.panel1.Controls.Add(this.cycleByLastOpenOrderRadioButton);
            this.panel1.Location = new System.Drawing.Point(489, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(290, 80);
            this.panel1.TabIndex = 11;
            // 
            // tabCyclingLabel
            // 
            this.tabCyclingLabel.AutoSize = true;
            this.tabCyclingLabel.Location = new System.Drawing.Point(3, 3);
            this.tabCyclingLabel.Name = "tabCyclingLabel";
            this.tabCyclingLabel.Size = new System.Drawing.Size(74, 13);
            this.tabCyclingLabel.TabIndex = 10;
            this.tabCyclingLabel.Text = "##TabCycling";
            // 
            // cycleInTabOrderRadioButton
            // 
            this.cycleInTabOrderRadioButton.AutoSize = true;
            this.cycleInTabOrderRadioButton.Location = new System.Drawing.Point(28, 49);
            this.cycleInTabOrderRadioButton.Name = "cycleInTabOrderRadioButton";
            this.cycleInTabOrderRadioButton.Size = new System.Drawing.Size(119, 17);
            this.cycleInTabOrderRadioButton.TabIndex = 9;
            this.cycleInTabOrderRadioButton.TabStop = true;
            this.cycleInTabOrderRadioButton.Text = "##CycleInTabOrder";
            this.cycleInTabOrderRadioButton.UseVisualStyleBackColor = true;
            // 
            // cycleByLastOpenOrderRadioButton
            // 
            this.cycleByLastOpenOrderRadioButton.AutoSize = true;
            this.cycleByLastOpenOrderRadioButton.Location = new System.Drawing.Point(28, 26);
            this.cycleByLastOpenOrderRadioButton.Name = "cycleByLastOpenOrderRadioButton";
            this.cycleByLastOpenOrderRadioButton.Size = new System.Drawing.Size(146, 17);
            this.cycleByLastOpenOrderRadioButton.TabIndex = 8;
            this.cycleByLastOpenOrderRadioButton.TabStop = true;
            this.cycleByLastOpenOrderRadioButton.Text = "##CycleInLastOpenOrder";
            this.cycleByLastOpenOrderRadioButton.UseVisualStyleBackColor = true;
            // 
            // dpiGroupBox
            // 
            this.dpiGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dpiGroupBox.Controls.Add(this.dpiChangesWarningLabel);
            this.dpiGroupBox.Controls.Add(this.customDpiComboBox);
            this.dpiGroupBox.Controls.Add(this.customDpiRadioButton);
            this.dpiGroupBox.Controls.Add(this.systemDpiRadioButton);
            this.dpiGroupBox.Location = new System.Drawing.Point(3, 443);
            this.dpiGroupBox.Name = "dpiGroupBox";
            this.dpiGroupBox.Size = new System.Drawing.Size(785, 87);
            this.dpiGroupBox.TabIndex = 6;
            this.dpiGroupBox.TabStop = false;
            this.dpiGroupBox.Text = "##Dpi";
            // 
            // dpiChangesWarningLabel
            // 
            this.dpiChangesWarningLabel.AutoSize = true;
            this.dpiChangesWarningLabel.Location = new System.Drawing.Point(6, 65);
            this.dpiChangesWarningLabel.Name = "dpiChangesWarningLabel";
            this.dpiChangesWarningLabel.Size = new System.Drawing.Size(119, 13);
            this.dpiChangesWarningLabel.TabIndex = 3;
            this.dpiChangesWarningLabel.Text = "##DpiChangesWarning";
            // 
            // customDpiComboBox
            // 
            this.customDpiComboBox.FormattingEnabled = true;
            this.customDpiComboBox.Items.AddRange(new object[] {
            "96",
            "120",
            "144",
            "192",
            "240"});
            this.customDpiComboBox.Location = new System.Drawing.Point(130, 41);
            this.customDpiComboBox.Name = "customDpiComboBox";
            this.customDpiComboBox.Size = new System.Drawing.Size(121, 21);
            this.customDpiComboBox.TabIndex = 2;
            // 
            // customDpiRadioButton
            // 
            this.customDpiRadioButton.AutoSize = true;
            this.customDpiRadioButton.Location = new System.Drawing.Point(9, 42);
            this.customDpiRadioButton.Name = "customDpiRadioButton";
            this.customDpiRadioButton.Size = new System.Drawing.Size(90, 17);
            this.customDpiRadioButton.TabIndex = 1;
            this.customDpiRadioButton.TabStop = true;
            this.customDpiRadioButton.Text = "##CustomDpi";
            this.customDpiRadioButton.UseVisualStyleBackColor = true;
            // 
            // systemDpiRadioButton
            // 
            this.systemDpiRadioButton.AutoSize = true;
            this.systemDpiRadioButton.Location = new System.Drawing.Point(9, 19);
            this.systemDpiRadioButton.Name = "systemDpiRadioButton";
            this.systemDpiRadioButton.Size = new System.Drawing.Size(89, 17);
            this.systemDpiRadioButton.TabIndex = 0;
            this.systemDpiRadioButton.TabStop = true;
            this.systemDpiRadioButton.Text = "##SystemDpi";
            this.systemDpiRadioButton.UseVisualStyleBackColor = true;
            // 
            // recentFilesGroupBox
            // 
            this.recentFilesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recentFilesGroupBox.Controls.Add(this.clearRecentFilesButton);
            this.recentFilesGroupBox.Controls.Add(this.recentFilesInMenuLabel);
            this.recentFilesGroupBox.Controls.Add(this.recentFilesInStartPageLabel);
            this.recentFilesGroupBox.Controls.Add(this.recentFilesInMenuNumericUpDown);
            this.recentFilesGroupBox.Controls.Add(this.recentFilesInStartPageNumericUpDown);
            this.recentFilesGroupBox.Location = new System.Drawing.Point(528, 3);
            this.recentFilesGroupBox.Name = "recentFilesGroupBox";
            this.recentFilesGroupBox.Size = new System.Drawing.Size(260, 110);
            this.recentFilesGroupBox.TabIndex = 1;
            this.recentFilesGroupBox.TabStop = false;
            this.recentFilesGroupBox.Text = "##RecentFiles";
            // 
            // clearRecentFilesButton
            // 
            this.clearRecentFilesButton.Location = new System.Drawing.Point(6, 71);
            this.clearRecentFilesButton.Name = "clearRecentFilesButton";
            this.clearRecentFilesButton.Size = new System.Drawing.Size(175, 23);
            this.clearRecentFilesButton.TabIndex = 4;
            this.clearRecentFilesButton.Text = "##ClearRecentProjects";
            this.clearRecentFilesButton.UseVisualStyleBackColor = true;
            this.clearRecentFilesButton.Click += new System.EventHandler(this.clearRecentFilesbutton1_Click);
            // 
            // recentFilesInMenuLabel
            // 
            this.recentFilesInMenuLabel.AutoSize = true;
            this.recentFilesInMenuLabel.Location = new System.Drawing.Point(112, 22);
            this.recentFilesInMenuLabel.Name = "recentFilesInMenuLabel";
            this.recentFilesInMenuLabel.Size = new System.Drawing.Size(82, 13);
            this.recentFilesInMenuLabel.TabIndex = 1;
            this.recentFilesInMenuLabel.Text = "##ItemsInMenu";
            // 
            // recentFilesInStartPageLabel
            // 
            this.recentFilesInStartPageLabel.AutoSize = true;
            this.recentFilesInStartPageLabel.Location = new System.Drawing.Point(112, 48);
            this.recentFilesInStartPageLabel.Name = "recentFilesInStartPageLabel";
            this.recentFilesInStartPageLabel.Size = new System.Drawing.Size(102, 13);
            this.recentFilesInStartPageLabel.TabIndex = 3;
            this.recentFilesInStartPageLabel.Text = "##ItemsInStartPage";
            // 
            // recentFilesInMenuNumericUpDown
            // 
            this.recentFilesInMenuNumericUpDown.Location = new System.Drawing.Point(6, 19);
            this.recentFilesInMenuNumericUpDown.Name = "recentFilesInMenuNumericUpDown";
            this.recentFilesInMenuNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.recentFilesInMenuNumericUpDown.TabIndex = 0;
            // 
            // recentFilesInStartPageNumericUpDown
            // 
            this.recentFilesInStartPageNumericUpDown.Location = new System.Drawing.Point(6, 45);
            this.recentFilesInStartPageNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.recentFilesInStartPageNumericUpDown.Name = "recentFilesInStartPageNumericUpDown";
            this.recentFilesInStartPageNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.recentFilesInStartPageNumericUpDown.TabIndex = 2;
            // 
            // languageGroupBox
            // 
            this.languageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.languageGroupBox.Controls.Add(this.languageComboBox);
            this.languageGroupBox.Controls.Add(this.languageLabel);
            this.languageGroupBox.Location = new System.Drawing.Point(3, 273);
            this.languageGroupBox.Name = "languageGroupBox";
            this.languageGroupBox.Size = new System.Drawing.Size(785, 55);
            this.languageGroupBox.TabIndex = 4;
            this.languageGroupBox.TabStop = false;
            this.languageGroupBox.Text = "##Language";
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Location = new System.Drawing.Point(130, 19);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(181, 21);
            this.languageComboBox.TabIndex = 1;
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // 
            // languageLabel
            // 
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new System.Drawing.Point(6, 22);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(69, 13);
            this.languageLabel.TabIndex = 0;
            this.languageLabel.Text = "##Language";
            // 
            // panelGroupBox
            // 
            this.panelGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGroupBox.Controls.Add(this.autoHideToolboxCheckBox);
            this.panelGroupBox.Controls.Add(this.autoHideToolboxScrollbarCheckBox);
            this.panelGroupBox.Controls.Add(this.layoutBarCheckBox);
            this.panelGroupBox.Controls.Add(this.statusBarCheckBox);
            this.panelGroupBox.Controls.Add(this.toolboxCheckBox);
            this.panelGroupBox.Controls.Add(this.standardBarCheckBox);
            this.panelGroupBox.Location = new System.Drawing.Point(3, 119);
            this.panelGroupBox.Name = "panelGroupBox";
            this.panelGroupBox.Size = new System.Drawing.Size(785, 93);
            this.panelGroupBox.TabIndex = 2;
            this.panelGroupBox.TabStop = false;
            this.panelGroupBox.Text = "##Toolbars";
            // 
            // autoHideToolboxCheckBox
            // 
            this.autoHideToolboxCheckBox.AutoSize = true;
            this.autoHideToolboxCheckBox.Location = new System.Drawing.Point(31, 65);
            this.autoHideToolboxCheckBox.Name = "autoHideToolboxCheckBox";
            this.autoHideToolboxCheckBox.Size = new System.Drawing.Size(122, 17);
            this.autoHideToolboxCheckBox.TabIndex = 4;
            this.autoHideToolboxCheckBox.Text = "##AutoHideToolbox";
            this.autoHideToolboxCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoHideToolboxScrollbarCheckBox
            // 
            this.autoHideToolboxScrollbarCheckBox.AutoSize = true;
            this.autoHideToolboxScrollbarCheckBox.Location = new System.Drawing.Point(162, 65);
            this.autoHideToolboxScrollbarCheckBox.Name = "autoHideToolboxScrollbarCheckBox";
            this.autoHideToolboxScrollbarCheckBox.Size = new System.Drawing.Size(125, 17);
            this.autoHideToolboxScrollbarCheckBox.TabIndex = 5;
            this.autoHideToolboxScrollbarCheckBox.Text = "##AutoHideScrollbar";
            this.autoHideToolboxScrollbarCheckBox.UseVisualStyleBackColor = true;
            // 
            // layoutBarCheckBox
            // 
            this.layoutBarCheckBox.AutoSize = true;
            this.layoutBarCheckBox.Location = new System.Drawing.Point(212, 19);
            this.layoutBarCheckBox.Name = "layoutBarCheckBox";
            this.layoutBarCheckBox.Size = new System.Drawing.Size(88, 17);
            this.layoutBarCheckBox.TabIndex = 1;
            this.layoutBarCheckBox.Text = "##LayoutBar";
            this.layoutBarCheckBox.UseVisualStyleBackColor = true;
            // 
            // statusBarCheckBox
            // 
            this.statusBarCheckBox.AutoSize = true;
            this.statusBarCheckBox.Location = new System.Drawing.Point(418, 19);
            this.statusBarCheckBox.Name = "statusBarCheckBox";
            this.statusBarCheckBox.Size = new System.Drawing.Size(86, 17);
            this.statusBarCheckBox.TabIndex = 2;
            this.statusBarCheckBox.Text = "##StatusBar";
            this.statusBarCheckBox.UseVisualStyleBackColor = true;
            // 
            // toolboxCheckBox
            // 
            this.toolboxCheckBox.AutoSize = true;
            this.toolboxCheckBox.Location = new System.Drawing.Point(6, 42);
            this.toolboxCheckBox.Name = "toolboxCheckBox";
            this.toolboxCheckBox.Size = new System.Drawing.Size(78, 17);
            this.toolboxCheckBox.TabIndex = 3;
            this.toolboxCheckBox.Text = "##Toolbox";
            this.toolboxCheckBox.UseVisualStyleBackColor = true;
            // 
            // standardBarCheckBox
            // 
            this.standardBarCheckBox.AutoSize = true;
            this.standardBarCheckBox.Location = new System.Drawing.Point(6, 19);
            this.standardBarCheckBox.Name = "standardBarCheckBox";
            this.standardBarCheckBox.Size = new System.Drawing.Size(99, 17);
            this.standardBarCheckBox.TabIndex = 0;
            this.standardBarCheckBox.Text = "##StandardBar";
            this.standardBarCheckBox.UseVisualStyleBackColor = true;
            // 
            // shortcutKeysGroupBox
            // 
            this.shortcutKeysGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shortcutKeysGroupBox.Controls.Add(this.ctrlAltShortcutKeysCheckBox);
            this.shortcutKeysGroupBox.Location = new System.Drawing.Point(3, 218);
            this.shortcutKeysGroupBox.Name = "shortcutKeysGroupBox";
            this.shortcutKeysGroupBox.Size = new System.Drawing.Size(785, 49);
            this.shortcutKeysGroupBox.TabIndex = 3;
            this.shortcutKeysGroupBox.TabStop = false;
            this.shortcutKeysGroupBox.Text = "##ShortcutKeys";
            // 
            // ctrlAltShortcutKeysCheckBox
            // 
            this.ctrlAltShortcutKeysCheckBox.AutoSize = true;
            this.ctrlAltShortcutKeysCheckBox.Location = new System.Drawing.Point(6, 19);
            this.ctrlAltShortcutKeysCheckBox.Name = "ctrlAltShortcutKeysCheckBox";
            this.ctrlAltShortcutKeysCheckBox.Size = new System.Drawing.Size(172, 17);
            this.ctrlAltShortcutKeysCheckBox.TabIndex = 0;
            this.ctrlAltShortcutKeysCheckBox.Text = "##DontUseCtrlAltShortcutKeys";
            this.ctrlAltShortcutKeysCheckBox.UseVisualStyleBackColor = true;
            // 
            // savingTabPage
            // 
            this.savingTabPage.AutoScroll = true;
            this.savingTabPage.Controls.Add(this.openWindowsSavingGroupBox);
            this.savingTabPage.Controls.Add(this.projectSavingGroupBox);
            this.savingTabPage.Controls.Add(this.autoExportGroupBox);
            this.savingTabPage.Controls.Add(this.backupGroupBox);
            this.savingTabPage.Location = new System.Drawing.Point(4, 22);
            this.savingTabPage.Name = "savingTabPage";
            this.savingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.savingTabPage.Size = new System.Drawing.Size(797, 609);
            this.savingTabPage.TabIndex = 6;
            this.savingTabPage.Text = "##SaveTab";
            this.savingTabPage.UseVisualStyleBackColor = true;
            // 
            // openWindowsSavingGroupBox
            // 
            this.openWindowsSavingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openWindowsSavingGroupBox.Controls.Add(this.doNotSaveOpenWindowsRadioButton);
            this.openWindowsSavingGroupBox.Controls.Add(this.saveOpenWindowsToProjectRadioButton);
            this.openWindowsSavingGroupBox.Controls.Add(this.saveOpenWindowsToSeparateUserFileRadioButton);
            this.openWindowsSavingGroupBox.Location = new System.Drawing.Point(6, 101);
            this.openWindowsSavingGroupBox.Name = "openWindowsSavingGroupBox";
            this.openWindowsSavingGroupBox.Size = new System.Drawing.Size(785, 89);
            this.openWindowsSavingGroupBox.TabIndex = 1;
            this.openWindowsSavingGroupBox.TabStop = false;
            this.openWindowsSavingGroupBox.Text = "##OpenWindowsSaving";
            // 
            // doNotSaveOpenWindowsRadioButton
            // 
            this.doNotSaveOpenWindowsRadioButton.AutoSize = true;
            this.doNotSaveOpenWindowsRadioButton.Location = new System.Drawing.Point(9, 65);
            this.doNotSaveOpenWindowsRadioButton.Name = "doNotSaveOpenWindowsRadioButton";
            this.doNotSaveOpenWindowsRadioButton.Size = new System.Drawing.Size(95, 17);
            this.doNotSaveOpenWindowsRadioButton.TabIndex = 3;
            this.doNotSaveOpenWindowsRadioButton.TabStop = true;
            this.doNotSaveOpenWindowsRadioButton.Text = "##DoNotSave";
            this.doNotSaveOpenWindowsRadioButton.UseVisualStyleBackColor = true;
            // 
            // saveOpenWindowsToProjectRadioButton
            // 
            this.saveOpenWindowsToProjectRadioButton.AutoSize = true;
            this.saveOpenWindowsToProjectRadioButton.Location = new System.Drawing.Point(9, 42);
            this.saveOpenWindowsToProjectRadioButton.Name = "saveOpenWindowsToProjectRadioButton";
            this.saveOpenWindowsToProjectRadioButton.Size = new System.Drawing.Size(110, 17);
            this.saveOpenWindowsToProjectRadioButton.TabIndex = 2;
            this.saveOpenWindowsToProjectRadioButton.TabStop = true;
            this.saveOpenWindowsToProjectRadioButton.Text = "##SaveToProject";
            this.saveOpenWindowsToProjectRadioButton.UseVisualStyleBackColor = true;
            // 
            // saveOpenWindowsToSeparateUserFileRadioButton
            // 
            this.saveOpenWindowsToSeparateUserFileRadioButton.AutoSize = true;
            this.saveOpenWindowsToSeparateUserFileRadioButton.Location = new System.Drawing.Point(9, 19);
            this.saveOpenWindowsToSeparateUserFileRadioButton.Name = "saveOpenWindowsToSeparateUserFileRadioButton";
            this.saveOpenWindowsToSeparateUserFileRadioButton.Size = new System.Drawing.Size(158, 17);
            this.saveOpenWindowsToSeparateUserFileRadioButton.TabIndex = 1;
            this.saveOpenWindowsToSeparateUserFileRadioButton.TabStop = true;
            this.saveOpenWindowsToSeparateUserFileRadioButton.Text = "##SaveToSeparateUserFile";
            this.saveOpenWindowsToSeparateUserFileRadioButton.UseVisualStyleBackColor = true;
            // 
            // projectSavingGroupBox
            // 
            this.projectSavingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectSavingGroupBox.Controls.Add(this.relativeLinkToImagesRadioButton);
            this.projectSavingGroupBox.Controls.Add(this.copyImagesToProjectDirectoryRadioButton);
            this.projectSavingGroupBox.Controls.Add(this.label4);
            this.projectSavingGroupBox.Controls.Add(this.embedImagesRadioButton);
            this.projectSavingGroupBox.Controls.Add(this.embedCustomDiagramsCheckBox);
            this.projectSavingGroupBox.Location = new System.Drawing.Point(6, 6);
            this.projectSavingGroupBox.Name = "projectSavingGroupBox";
            this.projectSavingGroupBox.Size = new System.Drawing.Size(785, 89);
            this.projectSavingGroupBox.TabIndex = 0;
            this.projectSavingGroupBox.TabStop = false;
            this.projectSavingGroupBox.Text = "##ProjectSavingGroup";
            // 
            // relativeLinkToImagesRadioButton
            // 
            this.relativeLinkToImagesRadioButton.AutoSize = true;
            this.relativeLinkToImagesRadioButton.Location = new System.Drawing.Point(129, 65);
            this.relativeLinkToImagesRadioButton.Name = "relativeLinkToImagesRadioButton";
            this.relativeLinkToImagesRadioButton.Size = new System.Drawing.Size(145, 17);
            this.relativeLinkToImagesRadioButton.TabIndex = 6;
            this.relativeLinkToImagesRadioButton.TabStop = true;
            this.relativeLinkToImagesRadioButton.Text = "##RelativeLinkToImages";
            this.relativeLinkToImagesRadioButton.UseVisualStyleBackColor = true;
            // 
            // copyImagesToProjectDirectoryRadioButton
            // 
            this.copyImagesToProjectDirectoryRadioButton.AutoSize = true;
            this.copyImagesToProjectDirectoryRadioButton.Location = new System.Drawing.Point(129, 42);
            this.copyImagesToProjectDirectoryRadioButton.Name = "copyImagesToProjectDirectoryRadioButton";
            this.copyImagesToProjectDirectoryRadioButton.Size = new System.Drawing.Size(185, 17);
            this.copyImagesToProjectDirectoryRadioButton.TabIndex = 5;
            this.copyImagesToProjectDirectoryRadioButton.TabStop = true;
            this.copyImagesToProjectDirectoryRadioButton.Text = "##CopyImagesToProjectDirectory";
            this.copyImagesToProjectDirectoryRadioButton.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "##ImageSaving";
            // 
            // embedImagesRadioButton
            // 
            this.embedImagesRadioButton.AutoSize = true;
            this.embedImagesRadioButton.Location = new System.Drawing.Point(129, 19);
            this.embedImagesRadioButton.Name = "embedImagesRadioButton";
            this.embedImagesRadioButton.Size = new System.Drawing.Size(106, 17);
            this.embedImagesRadioButton.TabIndex = 3;
            this.embedImagesRadioButton.TabStop = true;
            this.embedImagesRadioButton.Text = "##EmbedImages";
            this.embedImagesRadioButton.UseVisualStyleBackColor = true;
            // 
            // embedCustomDiagramsCheckBox
            // 
            this.embedCustomDiagramsCheckBox.AutoSize = true;
            this.embedCustomDiagramsCheckBox.Location = new System.Drawing.Point(416, 20);
            this.embedCustomDiagramsCheckBox.Name = "embedCustomDiagramsCheckBox";
            this.embedCustomDiagramsCheckBox.Size = new System.Drawing.Size(152, 17);
            this.embedCustomDiagramsCheckBox.TabIndex = 1;
            this.embedCustomDiagramsCheckBox.Text = "##EmbedCustomDiagrams";
            this.embedCustomDiagramsCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoExportGroupBox
            // 
            this.autoExportGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autoExportGroupBox.Controls.Add(this.exportXmiCheckBox);
            this.autoExportGroupBox.Controls.Add(this.exportImagesCheckBox);
            this.autoExportGroupBox.Controls.Add(this.imageExportSettingsButton);
            this.autoExportGroupBox.Controls.Add(this.xmiSubFolderTextBox);
            this.autoExportGroupBox.Controls.Add(this.imagesSubFolderTextBox);
            this.autoExportGroupBox.Controls.Add(this.exportDirectoryTextBox);
            this.autoExportGroupBox.Controls.Add(this.browseCustomExportFolderButton);
            this.autoExportGroupBox.Controls.Add(this.autoExportCheckBox);
            this.autoExportGroupBox.Controls.Add(this.label3);
            this.autoExportGroupBox.Controls.Add(this.label2);
            this.autoExportGroupBox.Controls.Add(this.autoExportPlaceLabel);
            this.autoExportGroupBox.Location = new System.Drawing.Point(6, 331);
            this.autoExportGroupBox.Name = "autoExportGroupBox";
            this.autoExportGroupBox.Size = new System.Drawing.Size(785, 169);
            this.autoExportGroupBox.TabIndex = 3;
            this.autoExportGroupBox.TabStop = false;
            this.autoExportGroupBox.Text = "##AutoExportGroup";
            // 
            // exportXmiCheckBox
            // 
            this.exportXmiCheckBox.AutoSize = true;
            this.exportXmiCheckBox.Location = new System.Drawing.Point(39, 89);
            this.exportXmiCheckBox.Name = "exportXmiCheckBox";
            this.exportXmiCheckBox.Size = new System.Drawing.Size(87, 17);
            this.exportXmiCheckBox.TabIndex = 9;
            this.exportXmiCheckBox.Text = "##ExportXmi";
            this.exportXmiCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportImagesCheckBox
            // 
            this.exportImagesCheckBox.AutoSize = true;
            this.exportImagesCheckBox.Location = new System.Drawing.Point(39, 42);
            this.exportImagesCheckBox.Name = "exportImagesCheckBox";
            this.exportImagesCheckBox.Size = new System.Drawing.Size(104, 17);
            this.exportImagesCheckBox.TabIndex = 8;
            this.exportImagesCheckBox.Text = "##ExportImages";
            this.exportImagesCheckBox.UseVisualStyleBackColor = true;
            // 
            // imageExportSettingsButton
            // 
            this.imageExportSettingsButton.Location = new System.Drawing.Point(209, 36);
            this.imageExportSettingsButton.Name = "imageExportSettingsButton";
            this.imageExportSettingsButton.Size = new System.Drawing.Size(136, 23);
            this.imageExportSettingsButton.TabIndex = 7;
            this.imageExportSettingsButton.Text = "##ExportImagesSettings";
            this.imageExportSettingsButton.UseVisualStyleBackColor = true;
            this.imageExportSettingsButton.Click += new System.EventHandler(this.imageExportSettingsButton_Click);
            // 
            // xmiSubFolderTextBox
            // 
            this.xmiSubFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xmiSubFolderTextBox.Location = new System.Drawing.Point(209, 109);
            this.xmiSubFolderTextBox.Name = "xmiSubFolderTextBox";
            this.xmiSubFolderTextBox.Size = new System.Drawing.Size(622, 20);
            this.xmiSubFolderTextBox.TabIndex = 4;
            // 
            // imagesSubFolderTextBox
            // 
            this.imagesSubFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imagesSubFolderTextBox.Location = new System.Drawing.Point(209, 67);
            this.imagesSubFolderTextBox.Name = "imagesSubFolderTextBox";
            this.imagesSubFolderTextBox.Size = new System.Drawing.Size(622, 20);
            this.imagesSubFolderTextBox.TabIndex = 4;
            // 
            // exportDirectoryTextBox
            // 
            this.exportDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportDirectoryTextBox.Location = new System.Drawing.Point(209, 135);
            this.exportDirectoryTextBox.Name = "exportDirectoryTextBox";
            this.exportDirectoryTextBox.Size = new System.Drawing.Size(622, 20);
            this.exportDirectoryTextBox.TabIndex = 4;
            // 
            // browseCustomExportFolderButton
            // 
            this.browseCustomExportFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCustomExportFolderButton.Location = new System.Drawing.Point(748, 133);
            this.browseCustomExportFolderButton.Name = "browseCustomExportFolderButton";
            this.browseCustomExportFolderButton.Size = new System.Drawing.Size(31, 23);
            this.browseCustomExportFolderButton.TabIndex = 7;
            this.browseCustomExportFolderButton.Text = "...";
            this.browseCustomExportFolderButton.UseVisualStyleBackColor = true;
            this.browseCustomExportFolderButton.Click += new System.EventHandler(this.browseCustomExportFolderButton_Click);
            // 
            // autoExportCheckBox
            // 
            this.autoExportCheckBox.AutoSize = true;
            this.autoExportCheckBox.Location = new System.Drawing.Point(9, 19);
            this.autoExportCheckBox.Name = "autoExportCheckBox";
            this.autoExportCheckBox.Size = new System.Drawing.Size(92, 17);
            this.autoExportCheckBox.TabIndex = 0;
            this.autoExportCheckBox.Text = "##AutoExport";
            this.autoExportCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 112);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "##XmiSubFolder";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "##ImagesSubFolder";
            // 
            // autoExportPlaceLabel
            // 
            this.autoExportPlaceLabel.AutoSize = true;
            this.autoExportPlaceLabel.Location = new System.Drawing.Point(36, 138);
            this.autoExportPlaceLabel.Margin = new System.Windows.Forms.Padding(3);
            this.autoExportPlaceLabel.Name = "autoExportPlaceLabel";
            this.autoExportPlaceLabel.Size = new System.Drawing.Size(78, 13);
            this.autoExportPlaceLabel.TabIndex = 1;
            this.autoExportPlaceLabel.Text = "##ExportPlace";
            // 
            // backupGroupBox
            // 
            this.backupGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.backupGroupBox.Controls.Add(this.smartBackupPreservingCheckBox);
            this.backupGroupBox.Controls.Add(this.lastPreservedBackupsNumberLabel);
            this.backupGroupBox.Controls.Add(this.backupDirectoryTextBox);
            this.backupGroupBox.Controls.Add(this.browseCustomBackupFolderButton);
            this.backupGroupBox.Controls.Add(this.autoBackupCheckBox);
            this.backupGroupBox.Controls.Add(this.minutesLabel);
            this.backupGroupBox.Controls.Add(this.backupsNumberComboBox);
            this.backupGroupBox.Controls.Add(this.backupIntervalComboBox);
            this.backupGroupBox.Controls.Add(this.backupEveryLabel);
            this.backupGroupBox.Controls.Add(this.label1);
            this.backupGroupBox.Location = new System.Drawing.Point(6, 196);
            this.backupGroupBox.Name = "backupGroupBox";
            this.backupGroupBox.Size = new System.Drawing.Size(785, 129);
            this.backupGroupBox.TabIndex = 2;
            this.backupGroupBox.TabStop = false;
            this.backupGroupBox.Text = "##AutoBackupGroup";
            // 
            // smartBackupPreservingCheckBox
            // 
            this.smartBackupPreservingCheckBox.AutoSize = true;
            this.smartBackupPreservingCheckBox.Location = new System.Drawing.Point(402, 71);
            this.smartBackupPreservingCheckBox.Name = "smartBackupPreservingCheckBox";
            this.smartBackupPreservingCheckBox.Size = new System.Drawing.Size(154, 17);
            this.smartBackupPreservingCheckBox.TabIndex = 5;
            this.smartBackupPreservingCheckBox.Text = "##SmartBackupPreserving";
            this.smartBackupPreservingCheckBox.UseVisualStyleBackColor = true;
            // 
            // lastPreservedBackupsNumberLabel
            // 
            this.lastPreservedBackupsNumberLabel.AutoSize = true;
            this.lastPreservedBackupsNumberLabel.Location = new System.Drawing.Point(36, 72);
            this.lastPreservedBackupsNumberLabel.Name = "lastPreservedBackupsNumberLabel";
            this.lastPreservedBackupsNumberLabel.Size = new System.Drawing.Size(168, 13);
            this.lastPreservedBackupsNumberLabel.TabIndex = 3;
            this.lastPreservedBackupsNumberLabel.Text = "##LastPreservedBackupsNumber";
            // 
            // backupDirectoryTextBox
            // 
            this.backupDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.backupDirectoryTextBox.Location = new System.Drawing.Point(272, 96);
            this.backupDirectoryTextBox.Name = "backupDirectoryTextBox";
            this.backupDirectoryTextBox.Size = new System.Drawing.Size(622, 20);
            this.backupDirectoryTextBox.TabIndex = 9;
            // 
            // browseCustomBackupFolderButton
            // 
            this.browseCustomBackupFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCustomBackupFolderButton.Location = new System.Drawing.Point(748, 94);
            this.browseCustomBackupFolderButton.Name = "browseCustomBackupFolderButton";
            this.browseCustomBackupFolderButton.Size = new System.Drawing.Size(31, 23);
            this.browseCustomBackupFolderButton.TabIndex = 12;
            this.browseCustomBackupFolderButton.Text = "...";
            this.browseCustomBackupFolderButton.UseVisualStyleBackColor = true;
            this.browseCustomBackupFolderButton.Click += new System.EventHandler(this.browseCustomBackupFolderButton_Click);
            // 
            // autoBackupCheckBox
            // 
            this.autoBackupCheckBox.AutoSize = true;
            this.autoBackupCheckBox.Location = new System.Drawing.Point(9, 19);
            this.autoBackupCheckBox.Name = "autoBackupCheckBox";
            this.autoBackupCheckBox.Size = new System.Drawing.Size(99, 17);
            this.autoBackupCheckBox.TabIndex = 0;
            this.autoBackupCheckBox.Text = "##AutoBackup";
            this.autoBackupCheckBox.UseVisualStyleBackColor = true;
            // 
            // minutesLabel
            // 
            this.minutesLabel.AutoSize = true;
            this.minutesLabel.Location = new System.Drawing.Point(399, 45);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(58, 13);
            this.minutesLabel.TabIndex = 1;
            this.minutesLabel.Text = "##Minutes";
            // 
            // backupsNumberComboBox
            // 
            this.backupsNumberComboBox.FormattingEnabled = true;
            this.backupsNumberComboBox.Items.AddRange(new object[] {
            "1",
            "5",
            "10"});
            this.backupsNumberComboBox.Location = new System.Drawing.Point(272, 69);
            this.backupsNumberComboBox.Name = "backupsNumberComboBox";
            this.backupsNumberComboBox.Size = new System.Drawing.Size(121, 21);
            this.backupsNumberComboBox.TabIndex = 4;
            // 
            // backupIntervalComboBox
            // 
            this.backupIntervalComboBox.FormattingEnabled = true;
            this.backupIntervalComboBox.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "60"});
            this.backupIntervalComboBox.Location = new System.Drawing.Point(272, 42);
            this.backupIntervalComboBox.Name = "backupIntervalComboBox";
            this.backupIntervalComboBox.Size = new System.Drawing.Size(121, 21);
            this.backupIntervalComboBox.TabIndex = 2;
            // 
            // backupEveryLabel
            // 
            this.backupEveryLabel.AutoSize = true;
            this.backupEveryLabel.Location = new System.Drawing.Point(36, 45);
            this.backupEveryLabel.Name = "backupEveryLabel";
            this.backupEveryLabel.Size = new System.Drawing.Size(93, 13);
            this.backupEveryLabel.TabIndex = 1;
            this.backupEveryLabel.Text = "##BackupInterval";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "##BackupPlace";
            // 
            // userProfileTabPage
            // 
            this.userProfileTabPage.Controls.Add(this.personalDataGroupBox);
            this.userProfileTabPage.Location = new System.Drawing.Point(4, 22);
            this.userProfileTabPage.Name = "userProfileTabPage";
            this.userProfileTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.userProfileTabPage.Size = new System.Drawing.Size(797, 609);
            this.userProfileTabPage.TabIndex = 4;
            this.userProfileTabPage.Text = "##UserProfileTab";
            this.userProfileTabPage.UseVisualStyleBackColor = true;
            this.userProfileTabPage.Click += new System.EventHandler(this.userProfileTabPage_Click);
            // 
            // personalDataGroupBox
            // 
            this.personalDataGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.personalDataGroupBox.Controls.Add(this.emailTextBox);
            this.personalDataGroupBox.Controls.Add(this.emailLabel);
            this.personalDataGroupBox.Controls.Add(this.initialsTextBox);
            this.personalDataGroupBox.Controls.Add(this.initialsLabel);
            this.personalDataGroupBox.Controls.Add(this.lastNameLabel);
            this.personalDataGroupBox.Controls.Add(this.lastNameTextBox);
            this.personalDataGroupBox.Controls.Add(this.firstNameTextBox);
            this.personalDataGroupBox.Controls.Add(this.firstNameLabel);
            this.personalDataGroupBox.Location = new System.Drawing.Point(6, 6);
            this.personalDataGroupBox.Name = "personalDataGroupBox";
            this.personalDataGroupBox.Size = new System.Drawing.Size(785, 91);
            this.personalDataGroupBox.TabIndex = 0;
            this.personalDataGroupBox.TabStop = false;
            this.personalDataGroupBox.Text = "##PersonalDataGroup";
            // 
            // emailTextBox
            // 
            this.emailTextBox.Location = new System.Drawing.Point(449, 45);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new System.Drawing.Size(199, 20);
            this.emailTextBox.TabIndex = 7;
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(343, 48);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(46, 13);
            this.emailLabel.TabIndex = 6;
            this.emailLabel.Text = "##Email";
            // 
            // initialsTextBox
            // 
            this.initialsTextBox.Location = new System.Drawing.Point(112, 45);
            this.initialsTextBox.Name = "initialsTextBox";
            this.initialsTextBox.Size = new System.Drawing.Size(88, 20);
            this.initialsTextBox.TabIndex = 5;
            // 
            // initialsLabel
            // 
            this.initialsLabel.AutoSize = true;
            this.initialsLabel.Location = new System.Drawing.Point(6, 48);
            this.initialsLabel.Name = "initialsLabel";
            this.initialsLabel.Size = new System.Drawing.Size(50, 13);
            this.initialsLabel.TabIndex = 4;
            this.initialsLabel.Text = "##Initials";
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.AutoSize = true;
            this.lastNameLabel.Location = new System.Drawing.Point(343, 22);
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.Size = new System.Drawing.Size(69, 13);
            this.lastNameLabel.TabIndex = 3;
            this.lastNameLabel.Text = "##LastName";
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.Location = new System.Drawing.Point(449, 19);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(199, 20);
            this.lastNameTextBox.TabIndex = 2;
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.Location = new System.Drawing.Point(112, 19);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(199, 20);
            this.firstNameTextBox.TabIndex = 1;
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new System.Drawing.Point(6, 22);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(68, 13);
            this.firstNameLabel.TabIndex = 0;
            this.firstNameLabel.Text = "##FirstName";
            // 
            // diagramEditorTabPage
            // 
            this.diagramEditorTabPage.AutoScroll = true;
            this.diagramEditorTabPage.Controls.Add(this.diagramEditorPanel);
            this.diagramEditorTabPage.Location = new System.Drawing.Point(4, 22);
            this.diagramEditorTabPage.Name = "diagramEditorTabPage";
            this.diagramEditorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.diagramEditorTabPage.Size = new System.Drawing.Size(797, 609);
            this.diagramEditorTabPage.TabIndex = 1;
            this.diagramEditorTabPage.Text = "##DiagramEditorTab";
            this.diagramEditorTabPage.UseVisualStyleBackColor = true;
            // 
            // diagramEditorPanel
            // 
            this.diagramEditorPanel.AutoSize = true;
            this.diagramEditorPanel.Controls.Add(this.mouseWheelGroupBox);
            this.diagramEditorPanel.Controls.Add(this.renamingGroupBox);
            this.diagramEditorPanel.Controls.Add(this.clipboardGroupBox);
            this.diagramEditorPanel.Controls.Add(this.generalDiagramEditorGroupBox);
            this.diagramEditorPanel.Controls.Add(this.containerGroupBox);
            this.diagramEditorPanel.Controls.Add(this.SnapLinesGroupBox);
            this.diagramEditorPanel.Controls.Add(this.designGroupBox);
            this.diagramEditorPanel.Controls.Add(this.gridGroupBox);
            this.diagramEditorPanel.Controls.Add(this.defaultElementSettingsGroupBox);
            this.diagramEditorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagramEditorPanel.Location = new System.Drawing.Point(3, 3);
            this.diagramEditorPanel.Name = "diagramEditorPanel";
            this.diagramEditorPanel.Size = new System.Drawing.Size(791, 603);
            this.diagramEditorPanel.TabIndex = 6;
            // 
            // mouseWheelGroupBox
            // 
            this.mouseWheelGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mouseWheelGroupBox.Controls.Add(this.mouseWheelWithShiftComboBox);
            this.mouseWheelGroupBox.Controls.Add(this.mouseWheelWithCtrlComboBox);
            this.mouseWheelGroupBox.Controls.Add(this.defaultMouseWheelComboBox);
            this.mouseWheelGroupBox.Controls.Add(this.label9);
            this.mouseWheelGroupBox.Controls.Add(this.label8);
            this.mouseWheelGroupBox.Controls.Add(this.label7);
            this.mouseWheelGroupBox.Location = new System.Drawing.Point(456, 498);
            this.mouseWheelGroupBox.Name = "mouseWheelGroupBox";
            this.mouseWheelGroupBox.Size = new System.Drawing.Size(332, 102);
            this.mouseWheelGroupBox.TabIndex = 8;
            this.mouseWheelGroupBox.TabStop = false;
            this.mouseWheelGroupBox.Text = "##MouseWheel";
            // 
            // mouseWheelWithShiftComboBox
            // 
            this.mouseWheelWithShiftComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mouseWheelWithShiftComboBox.FormattingEnabled = true;
            this.mouseWheelWithShiftComboBox.Location = new System.Drawing.Point(161, 72);
            this.mouseWheelWithShiftComboBox.Name = "mouseWheelWithShiftComboBox";
            this.mouseWheelWithShiftComboBox.Size = new System.Drawing.Size(165, 21);
            this.mouseWheelWithShiftComboBox.TabIndex = 5;
            // 
            // mouseWheelWithCtrlComboBox
            // 
            this.mouseWheelWithCtrlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mouseWheelWithCtrlComboBox.FormattingEnabled = true;
            this.mouseWheelWithCtrlComboBox.Location = new System.Drawing.Point(161, 45);
            this.mouseWheelWithCtrlComboBox.Name = "mouseWheelWithCtrlComboBox";
            this.mouseWheelWithCtrlComboBox.Size = new System.Drawing.Size(165, 21);
            this.mouseWheelWithCtrlComboBox.TabIndex = 3;
            // 
            // defaultMouseWheelComboBox
            // 
            this.defaultMouseWheelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultMouseWheelComboBox.FormattingEnabled = true;
            this.defaultMouseWheelComboBox.Location = new System.Drawing.Point(161, 18);
            this.defaultMouseWheelComboBox.Name = "defaultMouseWheelComboBox";
            this.defaultMouseWheelComboBox.Size = new System.Drawing.Size(165, 21);
            this.defaultMouseWheelComboBox.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "##MouseWheelWithShift";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "##MouseWheelWithCtrl";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "##DefaultMouseWheel";
            // 
            // renamingGroupBox
            // 
            this.renamingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.renamingGroupBox.Controls.Add(this.editingEnterActionComboBox);
            this.renamingGroupBox.Controls.Add(this.editingConfirmationLabel);
            this.renamingGroupBox.Controls.Add(this.secondClickRenamingRadioButton);
            this.renamingGroupBox.Controls.Add(this.doubleClickRenamingRadioButton);
            this.renamingGroupBox.Controls.Add(this.singleClickRenamingRadioButton);
            this.renamingGroupBox.Location = new System.Drawing.Point(516, 280);
            this.renamingGroupBox.Name = "renamingGroupBox";
            this.renamingGroupBox.Size = new System.Drawing.Size(272, 107);
            this.renamingGroupBox.TabIndex = 5;
            this.renamingGroupBox.TabStop = false;
            this.renamingGroupBox.Text = "##Renaming";
            // 
            // editingEnterActionComboBox
            // 
            this.editingEnterActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.editingEnterActionComboBox.FormattingEnabled = true;
            this.editingEnterActionComboBox.Location = new System.Drawing.Point(9, 82);
            this.editingEnterActionComboBox.Name = "editingEnterActionComboBox";
            this.editingEnterActionComboBox.Size = new System.Drawing.Size(257, 21);
            this.editingEnterActionComboBox.TabIndex = 4;
            // 
            // editingConfirmationLabel
            // 
            this.editingConfirmationLabel.AutoSize = true;
            this.editingConfirmationLabel.Location = new System.Drawing.Point(6, 66);
            this.editingConfirmationLabel.Name = "editingConfirmationLabel";
            this.editingConfirmationLabel.Size = new System.Drawing.Size(116, 13);
            this.editingConfirmationLabel.TabIndex = 3;
            this.editingConfirmationLabel.Text = "##ActionOnEnterPress";
            // 
            // secondClickRenamingRadioButton
            // 
            this.secondClickRenamingRadioButton.AutoSize = true;
            this.secondClickRenamingRadioButton.Location = new System.Drawing.Point(9, 40);
            this.secondClickRenamingRadioButton.Name = "secondClickRenamingRadioButton";
            this.secondClickRenamingRadioButton.Size = new System.Drawing.Size(99, 17);
            this.secondClickRenamingRadioButton.TabIndex = 2;
            this.secondClickRenamingRadioButton.TabStop = true;
            this.secondClickRenamingRadioButton.Text = "##SecondClick";
            this.secondClickRenamingRadioButton.UseVisualStyleBackColor = true;
            // 
            // doubleClickRenamingRadioButton
            // 
            this.doubleClickRenamingRadioButton.AutoSize = true;
            this.doubleClickRenamingRadioButton.Location = new System.Drawing.Point(126, 20);
            this.doubleClickRenamingRadioButton.Name = "doubleClickRenamingRadioButton";
            this.doubleClickRenamingRadioButton.Size = new System.Drawing.Size(96, 17);
            this.doubleClickRenamingRadioButton.TabIndex = 1;
            this.doubleClickRenamingRadioButton.TabStop = true;
            this.doubleClickRenamingRadioButton.Text = "##DoubleClick";
            this.doubleClickRenamingRadioButton.UseVisualStyleBackColor = true;
            // 
            // singleClickRenamingRadioButton
            // 
            this.singleClickRenamingRadioButton.AutoSize = true;
            this.singleClickRenamingRadioButton.Location = new System.Drawing.Point(9, 19);
            this.singleClickRenamingRadioButton.Name = "singleClickRenamingRadioButton";
            this.singleClickRenamingRadioButton.Size = new System.Drawing.Size(91, 17);
            this.singleClickRenamingRadioButton.TabIndex = 0;
            this.singleClickRenamingRadioButton.TabStop = true;
            this.singleClickRenamingRadioButton.Text = "##SingleClick";
            this.singleClickRenamingRadioButton.UseVisualStyleBackColor = true;
            // 
            // clipboardGroupBox
            // 
            this.clipboardGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clipboardGroupBox.Controls.Add(this.label6);
            this.clipboardGroupBox.Controls.Add(this.exportedSizeLabel);
            this.clipboardGroupBox.Controls.Add(this.exportedImageSizeNumericUpDown);
            this.clipboardGroupBox.Controls.Add(this.pasteAsInstanceOfExistingRadioButton);
            this.clipboardGroupBox.Controls.Add(this.pasteAsIndependentCopyRadioButton);
            this.clipboardGroupBox.Controls.Add(this.showPasteDialogCheckBox);
            this.clipboardGroupBox.Location = new System.Drawing.Point(3, 498);
            this.clipboardGroupBox.Name = "clipboardGroupBox";
            this.clipboardGroupBox.Size = new System.Drawing.Size(447, 102);
            this.clipboardGroupBox.TabIndex = 7;
            this.clipboardGroupBox.TabStop = false;
            this.clipboardGroupBox.Text = "##Clipboard";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(286, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "%";
            // 
            // exportedSizeLabel
            // 
            this.exportedSizeLabel.AutoSize = true;
            this.exportedSizeLabel.Location = new System.Drawing.Point(9, 68);
            this.exportedSizeLabel.Name = "exportedSizeLabel";
            this.exportedSizeLabel.Size = new System.Drawing.Size(112, 13);
            this.exportedSizeLabel.TabIndex = 12;
            this.exportedSizeLabel.Text = "##ExportedImageSize";
            // 
            // exportedImageSizeNumericUpDown
            // 
            this.exportedImageSizeNumericUpDown.Location = new System.Drawing.Point(159, 65);
            this.exportedImageSizeNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.exportedImageSizeNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.exportedImageSizeNumericUpDown.Name = "exportedImageSizeNumericUpDown";
            this.exportedImageSizeNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.exportedImageSizeNumericUpDown.TabIndex = 5;
            this.exportedImageSizeNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // pasteAsInstanceOfExistingRadioButton
            // 
            this.pasteAsInstanceOfExistingRadioButton.AutoSize = true;
            this.pasteAsInstanceOfExistingRadioButton.Location = new System.Drawing.Point(159, 42);
            this.pasteAsInstanceOfExistingRadioButton.Name = "pasteAsInstanceOfExistingRadioButton";
            this.pasteAsInstanceOfExistingRadioButton.Size = new System.Drawing.Size(204, 17);
            this.pasteAsInstanceOfExistingRadioButton.TabIndex = 2;
            this.pasteAsInstanceOfExistingRadioButton.TabStop = true;
            this.pasteAsInstanceOfExistingRadioButton.Text = "##PasteAsInstanceOfExistingElement";
            this.pasteAsInstanceOfExistingRadioButton.UseVisualStyleBackColor = true;
            // 
            // pasteAsIndependentCopyRadioButton
            // 
            this.pasteAsIndependentCopyRadioButton.AutoSize = true;
            this.pasteAsIndependentCopyRadioButton.Location = new System.Drawing.Point(159, 19);
            this.pasteAsIndependentCopyRadioButton.Name = "pasteAsIndependentCopyRadioButton";
            this.pasteAsIndependentCopyRadioButton.Size = new System.Drawing.Size(162, 17);
            this.pasteAsIndependentCopyRadioButton.TabIndex = 1;
            this.pasteAsIndependentCopyRadioButton.TabStop = true;
            this.pasteAsIndependentCopyRadioButton.Text = "##PasteAsIndependentCopy";
            this.pasteAsIndependentCopyRadioButton.UseVisualStyleBackColor = true;
            // 
            // showPasteDialogCheckBox
            // 
            this.showPasteDialogCheckBox.AutoSize = true;
            this.showPasteDialogCheckBox.Location = new System.Drawing.Point(9, 20);
            this.showPasteDialogCheckBox.Name = "showPasteDialogCheckBox";
            this.showPasteDialogCheckBox.Size = new System.Drawing.Size(124, 17);
            this.showPasteDialogCheckBox.TabIndex = 0;
            this.showPasteDialogCheckBox.Text = "##ShowPasteDialog";
            this.showPasteDialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // generalDiagramEditorGroupBox
            // 
            this.generalDiagramEditorGroupBox.Controls.Add(this.naturalLineBreaksCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.highlightReferencesCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.movingThresholdNumericUpDown);
            this.generalDiagramEditorGroupBox.Controls.Add(this.movingThresholdLabel);
            this.generalDiagramEditorGroupBox.Controls.Add(this.enableElementWholeAreaMovingCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.drawHopOnRelationshipIntersectionCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.smoothScrollingCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.preserveWidthIfPossibleCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.autoSizeOnlyIfBiggerRadioButton);
            this.generalDiagramEditorGroupBox.Controls.Add(this.autoSizeAlwaysRadioButton);
            this.generalDiagramEditorGroupBox.Controls.Add(this.autoSizeElementsCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.relationsAlwaysOnTopCheckBox);
            this.generalDiagramEditorGroupBox.Controls.Add(this.autoScrollCheckBox);
            this.generalDiagramEditorGroupBox.Location = new System.Drawing.Point(3, 3);
            this.generalDiagramEditorGroupBox.Name = "generalDiagramEditorGroupBox";
            this.generalDiagramEditorGroupBox.Size = new System.Drawing.Size(369, 271);
            this.generalDiagramEditorGroupBox.TabIndex = 0;
            this.generalDiagramEditorGroupBox.TabStop = false;
            this.generalDiagramEditorGroupBox.Text = "##DiagramEditorGeneral";
            this.generalDiagramEditorGroupBox.Enter += new System.EventHandler(this.generalDiagramEditorGroupBox_Enter);
            // 
            // naturalLineBreaksCheckBox
            // 
            this.naturalLineBreaksCheckBox.AutoSize = true;
            this.naturalLineBreaksCheckBox.Location = new System.Drawing.Point(9, 42);
            this.naturalLineBreaksCheckBox.Name = "naturalLineBreaksCheckBox";
            this.naturalLineBreaksCheckBox.Size = new System.Drawing.Size(127, 17);
            this.naturalLineBreaksCheckBox.TabIndex = 2;
            this.naturalLineBreaksCheckBox.Text = "##NaturalLineBreaks";
            this.naturalLineBreaksCheckBox.UseVisualStyleBackColor = true;
            // 
            // highlightReferencesCheckBox
            // 
            this.highlightReferencesCheckBox.AutoSize = true;
            this.highlightReferencesCheckBox.Location = new System.Drawing.Point(12, 248);
            this.highlightReferencesCheckBox.Name = "highlightReferencesCheckBox";
            this.highlightReferencesCheckBox.Size = new System.Drawing.Size(136, 17);
            this.highlightReferencesCheckBox.TabIndex = 12;
            this.highlightReferencesCheckBox.Text = "##HighlightReferences";
            this.highlightReferencesCheckBox.UseVisualStyleBackColor = true;
            // 
            // movingThresholdNumericUpDown
            // 
            this.movingThresholdNumericUpDown.Location = new System.Drawing.Point(159, 222);
            this.movingThresholdNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.movingThresholdNumericUpDown.Name = "movingThresholdNumericUpDown";
            this.movingThresholdNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.movingThresholdNumericUpDown.TabIndex = 11;
            // 
            // movingThresholdLabel
            // 
            this.movingThresholdLabel.AutoSize = true;
            this.movingThresholdLabel.Location = new System.Drawing.Point(44, 224);
            this.movingThresholdLabel.Name = "movingThresholdLabel";
            this.movingThresholdLabel.Size = new System.Drawing.Size(103, 13);
            this.movingThresholdLabel.TabIndex = 10;
            this.movingThresholdLabel.Text = "##MovingThreshold";
            // 
            // enableElementWholeAreaMovingCheckBox
            // 
            this.enableElementWholeAreaMovingCheckBox.AutoSize = true;
            this.enableElementWholeAreaMovingCheckBox.Location = new System.Drawing.Point(12, 202);
            this.enableElementWholeAreaMovingCheckBox.Name = "enableElementWholeAreaMovingCheckBox";
            this.enableElementWholeAreaMovingCheckBox.Size = new System.Drawing.Size(166, 17);
            this.enableElementWholeAreaMovingCheckBox.TabIndex = 9;
            this.enableElementWholeAreaMovingCheckBox.Text = "##ElementWholeAreaMoving";
            this.enableElementWholeAreaMovingCheckBox.UseVisualStyleBackColor = true;
            // 
            // drawHopOnRelationshipIntersectionCheckBox
            // 
            this.drawHopOnRelationshipIntersectionCheckBox.AutoSize = true;
            this.drawHopOnRelationshipIntersectionCheckBox.Location = new System.Drawing.Point(12, 179);
            this.drawHopOnRelationshipIntersectionCheckBox.Name = "drawHopOnRelationshipIntersectionCheckBox";
            this.drawHopOnRelationshipIntersectionCheckBox.Size = new System.Drawing.Size(212, 17);
            this.drawHopOnRelationshipIntersectionCheckBox.TabIndex = 8;
            this.drawHopOnRelationshipIntersectionCheckBox.Text = "##DrawHopOnRelationshipIntersection";
            this.drawHopOnRelationshipIntersectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // smoothScrollingCheckBox
            // 
            this.smoothScrollingCheckBox.AutoSize = true;
            this.smoothScrollingCheckBox.Location = new System.Drawing.Point(176, 19);
            this.smoothScrollingCheckBox.Name = "smoothScrollingCheckBox";
            this.smoothScrollingCheckBox.Size = new System.Drawing.Size(116, 17);
            this.smoothScrollingCheckBox.TabIndex = 1;
            this.smoothScrollingCheckBox.Text = "##SmoothScrolling";
            this.smoothScrollingCheckBox.UseVisualStyleBackColor = true;
            // 
            // preserveWidthIfPossibleCheckBox
            // 
            this.preserveWidthIfPossibleCheckBox.AutoSize = true;
            this.preserveWidthIfPossibleCheckBox.Location = new System.Drawing.Point(85, 133);
            this.preserveWidthIfPossibleCheckBox.Name = "preserveWidthIfPossibleCheckBox";
            this.preserveWidthIfPossibleCheckBox.Size = new System.Drawing.Size(155, 17);
            this.preserveWidthIfPossibleCheckBox.TabIndex = 6;
            this.preserveWidthIfPossibleCheckBox.Text = "##PreserveWidthIfPossible";
            this.preserveWidthIfPossibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoSizeOnlyIfBiggerRadioButton
            // 
            this.autoSizeOnlyIfBiggerRadioButton.AutoSize = true;
            this.autoSizeOnlyIfBiggerRadioButton.Location = new System.Drawing.Point(47, 111);
            this.autoSizeOnlyIfBiggerRadioButton.Name = "autoSizeOnlyIfBiggerRadioButton";
            this.autoSizeOnlyIfBiggerRadioButton.Size = new System.Drawing.Size(138, 17);
            this.autoSizeOnlyIfBiggerRadioButton.TabIndex = 5;
            this.autoSizeOnlyIfBiggerRadioButton.TabStop = true;
            this.autoSizeOnlyIfBiggerRadioButton.Text = "##AutoSizeOnlyIfBigger";
            this.autoSizeOnlyIfBiggerRadioButton.UseVisualStyleBackColor = true;
            // 
            // autoSizeAlwaysRadioButton
            // 
            this.autoSizeAlwaysRadioButton.AutoSize = true;
            this.autoSizeAlwaysRadioButton.Location = new System.Drawing.Point(47, 88);
            this.autoSizeAlwaysRadioButton.Name = "autoSizeAlwaysRadioButton";
            this.autoSizeAlwaysRadioButton.Size = new System.Drawing.Size(114, 17);
            this.autoSizeAlwaysRadioButton.TabIndex = 4;
            this.autoSizeAlwaysRadioButton.TabStop = true;
            this.autoSizeAlwaysRadioButton.Text = "##AutoSizeAlways";
            this.autoSizeAlwaysRadioButton.UseVisualStyleBackColor = true;
            // 
            // autoSizeElementsCheckBox
            // 
            this.autoSizeElementsCheckBox.AutoSize = true;
            this.autoSizeElementsCheckBox.Location = new System.Drawing.Point(9, 65);
            this.autoSizeElementsCheckBox.Name = "autoSizeElementsCheckBox";
            this.autoSizeElementsCheckBox.Size = new System.Drawing.Size(179, 17);
            this.autoSizeElementsCheckBox.TabIndex = 3;
            this.autoSizeElementsCheckBox.Text = "##AutoSizeElementsAfterEditing";
            this.autoSizeElementsCheckBox.UseVisualStyleBackColor = true;
            // 
            // relationsAlwaysOnTopCheckBox
            // 
            this.relationsAlwaysOnTopCheckBox.AutoSize = true;
            this.relationsAlwaysOnTopCheckBox.Location = new System.Drawing.Point(12, 156);
            this.relationsAlwaysOnTopCheckBox.Name = "relationsAlwaysOnTopCheckBox";
            this.relationsAlwaysOnTopCheckBox.Size = new System.Drawing.Size(184, 17);
            this.relationsAlwaysOnTopCheckBox.TabIndex = 7;
            this.relationsAlwaysOnTopCheckBox.Text = "##DisplayRelationsAlwaysOnTop";
            this.relationsAlwaysOnTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoScrollCheckBox
            // 
            this.autoScrollCheckBox.AutoSize = true;
            this.autoScrollCheckBox.Location = new System.Drawing.Point(9, 19);
            this.autoScrollCheckBox.Name = "autoScrollCheckBox";
            this.autoScrollCheckBox.Size = new System.Drawing.Size(102, 17);
            this.autoScrollCheckBox.TabIndex = 0;
            this.autoScrollCheckBox.Text = "##AutoScrolling";
            this.autoScrollCheckBox.UseVisualStyleBackColor = true;
            // 
            // containerGroupBox
            // 
            this.containerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.containerGroupBox.Controls.Add(this.preferSelectionOverMoveInsideContainersCheckBox);
            this.containerGroupBox.Controls.Add(this.addToContainerLabel);
            this.containerGroupBox.Controls.Add(this.whenCursorOverContainerRadioButton);
            this.containerGroupBox.Controls.Add(this.fullyOverlappedElementsRadioButton);
            this.containerGroupBox.Controls.Add(this.partiallyOverlappedElementsRadioButton);
            this.containerGroupBox.Controls.Add(this.containerAutoInflateCheckBox);
            this.containerGroupBox.Controls.Add(this.askForContainerInflationCheckBox);
            this.containerGroupBox.Location = new System.Drawing.Point(3, 280);
            this.containerGroupBox.Name = "containerGroupBox";
            this.containerGroupBox.Size = new System.Drawing.Size(507, 107);
            this.containerGroupBox.TabIndex = 4;
            this.containerGroupBox.TabStop = false;
            this.containerGroupBox.Text = "##Container";
            this.containerGroupBox.Enter += new System.EventHandler(this.containerGroupBox_Enter);
            // 
            // preferSelectionOverMoveInsideContainersCheckBox
            // 
            this.preferSelectionOverMoveInsideContainersCheckBox.AutoSize = true;
            this.preferSelectionOverMoveInsideContainersCheckBox.Location = new System.Drawing.Point(256, 62);
            this.preferSelectionOverMoveInsideContainersCheckBox.Name = "preferSelectionOverMoveInsideContainersCheckBox";
            this.preferSelectionOverMoveInsideContainersCheckBox.Size = new System.Drawing.Size(240, 17);
            this.preferSelectionOverMoveInsideContainersCheckBox.TabIndex = 6;
            this.preferSelectionOverMoveInsideContainersCheckBox.Text = "##PreferSelectionOverMoveInsideContainers";
            this.preferSelectionOverMoveInsideContainersCheckBox.UseVisualStyleBackColor = true;
            // 
            // addToContainerLabel
            // 
            this.addToContainerLabel.AutoSize = true;
            this.addToContainerLabel.Location = new System.Drawing.Point(6, 20);
            this.addToContainerLabel.Name = "addToContainerLabel";
            this.addToContainerLabel.Size = new System.Drawing.Size(98, 13);
            this.addToContainerLabel.TabIndex = 0;
            this.addToContainerLabel.Text = "##AddToContainer";
            // 
            // whenCursorOverContainerRadioButton
            // 
            this.whenCursorOverContainerRadioButton.AutoSize = true;
            this.whenCursorOverContainerRadioButton.Location = new System.Drawing.Point(23, 82);
            this.whenCursorOverContainerRadioButton.Name = "whenCursorOverContainerRadioButton";
            this.whenCursorOverContainerRadioButton.Size = new System.Drawing.Size(166, 17);
            this.whenCursorOverContainerRadioButton.TabIndex = 3;
            this.whenCursorOverContainerRadioButton.TabStop = true;
            this.whenCursorOverContainerRadioButton.Text = "##WhenCursorOverContainer";
            this.whenCursorOverContainerRadioButton.UseVisualStyleBackColor = true;
            // 
            // fullyOverlappedElementsRadioButton
            // 
            this.fullyOverlappedElementsRadioButton.AutoSize = true;
            this.fullyOverlappedElementsRadioButton.Location = new System.Drawing.Point(23, 59);
            this.fullyOverlappedElementsRadioButton.Name = "fullyOverlappedElementsRadioButton";
            this.fullyOverlappedElementsRadioButton.Size = new System.Drawing.Size(158, 17);
            this.fullyOverlappedElementsRadioButton.TabIndex = 2;
            this.fullyOverlappedElementsRadioButton.TabStop = true;
            this.fullyOverlappedElementsRadioButton.Text = "##FullyOverlappedElements";
            this.fullyOverlappedElementsRadioButton.UseVisualStyleBackColor = true;
            // 
            // partiallyOverlappedElementsRadioButton
            // 
            this.partiallyOverlappedElementsRadioButton.AutoSize = true;
            this.partiallyOverlappedElementsRadioButton.Location = new System.Drawing.Point(23, 36);
            this.partiallyOverlappedElementsRadioButton.Name = "partiallyOverlappedElementsRadioButton";
            this.partiallyOverlappedElementsRadioButton.Size = new System.Drawing.Size(173, 17);
            this.partiallyOverlappedElementsRadioButton.TabIndex = 1;
            this.partiallyOverlappedElementsRadioButton.TabStop = true;
            this.partiallyOverlappedElementsRadioButton.Text = "##PartiallyOverlappedElements";
            this.partiallyOverlappedElementsRadioButton.UseVisualStyleBackColor = true;
            // 
            // containerAutoInflateCheckBox
            // 
            this.containerAutoInflateCheckBox.AutoSize = true;
            this.containerAutoInflateCheckBox.Enabled = false;
            this.containerAutoInflateCheckBox.Location = new System.Drawing.Point(273, 41);
            this.containerAutoInflateCheckBox.Name = "containerAutoInflateCheckBox";
            this.containerAutoInflateCheckBox.Size = new System.Drawing.Size(136, 17);
            this.containerAutoInflateCheckBox.TabIndex = 5;
            this.containerAutoInflateCheckBox.Text = "##ContainerAutoInflate";
            this.containerAutoInflateCheckBox.UseVisualStyleBackColor = true;
            // 
            // askForContainerInflationCheckBox
            // 
            this.askForContainerInflationCheckBox.AutoSize = true;
            this.askForContainerInflationCheckBox.Checked = true;
            this.askForContainerInflationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.askForContainerInflationCheckBox.Location = new System.Drawing.Point(256, 19);
            this.askForContainerInflationCheckBox.Name = "askForContainerInflationCheckBox";
            this.askForContainerInflationCheckBox.Size = new System.Drawing.Size(155, 17);
            this.askForContainerInflationCheckBox.TabIndex = 4;
            this.askForContainerInflationCheckBox.Text = "##AskForContainerInflation";
            this.askForContainerInflationCheckBox.UseVisualStyleBackColor = true;
            this.askForContainerInflationCheckBox.CheckedChanged += new System.EventHandler(this.askForContainerInflationCheckBox_CheckedChanged);
            // 
            // defaultElementSettingsGroupBox
            // 
            this.defaultElementSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultElementVisibilityComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultElementVisibilityLabel);
            this.defaultElementSettingsGroupBox.Controls.Add(this.formatVirtualAsItalicCheckBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultRepositoryLevelComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultRepositoryLevelLabel);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultRoleVisibilityComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultOperationVisibilityComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultAttributeVisibilityComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultRoleVisibilityLabel);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultShowNullabilityCheckBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultOperationVisibilityLabel);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultAttributeVisibilityLabel);
            this.defaultElementSettingsGroupBox.Controls.Add(this.defaultLineStyleComboBox);
            this.defaultElementSettingsGroupBox.Controls.Add(this.label5);
            this.defaultElementSettingsGroupBox.Location = new System.Drawing.Point(3, 393);
            this.defaultElementSettingsGroupBox.Name = "defaultElementSettingsGroupBox";
            this.defaultElementSettingsGroupBox.Size = new System.Drawing.Size(785, 99);
            this.defaultElementSettingsGroupBox.TabIndex = 6;
            this.defaultElementSettingsGroupBox.TabStop = false;
            this.defaultElementSettingsGroupBox.Text = "##DefaultSettingsForElements";
            // 
            // formatVirtualAsItalicCheckBox
            // 
            this.formatVirtualAsItalicCheckBox.AutoSize = true;
            this.formatVirtualAsItalicCheckBox.Location = new System.Drawing.Point(626, 21);
            this.formatVirtualAsItalicCheckBox.Name = "formatVirtualAsItalicCheckBox";
            this.formatVirtualAsItalicCheckBox.Size = new System.Drawing.Size(135, 17);
            this.formatVirtualAsItalicCheckBox.TabIndex = 12;
            this.formatVirtualAsItalicCheckBox.Text = "##FormatVirtualAsItalic";
            this.formatVirtualAsItalicCheckBox.UseVisualStyleBackColor = true;
            // 
            // defaultRepositoryLevelComboBox
            // 
            this.defaultRepositoryLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultRepositoryLevelComboBox.FormattingEnabled = true;
            this.defaultRepositoryLevelComboBox.Location = new System.Drawing.Point(159, 19);
            this.defaultRepositoryLevelComboBox.Name = "defaultRepositoryLevelComboBox";
            this.defaultRepositoryLevelComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultRepositoryLevelComboBox.TabIndex = 1;
            // 
            // defaultRepositoryLevelLabel
            // 
            this.defaultRepositoryLevelLabel.AutoSize = true;
            this.defaultRepositoryLevelLabel.Location = new System.Drawing.Point(9, 22);
            this.defaultRepositoryLevelLabel.Name = "defaultRepositoryLevelLabel";
            this.defaultRepositoryLevelLabel.Size = new System.Drawing.Size(131, 13);
            this.defaultRepositoryLevelLabel.TabIndex = 0;
            this.defaultRepositoryLevelLabel.Text = "##DefaultRepositoryLevel";
            // 
            // defaultRoleVisibilityComboBox
            // 
            this.defaultRoleVisibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultRoleVisibilityComboBox.FormattingEnabled = true;
            this.defaultRoleVisibilityComboBox.Location = new System.Drawing.Point(467, 73);
            this.defaultRoleVisibilityComboBox.Name = "defaultRoleVisibilityComboBox";
            this.defaultRoleVisibilityComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultRoleVisibilityComboBox.TabIndex = 11;
            // 
            // defaultOperationVisibilityComboBox
            // 
            this.defaultOperationVisibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultOperationVisibilityComboBox.FormattingEnabled = true;
            this.defaultOperationVisibilityComboBox.Location = new System.Drawing.Point(467, 46);
            this.defaultOperationVisibilityComboBox.Name = "defaultOperationVisibilityComboBox";
            this.defaultOperationVisibilityComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultOperationVisibilityComboBox.TabIndex = 9;
            // 
            // defaultAttributeVisibilityComboBox
            // 
            this.defaultAttributeVisibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultAttributeVisibilityComboBox.FormattingEnabled = true;
            this.defaultAttributeVisibilityComboBox.Location = new System.Drawing.Point(467, 19);
            this.defaultAttributeVisibilityComboBox.Name = "defaultAttributeVisibilityComboBox";
            this.defaultAttributeVisibilityComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultAttributeVisibilityComboBox.TabIndex = 7;
            // 
            // defaultRoleVisibilityLabel
            // 
            this.defaultRoleVisibilityLabel.AutoSize = true;
            this.defaultRoleVisibilityLabel.Location = new System.Drawing.Point(314, 76);
            this.defaultRoleVisibilityLabel.Name = "defaultRoleVisibilityLabel";
            this.defaultRoleVisibilityLabel.Size = new System.Drawing.Size(113, 13);
            this.defaultRoleVisibilityLabel.TabIndex = 10;
            this.defaultRoleVisibilityLabel.Text = "##DefaultRoleVisibility";
            // 
            // defaultShowNullabilityCheckBox
            // 
            this.defaultShowNullabilityCheckBox.AutoSize = true;
            this.defaultShowNullabilityCheckBox.Location = new System.Drawing.Point(626, 48);
            this.defaultShowNullabilityCheckBox.Name = "defaultShowNullabilityCheckBox";
            this.defaultShowNullabilityCheckBox.Size = new System.Drawing.Size(145, 17);
            this.defaultShowNullabilityCheckBox.TabIndex = 13;
            this.defaultShowNullabilityCheckBox.Text = "##DefaultShowNullability";
            this.defaultShowNullabilityCheckBox.UseVisualStyleBackColor = true;
            // 
            // defaultOperationVisibilityLabel
            // 
            this.defaultOperationVisibilityLabel.AutoSize = true;
            this.defaultOperationVisibilityLabel.Location = new System.Drawing.Point(314, 49);
            this.defaultOperationVisibilityLabel.Name = "defaultOperationVisibilityLabel";
            this.defaultOperationVisibilityLabel.Size = new System.Drawing.Size(137, 13);
            this.defaultOperationVisibilityLabel.TabIndex = 8;
            this.defaultOperationVisibilityLabel.Text = "##DefaultOperationVisibility";
            // 
            // defaultAttributeVisibilityLabel
            // 
            this.defaultAttributeVisibilityLabel.AutoSize = true;
            this.defaultAttributeVisibilityLabel.Location = new System.Drawing.Point(314, 22);
            this.defaultAttributeVisibilityLabel.Name = "defaultAttributeVisibilityLabel";
            this.defaultAttributeVisibilityLabel.Size = new System.Drawing.Size(130, 13);
            this.defaultAttributeVisibilityLabel.TabIndex = 6;
            this.defaultAttributeVisibilityLabel.Text = "##DefaultAttributeVisibility";
            // 
            // defaultLineStyleComboBox
            // 
            this.defaultLineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultLineStyleComboBox.FormattingEnabled = true;
            this.defaultLineStyleComboBox.Location = new System.Drawing.Point(159, 46);
            this.defaultLineStyleComboBox.Name = "defaultLineStyleComboBox";
            this.defaultLineStyleComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultLineStyleComboBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "##DefaultLineStyle";
            // 
            // SnapLinesGroupBox
            // 
            this.SnapLinesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SnapLinesGroupBox.Controls.Add(this.autoSnapLinesCheckBox);
            this.SnapLinesGroupBox.Controls.Add(this.snappingDistanceLabel);
            this.SnapLinesGroupBox.Controls.Add(this.snappingDistanceNumericUpDown);
            this.SnapLinesGroupBox.Location = new System.Drawing.Point(378, 212);
            this.SnapLinesGroupBox.Name = "SnapLinesGroupBox";
            this.SnapLinesGroupBox.Size = new System.Drawing.Size(410, 62);
            this.SnapLinesGroupBox.TabIndex = 3;
            this.SnapLinesGroupBox.TabStop = false;
            this.SnapLinesGroupBox.Text = "##SnapLines";
            // 
            // autoSnapLinesCheckBox
            // 
            this.autoSnapLinesCheckBox.AutoSize = true;
            this.autoSnapLinesCheckBox.Location = new System.Drawing.Point(9, 19);
            this.autoSnapLinesCheckBox.Name = "autoSnapLinesCheckBox";
            this.autoSnapLinesCheckBox.Size = new System.Drawing.Size(112, 17);
            this.autoSnapLinesCheckBox.TabIndex = 0;
            this.autoSnapLinesCheckBox.Text = "##AutoSnapLines";
            this.autoSnapLinesCheckBox.UseVisualStyleBackColor = true;
            // 
            // snappingDistanceLabel
            // 
            this.snappingDistanceLabel.AutoSize = true;
            this.snappingDistanceLabel.Location = new System.Drawing.Point(31, 39);
            this.snappingDistanceLabel.Name = "snappingDistanceLabel";
            this.snappingDistanceLabel.Size = new System.Drawing.Size(108, 13);
            this.snappingDistanceLabel.TabIndex = 1;
            this.snappingDistanceLabel.Text = "##SnappingDistance";
            // 
            // snappingDistanceNumericUpDown
            // 
            this.snappingDistanceNumericUpDown.Location = new System.Drawing.Point(159, 36);
            this.snappingDistanceNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.snappingDistanceNumericUpDown.Name = "snappingDistanceNumericUpDown";
            this.snappingDistanceNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.snappingDistanceNumericUpDown.TabIndex = 2;
            // 
            // designGroupBox
            // 
            this.designGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.designGroupBox.Controls.Add(this.backgroundColorComboBox);
            this.designGroupBox.Controls.Add(this.background2ColorComboBox);
            this.designGroupBox.Controls.Add(this.backgroundColorLabel);
            this.designGroupBox.Controls.Add(this.backgroundColor2Label);
            this.designGroupBox.Location = new System.Drawing.Point(378, 3);
            this.designGroupBox.Name = "designGroupBox";
            this.designGroupBox.Size = new System.Drawing.Size(410, 78);
            this.designGroupBox.TabIndex = 1;
            this.designGroupBox.TabStop = false;
            this.designGroupBox.Text = "##Design";
            // 
            // backgroundColorComboBox
            // 
            this.backgroundColorComboBox.Location = new System.Drawing.Point(156, 19);
            this.backgroundColorComboBox.Name = "backgroundColorComboBox";
            this.backgroundColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.backgroundColorComboBox.Size = new System.Drawing.Size(149, 23);
            this.backgroundColorComboBox.TabIndex = 1;
            // 
            // background2ColorComboBox
            // 
            this.background2ColorComboBox.Location = new System.Drawing.Point(156, 48);
            this.background2ColorComboBox.Name = "background2ColorComboBox";
            this.background2ColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.background2ColorComboBox.Size = new System.Drawing.Size(149, 23);
            this.background2ColorComboBox.TabIndex = 3;
            // 
            // backgroundColorLabel
            // 
            this.backgroundColorLabel.AutoSize = true;
            this.backgroundColorLabel.Location = new System.Drawing.Point(6, 24);
            this.backgroundColorLabel.Name = "backgroundColorLabel";
            this.backgroundColorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.backgroundColorLabel.Size = new System.Drawing.Size(169, 18);
            this.backgroundColorLabel.TabIndex = 0;
            this.backgroundColorLabel.Text = "##DiagramEditorBackgroundColor";
            // 
            // backgroundColor2Label
            // 
            this.backgroundColor2Label.AutoSize = true;
            this.backgroundColor2Label.Location = new System.Drawing.Point(6, 53);
            this.backgroundColor2Label.Name = "backgroundColor2Label";
            this.backgroundColor2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.backgroundColor2Label.Size = new System.Drawing.Size(169, 18);
            this.backgroundColor2Label.TabIndex = 2;
            this.backgroundColor2Label.Text = "##DiagramEditorBackgroundColor";
            // 
            // gridGroupBox
            // 
            this.gridGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridGroupBox.Controls.Add(this.gridTypeComboBox);
            this.gridGroupBox.Controls.Add(this.snapToGridCheckBox);
            this.gridGroupBox.Controls.Add(this.verticalGridLabel);
            this.gridGroupBox.Controls.Add(this.gridTypeLabel);
            this.gridGroupBox.Controls.Add(this.horizontalGridLabel);
            this.gridGroupBox.Controls.Add(this.horizontalGridNumericUpDown);
            this.gridGroupBox.Controls.Add(this.verticalGridNumericUpDown);
            this.gridGroupBox.Controls.Add(this.gridCheckBox);
            this.gridGroupBox.Location = new System.Drawing.Point(378, 87);
            this.gridGroupBox.Name = "gridGroupBox";
            this.gridGroupBox.Size = new System.Drawing.Size(410, 119);
            this.gridGroupBox.TabIndex = 2;
            this.gridGroupBox.TabStop = false;
            this.gridGroupBox.Text = "##Grid";
            // 
            // gridTypeComboBox
            // 
            this.gridTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridTypeComboBox.FormattingEnabled = true;
            this.gridTypeComboBox.Location = new System.Drawing.Point(156, 42);
            this.gridTypeComboBox.Name = "gridTypeComboBox";
            this.gridTypeComboBox.Size = new System.Drawing.Size(149, 21);
            this.gridTypeComboBox.TabIndex = 3;
            // 
            // snapToGridCheckBox
            // 
            this.snapToGridCheckBox.AutoSize = true;
            this.snapToGridCheckBox.Location = new System.Drawing.Point(156, 19);
            this.snapToGridCheckBox.Name = "snapToGridCheckBox";
            this.snapToGridCheckBox.Size = new System.Drawing.Size(97, 17);
            this.snapToGridCheckBox.TabIndex = 1;
            this.snapToGridCheckBox.Text = "##SnapToGrid";
            this.snapToGridCheckBox.UseVisualStyleBackColor = true;
            // 
            // verticalGridLabel
            // 
            this.verticalGridLabel.AutoSize = true;
            this.verticalGridLabel.Location = new System.Drawing.Point(6, 98);
            this.verticalGridLabel.Name = "verticalGridLabel";
            this.verticalGridLabel.Size = new System.Drawing.Size(114, 13);
            this.verticalGridLabel.TabIndex = 6;
            this.verticalGridLabel.Text = "##GridVerticalSpacing";
            // 
            // gridTypeLabel
            // 
            this.gridTypeLabel.AutoSize = true;
            this.gridTypeLabel.Location = new System.Drawing.Point(6, 45);
            this.gridTypeLabel.Name = "gridTypeLabel";
            this.gridTypeLabel.Size = new System.Drawing.Size(64, 13);
            this.gridTypeLabel.TabIndex = 2;
            this.gridTypeLabel.Text = "##GridType";
            // 
            // horizontalGridLabel
            // 
            this.horizontalGridLabel.AutoSize = true;
            this.horizontalGridLabel.Location = new System.Drawing.Point(6, 72);
            this.horizontalGridLabel.Name = "horizontalGridLabel";
            this.horizontalGridLabel.Size = new System.Drawing.Size(126, 13);
            this.horizontalGridLabel.TabIndex = 4;
            this.horizontalGridLabel.Text = "##GridHorizontalSpacing";
            // 
            // horizontalGridNumericUpDown
            // 
            this.horizontalGridNumericUpDown.Location = new System.Drawing.Point(156, 69);
            this.horizontalGridNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.horizontalGridNumericUpDown.Name = "horizontalGridNumericUpDown";
            this.horizontalGridNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.horizontalGridNumericUpDown.TabIndex = 5;
            // 
            // verticalGridNumericUpDown
            // 
            this.verticalGridNumericUpDown.Location = new System.Drawing.Point(156, 95);
            this.verticalGridNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.verticalGridNumericUpDown.Name = "verticalGridNumericUpDown";
            this.verticalGridNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.verticalGridNumericUpDown.TabIndex = 7;
            // 
            // gridCheckBox
            // 
            this.gridCheckBox.AutoSize = true;
            this.gridCheckBox.Location = new System.Drawing.Point(9, 19);
            this.gridCheckBox.Name = "gridCheckBox";
            this.gridCheckBox.Size = new System.Drawing.Size(86, 17);
            this.gridCheckBox.TabIndex = 0;
            this.gridCheckBox.Text = "##ShowGrid";
            this.gridCheckBox.UseVisualStyleBackColor = true;
            // 
            // formatTabPage
            // 
            this.formatTabPage.Controls.Add(this.sourceCodeFontLabel);
            this.formatTabPage.Controls.Add(this.sourceCodeFontSettingControl);
            this.formatTabPage.Controls.Add(this.glossaryDefaultFontLabel);
            this.formatTabPage.Controls.Add(this.glossaryFontSettingControl);
            this.formatTabPage.Controls.Add(this.documentationDefaultFontLabel);
            this.formatTabPage.Controls.Add(this.documentationFontSettingControl);
            this.formatTabPage.Location = new System.Drawing.Point(4, 22);
            this.formatTabPage.Name = "formatTabPage";
            this.formatTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.formatTabPage.Size = new System.Drawing.Size(797, 609);
            this.formatTabPage.TabIndex = 13;
            this.formatTabPage.Text = "##FormatTab";
            this.formatTabPage.UseVisualStyleBackColor = true;
            // 
            // sourceCodeFontLabel
            // 
            this.sourceCodeFontLabel.AutoSize = true;
            this.sourceCodeFontLabel.Location = new System.Drawing.Point(6, 86);
            this.sourceCodeFontLabel.Name = "sourceCodeFontLabel";
            this.sourceCodeFontLabel.Size = new System.Drawing.Size(135, 13);
            this.sourceCodeFontLabel.TabIndex = 5;
            this.sourceCodeFontLabel.Text = "##SourceCodeDefaultFont";
            // 
            // sourceCodeFontSettingControl
            // 
            this.sourceCodeFontSettingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sourceCodeFontSettingControl.Location = new System.Drawing.Point(173, 78);
            this.sourceCodeFontSettingControl.Name = "sourceCodeFontSettingControl";
            this.sourceCodeFontSettingControl.OnlyMonospace = true;
            this.sourceCodeFontSettingControl.SelectedFont = null;
            this.sourceCodeFontSettingControl.Size = new System.Drawing.Size(618, 30);
            this.sourceCodeFontSettingControl.TabIndex = 4;
            // 
            // glossaryDefaultFontLabel
            // 
            this.glossaryDefaultFontLabel.AutoSize = true;
            this.glossaryDefaultFontLabel.Location = new System.Drawing.Point(6, 50);
            this.glossaryDefaultFontLabel.Name = "glossaryDefaultFontLabel";
            this.glossaryDefaultFontLabel.Size = new System.Drawing.Size(116, 13);
            this.glossaryDefaultFontLabel.TabIndex = 3;
            this.glossaryDefaultFontLabel.Text = "##GlossaryDefaultFont";
            // 
            // glossaryFontSettingControl
            // 
            this.glossaryFontSettingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.glossaryFontSettingControl.Location = new System.Drawing.Point(173, 42);
            this.glossaryFontSettingControl.Name = "glossaryFontSettingControl";
            this.glossaryFontSettingControl.OnlyMonospace = false;
            this.glossaryFontSettingControl.SelectedFont = null;
            this.glossaryFontSettingControl.Size = new System.Drawing.Size(618, 30);
            this.glossaryFontSettingControl.TabIndex = 2;
            // 
            // documentationDefaultFontLabel
            // 
            this.documentationDefaultFontLabel.AutoSize = true;
            this.documentationDefaultFontLabel.Location = new System.Drawing.Point(6, 14);
            this.documentationDefaultFontLabel.Name = "documentationDefaultFontLabel";
            this.documentationDefaultFontLabel.Size = new System.Drawing.Size(148, 13);
            this.documentationDefaultFontLabel.TabIndex = 1;
            this.documentationDefaultFontLabel.Text = "##DocumentationDefaultFont";
            // 
            // documentationFontSettingControl
            // 
            this.documentationFontSettingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.documentationFontSettingControl.Location = new System.Drawing.Point(173, 6);
            this.documentationFontSettingControl.Name = "documentationFontSettingControl";
            this.documentationFontSettingControl.OnlyMonospace = false;
            this.documentationFontSettingControl.SelectedFont = null;
            this.documentationFontSettingControl.Size = new System.Drawing.Size(618, 30);
            this.documentationFontSettingControl.TabIndex = 0;
            // 
            // projectTreeTabPage
            // 
            this.projectTreeTabPage.AutoScroll = true;
            this.projectTreeTabPage.Controls.Add(this.openingGroupBox);
            this.projectTreeTabPage.Controls.Add(this.projectTreeInitialStateGroupBox);
            this.projectTreeTabPage.Location = new System.Drawing.Point(4, 22);
            this.projectTreeTabPage.Name = "projectTreeTabPage";
            this.projectTreeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectTreeTabPage.Size = new System.Drawing.Size(797, 609);
            this.projectTreeTabPage.TabIndex = 2;
            this.projectTreeTabPage.Text = "##ProjectTree";
            this.projectTreeTabPage.UseVisualStyleBackColor = true;
            // 
            // openingGroupBox
            // 
            this.openingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.openingGroupBox.Controls.Add(this.navigationDoubleClickRadioButton);
            this.openingGroupBox.Controls.Add(this.navigationSingleClickRadioButton);
            this.openingGroupBox.Location = new System.Drawing.Point(6, 150);
            this.openingGroupBox.Name = "openingGroupBox";
            this.openingGroupBox.Size = new System.Drawing.Size(785, 69);
            this.openingGroupBox.TabIndex = 1;
            this.openingGroupBox.TabStop = false;
            this.openingGroupBox.Text = "##NavigationToItem";
            // 
            // navigationDoubleClickRadioButton
            // 
            this.navigationDoubleClickRadioButton.AutoSize = true;
            this.navigationDoubleClickRadioButton.Location = new System.Drawing.Point(6, 42);
            this.navigationDoubleClickRadioButton.Name = "navigationDoubleClickRadioButton";
            this.navigationDoubleClickRadioButton.Size = new System.Drawing.Size(96, 17);
            this.navigationDoubleClickRadioButton.TabIndex = 1;
            this.navigationDoubleClickRadioButton.TabStop = true;
            this.navigationDoubleClickRadioButton.Text = "##DoubleClick";
            this.navigationDoubleClickRadioButton.UseVisualStyleBackColor = true;
            // 
            // navigationSingleClickRadioButton
            // 
            this.navigationSingleClickRadioButton.AutoSize = true;
            this.navigationSingleClickRadioButton.Location = new System.Drawing.Point(6, 19);
            this.navigationSingleClickRadioButton.Name = "navigationSingleClickRadioButton";
            this.navigationSingleClickRadioButton.Size = new System.Drawing.Size(91, 17);
            this.navigationSingleClickRadioButton.TabIndex = 0;
            this.navigationSingleClickRadioButton.TabStop = true;
            this.navigationSingleClickRadioButton.Text = "##SingleClick";
            this.navigationSingleClickRadioButton.UseVisualStyleBackColor = true;
            // 
            // projectTreeInitialStateGroupBox
            // 
            this.projectTreeInitialStateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectTreeInitialStateGroupBox.Controls.Add(this.restoreSavedStateRadioButton);
            this.projectTreeInitialStateGroupBox.Controls.Add(this.expandedFoldersRadioButton);
            this.projectTreeInitialStateGroupBox.Controls.Add(this.expandedProjectRadioButton);
            this.projectTreeInitialStateGroupBox.Controls.Add(this.collapsedRadioButton);
            this.projectTreeInitialStateGroupBox.Controls.Add(this.fullyExpandedRadioButton);
            this.projectTreeInitialStateGroupBox.Location = new System.Drawing.Point(6, 6);
            this.projectTreeInitialStateGroupBox.Name = "projectTreeInitialStateGroupBox";
            this.projectTreeInitialStateGroupBox.Size = new System.Drawing.Size(785, 138);
            this.projectTreeInitialStateGroupBox.TabIndex = 0;
            this.projectTreeInitialStateGroupBox.TabStop = false;
            this.projectTreeInitialStateGroupBox.Text = "##ProjectTreeInitialState";
            // 
            // restoreSavedStateRadioButton
            // 
            this.restoreSavedStateRadioButton.AutoSize = true;
            this.restoreSavedStateRadioButton.Location = new System.Drawing.Point(6, 111);
            this.restoreSavedStateRadioButton.Name = "restoreSavedStateRadioButton";
            this.restoreSavedStateRadioButton.Size = new System.Drawing.Size(132, 17);
            this.restoreSavedStateRadioButton.TabIndex = 4;
            this.restoreSavedStateRadioButton.TabStop = true;
            this.restoreSavedStateRadioButton.Text = "##RestoreSavedState";
            this.restoreSavedStateRadioButton.UseVisualStyleBackColor = true;
            // 
            // expandedFoldersRadioButton
            // 
            this.expandedFoldersRadioButton.AutoSize = true;
            this.expandedFoldersRadioButton.Location = new System.Drawing.Point(6, 65);
            this.expandedFoldersRadioButton.Name = "expandedFoldersRadioButton";
            this.expandedFoldersRadioButton.Size = new System.Drawing.Size(121, 17);
            this.expandedFoldersRadioButton.TabIndex = 2;
            this.expandedFoldersRadioButton.TabStop = true;
            this.expandedFoldersRadioButton.Text = "##ExpandedFolders";
            this.expandedFoldersRadioButton.UseVisualStyleBackColor = true;
            // 
            // expandedProjectRadioButton
            // 
            this.expandedProjectRadioButton.AutoSize = true;
            this.expandedProjectRadioButton.Location = new System.Drawing.Point(6, 42);
            this.expandedProjectRadioButton.Name = "expandedProjectRadioButton";
            this.expandedProjectRadioButton.Size = new System.Drawing.Size(120, 17);
            this.expandedProjectRadioButton.TabIndex = 1;
            this.expandedProjectRadioButton.TabStop = true;
            this.expandedProjectRadioButton.Text = "##ExpandedProject";
            this.expandedProjectRadioButton.UseVisualStyleBackColor = true;
            // 
            // collapsedRadioButton
            // 
            this.collapsedRadioButton.AutoSize = true;
            this.collapsedRadioButton.Location = new System.Drawing.Point(6, 88);
            this.collapsedRadioButton.Name = "collapsedRadioButton";
            this.collapsedRadioButton.Size = new System.Drawing.Size(85, 17);
            this.collapsedRadioButton.TabIndex = 3;
            this.collapsedRadioButton.TabStop = true;
            this.collapsedRadioButton.Text = "##Collapsed";
            this.collapsedRadioButton.UseVisualStyleBackColor = true;
            // 
            // fullyExpandedRadioButton
            // 
            this.fullyExpandedRadioButton.AutoSize = true;
            this.fullyExpandedRadioButton.Location = new System.Drawing.Point(6, 19);
            this.fullyExpandedRadioButton.Name = "fullyExpandedRadioButton";
            this.fullyExpandedRadioButton.Size = new System.Drawing.Size(108, 17);
            this.fullyExpandedRadioButton.TabIndex = 0;
            this.fullyExpandedRadioButton.TabStop = true;
            this.fullyExpandedRadioButton.Text = "##FullyExpanded";
            this.fullyExpandedRadioButton.UseVisualStyleBackColor = true;
            // 
            // emailTabPage
            // 
            this.emailTabPage.Controls.Add(this.emailSignatureTextBox);
            this.emailTabPage.Controls.Add(this.emailSignatureLabel);
            this.emailTabPage.Controls.Add(this.useSystemEmailClientCheckBox);
            this.emailTabPage.Controls.Add(this.emailServerUseSslCheckBox);
            this.emailTabPage.Controls.Add(this.emailServerPortNumericUpDown);
            this.emailTabPage.Controls.Add(this.emailServerPasswordTextBox);
            this.emailTabPage.Controls.Add(this.emailServerPasswordLabel);
            this.emailTabPage.Controls.Add(this.emailServerUserNameTextBox);
            this.emailTabPage.Controls.Add(this.emailServerUserNameLabel);
            this.emailTabPage.Controls.Add(this.emailServerPortLabel);
            this.emailTabPage.Controls.Add(this.emailServerHostTextBox);
            this.emailTabPage.Controls.Add(this.emailServerHostLabel);
            this.emailTabPage.Location = new System.Drawing.Point(4, 22);
            this.emailTabPage.Name = "emailTabPage";
            this.emailTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.emailTabPage.Size = new System.Drawing.Size(797, 609);
            this.emailTabPage.TabIndex = 7;
            this.emailTabPage.Text = "##EmailTab";
            this.emailTabPage.UseVisualStyleBackColor = true;
            // 
            // emailSignatureTextBox
            // 
            this.emailSignatureTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailSignatureTextBox.Location = new System.Drawing.Point(6, 205);
            this.emailSignatureTextBox.Multiline = true;
            this.emailSignatureTextBox.Name = "emailSignatureTextBox";
            this.emailSignatureTextBox.Size = new System.Drawing.Size(785, 77);
            this.emailSignatureTextBox.TabIndex = 5;
            // 
            // emailSignatureLabel
            // 
            this.emailSignatureLabel.AutoSize = true;
            this.emailSignatureLabel.Location = new System.Drawing.Point(6, 189);
            this.emailSignatureLabel.Name = "emailSignatureLabel";
            this.emailSignatureLabel.Size = new System.Drawing.Size(91, 13);
            this.emailSignatureLabel.TabIndex = 6;
            this.emailSignatureLabel.Text = "##EmailSignature";
            // 
            // useSystemEmailClientCheckBox
            // 
            this.useSystemEmailClientCheckBox.AutoSize = true;
            this.useSystemEmailClientCheckBox.Location = new System.Drawing.Point(9, 6);
            this.useSystemEmailClientCheckBox.Name = "useSystemEmailClientCheckBox";
            this.useSystemEmailClientCheckBox.Size = new System.Drawing.Size(144, 17);
            this.useSystemEmailClientCheckBox.TabIndex = 4;
            this.useSystemEmailClientCheckBox.Text = "##UseSystemEmailClient";
            this.useSystemEmailClientCheckBox.UseVisualStyleBackColor = true;
            // 
            // emailServerUseSslCheckBox
            // 
            this.emailServerUseSslCheckBox.AutoSize = true;
            this.emailServerUseSslCheckBox.Location = new System.Drawing.Point(9, 133);
            this.emailServerUseSslCheckBox.Name = "emailServerUseSslCheckBox";
            this.emailServerUseSslCheckBox.Size = new System.Drawing.Size(129, 17);
            this.emailServerUseSslCheckBox.TabIndex = 4;
            this.emailServerUseSslCheckBox.Text = "##EmailServerUseSsl";
            this.emailServerUseSslCheckBox.UseVisualStyleBackColor = true;
            // 
            // emailServerPortNumericUpDown
            // 
            this.emailServerPortNumericUpDown.Location = new System.Drawing.Point(166, 55);
            this.emailServerPortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.emailServerPortNumericUpDown.Name = "emailServerPortNumericUpDown";
            this.emailServerPortNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.emailServerPortNumericUpDown.TabIndex = 1;
            this.emailServerPortNumericUpDown.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // emailServerPasswordTextBox
            // 
            this.emailServerPasswordTextBox.Location = new System.Drawing.Point(166, 107);
            this.emailServerPasswordTextBox.Name = "emailServerPasswordTextBox";
            this.emailServerPasswordTextBox.Size = new System.Drawing.Size(311, 20);
            this.emailServerPasswordTextBox.TabIndex = 3;
            this.emailServerPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // emailServerPasswordLabel
            // 
            this.emailServerPasswordLabel.AutoSize = true;
            this.emailServerPasswordLabel.Location = new System.Drawing.Point(6, 110);
            this.emailServerPasswordLabel.Name = "emailServerPasswordLabel";
            this.emailServerPasswordLabel.Size = new System.Drawing.Size(123, 13);
            this.emailServerPasswordLabel.TabIndex = 2;
            this.emailServerPasswordLabel.Text = "##EmailServerPassword";
            // 
            // emailServerUserNameTextBox
            // 
            this.emailServerUserNameTextBox.Location = new System.Drawing.Point(166, 81);
            this.emailServerUserNameTextBox.Name = "emailServerUserNameTextBox";
            this.emailServerUserNameTextBox.Size = new System.Drawing.Size(311, 20);
            this.emailServerUserNameTextBox.TabIndex = 2;
            // 
            // emailServerUserNameLabel
            // 
            this.emailServerUserNameLabel.AutoSize = true;
            this.emailServerUserNameLabel.Location = new System.Drawing.Point(6, 84);
            this.emailServerUserNameLabel.Name = "emailServerUserNameLabel";
            this.emailServerUserNameLabel.Size = new System.Drawing.Size(127, 13);
            this.emailServerUserNameLabel.TabIndex = 2;
            this.emailServerUserNameLabel.Text = "##EmailServerUserName";
            // 
            // emailServerPortLabel
            // 
            this.emailServerPortLabel.AutoSize = true;
            this.emailServerPortLabel.Location = new System.Drawing.Point(6, 58);
            this.emailServerPortLabel.Name = "emailServerPortLabel";
            this.emailServerPortLabel.Size = new System.Drawing.Size(96, 13);
            this.emailServerPortLabel.TabIndex = 2;
            this.emailServerPortLabel.Text = "##EmailServerPort";
            // 
            // emailServerHostTextBox
            // 
            this.emailServerHostTextBox.Location = new System.Drawing.Point(166, 29);
            this.emailServerHostTextBox.Name = "emailServerHostTextBox";
            this.emailServerHostTextBox.Size = new System.Drawing.Size(311, 20);
            this.emailServerHostTextBox.TabIndex = 0;
            // 
            // emailServerHostLabel
            // 
            this.emailServerHostLabel.AutoSize = true;
            this.emailServerHostLabel.Location = new System.Drawing.Point(6, 32);
            this.emailServerHostLabel.Name = "emailServerHostLabel";
            this.emailServerHostLabel.Size = new System.Drawing.Size(99, 13);
            this.emailServerHostLabel.TabIndex = 2;
            this.emailServerHostLabel.Text = "##EmailServerHost";
            // 
            // updateTabPage
            // 
            this.updateTabPage.Controls.Add(this.proxyGroupBox);
            this.updateTabPage.Controls.Add(this.updateGroupBox);
            this.updateTabPage.Location = new System.Drawing.Point(4, 22);
            this.updateTabPage.Name = "updateTabPage";
            this.updateTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.updateTabPage.Size = new System.Drawing.Size(797, 609);
            this.updateTabPage.TabIndex = 3;
            this.updateTabPage.Text = "##UpdateTab";
            this.updateTabPage.UseVisualStyleBackColor = true;
            // 
            // proxyGroupBox
            // 
            this.proxyGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.proxyGroupBox.Controls.Add(this.customProxyPanel);
            this.proxyGroupBox.Controls.Add(this.customProxyRadioButton);
            this.proxyGroupBox.Controls.Add(this.defaultProxyRadioButton);
            this.proxyGroupBox.Controls.Add(this.noProxyRadioButton);
            this.proxyGroupBox.Location = new System.Drawing.Point(6, 136);
            this.proxyGroupBox.Name = "proxyGroupBox";
            this.proxyGroupBox.Size = new System.Drawing.Size(785, 134);
            this.proxyGroupBox.TabIndex = 1;
            this.proxyGroupBox.TabStop = false;
            this.proxyGroupBox.Text = "##Proxy";
            // 
            // customProxyPanel
            // 
            this.customProxyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customProxyPanel.Controls.Add(this.proxyPortNumericUpDown);
            this.customProxyPanel.Controls.Add(this.proxyHostTextBox);
            this.customProxyPanel.Controls.Add(this.portLabel);
            this.customProxyPanel.Controls.Add(this.hostLabel);
            this.customProxyPanel.Enabled = false;
            this.customProxyPanel.Location = new System.Drawing.Point(26, 88);
            this.customProxyPanel.Name = "customProxyPanel";
            this.customProxyPanel.Size = new System.Drawing.Size(753, 32);
            this.customProxyPanel.TabIndex = 3;
            // 
            // proxyPortNumericUpDown
            // 
            this.proxyPortNumericUpDown.Location = new System.Drawing.Point(359, 4);
            this.proxyPortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.proxyPortNumericUpDown.Name = "proxyPortNumericUpDown";
            this.proxyPortNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.proxyPortNumericUpDown.TabIndex = 0;
            // 
            // proxyHostTextBox
            // 
            this.proxyHostTextBox.Location = new System.Drawing.Point(100, 3);
            this.proxyHostTextBox.Name = "proxyHostTextBox";
            this.proxyHostTextBox.Size = new System.Drawing.Size(187, 20);
            this.proxyHostTextBox.TabIndex = 3;
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(293, 6);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(40, 13);
            this.portLabel.TabIndex = 5;
            this.portLabel.Text = "##Port";
            // 
            // hostLabel
            // 
            this.hostLabel.AutoSize = true;
            this.hostLabel.Location = new System.Drawing.Point(3, 6);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(43, 13);
            this.hostLabel.TabIndex = 5;
            this.hostLabel.Text = "##Host";
            // 
            // customProxyRadioButton
            // 
            this.customProxyRadioButton.AutoSize = true;
            this.customProxyRadioButton.Location = new System.Drawing.Point(6, 65);
            this.customProxyRadioButton.Name = "customProxyRadioButton";
            this.customProxyRadioButton.Size = new System.Drawing.Size(100, 17);
            this.customProxyRadioButton.TabIndex = 2;
            this.customProxyRadioButton.TabStop = true;
            this.customProxyRadioButton.Text = "##CustomProxy";
            this.customProxyRadioButton.UseVisualStyleBackColor = true;
            this.customProxyRadioButton.CheckedChanged += new System.EventHandler(this.customProxyRadioButton_CheckedChanged);
            // 
            // defaultProxyRadioButton
            // 
            this.defaultProxyRadioButton.AutoSize = true;
            this.defaultProxyRadioButton.Location = new System.Drawing.Point(6, 42);
            this.defaultProxyRadioButton.Name = "defaultProxyRadioButton";
            this.defaultProxyRadioButton.Size = new System.Drawing.Size(99, 17);
            this.defaultProxyRadioButton.TabIndex = 1;
            this.defaultProxyRadioButton.TabStop = true;
            this.defaultProxyRadioButton.Text = "##DefaultProxy";
            this.defaultProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // noProxyRadioButton
            // 
            this.noProxyRadioButton.AutoSize = true;
            this.noProxyRadioButton.Checked = true;
            this.noProxyRadioButton.Location = new System.Drawing.Point(6, 19);
            this.noProxyRadioButton.Name = "noProxyRadioButton";
            this.noProxyRadioButton.Size = new System.Drawing.Size(79, 17);
            this.noProxyRadioButton.TabIndex = 0;
            this.noProxyRadioButton.TabStop = true;
            this.noProxyRadioButton.Text = "##NoProxy";
            this.noProxyRadioButton.UseVisualStyleBackColor = true;
            // 
            // updateGroupBox
            // 
            this.updateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateGroupBox.Controls.Add(this.fastUpdateRadioButton);
            this.updateGroupBox.Controls.Add(this.downloadSetupRadioButton);
            this.updateGroupBox.Controls.Add(this.notifyNewVersionRadioButton);
            this.updateGroupBox.Controls.Add(this.turnOffRadioButton);
            this.updateGroupBox.Location = new System.Drawing.Point(6, 6);
            this.updateGroupBox.Name = "updateGroupBox";
            this.updateGroupBox.Size = new System.Drawing.Size(785, 124);
            this.updateGroupBox.TabIndex = 0;
            this.updateGroupBox.TabStop = false;
            this.updateGroupBox.Text = "##UpdateGroup";
            // 
            // fastUpdateRadioButton
            // 
            this.fastUpdateRadioButton.AutoSize = true;
            this.fastUpdateRadioButton.Location = new System.Drawing.Point(6, 88);
            this.fastUpdateRadioButton.Name = "fastUpdateRadioButton";
            this.fastUpdateRadioButton.Size = new System.Drawing.Size(116, 17);
            this.fastUpdateRadioButton.TabIndex = 3;
            this.fastUpdateRadioButton.TabStop = true;
            this.fastUpdateRadioButton.Text = "##FastAutoUpdate";
            this.fastUpdateRadioButton.UseVisualStyleBackColor = true;
            // 
            // downloadSetupRadioButton
            // 
            this.downloadSetupRadioButton.AutoSize = true;
            this.downloadSetupRadioButton.Location = new System.Drawing.Point(6, 65);
            this.downloadSetupRadioButton.Name = "downloadSetupRadioButton";
            this.downloadSetupRadioButton.Size = new System.Drawing.Size(115, 17);
            this.downloadSetupRadioButton.TabIndex = 2;
            this.downloadSetupRadioButton.TabStop = true;
            this.downloadSetupRadioButton.Text = "##DownloadSetup";
            this.downloadSetupRadioButton.UseVisualStyleBackColor = true;
            // 
            // notifyNewVersionRadioButton
            // 
            this.notifyNewVersionRadioButton.AutoSize = true;
            this.notifyNewVersionRadioButton.Location = new System.Drawing.Point(6, 42);
            this.notifyNewVersionRadioButton.Name = "notifyNewVersionRadioButton";
            this.notifyNewVersionRadioButton.Size = new System.Drawing.Size(123, 17);
            this.notifyNewVersionRadioButton.TabIndex = 1;
            this.notifyNewVersionRadioButton.TabStop = true;
            this.notifyNewVersionRadioButton.Text = "##NotifyNewVersion";
            this.notifyNewVersionRadioButton.UseVisualStyleBackColor = true;
            // 
            // turnOffRadioButton
            // 
            this.turnOffRadioButton.AutoSize = true;
            this.turnOffRadioButton.Location = new System.Drawing.Point(6, 19);
            this.turnOffRadioButton.Name = "turnOffRadioButton";
            this.turnOffRadioButton.Size = new System.Drawing.Size(110, 17);
            this.turnOffRadioButton.TabIndex = 0;
            this.turnOffRadioButton.TabStop = true;
            this.turnOffRadioButton.Text = "##TurnOffUpdate";
            this.turnOffRadioButton.UseVisualStyleBackColor = true;
            // 
            // foldersTabPage
            // 
            this.foldersTabPage.Controls.Add(this.defaultFoldersControl);
            this.foldersTabPage.Location = new System.Drawing.Point(4, 22);
            this.foldersTabPage.Name = "foldersTabPage";
            this.foldersTabPage.Size = new System.Drawing.Size(797, 609);
            this.foldersTabPage.TabIndex = 11;
            this.foldersTabPage.Text = "##FoldersTab";
            this.foldersTabPage.UseVisualStyleBackColor = true;
            // 
            // defaultFoldersControl
            // 
            this.defaultFoldersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultFoldersControl.Location = new System.Drawing.Point(0, 0);
            this.defaultFoldersControl.Name = "defaultFoldersControl";
            this.defaultFoldersControl.Size = new System.Drawing.Size(797, 609);
            this.defaultFoldersControl.TabIndex = 0;
            // 
            // ribbonTabPage
            // 
            this.ribbonTabPage.Controls.Add(this.ribbonEditorControl);
            this.ribbonTabPage.Location = new System.Drawing.Point(4, 22);
            this.ribbonTabPage.Name = "ribbonTabPage";
            this.ribbonTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ribbonTabPage.Size = new System.Drawing.Size(797, 609);
            this.ribbonTabPage.TabIndex = 8;
            this.ribbonTabPage.Text = "##RibbonTab";
            this.ribbonTabPage.UseVisualStyleBackColor = true;
            // 
            // ribbonEditorControl
            // 
            this.ribbonEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonEditorControl.GroupIcon = ((System.Drawing.Image)(b.GetObject("ribbonEditorControl.GroupIcon")));
            this.ribbonEditorControl.Location = new System.Drawing.Point(3, 3);
            this.ribbonEditorControl.MainForm = null;
            this.ribbonEditorControl.Name = "ribbonEditorControl";
            this.ribbonEditorControl.Size = new System.Drawing.Size(791, 603);
            this.ribbonEditorControl.TabIndex = 0;
            // 
            // menuTabPage
            // 
            this.menuTabPage.Controls.Add(this.menuEditorControl);
            this.menuTabPage.Location = new System.Drawing.Point(4, 22);
            this.menuTabPage.Name = "menuTabPage";
            this.menuTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.menuTabPage.Size = new System.Drawing.Size(797, 609);
            this.menuTabPage.TabIndex = 5;
            this.menuTabPage.Text = "##MenuTab";
            this.menuTabPage.UseVisualStyleBackColor = true;
            // 
            // menuEditorControl
            // 
            this.menuEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuEditorControl.GroupIcon = ((System.Drawing.Image)(b.GetObject("menuEditorControl.GroupIcon")));
            this.menuEditorControl.Location = new System.Drawing.Point(3, 3);
            this.menuEditorControl.MainForm = null;
            this.menuEditorControl.Name = "menuEditorControl";
            this.menuEditorControl.Size = new System.Drawing.Size(791, 603);
            this.menuEditorControl.TabIndex = 0;
            // 
            // toolbarTabPage
            // 
            this.toolbarTabPage.Controls.Add(this.toolStripEditorControl);
            this.toolbarTabPage.Location = new System.Drawing.Point(4, 22);
            this.toolbarTabPage.Name = "toolbarTabPage";
            this.toolbarTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.toolbarTabPage.Size = new System.Drawing.Size(797, 609);
            this.toolbarTabPage.TabIndex = 9;
            this.toolbarTabPage.Text = "##ToolbarsTab";
            this.toolbarTabPage.UseVisualStyleBackColor = true;
            // 
            // toolStripEditorControl
            // 
            this.toolStripEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripEditorControl.GroupIcon = ((System.Drawing.Image)(b.GetObject("toolStripEditorControl.GroupIcon")));
            this.toolStripEditorControl.Location = new System.Drawing.Point(3, 3);
            this.toolStripEditorControl.MainForm = null;
            this.toolStripEditorControl.Name = "toolStripEditorControl";
            this.toolStripEditorControl.Size = new System.Drawing.Size(791, 603);
            this.toolStripEditorControl.TabIndex = 0;
            // 
            // serverTabPage
            // 
            this.serverTabPage.Controls.Add(this.credentialsGroupBox);
            this.serverTabPage.Controls.Add(this.connectionGroupBox);
            this.serverTabPage.Location = new System.Drawing.Point(4, 22);
            this.serverTabPage.Name = "serverTabPage";
            this.serverTabPage.Size = new System.Drawing.Size(797, 609);
            this.serverTabPage.TabIndex = 10;
            this.serverTabPage.Text = "##Server";
            this.serverTabPage.UseVisualStyleBackColor = true;
            // 
            // credentialsGroupBox
            // 
            this.credentialsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.credentialsGroupBox.Controls.Add(this.serverPasswordTextBox);
            this.credentialsGroupBox.Controls.Add(this.serverPasswordLabel);
            this.credentialsGroupBox.Controls.Add(this.serverUserNameTextBox);
            this.credentialsGroupBox.Controls.Add(this.serverUserNameLabel);
            this.credentialsGroupBox.Location = new System.Drawing.Point(3, 283);
            this.credentialsGroupBox.Name = "credentialsGroupBox";
            this.credentialsGroupBox.Size = new System.Drawing.Size(791, 76);
            this.credentialsGroupBox.TabIndex = 11;
            this.credentialsGroupBox.TabStop = false;
            this.credentialsGroupBox.Text = "##Credentials";
            // 
            // serverPasswordTextBox
            // 
            this.serverPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverPasswordTextBox.Location = new System.Drawing.Point(126, 45);
            this.serverPasswordTextBox.Name = "serverPasswordTextBox";
            this.serverPasswordTextBox.Size = new System.Drawing.Size(659, 20);
            this.serverPasswordTextBox.TabIndex = 10;
            this.serverPasswordTextBox.UseSystemPasswordChar = true;
            this.serverPasswordTextBox.TextChanged += new System.EventHandler(this.serverPasswordTextBox_TextChanged);
            // 
            // serverPasswordLabel
            // 
            this.serverPasswordLabel.AutoSize = true;
            this.serverPasswordLabel.Location = new System.Drawing.Point(7, 48);
            this.serverPasswordLabel.Name = "serverPasswordLabel";
            this.serverPasswordLabel.Size = new System.Drawing.Size(67, 13);
            this.serverPasswordLabel.TabIndex = 9;
            this.serverPasswordLabel.Text = "##Password";
            // 
            // serverUserNameTextBox
            // 
            this.serverUserNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverUserNameTextBox.Location = new System.Drawing.Point(126, 19);
            this.serverUserNameTextBox.Name = "serverUserNameTextBox";
            this.serverUserNameTextBox.Size = new System.Drawing.Size(659, 20);
            this.serverUserNameTextBox.TabIndex = 8;
            // 
            // serverUserNameLabel
            // 
            this.serverUserNameLabel.AutoSize = true;
            this.serverUserNameLabel.Location = new System.Drawing.Point(7, 22);
            this.serverUserNameLabel.Name = "serverUserNameLabel";
            this.serverUserNameLabel.Size = new System.Drawing.Size(71, 13);
            this.serverUserNameLabel.TabIndex = 7;
            this.serverUserNameLabel.Text = "##UserName";
            // 
            // connectionGroupBox
            // 
            this.connectionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionGroupBox.Controls.Add(this.spnIdentityNameTextBox);
            this.connectionGroupBox.Controls.Add(this.spnIdentityNameLabel);
            this.connectionGroupBox.Controls.Add(this.upnIdentityNameTextBox);
            this.connectionGroupBox.Controls.Add(this.upnIdentityNameLabel);
            this.connectionGroupBox.Controls.Add(this.dnsIdentityNameTextBox);
            this.connectionGroupBox.Controls.Add(this.dnsIdentityNameLabel);
            this.connectionGroupBox.Controls.Add(this.onlyServerRadioButton);
            this.connectionGroupBox.Controls.Add(this.bothPreferServerRadioButton);
            this.connectionGroupBox.Controls.Add(this.bothPreferLocalRadioButton);
            this.connectionGroupBox.Controls.Add(this.onlyLocalRadioButton);
            this.connectionGroupBox.Controls.Add(this.clientModeLabel);
            this.connectionGroupBox.Controls.Add(this.dataChunkSizeLabel);
            this.connectionGroupBox.Controls.Add(this.dataChunkSizeNumericUpDown);
            this.connectionGroupBox.Controls.Add(this.connectionTimeoutLabel);
            this.connectionGroupBox.Controls.Add(this.connectionTimeoutNumericUpDown);
            this.connectionGroupBox.Controls.Add(this.serverAddressTextBox);
            this.connectionGroupBox.Controls.Add(this.serverAddressLabel);
            this.connectionGroupBox.Location = new System.Drawing.Point(3, 3);
            this.connectionGroupBox.Name = "connectionGroupBox";
            this.connectionGroupBox.Size = new System.Drawing.Size(791, 274);
            this.connectionGroupBox.TabIndex = 0;
            this.connectionGroupBox.TabStop = false;
            this.connectionGroupBox.Text = "##Connection";
            // 
            // spnIdentityNameTextBox
            // 
            this.spnIdentityNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spnIdentityNameTextBox.Location = new System.Drawing.Point(126, 241);
            this.spnIdentityNameTextBox.Name = "spnIdentityNameTextBox";
            this.spnIdentityNameTextBox.Size = new System.Drawing.Size(659, 20);
            this.spnIdentityNameTextBox.TabIndex = 16;
            // 
            // spnIdentityNameLabel
            // 
            this.spnIdentityNameLabel.AutoSize = true;
            this.spnIdentityNameLabel.Location = new System.Drawing.Point(7, 244);
            this.spnIdentityNameLabel.Name = "spnIdentityNameLabel";
            this.spnIdentityNameLabel.Size = new System.Drawing.Size(102, 13);
            this.spnIdentityNameLabel.TabIndex = 15;
            this.spnIdentityNameLabel.Text = "##SpnIdentityName";
            // 
            // upnIdentityNameTextBox
            // 
            this.upnIdentityNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.upnIdentityNameTextBox.Location = new System.Drawing.Point(126, 215);
            this.upnIdentityNameTextBox.Name = "upnIdentityNameTextBox";
            this.upnIdentityNameTextBox.Size = new System.Drawing.Size(659, 20);
            this.upnIdentityNameTextBox.TabIndex = 14;
            // 
            // upnIdentityNameLabel
            // 
            this.upnIdentityNameLabel.AutoSize = true;
            this.upnIdentityNameLabel.Location = new System.Drawing.Point(7, 218);
            this.upnIdentityNameLabel.Name = "upnIdentityNameLabel";
            this.upnIdentityNameLabel.Size = new System.Drawing.Size(103, 13);
            this.upnIdentityNameLabel.TabIndex = 13;
            this.upnIdentityNameLabel.Text = "##UpnIdentityName";
            // 
            // dnsIdentityNameTextBox
            // 
            this.dnsIdentityNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dnsIdentityNameTextBox.Location = new System.Drawing.Point(126, 189);
            this.dnsIdentityNameTextBox.Name = "dnsIdentityNameTextBox";
            this.dnsIdentityNameTextBox.Size = new System.Drawing.Size(659, 20);
            this.dnsIdentityNameTextBox.TabIndex = 12;
            // 
            // dnsIdentityNameLabel
            // 
            this.dnsIdentityNameLabel.AutoSize = true;
            this.dnsIdentityNameLabel.Location = new System.Drawing.Point(7, 192);
            this.dnsIdentityNameLabel.Name = "dnsIdentityNameLabel";
            this.dnsIdentityNameLabel.Size = new System.Drawing.Size(102, 13);
            this.dnsIdentityNameLabel.TabIndex = 11;
            this.dnsIdentityNameLabel.Text = "##DnsIdentityName";
            // 
            // onlyServerRadioButton
            // 
            this.onlyServerRadioButton.AutoSize = true;
            this.onlyServerRadioButton.Location = new System.Drawing.Point(126, 88);
            this.onlyServerRadioButton.Name = "onlyServerRadioButton";
            this.onlyServerRadioButton.Size = new System.Drawing.Size(91, 17);
            this.onlyServerRadioButton.TabIndex = 4;
            this.onlyServerRadioButton.TabStop = true;
            this.onlyServerRadioButton.Text = "##OnlyServer";
            this.onlyServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // bothPreferServerRadioButton
            // 
            this.bothPreferServerRadioButton.AutoSize = true;
            this.bothPreferServerRadioButton.Location = new System.Drawing.Point(126, 65);
            this.bothPreferServerRadioButton.Name = "bothPreferServerRadioButton";
            this.bothPreferServerRadioButton.Size = new System.Drawing.Size(120, 17);
            this.bothPreferServerRadioButton.TabIndex = 3;
            this.bothPreferServerRadioButton.TabStop = true;
            this.bothPreferServerRadioButton.Text = "##BothPreferServer";
            this.bothPreferServerRadioButton.UseVisualStyleBackColor = true;
            // 
            // bothPreferLocalRadioButton
            // 
            this.bothPreferLocalRadioButton.AutoSize = true;
            this.bothPreferLocalRadioButton.Location = new System.Drawing.Point(126, 42);
            this.bothPreferLocalRadioButton.Name = "bothPreferLocalRadioButton";
            this.bothPreferLocalRadioButton.Size = new System.Drawing.Size(115, 17);
            this.bothPreferLocalRadioButton.TabIndex = 2;
            this.bothPreferLocalRadioButton.TabStop = true;
            this.bothPreferLocalRadioButton.Text = "##BothPreferLocal";
            this.bothPreferLocalRadioButton.UseVisualStyleBackColor = true;
            // 
            // onlyLocalRadioButton
            // 
            this.onlyLocalRadioButton.AutoSize = true;
            this.onlyLocalRadioButton.Location = new System.Drawing.Point(126, 19);
            this.onlyLocalRadioButton.Name = "onlyLocalRadioButton";
            this.onlyLocalRadioButton.Size = new System.Drawing.Size(86, 17);
            this.onlyLocalRadioButton.TabIndex = 1;
            this.onlyLocalRadioButton.TabStop = true;
            this.onlyLocalRadioButton.Text = "##OnlyLocal";
            this.onlyLocalRadioButton.UseVisualStyleBackColor = true;
            // 
            // clientModeLabel
            // 
            this.clientModeLabel.AutoSize = true;
            this.clientModeLabel.Location = new System.Drawing.Point(7, 21);
            this.clientModeLabel.Name = "clientModeLabel";
            this.clientModeLabel.Size = new System.Drawing.Size(74, 13);
            this.clientModeLabel.TabIndex = 0;
            this.clientModeLabel.Text = "##ClientMode";
            // 
            // dataChunkSizeLabel
            // 
            this.dataChunkSizeLabel.AutoSize = true;
            this.dataChunkSizeLabel.Location = new System.Drawing.Point(7, 165);
            this.dataChunkSizeLabel.Name = "dataChunkSizeLabel";
            this.dataChunkSizeLabel.Size = new System.Drawing.Size(95, 13);
            this.dataChunkSizeLabel.TabIndex = 9;
            this.dataChunkSizeLabel.Text = "##DataChunkSize";
            // 
            // dataChunkSizeNumericUpDown
            // 
            this.dataChunkSizeNumericUpDown.Location = new System.Drawing.Point(126, 163);
            this.dataChunkSizeNumericUpDown.Maximum = new decimal(new int[] {
            134217728,
            0,
            0,
            0});
            this.dataChunkSizeNumericUpDown.Minimum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.dataChunkSizeNumericUpDown.Name = "dataChunkSizeNumericUpDown";
            this.dataChunkSizeNumericUpDown.Size = new System.Drawing.Size(187, 20);
            this.dataChunkSizeNumericUpDown.TabIndex = 10;
            this.dataChunkSizeNumericUpDown.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // connectionTimeoutLabel
            // 
            this.connectionTimeoutLabel.AutoSize = true;
            this.connectionTimeoutLabel.Location = new System.Drawing.Point(7, 139);
            this.connectionTimeoutLabel.Name = "connectionTimeoutLabel";
            this.connectionTimeoutLabel.Size = new System.Drawing.Size(113, 13);
            this.connectionTimeoutLabel.TabIndex = 7;
            this.connectionTimeoutLabel.Text = "##ConnectionTimeout";
            // 
            // connectionTimeoutNumericUpDown
            // 
            this.connectionTimeoutNumericUpDown.Location = new System.Drawing.Point(126, 137);
            this.connectionTimeoutNumericUpDown.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.connectionTimeoutNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.connectionTimeoutNumericUpDown.Name = "connectionTimeoutNumericUpDown";
            this.connectionTimeoutNumericUpDown.Size = new System.Drawing.Size(187, 20);
            this.connectionTimeoutNumericUpDown.TabIndex = 8;
            this.connectionTimeoutNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // serverAddressTextBox
            // 
            this.serverAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverAddressTextBox.Location = new System.Drawing.Point(126, 111);
            this.serverAddressTextBox.Name = "serverAddressTextBox";
            this.serverAddressTextBox.Size = new System.Drawing.Size(659, 20);
            this.serverAddressTextBox.TabIndex = 6;
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(7, 114);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(90, 13);
            this.serverAddressLabel.TabIndex = 5;
            this.serverAddressLabel.Text = "##ServerAddress";
            // 
            // sharepointTabPage
            // 
            this.sharepointTabPage.Controls.Add(this.sharepointPasswordConfirmationTextBox);
            this.sharepointTabPage.Controls.Add(this.sharepointPasswordConfirmationLabel);
            this.sharepointTabPage.Controls.Add(this.sharepointPasswordTextBox);
            this.sharepointTabPage.Controls.Add(this.sharepointPasswordLabel);
            this.sharepointTabPage.Controls.Add(this.sharepointUserTextBox);
            this.sharepointTabPage.Controls.Add(this.sharepointUserLabel);
            this.sharepointTabPage.Controls.Add(this.sharepointDomainTextBox);
            this.sharepointTabPage.Controls.Add(this.sharepointDomainLabel);
            this.sharepointTabPage.Location = new System.Drawing.Point(4, 22);
            this.sharepointTabPage.Name = "sharepointTabPage";
            this.sharepointTabPage.Size = new System.Drawing.Size(797, 609);
            this.sharepointTabPage.TabIndex = 12;
            this.sharepointTabPage.Text = "##SharepointTab";
            this.sharepointTabPage.UseVisualStyleBackColor = true;
            // 
            // sharepointPasswordConfirmationTextBox
            // 
            this.sharepointPasswordConfirmationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sharepointPasswordConfirmationTextBox.Location = new System.Drawing.Point(177, 81);
            this.sharepointPasswordConfirmationTextBox.Name = "sharepointPasswordConfirmationTextBox";
            this.sharepointPasswordConfirmationTextBox.Size = new System.Drawing.Size(617, 20);
            this.sharepointPasswordConfirmationTextBox.TabIndex = 7;
            this.sharepointPasswordConfirmationTextBox.UseSystemPasswordChar = true;
            this.sharepointPasswordConfirmationTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.sharepointPasswordConfirmationTextBox_Validating);
            // 
            // sharepointPasswordConfirmationLabel
            // 
            this.sharepointPasswordConfirmationLabel.AutoSize = true;
            this.sharepointPasswordConfirmationLabel.Location = new System.Drawing.Point(3, 84);
            this.sharepointPasswordConfirmationLabel.Name = "sharepointPasswordConfirmationLabel";
            this.sharepointPasswordConfirmationLabel.Size = new System.Drawing.Size(176, 13);
            this.sharepointPasswordConfirmationLabel.TabIndex = 6;
            this.sharepointPasswordConfirmationLabel.Text = "##SharepointPasswordConfirmation";
            // 
            // sharepointPasswordTextBox
            // 
            this.sharepointPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sharepointPasswordTextBox.Location = new System.Drawing.Point(177, 55);
            this.sharepointPasswordTextBox.Name = "sharepointPasswordTextBox";
            this.sharepointPasswordTextBox.Size = new System.Drawing.Size(617, 20);
            this.sharepointPasswordTextBox.TabIndex = 5;
            this.sharepointPasswordTextBox.UseSystemPasswordChar = true;
            this.sharepointPasswordTextBox.TextChanged += new System.EventHandler(this.sharepointPasswordTextBox_TextChanged);
            this.sharepointPasswordTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.sharepointPasswordTextBox_Validating);
            // 
            // sharepointPasswordLabel
            // 
            this.sharepointPasswordLabel.AutoSize = true;
            this.sharepointPasswordLabel.Location = new System.Drawing.Point(3, 58);
            this.sharepointPasswordLabel.Name = "sharepointPasswordLabel";
            this.sharepointPasswordLabel.Size = new System.Drawing.Size(118, 13);
            this.sharepointPasswordLabel.TabIndex = 4;
            this.sharepointPasswordLabel.Text = "##SharepointPassword";
            // 
            // sharepointUserTextBox
            // 
            this.sharepointUserTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sharepointUserTextBox.Location = new System.Drawing.Point(177, 29);
            this.sharepointUserTextBox.Name = "sharepointUserTextBox";
            this.sharepointUserTextBox.Size = new System.Drawing.Size(617, 20);
            this.sharepointUserTextBox.TabIndex = 3;
            // 
            // sharepointUserLabel
            // 
            this.sharepointUserLabel.AutoSize = true;
            this.sharepointUserLabel.Location = new System.Drawing.Point(3, 32);
            this.sharepointUserLabel.Name = "sharepointUserLabel";
            this.sharepointUserLabel.Size = new System.Drawing.Size(94, 13);
            this.sharepointUserLabel.TabIndex = 2;
            this.sharepointUserLabel.Text = "##SharepointUser";
            // 
            // sharepointDomainTextBox
            // 
            this.sharepointDomainTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sharepointDomainTextBox.Location = new System.Drawing.Point(177, 3);
            this.sharepointDomainTextBox.Name = "sharepointDomainTextBox";
            this.sharepointDomainTextBox.Size = new System.Drawing.Size(617, 20);
            this.sharepointDomainTextBox.TabIndex = 1;
            // 
            // sharepointDomainLabel
            // 
            this.sharepointDomainLabel.AutoSize = true;
            this.sharepointDomainLabel.Location = new System.Drawing.Point(3, 6);
            this.sharepointDomainLabel.Name = "sharepointDomainLabel";
            this.sharepointDomainLabel.Size = new System.Drawing.Size(108, 13);
            this.sharepointDomainLabel.TabIndex = 0;
            this.sharepointDomainLabel.Text = "##SharepointDomain";
            // 
            // defaultButton
            // 
            this.defaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.defaultButton.Location = new System.Drawing.Point(12, 653);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(135, 23);
            this.defaultButton.TabIndex = 3;
            this.defaultButton.Text = "##ResetToDefaults";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // defaultElementVisibilityComboBox
            // 
            this.defaultElementVisibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultElementVisibilityComboBox.FormattingEnabled = true;
            this.defaultElementVisibilityComboBox.Location = new System.Drawing.Point(159, 72);
            this.defaultElementVisibilityComboBox.Name = "defaultElementVisibilityComboBox";
            this.defaultElementVisibilityComboBox.Size = new System.Drawing.Size(149, 21);
            this.defaultElementVisibilityComboBox.TabIndex = 5;
            // 
            // defaultElementVisibilityLabel
            // 
            this.defaultElementVisibilityLabel.AutoSize = true;
            this.defaultElementVisibilityLabel.Location = new System.Drawing.Point(9, 75);
            this.defaultElementVisibilityLabel.Name = "defaultElementVisibilityLabel";
            this.defaultElementVisibilityLabel.Size = new System.Drawing.Size(129, 13);
            this.defaultElementVisibilityLabel.TabIndex = 4;
            this.defaultElementVisibilityLabel.Text = "##DefaultElementVisibility";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(829, 688);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.settingTabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.settingTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            this.generalPanel.ResumeLayout(false);
            this.generalGroupBox.ResumeLayout(false);
            this.generalGroupBox.PerformLayout();
            this.tabBarGroupBox.ResumeLayout(false);
            this.tabBarGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minimumTabWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximumTabWidthNumericUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.dpiGroupBox.ResumeLayout(false);
            this.dpiGroupBox.PerformLayout();
            this.recentFilesGroupBox.ResumeLayout(false);
            this.recentFilesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesInMenuNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesInStartPageNumericUpDown)).EndInit();
            this.languageGroupBox.ResumeLayout(false);
            this.languageGroupBox.PerformLayout();
            this.panelGroupBox.ResumeLayout(false);
            this.panelGroupBox.PerformLayout();
            this.shortcutKeysGroupBox.ResumeLayout(false);
            this.shortcutKeysGroupBox.PerformLayout();
            this.savingTabPage.ResumeLayout(false);
            this.openWindowsSavingGroupBox.ResumeLayout(false);
            this.openWindowsSavingGroupBox.PerformLayout();
            this.projectSavingGroupBox.ResumeLayout(false);
            this.projectSavingGroupBox.PerformLayout();
            this.autoExportGroupBox.ResumeLayout(false);
            this.autoExportGroupBox.PerformLayout();
            this.backupGroupBox.ResumeLayout(false);
            this.backupGroupBox.PerformLayout();
            this.userProfileTabPage.ResumeLayout(false);
            this.personalDataGroupBox.ResumeLayout(false);
            this.personalDataGroupBox.PerformLayout();
            this.diagramEditorTabPage.ResumeLayout(false);
            this.diagramEditorTabPage.PerformLayout();
            this.diagramEditorPanel.ResumeLayout(false);
            this.mouseWheelGroupBox.ResumeLayout(false);
            this.mouseWheelGroupBox.PerformLayout();
            this.renamingGroupBox.ResumeLayout(false);
            this.renamingGroupBox.PerformLayout();
            this.clipboardGroupBox.ResumeLayout(false);
            this.clipboardGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportedImageSizeNumericUpDown)).EndInit();
            this.generalDiagramEditorGroupBox.ResumeLayout(false);
            this.generalDiagramEditorGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.movingThresholdNumericUpDown)).EndInit();
            this.containerGroupBox.ResumeLayout(false);
            this.containerGroupBox.PerformLayout();
            this.defaultElementSettingsGroupBox.ResumeLayout(false);
            this.defaultElementSettingsGroupBox.PerformLayout();
            this.SnapLinesGroupBox.ResumeLayout(false);
            this.SnapLinesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.snappingDistanceNumericUpDown)).EndInit();
            this.designGroupBox.ResumeLayout(false);
            this.designGroupBox.PerformLayout();
            this.gridGroupBox.ResumeLayout(false);
            this.gridGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalGridNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalGridNumericUpDown)).EndInit();
            this.formatTabPage.ResumeLayout(false);
            this.formatTabPage.PerformLayout();
            this.projectTreeTabPage.ResumeLayout(false);
            this.openingGroupBox.ResumeLayout(false);
            this.openingGroupBox.PerformLayout();
            this.projectTreeInitialStateGroupBox.ResumeLayout(false);
            this.projectTreeInitialStateGroupBox.PerformLayout();
            this.emailTabPage.ResumeLayout(false);
            this.emailTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailServerPortNumericUpDown)).EndInit();
            this.updateTabPage.ResumeLayout(false);
            this.proxyGroupBox.ResumeLayout(false);
            this.proxyGroupBox.PerformLayout();
            this.customProxyPanel.ResumeLayout(false);
            this.customProxyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxyPortNumericUpDown)).EndInit();
            this.updateGroupBox.ResumeLayout(false);
            this.updateGroupBox.PerformLayout();
            this.foldersTabPage.ResumeLayout(false);
            this.ribbonTabPage.ResumeLayout(false);
            this.menuTabPage.ResumeLayout(false);
            this.toolbarTabPage.ResumeLayout(false);
            this.serverTabPage.ResumeLayout(false);
            this.credentialsGroupBox.ResumeLayout(false);
            this.credentialsGroupBox.PerformLayout();
            this.connectionGroupBox.ResumeLayout(false);
            this.connectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataChunkSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTimeoutNumericUpDown)).EndInit();
            this.sharepointTabPage.ResumeLayout(false);
            this.sharepointTabPage.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TabControl settingTabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.Panel generalPanel;
        private System.Windows.Forms.GroupBox generalGroupBox;
        private System.Windows.Forms.CheckBox restoreOpenWindowsOnLoadedCheckBox;
        private System.Windows.Forms.CheckBox showProjectOverviewOnLoadedCheckBox;
        private System.Windows.Forms.CheckBox showFullProjectPathInWindowTitleCheckBox;
        private System.Windows.Forms.CheckBox showTabThumbnailsCheckBox;
        private System.Windows.Forms.CheckBox showSidebarChoiceCheckBox;
        private System.Windows.Forms.CheckBox showNavigationBarCheckBox;
        private System.Windows.Forms.CheckBox showStartPageCheckBox;
        private System.Windows.Forms.GroupBox tabBarGroupBox;
        private System.Windows.Forms.Label tabSizingLabel;
        private System.Windows.Forms.RadioButton preferMoreTabsRadioButton;
        private System.Windows.Forms.RadioButton preferFullNamesOnTabsRadioButton;
        private System.Windows.Forms.CheckBox showNavigationArrowsCheckBox;
        private System.Windows.Forms.Label maximumTabWidthLabel;
        private System.Windows.Forms.Label minimumTabWidthLabel;
        private System.Windows.Forms.NumericUpDown minimumTabWidthNumericUpDown;
        private System.Windows.Forms.NumericUpDown maximumTabWidthNumericUpDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label tabCyclingLabel;
        private System.Windows.Forms.RadioButton cycleInTabOrderRadioButton;
        private System.Windows.Forms.RadioButton cycleByLastOpenOrderRadioButton;
        private System.Windows.Forms.GroupBox dpiGroupBox;
        private System.Windows.Forms.Label dpiChangesWarningLabel;
        private System.Windows.Forms.ComboBox customDpiComboBox;
        private System.Windows.Forms.RadioButton customDpiRadioButton;
        private System.Windows.Forms.RadioButton systemDpiRadioButton;
        private System.Windows.Forms.GroupBox recentFilesGroupBox;
        private System.Windows.Forms.Button clearRecentFilesButton;
        private System.Windows.Forms.Label recentFilesInMenuLabel;
        private System.Windows.Forms.Label recentFilesInStartPageLabel;
        private System.Windows.Forms.NumericUpDown recentFilesInMenuNumericUpDown;
        private System.Windows.Forms.NumericUpDown recentFilesInStartPageNumericUpDown;
        private System.Windows.Forms.GroupBox languageGroupBox;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.Label languageLabel;
        private System.Windows.Forms.GroupBox panelGroupBox;
        private System.Windows.Forms.CheckBox autoHideToolboxCheckBox;
        private System.Windows.Forms.CheckBox autoHideToolboxScrollbarCheckBox;
        private System.Windows.Forms.CheckBox layoutBarCheckBox;
        private System.Windows.Forms.CheckBox statusBarCheckBox;
        private System.Windows.Forms.CheckBox toolboxCheckBox;
        private System.Windows.Forms.CheckBox standardBarCheckBox;
        private System.Windows.Forms.GroupBox shortcutKeysGroupBox;
        private System.Windows.Forms.CheckBox ctrlAltShortcutKeysCheckBox;
        private System.Windows.Forms.TabPage savingTabPage;
        private System.Windows.Forms.GroupBox openWindowsSavingGroupBox;
        private System.Windows.Forms.RadioButton doNotSaveOpenWindowsRadioButton;
        private System.Windows.Forms.RadioButton saveOpenWindowsToProjectRadioButton;
        private System.Windows.Forms.RadioButton saveOpenWindowsToSeparateUserFileRadioButton;
        private System.Windows.Forms.GroupBox projectSavingGroupBox;
        private System.Windows.Forms.RadioButton relativeLinkToImagesRadioButton;
        private System.Windows.Forms.RadioButton copyImagesToProjectDirectoryRadioButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton embedImagesRadioButton;
        private System.Windows.Forms.CheckBox embedCustomDiagramsCheckBox;
        private System.Windows.Forms.GroupBox autoExportGroupBox;
        private System.Windows.Forms.CheckBox exportXmiCheckBox;
        private System.Windows.Forms.CheckBox exportImagesCheckBox;
        private System.Windows.Forms.Button imageExportSettingsButton;
        private System.Windows.Forms.TextBox xmiSubFolderTextBox;
        private System.Windows.Forms.TextBox imagesSubFolderTextBox;
        private System.Windows.Forms.TextBox exportDirectoryTextBox;
        private System.Windows.Forms.Button browseCustomExportFolderButton;
        private System.Windows.Forms.CheckBox autoExportCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label autoExportPlaceLabel;
        private System.Windows.Forms.GroupBox backupGroupBox;
        private System.Windows.Forms.CheckBox smartBackupPreservingCheckBox;
        private System.Windows.Forms.Label lastPreservedBackupsNumberLabel;
        private System.Windows.Forms.TextBox backupDirectoryTextBox;
        private System.Windows.Forms.Button browseCustomBackupFolderButton;
        private System.Windows.Forms.CheckBox autoBackupCheckBox;
        private System.Windows.Forms.Label minutesLabel;
        private System.Windows.Forms.ComboBox backupsNumberComboBox;
        private System.Windows.Forms.ComboBox backupIntervalComboBox;
        private System.Windows.Forms.Label backupEveryLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage userProfileTabPage;
        private System.Windows.Forms.GroupBox personalDataGroupBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.TextBox initialsTextBox;
        private System.Windows.Forms.Label initialsLabel;
        private System.Windows.Forms.Label lastNameLabel;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.TabPage diagramEditorTabPage;
        private System.Windows.Forms.Panel diagramEditorPanel;
        private System.Windows.Forms.GroupBox mouseWheelGroupBox;
        private System.Windows.Forms.ComboBox mouseWheelWithShiftComboBox;
        private System.Windows.Forms.ComboBox mouseWheelWithCtrlComboBox;
        private System.Windows.Forms.ComboBox defaultMouseWheelComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox renamingGroupBox;
        private System.Windows.Forms.ComboBox editingEnterActionComboBox;
        private System.Windows.Forms.Label editingConfirmationLabel;
        private System.Windows.Forms.RadioButton secondClickRenamingRadioButton;
        private System.Windows.Forms.RadioButton doubleClickRenamingRadioButton;
        private System.Windows.Forms.RadioButton singleClickRenamingRadioButton;
        private System.Windows.Forms.GroupBox clipboardGroupBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label exportedSizeLabel;
        private System.Windows.Forms.NumericUpDown exportedImageSizeNumericUpDown;
        private System.Windows.Forms.RadioButton pasteAsInstanceOfExistingRadioButton;
        private System.Windows.Forms.RadioButton pasteAsIndependentCopyRadioButton;
        private System.Windows.Forms.CheckBox showPasteDialogCheckBox;
        private System.Windows.Forms.GroupBox generalDiagramEditorGroupBox;
        private System.Windows.Forms.CheckBox naturalLineBreaksCheckBox;
        private System.Windows.Forms.CheckBox highlightReferencesCheckBox;
        private System.Windows.Forms.NumericUpDown movingThresholdNumericUpDown;
        private System.Windows.Forms.Label movingThresholdLabel;
        private System.Windows.Forms.CheckBox enableElementWholeAreaMovingCheckBox;
        private System.Windows.Forms.CheckBox drawHopOnRelationshipIntersectionCheckBox;
        private System.Windows.Forms.CheckBox smoothScrollingCheckBox;
        private System.Windows.Forms.CheckBox preserveWidthIfPossibleCheckBox;
        private System.Windows.Forms.RadioButton autoSizeOnlyIfBiggerRadioButton;
        private System.Windows.Forms.RadioButton autoSizeAlwaysRadioButton;
        private System.Windows.Forms.CheckBox autoSizeElementsCheckBox;
        private System.Windows.Forms.CheckBox relationsAlwaysOnTopCheckBox;
        private System.Windows.Forms.CheckBox autoScrollCheckBox;
        private System.Windows.Forms.GroupBox containerGroupBox;
        private System.Windows.Forms.CheckBox preferSelectionOverMoveInsideContainersCheckBox;
        private System.Windows.Forms.Label addToContainerLabel;
        private System.Windows.Forms.RadioButton whenCursorOverContainerRadioButton;
        private System.Windows.Forms.RadioButton fullyOverlappedElementsRadioButton;
        private System.Windows.Forms.RadioButton partiallyOverlappedElementsRadioButton;
        private System.Windows.Forms.CheckBox containerAutoInflateCheckBox;
        private System.Windows.Forms.CheckBox askForContainerInflationCheckBox;
        private System.Windows.Forms.GroupBox defaultElementSettingsGroupBox;
        private System.Windows.Forms.CheckBox formatVirtualAsItalicCheckBox;
        private System.Windows.Forms.ComboBox defaultRepositoryLevelComboBox;
        private System.Windows.Forms.Label defaultRepositoryLevelLabel;
        private System.Windows.Forms.ComboBox defaultRoleVisibilityComboBox;
        private System.Windows.Forms.ComboBox defaultOperationVisibilityComboBox;
        private System.Windows.Forms.ComboBox defaultAttributeVisibilityComboBox;
        private System.Windows.Forms.Label defaultRoleVisibilityLabel;
        private System.Windows.Forms.CheckBox defaultShowNullabilityCheckBox;
        private System.Windows.Forms.Label defaultOperationVisibilityLabel;
        private System.Windows.Forms.Label defaultAttributeVisibilityLabel;
        private System.Windows.Forms.ComboBox defaultLineStyleComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox autoSnapLinesCheckBox;
        private System.Windows.Forms.Label snappingDistanceLabel;
        private System.Windows.Forms.NumericUpDown snappingDistanceNumericUpDown;
        private System.Windows.Forms.GroupBox designGroupBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox backgroundColorComboBox;
        private GarreTix.Controls.ColorCombo.ColorComboBox background2ColorComboBox;
        private System.Windows.Forms.Label backgroundColorLabel;
        private System.Windows.Forms.Label backgroundColor2Label;
        private System.Windows.Forms.GroupBox gridGroupBox;
        private System.Windows.Forms.ComboBox gridTypeComboBox;
        private System.Windows.Forms.CheckBox snapToGridCheckBox;
        private System.Windows.Forms.Label verticalGridLabel;
        private System.Windows.Forms.Label gridTypeLabel;
        private System.Windows.Forms.Label horizontalGridLabel;
        private System.Windows.Forms.NumericUpDown horizontalGridNumericUpDown;
        private System.Windows.Forms.NumericUpDown verticalGridNumericUpDown;
        private System.Windows.Forms.CheckBox gridCheckBox;
        private System.Windows.Forms.TabPage formatTabPage;
        private System.Windows.Forms.Label sourceCodeFontLabel;
        private GarreTix.Controls.FontSetter.FontSettingControl sourceCodeFontSettingControl;
        private System.Windows.Forms.Label glossaryDefaultFontLabel;
        private GarreTix.Controls.FontSetter.FontSettingControl glossaryFontSettingControl;
        private System.Windows.Forms.Label documentationDefaultFontLabel;
        private GarreTix.Controls.FontSetter.FontSettingControl documentationFontSettingControl;
        private System.Windows.Forms.TabPage projectTreeTabPage;
        private System.Windows.Forms.GroupBox openingGroupBox;
        private System.Windows.Forms.RadioButton navigationDoubleClickRadioButton;
        private System.Windows.Forms.RadioButton navigationSingleClickRadioButton;
        private System.Windows.Forms.GroupBox projectTreeInitialStateGroupBox;
        private System.Windows.Forms.RadioButton restoreSavedStateRadioButton;
        private System.Windows.Forms.RadioButton expandedFoldersRadioButton;
        private System.Windows.Forms.RadioButton expandedProjectRadioButton;
        private System.Windows.Forms.RadioButton collapsedRadioButton;
        private System.Windows.Forms.RadioButton fullyExpandedRadioButton;
        private System.Windows.Forms.TabPage emailTabPage;
        private System.Windows.Forms.TextBox emailSignatureTextBox;
        private System.Windows.Forms.Label emailSignatureLabel;
        private System.Windows.Forms.CheckBox useSystemEmailClientCheckBox;
        private System.Windows.Forms.CheckBox emailServerUseSslCheckBox;
        private System.Windows.Forms.NumericUpDown emailServerPortNumericUpDown;
        private System.Windows.Forms.TextBox emailServerPasswordTextBox;
        private System.Windows.Forms.Label emailServerPasswordLabel;
        private System.Windows.Forms.TextBox emailServerUserNameTextBox;
        private System.Windows.Forms.Label emailServerUserNameLabel;
        private System.Windows.Forms.Label emailServerPortLabel;
        private System.Windows.Forms.TextBox emailServerHostTextBox;
        private System.Windows.Forms.Label emailServerHostLabel;
        private System.Windows.Forms.TabPage updateTabPage;
        private System.Windows.Forms.GroupBox proxyGroupBox;
        private System.Windows.Forms.Panel customProxyPanel;
        private System.Windows.Forms.NumericUpDown proxyPortNumericUpDown;
        private System.Windows.Forms.TextBox proxyHostTextBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.RadioButton customProxyRadioButton;
        private System.Windows.Forms.RadioButton defaultProxyRadioButton;
        private System.Windows.Forms.RadioButton noProxyRadioButton;
        private System.Windows.Forms.GroupBox updateGroupBox;
        private System.Windows.Forms.RadioButton fastUpdateRadioButton;
        private System.Windows.Forms.RadioButton downloadSetupRadioButton;
        private System.Windows.Forms.RadioButton notifyNewVersionRadioButton;
        private System.Windows.Forms.RadioButton turnOffRadioButton;
        private System.Windows.Forms.TabPage foldersTabPage;
        private ElleRen.Dialogs.Settings.Folders.DefaultFoldersControl defaultFoldersControl;
        private System.Windows.Forms.TabPage ribbonTabPage;
        private ElleRen.Dialogs.Settings.UserActions.RibbonEditorControl ribbonEditorControl;
        private System.Windows.Forms.TabPage menuTabPage;
        private ElleRen.Dialogs.Settings.UserActions.MenuEditorControl menuEditorControl;
        private System.Windows.Forms.TabPage toolbarTabPage;
        private ElleRen.Dialogs.Settings.UserActions.ToolStripEditorControl toolStripEditorControl;
        private System.Windows.Forms.TabPage serverTabPage;
        private System.Windows.Forms.GroupBox credentialsGroupBox;
        private System.Windows.Forms.TextBox serverPasswordTextBox;
        private System.Windows.Forms.Label serverPasswordLabel;
        private System.Windows.Forms.TextBox serverUserNameTextBox;
        private System.Windows.Forms.Label serverUserNameLabel;
        private System.Windows.Forms.GroupBox connectionGroupBox;
        private System.Windows.Forms.TextBox spnIdentityNameTextBox;
        private System.Windows.Forms.Label spnIdentityNameLabel;
        private System.Windows.Forms.TextBox upnIdentityNameTextBox;
        private System.Windows.Forms.Label upnIdentityNameLabel;
        private System.Windows.Forms.TextBox dnsIdentityNameTextBox;
        private System.Windows.Forms.Label dnsIdentityNameLabel;
        private System.Windows.Forms.RadioButton onlyServerRadioButton;
        private System.Windows.Forms.RadioButton bothPreferServerRadioButton;
        private System.Windows.Forms.RadioButton bothPreferLocalRadioButton;
        private System.Windows.Forms.RadioButton onlyLocalRadioButton;
        private System.Windows.Forms.Label clientModeLabel;
        private System.Windows.Forms.Label dataChunkSizeLabel;
        private System.Windows.Forms.NumericUpDown dataChunkSizeNumericUpDown;
        private System.Windows.Forms.Label connectionTimeoutLabel;
        private System.Windows.Forms.NumericUpDown connectionTimeoutNumericUpDown;
        private System.Windows.Forms.TextBox serverAddressTextBox;
        private System.Windows.Forms.Label serverAddressLabel;
        private System.Windows.Forms.TabPage sharepointTabPage;
        private System.Windows.Forms.TextBox sharepointPasswordConfirmationTextBox;
        private System.Windows.Forms.Label sharepointPasswordConfirmationLabel;
        private System.Windows.Forms.TextBox sharepointPasswordTextBox;
        private System.Windows.Forms.Label sharepointPasswordLabel;
        private System.Windows.Forms.TextBox sharepointUserTextBox;
        private System.Windows.Forms.Label sharepointUserLabel;
        private System.Windows.Forms.TextBox sharepointDomainTextBox;
        private System.Windows.Forms.Label sharepointDomainLabel;
        private System.Windows.Forms.Button defaultButton;
        private System.Windows.Forms.ComboBox defaultElementVisibilityComboBox;
        private System.Windows.Forms.Label defaultElementVisibilityLabel;
        private System.Windows.Forms.GroupBox SnapLinesGroupBox;
    }
}
