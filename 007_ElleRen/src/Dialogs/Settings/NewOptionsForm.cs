/*
 * Dialog form for the application's options: the string constants name individual settings, and
 * the fields hold the per-page field groups, menu tabs and editor controls that show them. The
 * constructor builds the designer controls and hands the main form to the ribbon, menu and
 * tool-strip editors. Before loading, ApplyLocalization stores the localizer that OnLoad later
 * passes to the "more" context menu and to the field list. OnLoad then builds the menu, fills
 * fields and settings, loads values, and selects the start-up tab, using GetTab to turn a
 * SettingsTab value into a menu item.
 */
using System.ComponentModel;
using System.IO.Compression;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.FieldList;
using GarreTix.Controls.ImmediateSplitContainerControl;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Utils;
using GarreTix.Controls.VerticalMenu;
using GarreTix.Localization;
using ElleRen.Dialogs.Settings.Folders;
using ElleRen.Dialogs.Settings.UserActions;
using EvnoRio.Gui;
using ElleRen.Resources.Properties;
using FieldGroup = GarreTix.Controls.FieldList.FieldGroup;
using MenuItem = GarreTix.Controls.VerticalMenu.MenuItem;

namespace ElleRen.Dialogs.Settings;

using Resources = ElleRen.Resources.Properties.Resources;

public partial class NewOptionsForm : DialogForm
{
	/// <summary>
	/// Each constant is a fixed string key. Code that compares or looks up these keys sees the
	/// string value, not the identifier, and several values differ from their identifiers (for
	/// example, TextContrastSetting holds "FontContrast" and LanguageSetting holds
	/// "LanguageSetting").
	/// </summary>
	private const string IsDarkModeSetting = "DarkMode";
	private const string OutlineIconsSetting = "OutlineIcons";
	private const string ClassicIconsSetting = "ClassicIcons";
	private const string RibbonSetting = "Ribbon";
	private const string LargeSmartRibbonSetting = "LargeSmartRibbon";
	private const string CompactedSmartRibbonSetting = "CompactedSmartRibbon";
	private const string ClassicMenuSetting = "ClassicMenu";
	private const string ShowStartPageSetting = "ShowStartPage";
	private const string ShowProjectOverviewOnLoadedSetting = "ShowProjectOverviewOnLoaded";
	private const string RestoreOpenWindowsOnLoadedSetting = "RestoreOpenWindowsOnLoaded";
	private const string ShowFullProjectPathInWindowTitleSetting = "ShowFullProjectPathInWindowTitle";
	private const string DisableBackgroundHealthAnalysisSetting = "DisableBackgroundHealthAnalysis";
	private const string ModelHealthIssueDisplayLimitSetting = "ModelHealthIssueDisplayLimit";
	private const string ShowNavigationBarSetting = "ShowNavigationBar";
	private const string ShowTabThumbnailsSetting = "ShowTabThumbnails";
	private const string ShowSidebarSwitchSetting = "ShowSidebarSwitch";
	private const string StandardBarSetting = "StandardBar";
	private const string LayoutBarSetting = "LayoutBar";
	private const string StatusBarSetting = "StatusBar";
	private const string ToolboxSetting = "Toolbox";
	private const string AutoHideToolboxSetting = "AutoHideToolbox";
	private const string AutoHideScrollbarSetting = "AutoHideScrollbar";
	private const string PropertiesDialogTabsOnLeftSetting = "PropertiesDialogTabsOnLeft";
	private const string PropertiesDialogTabsOnTopSetting = "PropertiesDialogTabsOnTop";
	private const string LanguageSetting = "LanguageSetting";
	private const string DontUseCtrlAltShortcutKeysSetting = "DontUseCtrlAltShortcutKeys";

