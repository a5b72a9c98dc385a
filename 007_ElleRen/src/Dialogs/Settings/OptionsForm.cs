/*
 * Fills the options dialog's controls from the application's stored settings and copies the
 * auto-export image options into a separate settings object held by the form. LoadSettings reads
 * every value from Properties.Settings.Default. Enum values become the matching radio button or
 * combo box entry, numbers go into numeric up-down or combo box text, and stored passwords are
 * decrypted before display. Stored visibility names are mapped through GetVisibility to entries of
 * the form's visibilities collection. Clicking OK only calls SaveSettings, so that method is where
 * control values go back into the settings.
 */
namespace ElleRen.Dialogs.Settings
{
    using Properties = ElleRen.Properties;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using GarreTix.Common.Utils;
    using GarreTix.Controls.Base;
    using GarreTix.Localization;
    using ElleRen.AutoUpdate;
    using ElleRen.Core;
    using ElleRen.Core.Diagramming;
    using ElleRen.Core.ProjectXml;
    using ElleRen.Dialogs.Clipboard;
    using ElleRen.DiagramControl;
    using ElleRen.Types;
    using static ElleRen.Utils.ComboBoxExtension;
    using AutoSizeType = ElleRen.Core.Layouts.Sizing.AutoSizeType;

    public partial class OptionsForm : DialogForm
    {
        /// <summary>
        /// Holds the auto-export image options, which have no direct control in LoadSettings. The
        /// field is readonly and created with the form, so LoadSettings overwrites its properties
        /// one by one instead of replacing the object. Any code holding a reference to it sees the
        /// loaded values.
        /// </summary>
        private readonly Core.Exporting.BatchExporter.BatchExportSettings autoExportImageSettings = new Core.Exporting.BatchExporter.BatchExportSettings();

