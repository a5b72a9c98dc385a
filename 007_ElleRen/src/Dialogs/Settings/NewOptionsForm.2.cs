/*
 * Fills the form's table of setting processors, where each entry ties a key to a getter that reads
 * a value from a Properties.Settings object and a setter that writes a value back into it.
 * InitializeSettings empties the table and then registers every key in one pass, grouped into
 * regions by topic. Most keys map one to one onto a property. Enum properties are split into
 * several boolean keys whose setters write only when given true, so each group behaves like a set
 * of radio buttons over one stored value. A few keys convert values on the way: a scaled clipboard
 * image size, a composite batch-export object, and secret strings passed through CryptoUtils or
 * SmartDesignerConfiguration.
 */
using GarreTix.Common.Gui;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using ElleRen.AI;
using ElleRen.Core;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Clipboard;
using ElleRen.Properties;
using System;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Settings
{
    using Properties = ElleRen.Properties;
    using FastTree = GarreTix.Controls.FastTree;
    using BatchExporter = ElleRen.Core.Exporting.BatchExporter;
    using CustomTabControl = GarreTix.Controls.CustomTabControl;
    using CommonEnums = ElleRen.Core.CommonEnums;

    public partial class NewOptionsForm : DialogForm
    {
        // Registers each setting key with get/set accessors against the Settings object.
        private void InitializeSettings()
        {
            // Emptying the table first means a repeated call rebuilds it from nothing instead of
            // registering every key a second time on top of the old entries. All the registrations
            // below assume they start from an empty table.
            settingProcessors.Clear();

            // Local helper for bool settings.
            void AddBoolSetting(string key, Func<Properties.Settings, bool> getter, Action<Properties.Settings, bool> setter)
                => AddSettingProcessor(key, getter, setter);

            #region Startup up

            // Each key here reads and writes one Settings property directly, and true and false
            // pass through unchanged in both directions. No key in this block depends on another,
            // so the order they are applied in does not matter.
            AddBoolSetting(ShowStartPageSetting, x => x.ShowStartPage, (x, v) => x.ShowStartPage = v);
            AddBoolSetting(ShowProjectOverviewOnLoadedSetting, x => x.ShowProjectOverviewOnLoaded, (x, v) => x.ShowProjectOverviewOnLoaded = v);
            AddBoolSetting(RestoreOpenWindowsOnLoadedSetting, x => x.RestoreLastOpenWindows, (x, v) => x.RestoreLastOpenWindows = v);
            AddBoolSetting(ShowFullProjectPathInWindowTitleSetting, x => x.ShowFullProjectPathInWindowTitle, (x, v) => x.ShowFullProjectPathInWindowTitle = v);

            // Navigation bar, tab thumbnails and sidebar switch are separate flags. Each setter
            // touches only its own property.
            AddBoolSetting(ShowNavigationBarSetting, x => x.ShowNavigationBar, (x, v) => x.ShowNavigationBar = v);
            AddBoolSetting(ShowTabThumbnailsSetting, x => x.ShowTabThumbnails, (x, v) => x.ShowTabThumbnails = v);
            AddBoolSetting(ShowSidebarSwitchSetting, x => x.ShowSidebarSwitch, (x, v) => x.ShowSidebarSwitch = v);

            // The key and the property share the same wording, so true in the form means
            // background health analysis is disabled, not enabled.
            AddBoolSetting(DisableBackgroundHealthAnalysisSetting, x => x.DisableBackgroundHealthAnalysis,
                (x, v) => x.DisableBackgroundHealthAnalysis = v);

            // This key goes straight to AddSettingProcessor, so its value type comes from the
            // ModelHealthIssueDisplayLimit property instead of being fixed to bool. No range check
            // happens here, so any value the setter receives, including zero, is stored as is.
            AddSettingProcessor(ModelHealthIssueDisplayLimitSetting, x => x.ModelHealthIssueDisplayLimit,
                (x, v) => x.ModelHealthIssueDisplayLimit = v);

            #endregion

            #region GUI

            // Dark mode is a plain two-way flag with no link to the icon or style keys that
            // follow.
            AddBoolSetting(IsDarkModeSetting, x => x.IsDarkMode, (x, v) => x.IsDarkMode = v);
            // OutlineIcons and ClassicIcons are two views of the single UseOutlineRibbonIcons
            // flag. The first reads the flag as it is and the second reads its negation, so
            // exactly one of the two reads true at any time.
            AddBoolSetting(OutlineIconsSetting, x => x.UseOutlineRibbonIcons, (x, v) =>
            {
                // Writing only on true lets the two keys be applied in either order. If Outline
                // gets true and Classic gets false, the false call writes nothing and the flag
                // ends up true. If both were given true, whichever setter ran last would decide.
                if (v) x.UseOutlineRibbonIcons = true;
            });
            AddBoolSetting(ClassicIconsSetting, x => !x.UseOutlineRibbonIcons, (x, v) =>
            {
                if (v) x.UseOutlineRibbonIcons = false;
            });
            // The four GuiStyle keys share one enum property. Each getter is true only when the
            // stored style equals its own member, so at most one of the four reads true, and none
            // does if GuiStyle holds a value outside these four.
            AddBoolSetting(RibbonSetting, x => x.GuiStyle == GuiStyle.Ribbon, (x, v) =>
            {
                // A false value leaves GuiStyle untouched, so unchecking a style never clears it.
                // The style changes only when a key of the group receives true. For example, with
                // ClassicMenu stored, Ribbon true and ClassicMenu false, the result is Ribbon in
                // either order.
                if (v) x.GuiStyle = GuiStyle.Ribbon;
            });
            AddBoolSetting(LargeSmartRibbonSetting, x => x.GuiStyle == GuiStyle.LargeSmartRibbon, (x, v) =>
            {
                if (v) x.GuiStyle = GuiStyle.LargeSmartRibbon;
            });
            AddBoolSetting(CompactedSmartRibbonSetting, x => x.GuiStyle == GuiStyle.CompactedSmartRibbon, (x, v) =>
            {
                if (v) x.GuiStyle = GuiStyle.CompactedSmartRibbon;
            });
            AddBoolSetting(ClassicMenuSetting, x => x.GuiStyle == GuiStyle.ClassicMenu, (x, v) =>
            {
                if (v) x.GuiStyle = GuiStyle.ClassicMenu;
            });

            // Left and Top are two keys over PropertiesTabsPosition and follow the same
            // write-on-true rule. If the property holds any other position, both keys read false.
            AddBoolSetting(PropertiesDialogTabsOnLeftSetting,
                x => x.PropertiesTabsPosition == CustomTabControl.TabsPosition.Left, (x, v) =>
                {
                    if (v) x.PropertiesTabsPosition = CustomTabControl.TabsPosition.Left;
                });
            AddBoolSetting(PropertiesDialogTabsOnTopSetting,
                x => x.PropertiesTabsPosition == CustomTabControl.TabsPosition.Top, (x, v) =>
                {
                    if (v) x.PropertiesTabsPosition = CustomTabControl.TabsPosition.Top;
                });

            // The standard bar, layout bar and status bar flags are stored exactly as received.
            AddBoolSetting(StandardBarSetting, x => x.ShowStandardBar, (x, v) => x.ShowStandardBar = v);
            AddBoolSetting(LayoutBarSetting, x => x.ShowLayoutBar, (x, v) => x.ShowLayoutBar = v);
            AddBoolSetting(StatusBarSetting, x => x.ShowStatusBar, (x, v) => x.ShowStatusBar = v);

            // The toolbox visibility, scrollbar auto-hide, toolbox auto-hide and favourite-tools
            // flags are independent of each other. One does not turn another off.
            AddBoolSetting(ToolboxSetting, x => x.ShowToolbox, (x, v) => x.ShowToolbox = v);
            AddBoolSetting(AutoHideScrollbarSetting, x => x.AutoHideToolboxScrollbar, (x, v) => x.AutoHideToolboxScrollbar = v);
            AddBoolSetting(AutoHideToolboxSetting, x => x.AutoHideToolbox, (x, v) => x.AutoHideToolbox = v);
            AddBoolSetting(ShowFavoriteToolsInToolboxSetting, x => x.ShowFavoriteToolsInToolbox, (x, v) => x.ShowFavoriteToolsInToolbox = v);

            // Language and the Ctrl+Alt shortcut option take whatever types their properties have.
            // The value is handed through unchanged in both directions.
            AddSettingProcessor(LanguageSetting, x => x.Language, (x, v) => x.Language = v);
            AddSettingProcessor(DontUseCtrlAltShortcutKeysSetting, x => x.DontUseCtrlAltShortcutKeys, (x, v) => x.DontUseCtrlAltShortcutKeys = v);

            // The two tab-layout keys cover PreferFullNames and PreferMoreTabsOnScreen on
            // TabLayoutStyle. Each writes only when given true.
            AddBoolSetting(PreferFullNamesOnTabsSetting,
                x => x.TabLayoutStyle == ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferFullNames, (x, v) =>
                {
                    if (v) x.TabLayoutStyle = ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferFullNames;
                });
            AddBoolSetting(PreferMoreTabsSetting,
                x => x.TabLayoutStyle == ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferMoreTabsOnScreen, (x, v) =>
                {
                    if (v) x.TabLayoutStyle = ElleRen.Controls.TabSwitch.TabLayoutStyle.PreferMoreTabsOnScreen;
                });

            // The tab minimum width is stored as received, with no lower bound applied here.
            AddSettingProcessor(MinimumWidthSetting, x => x.TabMinimumWidth, (x, v) => x.TabMinimumWidth = v);

            // Tab cycling has two members, LastOpenOrder and TabOrder. As in the other groups, the
            // key that receives true decides the stored TabCyclingType.
            AddBoolSetting(CycleInLastOpenOrderSetting,
                x => x.TabCyclingType == TabCyclingType.LastOpenOrder, (x, v) =>
                {
                    if (v) x.TabCyclingType = TabCyclingType.LastOpenOrder;
                });
            AddBoolSetting(CycleInTabOrderSetting,
                x => x.TabCyclingType == TabCyclingType.TabOrder, (x, v) =>
                {
                    if (v) x.TabCyclingType = TabCyclingType.TabOrder;
                });

            // The navigation-arrow and expand-on-drag options are plain values passed straight
            // through.
            AddSettingProcessor(ShowNavigationArrowsSetting, x => x.ShowTabNavigationArrows,
                (x, v) => x.ShowTabNavigationArrows = v);
            AddSettingProcessor(ExpandTabBarOnDragSetting, x => x.ExpandTabBarOnDrag,
                (x, v) => x.ExpandTabBarOnDrag = v);

            // InterfaceZoom is stored unscaled. This differs from the clipboard image size further
            // down, which is converted by a factor of 100.
            AddSettingProcessor(InterfaceZoomSetting, x => x.InterfaceZoom,
                (x, v) => x.InterfaceZoom = v);

            #endregion

            #region New diagram

            // The default style set and type set for new diagrams are stored as received, whatever
            // their type.
            AddSettingProcessor(DefaultStyleSetSetting, x => x.DefaultStyleSet, (x, v) => x.DefaultStyleSet = v);
            AddSettingProcessor(DefaultTypeSetSetting, x => x.DefaultTypeSet, (x, v) => x.DefaultTypeSet = v);

            #endregion

            #region Data set

            // Image-save mode fans out to three radio settings against an enum property.
            AddBoolSetting(EmbedImagesSetting, x => x.ImageSaveType == Core.ProjectXml.ImageSaveType.EmbedImage, (x, v) =>
            {
                // A false value writes nothing, so of the three image-save keys the one that
                // receives true sets ImageSaveType. If none does, the stored mode stays as it was.
                if (v) x.ImageSaveType = Core.ProjectXml.ImageSaveType.EmbedImage;
            });
            AddBoolSetting(CopyImagesToProjectDirectorySetting, x => x.ImageSaveType == Core.ProjectXml.ImageSaveType.CopyImageToProjectDirectory, (x, v) =>
            {
                if (v) x.ImageSaveType = Core.ProjectXml.ImageSaveType.CopyImageToProjectDirectory;
            });
            AddBoolSetting(RelativeLinkToImagesSetting, x => x.ImageSaveType == Core.ProjectXml.ImageSaveType.RelativeLink, (x, v) =>
            {
                if (v) x.ImageSaveType = Core.ProjectXml.ImageSaveType.RelativeLink;
            });

            // EmbedCustomDiagrams is a direct pass-through and is independent of the image-save
            // choice above.
            AddSettingProcessor(EmbedCustomDiagramsSetting, x => x.EmbedCustomDiagrams,
                (x, v) => x.EmbedCustomDiagrams = v);

            #endregion

            #region Saving

            // Auto-save on close and including parsed code are plain values mapped one to one.
            AddSettingProcessor(AutoSaveOnCloseSetting, x => x.AutoSaveOnClose, (x, v) => x.AutoSaveOnClose = v);
            AddSettingProcessor(IncludeParsedCodeSetting, x => x.IncludeParsedCode, (x, v) => x.IncludeParsedCode = v);

            // Where the list of open windows is kept is a three-way choice on SaveLastOpenWindows,
            // split into three write-on-true keys. The getters compare for equality, so exactly
            // one reads true whenever the property holds one of these three members.
            AddBoolSetting(SaveToSeparateUserFileSetting,
                x => x.SaveLastOpenWindows == Core.ProjectXml.OpenWindowsSavingType.SaveToSeparateUserFile, (x, v) =>
                {
                    if (v) x.SaveLastOpenWindows = Core.ProjectXml.OpenWindowsSavingType.SaveToSeparateUserFile;
                });
            AddBoolSetting(SaveToProjectSetting,
                x => x.SaveLastOpenWindows == Core.ProjectXml.OpenWindowsSavingType.SaveToProject, (x, v) =>
                {
                    if (v) x.SaveLastOpenWindows = Core.ProjectXml.OpenWindowsSavingType.SaveToProject;
                });
            AddBoolSetting(DoNotSaveSetting,
                x => x.SaveLastOpenWindows == Core.ProjectXml.OpenWindowsSavingType.DoNotSave, (x, v) =>
                {
                    if (v) x.SaveLastOpenWindows = Core.ProjectXml.OpenWindowsSavingType.DoNotSave;
                });

            #endregion

            #region Measures

            // The backup keys map one to one onto the AutoBackup properties. The interval, the
            // count of preserved backups and the path are stored as received, with no bounds or
            // path check in this method.
            AddSettingProcessor(AutoBackupSetting, x => x.AutoBackupEnabled, (x, v) => x.AutoBackupEnabled = v);
            AddSettingProcessor(BackupIntervalSetting, x => x.AutoBackupInterval, (x, v) => x.AutoBackupInterval = v);
            AddSettingProcessor(LastPreservedBackupsNumberSetting, x => x.AutoBackupLastPreserved, (x, v) => x.AutoBackupLastPreserved = v);
            AddSettingProcessor(SmartBackupPreservingSetting, x => x.AutoBackupSmartPreserving, (x, v) => x.AutoBackupSmartPreserving = v);
            AddSettingProcessor(BackupPathSetting, x => x.AutoBackupPath, (x, v) => x.AutoBackupPath = v);
            AddSettingProcessor(AutoBackupOnOpenSetting, x => x.AutoBackupOnOpen, (x, v) => x.AutoBackupOnOpen = v);
            AddSettingProcessor(AutoBackupOnCloseSetting, x => x.AutoBackupOnClose, (x, v) => x.AutoBackupOnClose = v);

            // The auto-export switches, sub-folder names and export path are plain pass-throughs.
            // The image-export options are grouped into the single composite key below.
            AddSettingProcessor(AutoExportSetting, x => x.AutoExportEnabled, (x, v) => x.AutoExportEnabled = v);
            AddSettingProcessor(ExportImagesSetting, x => x.AutoExportImages, (x, v) => x.AutoExportImages = v);
            AddSettingProcessor(ImageSubFolderSetting, x => x.AutoExportImageFolder, (x, v) => x.AutoExportImageFolder = v);
            AddSettingProcessor(ExportXmiSetting, x => x.AutoExportXmi, (x, v) => x.AutoExportXmi = v);
            AddSettingProcessor(XmiSubFolderSetting, x => x.AutoExportXmiFolder, (x, v) => x.AutoExportXmiFolder = v);
            AddSettingProcessor(ExportPathSetting, x => x.AutoExportPath, (x, v) => x.AutoExportPath = v);

            // This one key carries thirteen Settings properties at once. The getter builds a fresh
            // BatchExportSettings on every call, so changes made to the returned object reach
            // Settings only when the setter is later called with it.
            AddSettingProcessor(ExportImagesOptionsSetting,
                x => new Core.Exporting.BatchExporter.BatchExportSettings()
                {
                    BackgroundColor1 = x.AutoExportBackgroundColor1,
                    BackgroundColor2 = x.AutoExportBackgroundColor2,

                    BatchWidth = x.AutoExportWidth,
                    BatchHeight = x.AutoExportHeight,

                    CreateSubdirectoriesForModels = x.AutoExportCreateSubdirectoriesForModels,
                    CustomNamePattern = x.AutoExportCustomNamePattern,
                    ExportHiddenLayers = x.AutoExportHiddenLayer,
                    ExportOnlyActiveLayer = x.AutoExportOnlyActiveLayer,
                    FormatType = x.AutoExportImageFormat,
                    NameStyle = x.AutoExportNameStyle,
                    SizeType = x.AutoExportSizeType,
                    TransparentBackground = x.AutoExportTransparentBackground,
                    UseCustomNames = x.AutoExportUseCustomName,
                },
                (x, settings) =>
                {
                    // The setter copies the same thirteen fields back, one to each AutoExport
                    // property. A field added to the getter's initializer must also be copied
                    // here, or edits to it are lost when the form writes back.
                    x.AutoExportBackgroundColor1 = settings.BackgroundColor1;
                    x.AutoExportBackgroundColor2 = settings.BackgroundColor2;

                    x.AutoExportWidth = settings.BatchWidth;
                    x.AutoExportHeight = settings.BatchHeight;

                    // Names differ between the two sides, for example ExportHiddenLayers goes to
                    // AutoExportHiddenLayer and UseCustomNames to AutoExportUseCustomName. Each
                    // pair is matched by hand, not by name.
                    x.AutoExportCreateSubdirectoriesForModels = settings.CreateSubdirectoriesForModels;
                    x.AutoExportCustomNamePattern = settings.CustomNamePattern;
                    x.AutoExportHiddenLayer = settings.ExportHiddenLayers;
                    x.AutoExportOnlyActiveLayer = settings.ExportOnlyActiveLayer;
                    x.AutoExportImageFormat = settings.FormatType;
                    x.AutoExportNameStyle = settings.NameStyle;
                    x.AutoExportSizeType = settings.SizeType;
                    x.AutoExportTransparentBackground = settings.TransparentBackground;
                    x.AutoExportUseCustomName = settings.UseCustomNames;
                });

            #endregion

            #region Connection

            // Whether connection strings are saved automatically is a single flag passed straight
            // through.
            AddSettingProcessor(AutoSaveConnectionStringsSetting, x => x.AutoSaveConnectionString, (x, v) => x.AutoSaveConnectionString = v);

            #endregion

            #region User information

            // First name, last name, initials and email are stored exactly as entered. This method
            // does no trimming or format check.
            AddSettingProcessor(FirstNameSetting, x => x.UserFirstName, (x, v) => x.UserFirstName = v);
            AddSettingProcessor(LastNameSetting, x => x.UserLastName, (x, v) => x.UserLastName = v);
            AddSettingProcessor(InitialsSetting, x => x.UserInitials, (x, v) => x.UserInitials = v);
            AddSettingProcessor(EmailSetting, x => x.UserEmail, (x, v) => x.UserEmail = v);

            #endregion

            #region Diagram editor

            // The context bar, auto-scrolling, smooth scrolling and natural line-break options are
            // independent values mapped one to one.
            AddSettingProcessor(ShowContextBarSetting, x => x.ShowContextBar, (x, v) => x.ShowContextBar = v);
            AddSettingProcessor(AutoScrollingSetting, x => x.AutoScrolling, (x, v) => x.AutoScrolling = v);
            AddSettingProcessor(SmoothScrollingSetting, x => x.SmoothScrolling, (x, v) => x.SmoothScrolling = v);
            AddSettingProcessor(NaturalLineBreaksSetting, x => x.NaturalLineBreaks, (x, v) => x.NaturalLineBreaks = v);

            // Three-state auto-size: Disabled / Always / IfBigger, mapped onto the AutoSizeType enum.
            AddSettingProcessor(AutoSizeElementsAfterEditingSetting, x => x.AutoSizeElements != Core.Layouts.Sizing.AutoSizeType.Disabled, (x, v) =>
            {
                // The master auto-size key reads true for any state other than Disabled. Turning
                // it off forces Disabled. Turning it on always writes Always, even when IfBigger
                // was stored, so keeping IfBigger depends on the sub-option keys being applied
                // after this one.
                if (!v) x.AutoSizeElements = Core.Layouts.Sizing.AutoSizeType.Disabled;
                else x.AutoSizeElements = Core.Layouts.Sizing.AutoSizeType.Always;
            });
            // The Always and IfBigger keys write only when given true and the stored value is not
            // Disabled at that moment. Example: with Disabled stored, the user enables auto-size
            // and picks IfBigger. If the master setter runs first it writes Always, and IfBigger
            // true then turns that into IfBigger. If IfBigger runs first it is skipped because the
            // value is still Disabled, and the master then leaves Always.
            AddSettingProcessor(AutoSizeAlwaysSetting, x => x.AutoSizeElements == Core.Layouts.Sizing.AutoSizeType.Always, (x, v) =>
            {
                if (v && x.AutoSizeElements != Core.Layouts.Sizing.AutoSizeType.Disabled) x.AutoSizeElements = Core.Layouts.Sizing.AutoSizeType.Always;
            });
            AddSettingProcessor(AutoSizeOnlyIfBiggerSetting, x => x.AutoSizeElements == Core.Layouts.Sizing.AutoSizeType.IfBigger, (x, v) =>
            {
                // With the master off the result is Disabled in either order. Either the master
                // writes Disabled last, or it writes it first and the true sub-option then finds
                // Disabled and does nothing.
                if (v && x.AutoSizeElements != Core.Layouts.Sizing.AutoSizeType.Disabled) x.AutoSizeElements = Core.Layouts.Sizing.AutoSizeType.IfBigger;
            });
            // The preserve-width option is independent of the three-state auto-size value and is
            // stored as received.
            AddSettingProcessor(PreserveWidthIfPossibleSetting, x => x.AutoSizePreserveWidthIfPossible,
                (x, v) => x.AutoSizePreserveWidthIfPossible = v);

            // The relationship rendering order and the hop-on-intersection option are plain
            // pass-throughs.
            AddSettingProcessor(RelationshipRenderingOrderSetting, x => x.RelationshipRenderingOrder,
                (x, v) => x.RelationshipRenderingOrder = v);
            AddSettingProcessor(DrawHopOnRelationshipIntersectionSetting, x => x.DrawHopOnRelationshipIntersection,
                (x, v) => x.DrawHopOnRelationshipIntersection = v);

            // The whole-area moving switch and its threshold are stored separately. The threshold
            // keeps its value even while moving is disabled, and this method applies no range to
            // it.
            AddSettingProcessor(ElementWholeAreaMovingSetting, x => x.ElementWholeAreaMovingEnabled,
                (x, v) => x.ElementWholeAreaMovingEnabled = v);
            AddSettingProcessor(ElementWholeAreaMovingThresholdSetting, x => x.ElementWholeAreaMovingThreshold,
                (x, v) => x.ElementWholeAreaMovingThreshold = v);

            // Reference highlighting, putting strokes on a separate layer and marquees for
            // invisible objects are independent flags.
            AddSettingProcessor(HighlightReferencesSetting, x => x.HighlightReferences,
                (x, v) => x.HighlightReferences = v);
            AddSettingProcessor(PutStrokesToSeparateLayerSetting, x => x.PutStrokesToSeparateLayer,
                (x, v) => x.PutStrokesToSeparateLayer = v);
            AddSettingProcessor(ShowObjectMarqueeForInvisibleObjectsSetting, x => x.ShowObjectMarqueeForInvisibleObjects,
                (x, v) => x.ShowObjectMarqueeForInvisibleObjects = v);

            // Rendering quality (Draft/Normal/Best) plus toggles for adaptive quality and anti-aliasing.
            AddSettingProcessor(AdaptiveRenderingQualitySetting, x => x.AdaptiveRenderingQuality,
                (x, v) => x.AdaptiveRenderingQuality = v);
            // The anti-aliasing flag is separate from the three-way quality choice below, so
            // either can change without touching the other.
            AddSettingProcessor(RenderingAntiAliasingSetting, x => x.RenderingAntiAliasing,
                (x, v) => x.RenderingAntiAliasing = v);
            // Draft, Normal and Best each read true only when RenderingQuality equals their
            // member. A false value leaves the stored quality alone, so the key that receives true
            // sets it.
            AddSettingProcessor(RenderingQualityDraftSetting, x => x.RenderingQuality == Core.Projecting.Settings.RenderingQuality.Draft, (x, v) =>
            {
                if (v)
                {
                    x.RenderingQuality = Core.Projecting.Settings.RenderingQuality.Draft;
                }
            });
            AddSettingProcessor(RenderingQualityNormalSetting, x => x.RenderingQuality == Core.Projecting.Settings.RenderingQuality.Normal, (x, v) =>
            {
                if (v)
                {
                    x.RenderingQuality = Core.Projecting.Settings.RenderingQuality.Normal;
                }
            });
            AddSettingProcessor(RenderingQualityBestSetting, x => x.RenderingQuality == Core.Projecting.Settings.RenderingQuality.Best, (x, v) =>
            {
                if (v)
                {
                    x.RenderingQuality = Core.Projecting.Settings.RenderingQuality.Best;
                }
            });

            // Text contrast is stored as received, with no range enforced here.
            AddSettingProcessor(TextContrastSetting, x => x.TextContrast, (x, v) => x.TextContrast = v);

            // Default, None, AntiAliasing and ClearType are four keys over TextAntiAliasing. Each
            // compares for equality and writes only on true, so if two received true, the last
            // setter to run would decide.
            AddSettingProcessor(TextAntiAliasingDefaultSetting, x => x.TextAntiAliasing == Core.DiagramRendering.TextRenderingQuality.Default, (x, v) =>
            {
                if (v)
                {
                    x.TextAntiAliasing = Core.DiagramRendering.TextRenderingQuality.Default;
                }
            });
            AddSettingProcessor(TextAntiAliasingNoneSetting, x => x.TextAntiAliasing == Core.DiagramRendering.TextRenderingQuality.NoAntiAliasing, (x, v) =>
            {
                if (v)
                {
                    x.TextAntiAliasing = Core.DiagramRendering.TextRenderingQuality.NoAntiAliasing;
                }
            });
            AddSettingProcessor(TextAntiAliasingEnabledSetting, x => x.TextAntiAliasing == Core.DiagramRendering.TextRenderingQuality.AntiAliasing, (x, v) =>
            {
                if (v)
                {
                    x.TextAntiAliasing = Core.DiagramRendering.TextRenderingQuality.AntiAliasing;
                }
            });
            AddSettingProcessor(TextAntiAliasingClearTypeSetting, x => x.TextAntiAliasing == Core.DiagramRendering.TextRenderingQuality.ClearType, (x, v) =>
            {
                if (v)
                {
                    x.TextAntiAliasing = Core.DiagramRendering.TextRenderingQuality.ClearType;
                }
            });

            // The three container-adding rules, partial overlap, full overlap and cursor over
            // container, are members of AddingToContainerType and follow the same write-on-true
            // rule.
            AddSettingProcessor(PartiallyOverlappedElementsSetting, x => x.AddingToContainer == Core.Diagramming.AddingToContainerType.AtPartialOverlap, (x, v) =>
            {
                if (v) x.AddingToContainer = Core.Diagramming.AddingToContainerType.AtPartialOverlap;
            });
            AddSettingProcessor(FullyOverlappedElementsSetting, x => x.AddingToContainer == Core.Diagramming.AddingToContainerType.AtFullOverlap, (x, v) =>
            {
                if (v) x.AddingToContainer = Core.Diagramming.AddingToContainerType.AtFullOverlap;
            });
            AddSettingProcessor(WhenCursorOverContainerSetting, x => x.AddingToContainer == Core.Diagramming.AddingToContainerType.AtCursorOverContainer, (x, v) =>
            {
                if (v) x.AddingToContainer = Core.Diagramming.AddingToContainerType.AtCursorOverContainer;
            });

            // Two keys share InflateContainerMsgBox, which holds a DialogResult. The asking key
            // reads true whenever the value is not None. Switching it off writes None, while
            // switching it on writes nothing and leaves the stored result as it is.
            AddSettingProcessor(AskForContainerInflationSetting, x => x.InflateContainerMsgBox != DialogResult.None, (x, v) =>
            {
                if (!v) x.InflateContainerMsgBox = DialogResult.None;
            });
            // Auto-inflate reads true only for Yes and writes Yes when given true. False writes
            // nothing. Example: with Yes stored, both keys read true. If asking is then set false,
            // None is written and both keys read false the next time the getters run. If asking
            // false and auto-inflate true are both applied, the value is whatever the last setter
            // to run wrote.
            AddSettingProcessor(ContainerAutoInflateSetting, x => x.InflateContainerMsgBox == DialogResult.Yes, (x, v) =>
            {
                if (v) x.InflateContainerMsgBox = DialogResult.Yes;
            });
            // The key and property names differ here: the pin-headers key reads and writes
            // ShowContainerHeaders.
            AddSettingProcessor(PreferSelectionOverMoveInsideContainersSetting, x => x.PreferSelectionOverMoveInsideContainers, (x, v) => x.PreferSelectionOverMoveInsideContainers = v);
            AddSettingProcessor(PinContainerHeadersSetting, x => x.ShowContainerHeaders, (x, v) => x.ShowContainerHeaders = v);

            // Renaming has three triggers, single click, second click and double click. Each key
            // writes its RenamingKind only when given true.
            AddSettingProcessor(SingleClickSetting, x => x.Renaming == RenamingKind.SingleClick, (x, v) =>
            {
                if (v) x.Renaming = RenamingKind.SingleClick;
            });
            AddSettingProcessor(SecondClickSetting, x => x.Renaming == RenamingKind.SecondClick, (x, v) =>
            {
                if (v) x.Renaming = RenamingKind.SecondClick;
            });
            AddSettingProcessor(DoubleClickSetting, x => x.Renaming == RenamingKind.DoubleClick, (x, v) =>
            {
                if (v) x.Renaming = RenamingKind.DoubleClick;
            });
            // The Enter-key action during field editing is stored as received, with its type taken
            // from the property.
            AddSettingProcessor(ActionOnEnterPressSetting, x => x.FieldEditingEnterAction, (x, v) => x.FieldEditingEnterAction = v);

            // The grid spacings are stored as received. Nothing here rejects zero or negative
            // values.
            AddSettingProcessor(ShowGridSetting, x => x.ShowGrid, (x, v) => x.ShowGrid = v);
            AddSettingProcessor(SnapToGridSetting, x => x.SnapToGrid, (x, v) => x.SnapToGrid = v);
            AddSettingProcessor(GridTypeSetting, x => x.GridType, (x, v) => x.GridType = v);
            AddSettingProcessor(GridHorizontalSpacingSetting, x => x.GridHorizontalSpacing, (x, v) => x.GridHorizontalSpacing = v);
            AddSettingProcessor(GridVerticalSpacingSetting, x => x.GridVerticalSpacing, (x, v) => x.GridVerticalSpacing = v);

            // The snap-line flag and its snapping distance are separate keys. The distance is kept
            // even while snap lines are off.
            AddSettingProcessor(AutoSnapLinesSetting, x => x.ShowAutoSnapLines, (x, v) => x.ShowAutoSnapLines = v);
            AddSettingProcessor(SnappingDistanceSetting, x => x.AutoSnapLinesSnappingDistance, (x, v) => x.AutoSnapLinesSnappingDistance = v);

            // The five snapping targets are independent flags, so any combination, including none,
            // can be stored.
            AddSettingProcessor(SnapToBordersSetting, x => x.SnapToBorders, (x, v) => x.SnapToBorders = v);
            AddSettingProcessor(SnapToCentersSetting, x => x.SnapToCenters, (x, v) => x.SnapToCenters = v);
            AddSettingProcessor(SnapToPreferredDistanceSetting, x => x.SnapToPreferredDistance, (x, v) => x.SnapToPreferredDistance = v);
            AddSettingProcessor(SnapToPreferredSizesSetting, x => x.SnapToPreferredSizes, (x, v) => x.SnapToPreferredSizes = v);
            AddSettingProcessor(SnapToBorderPointsSetting, x => x.SnapToBorderPoints, (x, v) => x.SnapToBorderPoints = v);

            // The two background colours are stored separately and passed through unchanged.
            AddSettingProcessor(DiagramEditorBackgroundColor1Setting, x => x.DiagramBackgroundColor1, (x, v) => x.DiagramBackgroundColor1 = v);
            AddSettingProcessor(DiagramEditorBackgroundColor2Setting, x => x.DiagramBackgroundColor2, (x, v) => x.DiagramBackgroundColor2 = v);

            #endregion

            #region Indicators

            // Each indicator key maps to one Show property. The key suppressing editor assistance
            // is also a plain flag.
            AddSettingProcessor(AssociatedDiagramsIndicatorSetting, x => x.ShowAssociatedDiagrams, (x, v) => x.ShowAssociatedDiagrams = v);
            AddSettingProcessor(MultipleUsageOfElementIndicatorSetting, x => x.ShowMultipleUsage, (x, v) => x.ShowMultipleUsage = v);
            AddSettingProcessor(CreatorsAndParticipantsIndicatorSetting, x => x.ShowCreatorsAndParticipants, (x, v) => x.ShowCreatorsAndParticipants = v);
            AddSettingProcessor(DocumentationIndicatorSetting, x => x.ShowDocumentationIndicator, (x, v) => x.ShowDocumentationIndicator = v);
            AddSettingProcessor(SuppressDiagramEditorAssistanceSetting, x => x.SuppressDiagramEditorAssistance, (x, v) => x.SuppressDiagramEditorAssistance = v);

            #endregion

            #region Tools

            // The repository-level key maps to DefaultElementProjectVisibility, which is a
            // different property from the DefaultElementVisibility registered a few lines below.
            // Each has its own key.
            AddSettingProcessor(DefaultRepositoryLevelSetting, x => x.DefaultElementProjectVisibility, (x, v) => x.DefaultElementProjectVisibility = v);
            AddSettingProcessor(DefaultLineStyleSetting, x => x.DefaultLineStyle, (x, v) => x.DefaultLineStyle = v);

            AddSettingProcessor(ConnectorsAutoPath, x => x.ConnectorsAutoPath, (x, v) => x.ConnectorsAutoPath = v);

            // DefaultOperationVisiblity is the property's name as it is spelled. The key and the
            // property are bound only through these lambdas.
            AddSettingProcessor(DefaultElementVisibilitySetting, x => x.DefaultElementVisibility, (x, v) => x.DefaultElementVisibility = v);
            AddSettingProcessor(DefaultAttributeVisibilitySetting, x => x.DefaultAttributeVisibility, (x, v) => x.DefaultAttributeVisibility = v);
            AddSettingProcessor(DefaultOperationVisibilitySetting, x => x.DefaultOperationVisiblity, (x, v) => x.DefaultOperationVisiblity = v);
            AddSettingProcessor(DefaultRoleVisibilitySetting, x => x.DefaultRoleVisibility, (x, v) => x.DefaultRoleVisibility = v);
            AddSettingProcessor(FormatVirtualAsItalicSetting, x => x.FormatVirtualAsItalic, (x, v) => x.FormatVirtualAsItalic = v);
            AddSettingProcessor(DefaultShowNullabilitySetting, x => x.DefaultShowNullability, (x, v) => x.DefaultShowNullability = v);

            #endregion

            #region Clipboard

            // Whether the paste dialog is shown is independent of the stored paste choice, which
            // is kept even while the dialog is off.
            AddSettingProcessor(ShowPasteDialogSetting, x => x.ShowPasteDialog, (x, v) => x.ShowPasteDialog = v);

            // The paste choice has two members in this group. False writes nothing, so the key
            // that gets true picks the stored PasteType.
            AddSettingProcessor(PasteAsIndependentCopySetting, x => x.PasteDialogChoice == PasteType.AsIndependentCopy, (x, v) =>
            {
                if (v) x.PasteDialogChoice = PasteType.AsIndependentCopy;
            });
            AddSettingProcessor(PasteAsInstanceOfExistingElementSetting, x => x.PasteDialogChoice == PasteType.AsInstanceOfExistingElement, (x, v) =>
            {
                if (v) x.PasteDialogChoice = PasteType.AsInstanceOfExistingElement;
            });

            // The form sees the size in hundredths: the getter multiplies the stored value by 100
            // and the setter divides by 100. A stored 2 is shown as 200, and 200 coming back is
            // stored as 2. The two factors must stay equal, or every save would rescale the value.
            AddSettingProcessor(ExportedImageSizeSetting, x => x.ClipboardExportedImageSize * 100, (x, v) => x.ClipboardExportedImageSize = v / 100);

            #endregion

            #region Mouse

            // The default wheel action and the Ctrl and Shift wheel actions are three independent
            // values passed straight through.
            AddSettingProcessor(DefaultMouseWheelSetting, x => x.DefaultMouseWheelAction, (x, v) => x.DefaultMouseWheelAction = v);
            AddSettingProcessor(MouseWheelWithCtrlSetting, x => x.MouseWheelWithCtrlAction, (x, v) => x.MouseWheelWithCtrlAction = v);
            AddSettingProcessor(MouseWheelWithShiftSetting, x => x.MouseWheelWithShiftAction, (x, v) => x.MouseWheelWithShiftAction = v);

            #endregion

            #region Glossary

            // The documentation, glossary and source-code fonts are stored exactly as the form
            // hands them over.
            AddSettingProcessor(DocumentationDefaultFontSetting, x => x.DocumentationFont, (x, v) => x.DocumentationFont = v);
            AddSettingProcessor(GlossaryDefaultFontSetting, x => x.GlossaryFont, (x, v) => x.GlossaryFont = v);
            AddSettingProcessor(SourceCodeDefaultFontSetting, x => x.SourceCodeFont, (x, v) => x.SourceCodeFont = v);

            #endregion

            #region Email

            // The system-client flag, host and port are plain values. The host and port are stored
            // even when the system client is chosen.
            AddSettingProcessor(UseSystemEmailClientSetting, x => x.UseSystemEmailClient, (x, v) => x.UseSystemEmailClient = v);
            AddSettingProcessor(EmailServerHostSetting, x => x.EmailServerHost, (x, v) => x.EmailServerHost = v);
            AddSettingProcessor(EmailServerPortSetting, x => x.EmailServerPort, (x, v) => x.EmailServerPort = v);
            AddSettingProcessor(EmailServerUserNameSetting, x => x.EmailServerUserName, (x, v) => x.EmailServerUserName = v);
            // The getter returns CryptoUtils.TryDecryptString of the stored string, and the setter
            // stores CryptoUtils.EncryptString of the value it is given. The property therefore
            // holds whatever EncryptString returns, and the form sees what TryDecryptString makes
            // of it. The server password, the OpenAI and Google keys and the Sharepoint password
            // below use the same pair.
            AddSettingProcessor(EmailServerPasswordSetting,
                x => CryptoUtils.TryDecryptString(x.EmailServerPassword),
                (x, v) => x.EmailServerPassword = CryptoUtils.EncryptString(v));
            // The SSL flag and the email signature are plain pass-throughs.
            AddSettingProcessor(EmailServerUseSslSetting, x => x.EmailServerUseSsl, (x, v) => x.EmailServerUseSsl = v);
            AddSettingProcessor(EmailSignatureSetting, x => x.EmailSignature, (x, v) => x.EmailSignature = v);

            #endregion

            #region Explorer

            // The extended sidebar toolbar is a single flag.
            AddSettingProcessor(ExtendedToolbarInProjectSidebarSetting, x => x.ExtendedToolbarInProjectSidebar, (x, v) => x.ExtendedToolbarInProjectSidebar = v);

            // Tree density has three members, Compact, Normal and Spacious. Each key writes its
            // member only when given true.
            AddSettingProcessor(CompactTreeDensitySetting, x => x.ProjectTreeDensity == FastTree.TreeDensity.Compact, (x, v) =>
            {
                if (v) x.ProjectTreeDensity = FastTree.TreeDensity.Compact;
            });
            AddSettingProcessor(NormalTreeDensitySetting, x => x.ProjectTreeDensity == FastTree.TreeDensity.Normal, (x, v) =>
            {
                if (v) x.ProjectTreeDensity = FastTree.TreeDensity.Normal;
            });
            AddSettingProcessor(SpaciousTreeDensitySetting, x => x.ProjectTreeDensity == FastTree.TreeDensity.Spacious, (x, v) =>
            {
                if (v) x.ProjectTreeDensity = FastTree.TreeDensity.Spacious;
            });

            // ProjectTreeInitialState is covered by five keys, from FullyExpanded to
            // RestoreSavedState. Each reads true only for its own member and writes only on true,
            // so the last key given true decides.
            AddSettingProcessor(FullyExpandedSetting, x => x.ProjectTreeInitialState == ProjectTreeInitialState.FullyExpanded, (x, v) =>
            {
                if (v) x.ProjectTreeInitialState = ProjectTreeInitialState.FullyExpanded;
            });
            AddSettingProcessor(ExpandedProjectSetting, x => x.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedProject, (x, v) =>
            {
                if (v) x.ProjectTreeInitialState = ProjectTreeInitialState.ExpandedProject;
            });
            AddSettingProcessor(ExpandedFoldersSetting, x => x.ProjectTreeInitialState == ProjectTreeInitialState.ExpandedFolders, (x, v) =>
            {
                if (v) x.ProjectTreeInitialState = ProjectTreeInitialState.ExpandedFolders;
            });
            AddSettingProcessor(CollapsedSetting, x => x.ProjectTreeInitialState == ProjectTreeInitialState.Collapsed, (x, v) =>
            {
                if (v) x.ProjectTreeInitialState = ProjectTreeInitialState.Collapsed;
            });
            AddSettingProcessor(RestoreSavedStateSetting, x => x.ProjectTreeInitialState == ProjectTreeInitialState.RestoreSavedState, (x, v) =>
            {
                if (v) x.ProjectTreeInitialState = ProjectTreeInitialState.RestoreSavedState;
            });

            // Navigating to an item from the project tree uses either a single or a double click,
            // following the same write-on-true rule.
            AddSettingProcessor(ProjectTreeSingleClickSetting, x => x.ProjectTreeNavigationToItem == NavigationToItemType.SingleClick, (x, v) =>
            {
                if (v) x.ProjectTreeNavigationToItem = NavigationToItemType.SingleClick;
            });
            AddSettingProcessor(ProjectTreeDoubleClickSetting, x => x.ProjectTreeNavigationToItem == NavigationToItemType.DoubleClick, (x, v) =>
            {
                if (v) x.ProjectTreeNavigationToItem = NavigationToItemType.DoubleClick;
            });
            // Skipping connectors during navigation is independent of the click choice above.
            AddSettingProcessor(SkipConnectorsInNavigationSetting, x => x.SkipConnectorsInNavigation, (x, v) => x.SkipConnectorsInNavigation = v);

            #endregion

            #region Updates

            // TurnOff, NotifyNewVersion and FastAutoUpdate are three keys over UpdateType. A false
            // value leaves the stored update mode unchanged.
            AddSettingProcessor(TurnOffUpdateSetting, x => x.UpdateType == AutoUpdate.UpdateType.TurnOff, (x, v) =>
            {
                if (v) x.UpdateType = AutoUpdate.UpdateType.TurnOff;
            });
            AddSettingProcessor(NotifyNewVersionSetting, x => x.UpdateType == AutoUpdate.UpdateType.NotifyNewVersion, (x, v) =>
            {
                if (v) x.UpdateType = AutoUpdate.UpdateType.NotifyNewVersion;
            });
            AddSettingProcessor(FastAutoUpdateSetting, x => x.UpdateType == AutoUpdate.UpdateType.FastAutoUpdate, (x, v) =>
            {
                if (v) x.UpdateType = AutoUpdate.UpdateType.FastAutoUpdate;
            });

            #endregion

            #region Proxy

            // The proxy type has three members, None, Default and Custom, handled by the same
            // write-on-true pattern.
            AddSettingProcessor(NoProxySetting, x => x.ProxyType == CommonEnums.ProxyType.None, (x, v) =>
            {
                if (v) x.ProxyType = CommonEnums.ProxyType.None;
            });
            AddSettingProcessor(DefaultProxySetting, x => x.ProxyType == CommonEnums.ProxyType.Default, (x, v) =>
            {
                if (v) x.ProxyType = CommonEnums.ProxyType.Default;
            });
            AddSettingProcessor(CustomProxySetting, x => x.ProxyType == CommonEnums.ProxyType.Custom, (x, v) =>
            {
                if (v) x.ProxyType = CommonEnums.ProxyType.Custom;
            });
            // The host and port are registered as plain values, whatever ProxyType is stored. This
            // method sets no condition between them.
            AddSettingProcessor(HostSetting, x => x.ProxyHost, (x, v) => x.ProxyHost = v);
            AddSettingProcessor(PortSetting, x => x.ProxyPort, (x, v) => x.ProxyPort = v);

            #endregion

            #region Server

            // ClientMode has four members, from only local to only server. Each key compares for
            // equality and writes its member only when given true.
            AddSettingProcessor(OnlyLocalSetting, x => x.ClientMode == CommonDataMode.Local, (x, v) =>
            {
                if (v) x.ClientMode = CommonDataMode.Local;
            });
            AddSettingProcessor(BothPreferLocalSetting, x => x.ClientMode == CommonDataMode.BothPreferLocal, (x, v) =>
            {
                if (v) x.ClientMode = CommonDataMode.BothPreferLocal;
            });
            AddSettingProcessor(BothPreferServerSetting, x => x.ClientMode == CommonDataMode.BothPreferServer, (x, v) =>
            {
                if (v) x.ClientMode = CommonDataMode.BothPreferServer;
            });
            AddSettingProcessor(OnlyServerSetting, x => x.ClientMode == CommonDataMode.Server, (x, v) =>
            {
                if (v) x.ClientMode = CommonDataMode.Server;
            });
            // The server address, timeout and chunk size are stored as received, and no range is
            // enforced on the timeout or the chunk size here.
            AddSettingProcessor(ServerAddressSetting, x => x.ServerAddress, (x, v) => x.ServerAddress = v);
            AddSettingProcessor(ConnectionTimeoutSetting, x => x.ServerConnectionTimeout, (x, v) => x.ServerConnectionTimeout = v);
            AddSettingProcessor(DataChunkSizeSetting, x => x.ServerDataChunkSize, (x, v) => x.ServerDataChunkSize = v);
            // The DNS, UPN and SPN identity names are three independent strings passed straight
            // through.
            AddSettingProcessor(DnsIdentityNameSetting, x => x.ServerDnsIdentityName, (x, v) => x.ServerDnsIdentityName = v);
            AddSettingProcessor(UpnIdentityNameSetting, x => x.ServerUpnIdentityName, (x, v) => x.ServerUpnIdentityName = v);
            AddSettingProcessor(SpnIdentityNameSetting, x => x.ServerSpnIdentityName, (x, v) => x.ServerSpnIdentityName = v);
            AddSettingProcessor(ServerUserNameSetting, x => x.ServerLogin, (x, v) => x.ServerLogin = v);
            // The server password uses the same CryptoUtils pair as the email password, so the
            // stored form and the form's view differ in the same way.
            AddSettingProcessor(ServerPasswordSetting,
                x => CryptoUtils.TryDecryptString(x.ServerPassword),
                (x, v) => x.ServerPassword = CryptoUtils.EncryptString(v));
            // The prompt-at-startup flag is a plain pass-through.
            AddSettingProcessor(ServerAlwaysPromptAtStartUpSetting, x => x.ServerAlwaysPromptAtStartup, (x, v) => x.ServerAlwaysPromptAtStartup = v);

            #endregion

            #region AI API keys

            // The OpenAI key goes through the CryptoUtils pair. The timeout and model are stored
            // as received.
            AddSettingProcessor(OpenAIApiKeySetting, x => CryptoUtils.TryDecryptString(x.OpenAIApiKey), (x, v) => x.OpenAIApiKey = CryptoUtils.EncryptString(v));
            AddSettingProcessor(OpenAIApiTimeoutSetting, x => x.OpenAIApiTimeout, (x, v) => x.OpenAIApiTimeout = v);
            AddSettingProcessor(OpenAIApiModelSetting, x => x.OpenAIApiModel, (x, v) => x.OpenAIApiModel = v);

            #endregion

            #region Google API keys

            // The Google key goes through the CryptoUtils pair. The timeout and model are plain
            // values.
            AddSettingProcessor(GoogleApiKeySetting, x => CryptoUtils.TryDecryptString(x.GoogleApiKey), (x, v) => x.GoogleApiKey = CryptoUtils.EncryptString(v));
            AddSettingProcessor(GoogleApiTimeoutSetting, x => x.GoogleApiTimeout, (x, v) => x.GoogleApiTimeout = v);
            AddSettingProcessor(GoogleApiModelSetting, x => x.GoogleApiModel, (x, v) => x.GoogleApiModel = v);
            // The Sharepoint keys are string literals rather than named constants, so anything
            // that looks them up by key has to use exactly these spellings.
            AddSettingProcessor("SharepointDomain", x => x.SharepointDomain, (x, v) => x.SharepointDomain = v);
            AddSettingProcessor("SharepointUser", x => x.SharepointUser, (x, v) => x.SharepointUser = v);
            // The Sharepoint password uses the same decrypt-on-read and encrypt-on-write pair as
            // the other secrets.
            AddSettingProcessor("SharepointPassword", x => CryptoUtils.TryDecryptString(x.SharepointPassword), (x, v) => x.SharepointPassword = CryptoUtils.EncryptString(v));

            #endregion

            #region Smart Designer Providers

            // Primary and secondary providers are registered as two parallel sets of four literal
            // keys. Provider, model and endpoint are plain, while the key value goes through
            // SmartDesignerConfiguration.
            AddSettingProcessor("SmartDesignerPrimaryProvider", x => x.SmartDesignerPrimaryProvider, (x, v) => x.SmartDesignerPrimaryProvider = v);
            AddSettingProcessor("SmartDesignerPrimaryModel", x => x.SmartDesignerPrimaryModel, (x, v) => x.SmartDesignerPrimaryModel = v);
            // The getter returns SmartDesignerConfiguration.ReadKey of the stored string, and the
            // setter stores ProtectKey of the given value. This pair is different from the
            // CryptoUtils one, so each key has to be read and written through the pair it uses
            // here.
            AddSettingProcessor("SmartDesignerPrimaryKey",
                x => SmartDesignerConfiguration.ReadKey(x.SmartDesignerPrimaryKey), (x, v) => x.SmartDesignerPrimaryKey = SmartDesignerConfiguration.ProtectKey(v));
            AddSettingProcessor("SmartDesignerPrimaryEndpoint", x => x.SmartDesignerPrimaryEndpoint, (x, v) => x.SmartDesignerPrimaryEndpoint = v);

            // The secondary set mirrors the primary one key for key. A change to one set's
            // conversion should be matched in the other.
            AddSettingProcessor("SmartDesignerSecondaryProvider", x => x.SmartDesignerSecondaryProvider, (x, v) => x.SmartDesignerSecondaryProvider = v);
            AddSettingProcessor("SmartDesignerSecondaryModel", x => x.SmartDesignerSecondaryModel, (x, v) => x.SmartDesignerSecondaryModel = v);
            AddSettingProcessor("SmartDesignerSecondaryKey",
                x => SmartDesignerConfiguration.ReadKey(x.SmartDesignerSecondaryKey), (x, v) => x.SmartDesignerSecondaryKey = SmartDesignerConfiguration.ProtectKey(v));
            AddSettingProcessor("SmartDesignerSecondaryEndpoint", x => x.SmartDesignerSecondaryEndpoint, (x, v) => x.SmartDesignerSecondaryEndpoint = v);

            // The timeout, context limit and maximum context rounds are stored as received. No
            // bounds are applied in this method, so zero or very large values pass through
            // unchanged.
            AddSettingProcessor("SmartDesignerTimeout", x => x.SmartDesignerTimeout, (x, v) => x.SmartDesignerTimeout = v);
            AddSettingProcessor("SmartDesignerContextLimit", x => x.SmartDesignerContextLimit, (x, v) => x.SmartDesignerContextLimit = v);
            AddSettingProcessor("SmartDesignerMaxContextRounds", x => x.SmartDesignerMaxContextRounds, (x, v) => x.SmartDesignerMaxContextRounds = v);

            #endregion
        }
    }
}