	/// <summary>
	/// Keys for tab behaviour: naming, count, navigation arrows, width limits, cycling order and
	/// drag expansion.
	/// </summary>
	private const string PreferFullNamesOnTabsSetting = "PreferFullNamesOnTabs";
	private const string PreferMoreTabsSetting = "PreferMoreTabs";
	private const string ShowNavigationArrowsSetting = "ShowNavigationArrows";
	private const string MinimumWidthSetting = "MinimumWidth";
	private const string MaximumWidthSetting = "MaximumWidth";
	private const string CycleInLastOpenOrderSetting = "CycleInLastOpenOrder";
	private const string CycleInTabOrderSetting = "CycleInTabOrder";
	private const string ExpandTabBarOnDragSetting = "ExpandTabBarOnDrag";

	private const string InterfaceZoomSetting = "InterfaceZoom";

	private const string DefaultStyleSetSetting = "DefaultStyleSet";
	private const string DefaultTypeSetSetting = "DefaultTypeSet";

	private const string EmbedImagesSetting = "EmbedImages";
	private const string CopyImagesToProjectDirectorySetting = "CopyImagesToProjectDirectory";
	private const string RelativeLinkToImagesSetting = "RelativeLinkToImages";
	private const string EmbedCustomDiagramsSetting = "EmbedCustomDiagrams";

	/// <summary>
	/// Unlike most keys in this class, this value keeps the "Setting" suffix, as
	/// AutoBackupOnOpenSetting and AutoBackupOnCloseSetting also do. A lookup must use the exact
	/// string.
	/// </summary>
	private const string AutoSaveOnCloseSetting = "AutoSaveOnCloseSetting";
	private const string SaveToSeparateUserFileSetting = "SaveToSeparateUserFile";
	private const string SaveToProjectSetting = "SaveToProject";
	private const string DoNotSaveSetting = "DoNotSave";

	/// <summary>
	/// Backup keys: on/off, interval, how many backups are kept, smart preserving, target path, and
	/// backup on open and on close.
	/// </summary>
	private const string AutoBackupSetting = "AutoBackup";
	private const string BackupIntervalSetting = "BackupInterval";
	private const string LastPreservedBackupsNumberSetting = "LastPreservedBackupsNumber";
	private const string SmartBackupPreservingSetting = "SmartBackupPreserving";
	private const string BackupPathSetting = "BackupPath";
	private const string AutoBackupOnOpenSetting = "AutoBackupOnOpenSetting";
	private const string AutoBackupOnCloseSetting = "AutoBackupOnCloseSetting";

	private const string AutoExportSetting = "AutoExport";
	private const string ExportImagesSetting = "ExportImages";
	private const string ExportImagesOptionsSetting = "ExportImagesOptions";
	private const string ImageSubFolderSetting = "ImageSubFolder";
	private const string ExportXmiSetting = "ExportXmi";
	private const string XmiSubFolderSetting = "XmiSubFolder";
	private const string ExportPathSetting = "ExportPath";

	private const string AutoSaveConnectionStringsSetting = "AutoSaveConnectionStrings";

	private const string FirstNameSetting = "FirstName";
	private const string LastNameSetting = "LastName";
	private const string InitialsSetting = "Initials";
	private const string EmailSetting = "Email";

	private const string ShowContextBarSetting = "ShowContextBar";
	private const string AutoScrollingSetting = "AutoScrolling";
	private const string SmoothScrollingSetting = "SmoothScrolling";
	private const string NaturalLineBreaksSetting = "NaturalLineBreaks";
	private const string AutoSizeElementsAfterEditingSetting = "AutoSizeElementsAfterEditing";
	private const string RelationshipRenderingOrderSetting = "RelationshipRenderingOrder";
	private const string DrawHopOnRelationshipIntersectionSetting = "DrawHopOnRelationshipIntersection";
	private const string ElementWholeAreaMovingSetting = "ElementWholeAreaMoving";
	private const string HighlightReferencesSetting = "HighlightReferences";
	private const string PutStrokesToSeparateLayerSetting = "PutStrokesToSeparateLayer";
	private const string ShowObjectMarqueeForInvisibleObjectsSetting = "ShowObjectMarqueeForInvisibleObjects";
	private const string PartiallyOverlappedElementsSetting = "PartiallyOverlappedElements";
	private const string FullyOverlappedElementsSetting = "FullyOverlappedElements";
	private const string WhenCursorOverContainerSetting = "WhenCursorOverContainer";
	private const string AskForContainerInflationSetting = "AskForContainerInflation";
	private const string ContainerAutoInflateSetting = "ContainerAutoInflate";
	private const string PreferSelectionOverMoveInsideContainersSetting = "PreferSelectionOverMoveInsideContainers";
	private const string PinContainerHeadersSetting = "PinContainerHeaders";
	private const string SingleClickSetting = "SingleClick";
	private const string SecondClickSetting = "SecondClick";
	private const string DoubleClickSetting = "DoubleClick";
	private const string ActionOnEnterPressSetting = "ActionOnEnterPress";
	private const string SkipConnectorsInNavigationSetting = "SkipConnectorsInNavigation";