        #region Methods
        /// <summary>
        /// Loads the current settings into the UI.
        /// </summary>
        private void LoadSettings()
        {
            // All reads below go through this shared default settings instance. The image-size
            // check further down also writes into it, changing the in-memory value before anything
            // is saved.
            Properties.Settings settings = Properties.Settings.Default;

            this.showStartPageCheckBox.Checked = settings.ShowStartPage;
            this.showNavigationBarCheckBox.Checked = settings.ShowNavigationBar;
            this.showSidebarChoiceCheckBox.Checked = settings.ShowSidebarSwitch;
            this.showTabThumbnailsCheckBox.Checked = settings.ShowTabThumbnails;
            this.showFullProjectPathInWindowTitleCheckBox.Checked = settings.ShowFullProjectPathInWindowTitle;
            this.restoreOpenWindowsOnLoadedCheckBox.Checked = settings.RestoreLastOpenWindows;
            this.showProjectOverviewOnLoadedCheckBox.Checked = settings.ShowProjectOverviewOnLoaded;
            // NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies outside
            // the control's Minimum and Maximum. Each stored number fed to an up-down control must
            // therefore fit the range set on that control.
            this.recentFilesInMenuNumericUpDown.Value = settings.RecentFilesInMenu;
            this.recentFilesInStartPageNumericUpDown.Value = settings.RecentFilesInStartPage;
            // The check box mirrors DontUseCtrlAltShortcutKeys directly: it is checked exactly
            // when that stored flag is true.
            this.ctrlAltShortcutKeysCheckBox.Checked = settings.DontUseCtrlAltShortcutKeys;
            this.standardBarCheckBox.Checked = settings.ShowStandardBar;
            this.toolboxCheckBox.Checked = settings.ShowToolbox;
            this.autoHideToolboxScrollbarCheckBox.Checked = settings.AutoHideToolboxScrollbar;
            this.autoHideToolboxCheckBox.Checked = settings.AutoHideToolbox;
            this.layoutBarCheckBox.Checked = settings.ShowLayoutBar;
            this.statusBarCheckBox.Checked = settings.ShowStatusBar;

            this.minimumTabWidthNumericUpDown.Value = settings.TabMinimumWidth;
            this.maximumTabWidthNumericUpDown.Value = settings.TabMaximumWidth;
            this.showNavigationArrowsCheckBox.Checked = settings.ShowTabNavigationArrows;
            // Only two layout styles are mapped. A stored style matching neither leaves both radio
            // buttons unchecked.
            this.preferFullNamesOnTabsRadioButton.Checked = settings.TabLayoutStyle == global::ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferFullNames;
            this.preferMoreTabsRadioButton.Checked = settings.TabLayoutStyle == global::ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferMoreTabsOnScreen;
            this.cycleInTabOrderRadioButton.Checked = settings.TabCyclingType == TabCyclingType.TabOrder;
            this.cycleByLastOpenOrderRadioButton.Checked = settings.TabCyclingType == TabCyclingType.LastOpenOrder;

            this.autoScrollCheckBox.Checked = settings.AutoScrolling;
            this.smoothScrollingCheckBox.Checked = settings.SmoothScrolling;
            this.naturalLineBreaksCheckBox.Checked = settings.NaturalLineBreaks;
            this.relationsAlwaysOnTopCheckBox.Checked = settings.RelationsAlwaysOnTop;
            this.drawHopOnRelationshipIntersectionCheckBox.Checked = settings.DrawHopOnRelationshipIntersection;
            this.backgroundColorComboBox.SelectedColor = settings.DiagramBackgroundColor1;
            this.background2ColorComboBox.SelectedColor = settings.DiagramBackgroundColor2;
            this.highlightReferencesCheckBox.Checked = settings.HighlightReferences;
            this.enableElementWholeAreaMovingCheckBox.Checked = settings.ElementWholeAreaMovingEnabled;
            this.movingThresholdNumericUpDown.Value = settings.ElementWholeAreaMovingThreshold;
            this.snapToGridCheckBox.Checked = settings.SnapToGrid;
            this.gridCheckBox.Checked = settings.ShowGrid;
            this.horizontalGridNumericUpDown.Value = settings.GridHorizontalSpacing;
            this.verticalGridNumericUpDown.Value = settings.GridVerticalSpacing;
            this.gridTypeComboBox.SetSelectedObjectItemValue(settings.GridType);
            this.autoSnapLinesCheckBox.Checked = settings.ShowAutoSnapLines;
            // The cast is needed because NumericUpDown.Value is a decimal and the stored snapping
            // distance is not.
            this.snappingDistanceNumericUpDown.Value = (decimal)settings.AutoSnapLinesSnappingDistance;
            //...project tree
            fullyExpandedRadioButton.Checked = settings.ProjectTreeInitialState == ProjectTreeInitialState.FullyExpanded;
            // Each of the five tree states checks at most one radio button. A value outside these
            // five leaves the whole group unchecked.
            expandedProjectRadioButton.Checked = settings.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedProject;
            expandedFoldersRadioButton.Checked = settings.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedFolders;
            collapsedRadioButton.Checked = settings.ProjectTreeInitialState == ProjectTreeInitialState.Collapsed;
            restoreSavedStateRadioButton.Checked = settings.ProjectTreeInitialState == ProjectTreeInitialState.RestoreSavedState;
            navigationSingleClickRadioButton.Checked = settings.ProjectTreeNavigationToItem == NavigationToItemType.SingleClick;
            navigationDoubleClickRadioButton.Checked = settings.ProjectTreeNavigationToItem == NavigationToItemType.DoubleClick;
            // The check box is on for any mode except Never, and the two radio buttons below tell
            // Always from OnlyIfBigger. For example, Never unchecks the box and both radio
            // buttons, while OnlyIfBigger checks the box and the second radio button.
            autoSizeElementsCheckBox.Checked = settings.AutoSizeElements != AutoSizeType.Never;
            autoSizeAlwaysRadioButton.Checked = settings.AutoSizeElements == AutoSizeType.Always;
            autoSizeOnlyIfBiggerRadioButton.Checked = settings.AutoSizeElements == AutoSizeType.OnlyIfBigger;
            preserveWidthIfPossibleCheckBox.Checked = settings.AutoSizePreserveWidthIfPossible;
            
            // A stored DialogResult.None means the user is asked each time, and Yes means
            // containers inflate automatically. Any other result, such as No, leaves both check
            // boxes unchecked.
            askForContainerInflationCheckBox.Checked = settings.InflateContainerMsgBox == DialogResult.None;
            containerAutoInflateCheckBox.Checked = settings.InflateContainerMsgBox == DialogResult.Yes;

            // The three adding-to-container modes each check one radio button. An unlisted value
            // leaves none of them checked.
            partiallyOverlappedElementsRadioButton.Checked = settings.AddingToContainer == AddingToContainerType.PartiallyNoContainers;
            fullyOverlappedElementsRadioButton.Checked = settings.AddingToContainer == AddingToContainerType.FullyNoContainers;
            whenCursorOverContainerRadioButton.Checked = settings.AddingToContainer == AddingToContainerType.WhenCursorOverContainer;
            preferSelectionOverMoveInsideContainersCheckBox.Checked = settings.PreferSelectionOverMoveInsideContainers;

            this.defaultMouseWheelComboBox.SetSelectedObjectItemValue(settings.DefaultMouseWheelAction);
            this.mouseWheelWithCtrlComboBox.SetSelectedObjectItemValue(settings.MouseWheelWithCtrlAction);
            this.mouseWheelWithShiftComboBox.SetSelectedObjectItemValue(settings.MouseWheelWithShiftAction);
            this.editingEnterActionComboBox.SetSelectedObjectItemValue(settings.FieldEditingEnterAction);

            this.defaultShowNullabilityCheckBox.Checked = settings.DefaultShowNullability;
            // GetVisibility yields null when no entry carries the stored name, so the combo box is
            // then given a null item.
            this.defaultElementVisibilityComboBox.SelectedItem = this.GetVisibility(settings.DefaultElementVisibility);
            this.defaultAttributeVisibilityComboBox.SelectedItem = this.GetVisibility(settings.DefaultAttributeVisibility);
            this.defaultRoleVisibilityComboBox.SelectedItem = this.GetVisibility(settings.DefaultRoleVisibility);
            // The stored property is read by its name as it stands, DefaultOperationVisiblity.
            this.defaultOperationVisibilityComboBox.SelectedItem = this.GetVisibility(settings.DefaultOperationVisiblity);
            this.defaultLineStyleComboBox.SetSelectedObjectItemValue(settings.DefaultLineStyle);
            this.defaultRepositoryLevelComboBox.SetSelectedObjectItemValue(settings.DefaultElementProjectVisibility);
            this.formatVirtualAsItalicCheckBox.Checked = settings.FormatVirtualAsItalic;

            this.showPasteDialogCheckBox.Checked = settings.ShowPasteDialog;
            this.pasteAsIndependentCopyRadioButton.Checked = settings.PasteDialogChoice == PasteType.AsIndependentCopy;
            this.pasteAsInstanceOfExistingRadioButton.Checked = settings.PasteDialogChoice == PasteType.AsInstanceOfOriginal;
            // A stored size below 0.1, including zero, is reset to 1 before display. The value is
            // a scale factor shown as a percentage, so a stored 0 ends up as 100 in the control.
            if (settings.ClipboardExportedImageSize < (decimal)0.1)
            {
                settings.ClipboardExportedImageSize = 1;
            }
            // Multiplying by 100M keeps decimal arithmetic. For example, a stored 0.75 shows as 75
            // and a stored 1.5 shows as 150.
            this.exportedImageSizeNumericUpDown.Value = (settings.ClipboardExportedImageSize * 100M);

            // Each of the four update types checks one radio button. An unlisted value leaves all
            // four unchecked.
            this.turnOffRadioButton.Checked = settings.UpdateType == UpdateType.TurnOff;
            this.notifyNewVersionRadioButton.Checked = settings.UpdateType == UpdateType.NotifyNewVersion;
            this.downloadSetupRadioButton.Checked = settings.UpdateType == UpdateType.DownloadSetupFile;
            this.fastUpdateRadioButton.Checked = settings.UpdateType == UpdateType.FastAutoUpdate;

            // The three proxy types map one to one onto radio buttons. The host and port below are
            // loaded whatever type is chosen.
            this.noProxyRadioButton.Checked = settings.ProxyType == Core.CommonEnums.ProxyType.NoProxy;
            this.defaultProxyRadioButton.Checked = settings.ProxyType == Core.CommonEnums.ProxyType.DefaultProxy;
            this.customProxyRadioButton.Checked = settings.ProxyType == Core.CommonEnums.ProxyType.CustomProxy;
            this.proxyHostTextBox.Text = settings.ProxyHost;
            this.proxyPortNumericUpDown.Value = settings.ProxyPort;
            this.firstNameTextBox.Text = settings.UserFirstName;
            this.lastNameTextBox.Text = settings.UserLastName;
            this.initialsTextBox.Text = settings.UserInitials;
            this.emailTextBox.Text = settings.UserEmail;
            // Picks the first localization whose LanguageCode equals the stored language code. If
            // none matches, FirstOrDefault returns null and that null is assigned as the selected
            // item.
            this.languageComboBox.SelectedItem =
                LocalizationManager.Instance.Localizations.FirstOrDefault(x => x.LanguageCode == settings.Language);

            embedCustomDiagramsCheckBox.Checked = settings.EmbedCustomDiagrams;
            embedImagesRadioButton.Checked = settings.ImageSaveType == Core.ProjectXml.ImageSaveType.Embed;
            copyImagesToProjectDirectoryRadioButton.Checked = settings.ImageSaveType == Core.ProjectXml.ImageSaveType.CopyToProjectDirectory;
            relativeLinkToImagesRadioButton.Checked = settings.ImageSaveType == Core.ProjectXml.ImageSaveType.RelativeToProjectDirectory;

            this.saveOpenWindowsToSeparateUserFileRadioButton.Checked = settings.SaveLastOpenWindows == OpenWindowsSavingType.SeparateUserFile;
            this.saveOpenWindowsToProjectRadioButton.Checked = settings.SaveLastOpenWindows == OpenWindowsSavingType.IntoProjectFile;
            this.doNotSaveOpenWindowsRadioButton.Checked = settings.SaveLastOpenWindows == OpenWindowsSavingType.DoNotSaveNorRestore;

            this.autoBackupCheckBox.Checked = settings.AutoBackupEnabled;
            // Interval and backup count are written as text through ToString rather than selected
            // as items. The combo boxes can therefore show a number that is not in their lists.
            this.backupIntervalComboBox.Text = settings.AutoBackupInterval.ToString();
            this.backupsNumberComboBox.Text = settings.AutoBackupLastPreserved.ToString();
            this.smartBackupPreservingCheckBox.Checked = settings.AutoBackupSmartPreserving;
            this.backupDirectoryTextBox.Text = settings.AutoBackupPath;

            this.autoExportCheckBox.Checked = settings.AutoExportEnabled;
            this.exportDirectoryTextBox.Text = settings.AutoExportPath;

            // These values fill the autoExportImageSettings field rather than controls. They stay
            // in that object for the rest of the dialog's life.
            this.autoExportImageSettings.BackgroundColor1 = settings.AutoExportBackgroundColor1;
            this.autoExportImageSettings.BackgroundColor2 = settings.AutoExportBackgroundColor2;
            this.autoExportImageSettings.BatchWidth = settings.AutoExportWidth;
            this.autoExportImageSettings.BatchHeight = settings.AutoExportHeight;
            this.autoExportImageSettings.CreateSubdirectoriesForModels = settings.AutoExportCreateSubdirectoriesForModels;
            this.autoExportImageSettings.CustomNamePattern = settings.AutoExportCustomNamePattern;
            this.autoExportImageSettings.ExportHiddenLayers = settings.AutoExportHiddenLayer;
            this.autoExportImageSettings.ExportOnlyActiveLayer = settings.AutoExportOnlyActiveLayer;
            this.autoExportImageSettings.FormatType = settings.AutoExportImageFormat;
            this.autoExportImageSettings.NameStyle = settings.AutoExportNameStyle;
            this.autoExportImageSettings.SizeType = settings.AutoExportSizeType;
            this.autoExportImageSettings.TransparentBackground = settings.AutoExportTransparentBackground;
            this.autoExportImageSettings.UseCustomNames = settings.AutoExportUseCustomName;

            // Image and XMI export are separate flags, and each has its own subfolder text.
            this.exportImagesCheckBox.Checked = settings.AutoExportImages;
            this.exportXmiCheckBox.Checked = settings.AutoExportXmi;
            this.imagesSubFolderTextBox.Text = settings.AutoExportImageFolder;
            this.xmiSubFolderTextBox.Text = settings.AutoExportXmiFolder;

            this.useSystemEmailClientCheckBox.Checked = settings.UseSystemEmailClient;
            this.emailServerHostTextBox.Text = settings.EmailServerHost;
            this.emailServerPortNumericUpDown.Value = settings.EmailServerPort;
            this.emailServerUserNameTextBox.Text = settings.EmailServerUserName;
            // The stored e-mail password is passed through CryptoUtils.TryDecryptString, and its
            // result is what the text box shows.
            this.emailServerPasswordTextBox.Text = CryptoUtils.TryDecryptString(settings.EmailServerPassword);
            this.emailServerUseSslCheckBox.Checked = settings.EmailServerUseSsl;
            this.emailSignatureTextBox.Text = settings.EmailSignature;

            // The two radio buttons are set from the same flag and its negation, so exactly one of
            // them is always checked.
            this.systemDpiRadioButton.Checked = settings.SystemDpi;
            this.customDpiRadioButton.Checked = !settings.SystemDpi;
            // The custom DPI is shown as text even when system DPI is selected, so switching to
            // custom shows the last stored value.
            this.customDpiComboBox.Text = settings.CustomDpi.ToString();

            // Each of the three renaming kinds checks one radio button. An unlisted kind leaves
            // all three unchecked.
            this.singleClickRenamingRadioButton.Checked = settings.Renaming == RenamingKind.SingleClick;
            this.doubleClickRenamingRadioButton.Checked = settings.Renaming == RenamingKind.DoubleClick;
            this.secondClickRenamingRadioButton.Checked = settings.Renaming == RenamingKind.SecondClick;
            this.serverAddressTextBox.Text = settings.ServerAddress;
            this.serverUserNameTextBox.Text = settings.ServerLogin;
            this.serverPasswordTextBox.Text = settings.ServerPassword;
            // Selecting the whole password text means the user's first keystroke in the box
            // replaces it.
            this.serverPasswordTextBox.SelectAll();
            // Chunk size and timeout go into up-down controls, so the stored values must lie
            // within those controls' ranges.
            this.dataChunkSizeNumericUpDown.Value = settings.ServerDataChunkSize;
            this.connectionTimeoutNumericUpDown.Value = settings.ServerConnectionTimeout;
            // The four client data modes each check one radio button. An unlisted mode leaves the
            // whole group unchecked.
            onlyLocalRadioButton.Checked = settings.ClientMode == CommonDataMode.ForceLocal;
            bothPreferLocalRadioButton.Checked = settings.ClientMode == CommonDataMode.ClientDataPreferred;
            bothPreferServerRadioButton.Checked = settings.ClientMode == CommonDataMode.ServerDataPreferred;
            onlyServerRadioButton.Checked = settings.ClientMode == CommonDataMode.ForceServer;
            this.dnsIdentityNameTextBox.Text = settings.ServerDnsIdentityName;
            this.spnIdentityNameTextBox.Text = settings.ServerSpnIdentityName;
            this.upnIdentityNameTextBox.Text = settings.ServerUpnIdentityName;

            this.sharepointDomainTextBox.Text = settings.SharepointDomain;
            this.sharepointUserTextBox.Text = settings.SharepointUser;
            this.sharepointPasswordTextBox.Text = CryptoUtils.TryDecryptString(settings.SharepointPassword);
            // The confirmation box is filled with the already decrypted password, so the two boxes
            // match when the dialog opens.
            this.sharepointPasswordConfirmationTextBox.Text = this.sharepointPasswordTextBox.Text;

            //Fonts tab
            this.documentationFontSettingControl.SelectedFont = settings.DocumentationFont;
            // Glossary and source code fonts are handed to their font setting controls just as the
            // documentation font is.
            this.glossaryFontSettingControl.SelectedFont = settings.GlossaryFont;
            this.sourceCodeFontSettingControl.SelectedFont = settings.SourceCodeFont;
        }

        /// <summary>
        /// Gets the visibility type for a name.
        /// </summary>
        /// <param name="visibility">The visibility name.</param>
        /// <returns>Returns the visibility.</returns>
        private VisibilityType GetVisibility(string visibility)
        {
            // Matches on exact, case-sensitive string equality and returns the first entry with
            // that name. When no entry matches, or the name is null and no entry has a null name,
            // it returns null.
            return this.visibilities.FirstOrDefault(x => x.Name == visibility);
        }


        /// <summary>
        /// Handles click event of Ok Button
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The click handler does nothing but call SaveSettings, so any extra work on OK
            // belongs there.
            this.SaveSettings();
        }
        #endregion Methods

    }
}
