/*
 * Builds the field groups of several pages of the options dialog, and handles its menu buttons,
 * setting filter, closing and start page. Each Initialize...Fields method returns a new list of
 * groups made with NewGroup, which gives every group fieldsControl as its owner; the small helpers
 * make fields whose setting key is used for both of its first two arguments. Fields added to a
 * check box field are nested under it, as with the auto-size options under their check box. The
 * filter handler adds a page of found settings over all groups while text is present, and returns
 * to the page that was open when the text is cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FieldList;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using MenuItem = GarreTix.Controls.VerticalMenu.MenuItem;

namespace ElleRen.Dialogs.Settings
{
    /// <summary>
    /// The pages of the options dialog after the user profile (diagram editor, format, project
    /// tree, e-mail, update, server, external services), each a list of field groups over the
    /// setting keys that InitializeSettings registers, in the order it registers them; and the
    /// dialog's buttons, filter and start page.
    /// </summary>
    public partial class NewOptionsForm
    {
        /// <summary>
        /// The group is added to the list and returned, so the caller can chain AddFields onto it.
        /// </summary>
        private FieldGroup NewGroup(List<FieldGroup> groups, string caption)
        {
            var group = new FieldGroup { Owner = fieldsControl, Caption = caption };
            groups.Add(group);
            return group;
        }

        /// <summary>
        /// A group named by name with one radio button for each key, so only one key of the group
        /// can be chosen.
        /// </summary>
        private static FieldGroup Choice(string name, params string[] keys) =>
            (FieldGroup)new FieldGroup(name, name).AddFields(keys.Select(k => (Field)new RadioButtonField(k, k)));

        private static CheckBoxField Check(string key) => new CheckBoxField(key, key);

        /// <summary>
        /// One item for each value of the enumeration, its text and label from ToString and the
        /// value itself as data; for GridType that is an item for each grid type.
        /// </summary>
        private static EnumerationChoiceField EnumChoice<T>(string key) where T : struct, Enum =>
            new EnumerationChoiceField(key, key, new Enumeration(Enum.GetValues(typeof(T)).Cast<T>().Select(v => new EnumerationItem(v.ToString(), v.ToString(), v))));

        /// <summary>
        /// A button that opens a color dialog set to the current color and takes the dialog's Color
        /// as the new value.
        /// </summary>
        private static Field ColorChoice(string key) =>
            new DialogButtonField<ColorDialog, Color>(key, key, c => new ColorDialog { Color = c }, d => d.Color);

        /// <summary>
        /// A null font falls back to the system's default font when the dialog opens.
        /// </summary>
        private static Field FontChoice(string key) =>
            new DialogButtonField<FontDialog, Font>(key, key, f => new FontDialog { Font = f ?? SystemFonts.DefaultFont }, d => d.Font);

        /// <summary>
        /// The diagram editor page: editing, rendering, containers, grid, background, indicators,
        /// clipboard and mouse wheel groups, in that order.
        /// </summary>
        private List<FieldGroup> InitializeDiagramEditorFields()
        {
            var groups = new List<FieldGroup>();
            // Renaming is a choice of one among a single click, a second click and a double click.
            NewGroup(groups, "EditingGroup").AddFields(
                Check(ShowContextBarSetting),
                Check(AutoScrollingSetting),
                Check(SmoothScrollingSetting),
                Check(NaturalLineBreaksSetting),
                Check(AutoSizeElementsAfterEditingSetting).AddFields(
                    new RadioButtonField(AutoSizeAlwaysSetting, AutoSizeAlwaysSetting),
                    new RadioButtonField(AutoSizeOnlyIfBiggerSetting, AutoSizeOnlyIfBiggerSetting),
                    Check(PreserveWidthIfPossibleSetting)),
                Check(ElementWholeAreaMovingSetting).AddFields(
                    new NumericField(ElementWholeAreaMovingThresholdSetting, ElementWholeAreaMovingThresholdSetting, "px")),
                Check(HighlightReferencesSetting),
                Check(PutStrokesToSeparateLayerSetting),
                Check(ShowObjectMarqueeForInvisibleObjectsSetting),
                Check(SuppressDiagramEditorAssistanceSetting),
                EnumChoice<FieldEditingEnterAction>(ActionOnEnterPressSetting),
                Choice("Renaming", SingleClickSetting, SecondClickSetting, DoubleClickSetting));
            NewGroup(groups, "RenderingGroup").AddFields(
                EnumChoice<RelationshipRenderingOrder>(RelationshipRenderingOrderSetting),
                Check(DrawHopOnRelationshipIntersectionSetting),
                Check(AdaptiveRenderingQualitySetting),
                Check(RenderingAntiAliasingSetting),
                Choice("RenderingQuality", RenderingQualityDraftSetting, RenderingQualityNormalSetting, RenderingQualityBestSetting),
                new NumericField(TextContrastSetting, TextContrastSetting),
                Choice("TextAntiAliasing", TextAntiAliasingDefaultSetting, TextAntiAliasingNoneSetting, TextAntiAliasingEnabledSetting, TextAntiAliasingClearTypeSetting));
            NewGroup(groups, "ContainersGroup").AddFields(
                Choice("AddingToContainer", PartiallyOverlappedElementsSetting, FullyOverlappedElementsSetting, WhenCursorOverContainerSetting),
                Check(AskForContainerInflationSetting).AddFields(Check(ContainerAutoInflateSetting)),
                Check(PreferSelectionOverMoveInsideContainersSetting),
                Check(PinContainerHeadersSetting));
            // The snapping distance and the snap targets are nested under the auto snap check box;
            // the grid spacings pass 1 after their px unit.
            NewGroup(groups, "GridGroup").AddFields(
                Check(ShowGridSetting),
                Check(SnapToGridSetting),
                EnumChoice<GridType>(GridTypeSetting),
                new NumericField(GridHorizontalSpacingSetting, GridHorizontalSpacingSetting, "px", 1m),
                new NumericField(GridVerticalSpacingSetting, GridVerticalSpacingSetting, "px", 1m),
                Check(AutoSnapLinesSetting).AddFields(
                    new NumericField(SnappingDistanceSetting, SnappingDistanceSetting, "px"),
                    Check(SnapToBordersSetting),
                    Check(SnapToCentersSetting),
                    Check(SnapToPreferredDistanceSetting),
                    Check(SnapToPreferredSizesSetting),
                    Check(SnapToBorderPointsSetting)));
            NewGroup(groups, "BackgroundGroup").AddFields(
                ColorChoice(DiagramEditorBackgroundColor1Setting),
                ColorChoice(DiagramEditorBackgroundColor2Setting));
            NewGroup(groups, "IndicatorsGroup").AddFields(
                Check(AssociatedDiagramsIndicatorSetting),
                Check(MultipleUsageOfElementIndicatorSetting),
                Check(CreatorsAndParticipantsIndicatorSetting),
                Check(DocumentationIndicatorSetting));
            // The exported image size passes 10 and 1000 after its % unit, as the field's limits.
            NewGroup(groups, "ClipboardGroup").AddFields(
                Check(ShowPasteDialogSetting),
                Choice("PasteDialogChoice", PasteAsIndependentCopySetting, PasteAsInstanceOfExistingElementSetting),
                new NumericField(ExportedImageSizeSetting, ExportedImageSizeSetting, "%", 10m, 1000m));
            // The three mouse wheel settings share the WheelAction values: without a key, with
            // Ctrl and with Shift.
            NewGroup(groups, "MouseWheelGroup").AddFields(
                EnumChoice<WheelAction>(DefaultMouseWheelSetting),
                EnumChoice<WheelAction>(MouseWheelWithCtrlSetting),
                EnumChoice<WheelAction>(MouseWheelWithShiftSetting));
            return groups;
        }

        /// <summary>
        /// The format page: defaults for new elements and the default fonts.
        /// </summary>
        private List<FieldGroup> InitializeFormatFields()
        {
            var groups = new List<FieldGroup>();
            // Default visibilities are free text fields, not choices.
            NewGroup(groups, "NewElementsGroup").AddFields(
                EnumChoice<ElementProjectVisibility>(DefaultRepositoryLevelSetting),
                EnumChoice<LineStyle>(DefaultLineStyleSetting),
                EnumChoice<AutoPathType>(ConnectorsAutoPath),
                new TextField(DefaultElementVisibilitySetting, DefaultElementVisibilitySetting),
                new TextField(DefaultAttributeVisibilitySetting, DefaultAttributeVisibilitySetting),
                new TextField(DefaultOperationVisibilitySetting, DefaultOperationVisibilitySetting),
                new TextField(DefaultRoleVisibilitySetting, DefaultRoleVisibilitySetting),
                Check(FormatVirtualAsItalicSetting),
                Check(DefaultShowNullabilitySetting));
            NewGroup(groups, "FontsGroup").AddFields(
                FontChoice(DocumentationDefaultFontSetting),
                FontChoice(GlossaryDefaultFontSetting),
                FontChoice(SourceCodeDefaultFontSetting));
            return groups;
        }

        /// <summary>
        /// The project tree page: a single group of density, initial state and navigation choices.
        /// </summary>
        private List<FieldGroup> InitializeProjectTreeFields()
        {
            var groups = new List<FieldGroup>();
            NewGroup(groups, "ProjectTree").AddFields(
                Check(ExtendedToolbarInProjectSidebarSetting),
                Choice("TreeDensity", CompactTreeDensitySetting, NormalTreeDensitySetting, SpaciousTreeDensitySetting),
                Choice("InitialTreeState", FullyExpandedSetting, ExpandedProjectSetting, ExpandedFoldersSetting, CollapsedSetting, RestoreSavedStateSetting),
                Choice("NavigationToItem", ProjectTreeSingleClickSetting, ProjectTreeDoubleClickSetting),
                Check(SkipConnectorsInNavigationSetting));
            return groups;
        }

        private List<FieldGroup> InitializeEmailFields()
        {
            var groups = new List<FieldGroup>();
            // The e-mail server's port is limited to 0 through 65535, the range of TCP ports, and
            // its password is a password field.
            NewGroup(groups, "EmailTab").AddFields(
                Check(UseSystemEmailClientSetting),
                new TextField(EmailServerHostSetting, EmailServerHostSetting),
                new NumericField(EmailServerPortSetting, EmailServerPortSetting, null, 0m, 65535m),
                new TextField(EmailServerUserNameSetting, EmailServerUserNameSetting),
                new PasswordField(EmailServerPasswordSetting, EmailServerPasswordSetting),
                Check(EmailServerUseSslSetting),
                new TextAreaField(EmailSignatureSetting, EmailSignatureSetting));
            return groups;
        }

        /// <summary>
        /// The update page: the kind of update, and the proxy with its host and port.
        /// </summary>
        private List<FieldGroup> InitializeUpdateFields()
        {
            var groups = new List<FieldGroup>();
            NewGroup(groups, "UpdateTab").AddField(Choice("UpdateType", TurnOffUpdateSetting, NotifyNewVersionSetting, FastAutoUpdateSetting));
            NewGroup(groups, "Proxy").AddFields(
                Choice("ProxyType", NoProxySetting, DefaultProxySetting, CustomProxySetting),
                new TextField(HostSetting, HostSetting),
                new NumericField(PortSetting, PortSetting, null, 0m, 65535m));
            return groups;
        }

        /// <summary>
        /// The server page: where the client works, and the server's connection, identity names and
        /// login.
        /// </summary>
        private List<FieldGroup> InitializeServerFields()
        {
            var groups = new List<FieldGroup>();
            NewGroup(groups, "ClientMode").AddField(Choice("ClientMode", OnlyLocalSetting, BothPreferLocalSetting, BothPreferServerSetting, OnlyServerSetting));
            NewGroup(groups, "Server").AddFields(
                new TextField(ServerAddressSetting, ServerAddressSetting),
                new NumericField(ConnectionTimeoutSetting, ConnectionTimeoutSetting, "s"),
                new NumericField(DataChunkSizeSetting, DataChunkSizeSetting, null, 1m, 1000000000m),
                new TextField(DnsIdentityNameSetting, DnsIdentityNameSetting),
                new TextField(UpnIdentityNameSetting, UpnIdentityNameSetting),
                new TextField(SpnIdentityNameSetting, SpnIdentityNameSetting),
                new TextField(ServerUserNameSetting, ServerUserNameSetting),
                new PasswordField(ServerPasswordSetting, ServerPasswordSetting),
                Check(ServerAlwaysPromptAtStartUpSetting));
            return groups;
        }

        /// <summary>
        /// The external services page; some of its keys are written as string literals rather than
        /// setting names.
        /// </summary>
        private List<FieldGroup> InitializeExternalApisFields()
        {
            var groups = new List<FieldGroup>();
            NewGroup(groups, "OpenAI").AddFields(
                new PasswordField(OpenAIApiKeySetting, OpenAIApiKeySetting),
                new NumericField(OpenAIApiTimeoutSetting, OpenAIApiTimeoutSetting, "s"),
                new TextField(OpenAIApiModelSetting, OpenAIApiModelSetting));
            NewGroup(groups, "Google").AddFields(
                new PasswordField(GoogleApiKeySetting, GoogleApiKeySetting),
                new NumericField(GoogleApiTimeoutSetting, GoogleApiTimeoutSetting, "s"),
                new TextField(GoogleApiModelSetting, GoogleApiModelSetting));
            // the settings SaveToSharepointAction asks for when it opens this page
            NewGroup(groups, "Sharepoint").AddFields(
                new TextField("SharepointDomain", "SharepointDomain"),
                new TextField("SharepointUser", "SharepointUser"),
                new PasswordField("SharepointPassword", "SharepointPassword"));
            // The primary and secondary providers get the same four fields, their keys made by
            // appending a suffix, as in SmartDesignerPrimaryProvider.
            foreach (string provider in new[] { "SmartDesignerPrimary", "SmartDesignerSecondary" })
            {
                NewGroup(groups, provider).AddFields(
                    new TextField(provider + "Provider", provider + "Provider"),
                    new TextField(provider + "Model", provider + "Model"),
                    new PasswordField(provider + "Key", provider + "Key"),
                    new TextField(provider + "Endpoint", provider + "Endpoint"));
            }
            NewGroup(groups, "SmartDesigner").AddFields(
                new NumericField("SmartDesignerTimeout", "SmartDesignerTimeout", "s"),
                new NumericField("SmartDesignerContextLimit", "SmartDesignerContextLimit"),
                new NumericField("SmartDesignerMaxContextRounds", "SmartDesignerMaxContextRounds"));
            return groups;
        }

        /// <summary>The pages that are a control of their own are hidden before another page shows.</summary>
        private void HideSettingControls()
        {
            // These four pages are controls of their own and not field lists, so each is hidden on
            // its own.
            defaultFoldersControl.Visible = false;
            ribbonEditorControl.Visible = false;
            menuEditorControl.Visible = false;
            toolStripEditorControl.Visible = false;
        }

        /// <summary>Opens the page that the action asks for; None keeps the first page.</summary>
        public void Navigate(OptionGroupKind kind)
        {
            // Only ServerSettings opens a page; every other kind leaves the dialog where it is.
            if (kind == OptionGroupKind.ServerSettings)
                OpenServerSettingsTab();
        }

        public void OpenExternalApisSettingsTab()
        {
            // The tab becomes the start page as well as being opened.
            this.startUpTab = SettingsTab.ExternalApis;
            OpenSettingsTab(this.externalApisTab);
        }

        private void MoreButton_Click(object sender, EventArgs e)
        {
            // The menu opens under the button, at its left edge and its full height.
            moreContextMenu.ShowMenu(moreButton, new Point(0, moreButton.Height), true, GarreTix.Controls.BetterToolbars.Menu.MenuDirection.Bottom);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The settings are saved when OK is pressed.
            SaveSettings();
        }

        /// <summary>
        /// A filter text lists the matching settings of all pages under a page of its own; clearing
        /// it goes back to the page that was open.
        /// </summary>
        private void SettingFilterTextBox_TextChanged(object sender, EventArgs e)
        {
            string filter = settingFilterTextBox.Text;
            // The found settings page is made on the first character only; later characters just
            // change the filter.
            if (filter.Length > 0 && foundSettingsTab == null)
            {
                lastOpenSettingsTab = settingGroupsMenu.SelectedItem;
                // The page holds the groups of all pages, flattened; without a localizer its
                // caption is its key.
                foundSettingsTab = settingGroupsMenu.Add("FoundSettings", localizer?.Get("FoundSettings") ?? "FoundSettings", null, allGroups.SelectMany(g => g).ToList());
                settingGroupsMenu.SelectedItem = foundSettingsTab;
            }
            else if (filter.Length == 0 && foundSettingsTab != null)
            {
                settingGroupsMenu.MenuItems.Remove(foundSettingsTab);
                foundSettingsTab = null;
                // When the page that was open is unknown, the first page is shown.
                settingGroupsMenu.SelectedItem = lastOpenSettingsTab ?? settingGroupsMenu.MenuItems.FirstOrDefault();
                // The menu is redrawn once the found settings entry is gone.
                settingGroupsMenu.Invalidate();
            }
            // The filter is set on every change, so clearing the text also clears it in the
            // fields.
            fieldsControl.Filter = filter;
        }

        /// <summary>Fields that were changed but not confirmed are thrown away with the dialog.</summary>
        private void NewOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The more menu may still be open when the dialog closes, so it is closed with it.
            moreContextMenu?.Close();
        }

        /// <summary>Puts the settings back to their defaults, after the user agrees, and shows them.</summary>
        private void ResetToDefaultsMenuItem_Click(object sender, EventArgs e)
        {
            // Without a localizer the question's key is shown as its text; anything but Yes leaves
            // the settings as they are.
            if (MessageBox.Show(this, localizer?.Get("ResetToDefaultsQuestion") ?? "ResetToDefaultsQuestion", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Resets every user setting to its default, then reloads the fields so they show the
            // new values.
            ElleRen.Properties.Settings.Default.Reset();
            LoadSettings();
        }

        private void ImportProfileMenuItem_Click(object sender, EventArgs e)
        {
            // The import form is owned by this dialog and is disposed when it closes.
            using var form = new ImportProfileForm { Owner = this };
            form.ShowDialog(this);
        }

        private void ExportProfileMenuItem_Click(object sender, EventArgs e)
        {
            // The profile is written to the chosen file only after OK.
            using var dialog = new SaveFileDialog { Filter = "Profile (*.zip)|*.zip", DefaultExt = "zip" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
                new ProfileExporter().ExportAll(dialog.FileName);
        }
    }
}