	private const string RenderingAntiAliasingSetting = "RenderingAntiAliasing";
	private const string AdaptiveRenderingQualitySetting = "AdaptiveRenderingQuality";
	private const string RenderingQualityDraftSetting = "RenderingQualityDraft";
	private const string RenderingQualityNormalSetting = "RenderingQualityNormal";
	private const string RenderingQualityBestSetting = "RenderingQualityBest";

	/// <summary>
	/// The identifier says "Text" but the stored key is "FontContrast".
	/// </summary>
	private const string TextContrastSetting = "FontContrast";
	private const string TextAntiAliasingDefaultSetting = "TextAntiAliasingDefault";
	private const string TextAntiAliasingNoneSetting = "TextAntiAliasingNone";
	private const string TextAntiAliasingEnabledSetting = "TextAntiAliasingEnabled";
	private const string TextAntiAliasingClearTypeSetting = "TextAntiAliasingClearType";

	private const string SuppressDiagramEditorAssistanceSetting = "SuppressDiagramEditorAssistance";
	private const string ShowGridSetting = "ShowGrid";
	private const string SnapToGridSetting = "SnapToGrid";
	private const string GridTypeSetting = "GridType";
	private const string GridHorizontalSpacingSetting = "GridHorizontalSpacing";
	private const string GridVerticalSpacingSetting = "GridVerticalSpacing";
	private const string AutoSnapLinesSetting = "AutoSnapLines";
	private const string SnappingDistanceSetting = "SnappingDistance";
	private const string SnapToBordersSetting = "SnapToBorders";
	private const string SnapToCentersSetting = "SnapToCenters";
	private const string SnapToPreferredDistanceSetting = "SnapToPreferredDistance";
	private const string SnapToPreferredSizesSetting = "SnapToPreferredSizes";
	private const string SnapToBorderPointsSetting = "SnapToBorderPoints";

	private const string DiagramEditorBackgroundColor1Setting = "DiagramEditorBackgroundColor1";
	private const string DiagramEditorBackgroundColor2Setting = "DiagramEditorBackgroundColor2";

	private const string DefaultRepositoryLevelSetting = "DefaultRepositoryLevel";
	private const string DefaultLineStyleSetting = "DefaultLineStyle";
	/// <summary>
	/// This identifier has no "Setting" suffix, unlike its neighbours. Its value is still a key
	/// string like the others.
	/// </summary>
	private const string ConnectorsAutoPath = "ConnectorsAutoPath";
	private const string DefaultElementVisibilitySetting = "DefaultElementVisibility";
	private const string DefaultAttributeVisibilitySetting = "DefaultAttributeVisibility";
	private const string DefaultOperationVisibilitySetting = "DefaultOperationVisibility";
	private const string DefaultRoleVisibilitySetting = "DefaultRoleVisibility";
	private const string FormatVirtualAsItalicSetting = "FormatVirtualAsItalic";
	private const string DefaultShowNullabilitySetting = "DefaultShowNullability";

	private const string ShowPasteDialogSetting = "ShowPasteDialog";
	private const string PasteAsIndependentCopySetting = "PasteAsIndependentCopy";
	private const string PasteAsInstanceOfExistingElementSetting = "PasteAsInstanceOfExistingElement";

	private const string ExportedImageSizeSetting = "ExportedImageSize";

	private const string DefaultMouseWheelSetting = "DefaultMouseWheel";
	private const string MouseWheelWithCtrlSetting = "MouseWheelWithCtrl";
	private const string MouseWheelWithShiftSetting = "MouseWheelWithShift";

	private const string AssociatedDiagramsIndicatorSetting = "AssociatedDiagramsIndicator";
	private const string MultipleUsageOfElementIndicatorSetting = "MultipleUsageOfElementIndicator";
	private const string CreatorsAndParticipantsIndicatorSetting = "CreatorsAndParticipantsIndicator";
	private const string DocumentationIndicatorSetting = "DocumentationIndicator";

	private const string DocumentationDefaultFontSetting = "DocumentationDefaultFont";
	private const string GlossaryDefaultFontSetting = "GlossaryDefaultFont";
	private const string SourceCodeDefaultFontSetting = "SourceCodeDefaultFont";

	private const string UseSystemEmailClientSetting = "UseSystemEmailClient";
	private const string EmailServerHostSetting = "EmailServerHost";
	private const string EmailServerPortSetting = "EmailServerPort";
	private const string EmailServerUserNameSetting = "EmailServerUserName";
	private const string EmailServerPasswordSetting = "EmailServerPassword";
	private const string EmailServerUseSslSetting = "EmailServerUseSsl";
	private const string EmailSignatureSetting = "EmailSignature";

	private const string ExtendedToolbarInProjectSidebarSetting = "ExtendedToolbarInProjectSidebar";
	private const string FullyExpandedSetting = "FullyExpanded";
	private const string ExpandedProjectSetting = "ExpandedProject";
	private const string ExpandedFoldersSetting = "ExpandedFolders";
	private const string CollapsedSetting = "Collapsed";
	private const string CompactTreeDensitySetting = "CompactTreeDensity";
	private const string NormalTreeDensitySetting = "NormalTreeDensity";
	private const string SpaciousTreeDensitySetting = "SpaciouTreeDensity";
	private const string RestoreSavedStateSetting = "RestoreSavedState";
	private const string ProjectTreeSingleClickSetting = "ProjectTreeSingleClick";
	private const string ProjectTreeDoubleClickSetting = "ProjectTreeDoubleClick";

	private const string TurnOffUpdateSetting = "TurnOffUpdate";
	private const string NotifyNewVersionSetting = "NotifyNewVersion";
	private const string FastAutoUpdateSetting = "FastAutoUpdate";

	private const string NoProxySetting = "NoProxy";
	private const string DefaultProxySetting = "DefaultProxy";
	private const string CustomProxySetting = "CustomProxy";
	private const string HostSetting = "Host";
	private const string PortSetting = "Port";
	private const string OnlyLocalSetting = "OnlyLocal";
	private const string BothPreferLocalSetting = "BothPreferLocal";
	private const string BothPreferServerSetting = "BothPreferServer";
	private const string OnlyServerSetting = "OnlyServer";
	private const string ServerAddressSetting = "ServerAddress";
	private const string ConnectionTimeoutSetting = "ConnectionTimeout";
	private const string DataChunkSizeSetting = "DataChunkSize";
	private const string DnsIdentityNameSetting = "DnsIdentityName";
	private const string UpnIdentityNameSetting = "UpnIdentityName";
	private const string SpnIdentityNameSetting = "SpnIdentityName";
	private const string ServerUserNameSetting = "ServerUserName";
	private const string ServerPasswordSetting = "ServerPassword";
	private const string ServerAlwaysPromptAtStartUpSetting = "ServerAlwaysPromptAtStartUp";

	private const string OpenAIApiKeySetting = "OpenAIApiKey";
	private const string OpenAIApiTimeoutSetting = "OpenAIApiTimeout";
	private const string OpenAIApiModelSetting = "OpenAIApiModel";
	private const string GoogleApiKeySetting = "GoogleApiKey";
	private const string GoogleApiModelSetting = "GoogleApiModel";
	private const string GoogleApiTimeoutSetting = "GoogleApiTimeout";

	private const string AutoSizeAlwaysSetting = "AutoSizeAlways";
	private const string AutoSizeOnlyIfBiggerSetting = "AutoSizeOnlyIfBigger";
	private const string PreserveWidthIfPossibleSetting = "PreserveWidthIfPossible";

	private const string ElementWholeAreaMovingThresholdSetting = "ElementWholeAreaMovingThreshold";

	private const string IncludeParsedCodeSetting = "IncludeParsedCode";
	private const string ShowFavoriteToolsInToolboxSetting = "ShowFavoriteToolsInToolbox";

	/// <summary>
	/// Starts empty through the collection expression. It is not readonly, so the whole dictionary
	/// may be replaced, not just filled.
	/// </summary>
	private Dictionary<string, SettingProcessor> settingProcessors = [];
	/// <summary>
	/// The readonly modifier fixes only the reference; the outer list can still be filled. Its
	/// element type is List&lt;FieldGroup&gt;, the same as each per-page field list below.
	/// </summary>
	private readonly List<List<FieldGroup>> allGroups = [];

	/// <summary>
	/// Assigned only in the constructor. OnLoad reads the ribbon renderer from it, so it must not
	/// be null when the form loads.
	/// </summary>
	private MainForm mainForm;
	/// <summary>
	/// Stays null until ApplyLocalization runs. OnLoad and InitializeContextMenu both pass this
	/// field on, so a null here reaches the field list and the context menu.
	/// </summary>
	private SpecializedLocalizer localizer;
	private List<FieldGroup> generalFields;
	private List<FieldGroup> saveFields;
	private List<FieldGroup> userProfileFields;
	private List<FieldGroup> diagramEditorFields;
	private List<FieldGroup> formatFields;
	private List<FieldGroup> projectTreeFields;
	private List<FieldGroup> emailFields;
	private List<FieldGroup> updateFields;
	private List<FieldGroup> serverFields;
	private List<FieldGroup> externalApisFields;
	/// <summary>
	/// These three tabs are kept in fields so GetTab can return them directly. Until they are
	/// assigned, GetTab returns null for Email, Server and ExternalApis.
	/// </summary>
	private MenuItem emailTab;
	private MenuItem serverTab;
	private MenuItem externalApisTab;
	private MenuItem foundSettingsTab;
	private MenuItem lastOpenSettingsTab;
	/// <summary>
	/// Created in OnLoad through InitializeContextMenu, not in the constructor, because it needs
	/// the localizer.
	/// </summary>
	private BetterContextMenu moreContextMenu;
	private Item resetMenuItem;
	private Item importProfileMenuItem;
	private Item exportProfileMenuItem;
	private Button moreButton;
	private Button cancelButton;
	private Button okButton;
	private FieldListControl fieldsControl;
	private ThemedTextBox settingFilterTextBox;
	private Label findSettingLabel;
	private DefaultFoldersControl defaultFoldersControl;
	private RibbonEditorControl ribbonEditorControl;
	private MenuEditorControl menuEditorControl;
	private ToolStripEditorControl toolStripEditorControl;
	private ImmediateSplitContainer splitContainer;
	private Panel filterPanel;
	private Button clearFilterButton;
	private VerticalMenuControl settingGroupsMenu;

	/// <summary>
	/// OnLoad reads this value only once. It must therefore be set before the form loads; a later
	/// change has no effect on the first selected page. Default selects the first menu item; any
	/// other value goes through GetTab.
	/// </summary>
	private SettingsTab startUpTab = SettingsTab.Default;

	private IContainer components = null;

	/// <summary>
	/// A fixed name rather than the class name, so localization uses the entries for "OptionsForm".
	/// </summary>
	public override string LocalizedFormName => "OptionsForm";

	/// <summary>
	/// Hidden from designer serialization, so the designer never writes a value for it. The private
	/// setter means only this form can change it.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool LanguageChanged { get; private set; }

	/// <summary>
	/// Controls are created first, then scaling and theme are applied, and then the editor controls
	/// receive the main form. Those editor fields are null before InitializeComponent runs, so this
	/// order cannot be swapped.
	/// </summary>
	public NewOptionsForm(MainForm mainForm)
	{
		InitializeComponent();
		InitializeScalingAndTheme();

		// The minimum size is set after scaling and theme setup have run.
		SetMinimumSize(480, 185);

		this.mainForm = mainForm;
		// All three editor controls get the same main form reference that this dialog keeps.
		ribbonEditorControl.MainForm = mainForm;
		toolStripEditorControl.MainForm = mainForm;
		menuEditorControl.MainForm = mainForm;
	}

	/// <summary>
	/// Builds the "more" menu in this order: Reset to defaults, a separator, Import profile, Export
	/// profile. The Localizer is assigned before any item is added. The three command items are
	/// kept in fields so other code can reach them.
	/// </summary>
	private void InitializeContextMenu()
	{
		moreContextMenu = new BetterContextMenu();
		// Uses the shared default renderer from ApplicationDefaults, so this menu matches the
		// application's other toolbars.
		moreContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
		moreContextMenu.Localizer = localizer;
		resetMenuItem = moreContextMenu.AddItem("ResetToDefaults", ResetToDefaultsMenuItem_Click);
		moreContextMenu.AddItem(new SeparatorItem());
		importProfileMenuItem = moreContextMenu.AddItem("ImportProfile", ImportProfileMenuItem_Click);
		exportProfileMenuItem = moreContextMenu.AddItem("ExportProfile", ExportProfileMenuItem_Click);
	}

	/// <summary>
	/// Stores the localizer returned by the base class as well as returning it. Later setup can
	/// then use the same instance without asking for it again.
	/// </summary>
	public override SpecializedLocalizer ApplyLocalization()
	{
		localizer = base.ApplyLocalization();
		return localizer;
	}

	/// <summary>
	/// The base load runs first. After it come the context menu, the localizer for the field list,
	/// and the menu renderer. Fields are initialized next, then settings, then stored values are
	/// loaded; only after all that is a tab selected and icons set.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);


		// Initialize.
		InitializeContextMenu();
		// The field list gets the same localizer as the context menu, so both use one set of
		// localized texts.
		fieldsControl.Localizer = localizer;
		// The settings menu borrows the renderer from the main form's ribbon, so its look follows
		// the main window. This needs GetRibbon() to return an object.
		settingGroupsMenu.Renderer = mainForm.GetRibbon().Renderer;
		InitializeFields();
		InitializeSettings();
		LoadSettings();

		// Now, doing something at start up.
		if (startUpTab == SettingsTab.Default)
			settingGroupsMenu.SelectedItem = settingGroupsMenu.MenuItems.FirstOrDefault();
		else
			OpenSettingsTab(GetTab(startUpTab));

		// Icons are set last, after localization and tab selection.
		SetIcons();
	}

	/// <summary>
	/// Only the clear-filter button gets an image here. The form itself is passed along with the
	/// resource image.
	/// </summary>
	private void SetIcons()
	{
		clearFilterButton.SetButtonImage(Resources.Delete1,this);
	}

	/// <summary>
	/// Email, Server and ExternalApis map to their stored tab fields. Every other value, including
	/// Default, falls to the item at index 0. OnLoad never passes Default, because it handles that
	/// case itself with FirstOrDefault; a call with Default from elsewhere indexes the menu
	/// directly.
	/// </summary>
	private MenuItem GetTab(SettingsTab tabType)
	{
		return tabType switch
		{
			SettingsTab.Email => emailTab,
			SettingsTab.Server => serverTab,
			SettingsTab.ExternalApis => externalApisTab,
			_ => settingGroupsMenu.MenuItems[0]
		};
	}
}
