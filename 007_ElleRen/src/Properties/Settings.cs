/*
 * Holds the program's user settings as one shared, synchronized instance reached through Default.
 * Every property getter unboxes what ApplicationSettingsBase's indexer returns under the
 * property's own name, and every setter hands the new value back through the same indexer, so all
 * conversion, caching and change events belong to the base class. The declared default text is
 * turned into the property's type by that type's converter, with PrintMargins as the one setting
 * deserialized from XML instead. Before each save, OnSettingsSaving rewrites unchanged values as
 * their default text, and only then lets the base class raise the saving event.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Properties
{
	/// <summary>
	/// The program's user settings, kept by the .NET settings store (user.config in the user's profile,
	/// or next to the program when it runs portable). Each property is one setting that the program reads;
	/// its default is the value a fresh settings store starts with.
	/// </summary>
	public sealed partial class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Built once when the type is first used; Synchronized marks the instance so the base
		/// class locks around reads and writes of values, which lets code on other threads use it.
		/// </summary>
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		/// <summary>
		/// Every caller gets this one instance, so a value set anywhere is seen everywhere at once,
		/// and one Save writes all changed settings together.
		/// </summary>
		public static Settings Default => defaultInstance;

		/// <summary>
		/// Mono's settings store writes a value that still holds its default, or was never read (as after Upgrade's
		/// reload), as empty text, so the next start read every default blank; such a value is handed its default's text.
		/// </summary>
		protected override void OnSettingsSaving(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Walks every property value the base class holds, so the rewrite below reaches each
			// setting of this partial class and of Settings.ProjectXml.cs alike.
			foreach(SettingsPropertyValue value in PropertyValues)
			{
				object current = value.PropertyValue; // a value never read takes its default here
				// Only entries still on their default qualify, and only when the declared default
				// is text, which holds for every DefaultSettingValue in this class. Example:
				// AutoBackupInterval never changed has UsingDefaultValue true and DefaultValue
				// "10", so "10" is written in place of empty text.
				if(value.UsingDefaultValue && value.Property.DefaultValue is string text)
				{
					// The provider writes SerializedValue to the store, so this text is what ends
					// up saved, for instance "White" for an untouched DiagramBackgroundColor1.
					value.SerializedValue = text;
				}
			}
			// Called last so SettingsSaving handlers run after the rewrite, and a handler that
			// sets Cancel on the event arguments still stops the save.
			base.OnSettingsSaving(sender, e);
		}

		/// <summary>
		/// Like every property below, the getter casts whatever the indexer holds under nameof of
		/// the property; the boolean converter reads the default text "True" as true, and because
		/// the key is the property name, renaming the property leaves an earlier stored value
		/// unread.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AdaptiveRenderingQuality
		{
			get => (bool)this[nameof(AdaptiveRenderingQuality)];
			set => this[nameof(AdaptiveRenderingQuality)] = value;
		}

		/// <summary>
		/// The default text must match a member name of AddingToContainerType exactly, because the
		/// enum converter parses by name; renaming that enum member changes which stored text can
		/// still be read.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("PartiallyOverlapped")]
		public ElleRen.Core.Diagramming.AddingToContainerType AddingToContainer
		{
			get => (ElleRen.Core.Diagramming.AddingToContainerType)this[nameof(AddingToContainer)];
			set => this[nameof(AddingToContainer)] = value;
		}

		/// <summary>
		/// This flag and the two after it all start false in a fresh store and are stored
		/// independently; nothing in this class sets any of them.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AskedForVersion5ProfileCopy
		{
			get => (bool)this[nameof(AskedForVersion5ProfileCopy)];
			set => this[nameof(AskedForVersion5ProfileCopy)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AskedForVersion6ProfileCopy
		{
			get => (bool)this[nameof(AskedForVersion6ProfileCopy)];
			set => this[nameof(AskedForVersion6ProfileCopy)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AskedForVersion7ProfileCopy
		{
			get => (bool)this[nameof(AskedForVersion7ProfileCopy)];
			set => this[nameof(AskedForVersion7ProfileCopy)] = value;
		}

		/// <summary>
		/// The auto-backup settings are separate values: this class does not tie the interval, the
		/// preserved count, the path or the open and close flags to whether backup is enabled.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoBackupEnabled
		{
			get => (bool)this[nameof(AutoBackupEnabled)];
			set => this[nameof(AutoBackupEnabled)] = value;
		}

		/// <summary>
		/// Parsed from "10" by the integer converter; the setter stores any int, including zero or
		/// a negative number, as no range is applied here.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int AutoBackupInterval
		{
			get => (int)this[nameof(AutoBackupInterval)];
			set => this[nameof(AutoBackupInterval)] = value;
		}

		/// <summary>
		/// Defaults to 5 and, like the interval, carries no bound in this class;
		/// AutoBackupSmartPreserving below is a separate flag and does not change this number.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("5")]
		public int AutoBackupLastPreserved
		{
			get => (int)this[nameof(AutoBackupLastPreserved)];
			set => this[nameof(AutoBackupLastPreserved)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoBackupOnClose
		{
			get => (bool)this[nameof(AutoBackupOnClose)];
			set => this[nameof(AutoBackupOnClose)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoBackupOnOpen
		{
			get => (bool)this[nameof(AutoBackupOnOpen)];
			set => this[nameof(AutoBackupOnOpen)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoBackupPath
		{
			get => (string)this[nameof(AutoBackupPath)];
			set => this[nameof(AutoBackupPath)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AutoBackupSmartPreserving
		{
			get => (bool)this[nameof(AutoBackupSmartPreserving)];
			set => this[nameof(AutoBackupSmartPreserving)] = value;
		}

		/// <summary>
		/// The color converter reads "White" as the known color of that name; each numbered pair of
		/// background colors here and below defaults to the same color in both slots, yet the two
		/// slots are stored separately and may differ.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color AutoExportBackgroundColor1
		{
			get => (Color)this[nameof(AutoExportBackgroundColor1)];
			set => this[nameof(AutoExportBackgroundColor1)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color AutoExportBackgroundColor2
		{
			get => (Color)this[nameof(AutoExportBackgroundColor2)];
			set => this[nameof(AutoExportBackgroundColor2)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportCreateSubdirectoriesForModels
		{
			get => (bool)this[nameof(AutoExportCreateSubdirectoriesForModels)];
			set => this[nameof(AutoExportCreateSubdirectoriesForModels)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoExportCustomNamePattern
		{
			get => (string)this[nameof(AutoExportCustomNamePattern)];
			set => this[nameof(AutoExportCustomNamePattern)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportEnabled
		{
			get => (bool)this[nameof(AutoExportEnabled)];
			set => this[nameof(AutoExportEnabled)] = value;
		}

		/// <summary>
		/// A float parsed from "0"; it defaults to zero just like AutoExportWidth, and nothing in
		/// this class requires a positive size or ties either value to AutoExportSizeType.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public float AutoExportHeight
		{
			get => (float)this[nameof(AutoExportHeight)];
			set => this[nameof(AutoExportHeight)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportHiddenLayer
		{
			get => (bool)this[nameof(AutoExportHiddenLayer)];
			set => this[nameof(AutoExportHiddenLayer)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoExportImageFolder
		{
			get => (string)this[nameof(AutoExportImageFolder)];
			set => this[nameof(AutoExportImageFolder)] = value;
		}

		/// <summary>
		/// Typed by an enum nested in BatchExporter, whereas DiagramExportImageFormat keeps its
		/// format as a plain string, so the same default text "Png" is parsed as an enum member
		/// here and kept as free text there.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Png")]
		public ElleRen.Core.Exporting.BatchExporter.FormatType AutoExportImageFormat
		{
			get => (ElleRen.Core.Exporting.BatchExporter.FormatType)this[nameof(AutoExportImageFormat)];
			set => this[nameof(AutoExportImageFormat)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportImages
		{
			get => (bool)this[nameof(AutoExportImages)];
			set => this[nameof(AutoExportImages)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("PascalCase")]
		public ElleRen.Core.Exporting.BatchExporter.NamingStyle AutoExportNameStyle
		{
			get => (ElleRen.Core.Exporting.BatchExporter.NamingStyle)this[nameof(AutoExportNameStyle)];
			set => this[nameof(AutoExportNameStyle)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportOnlyActiveLayer
		{
			get => (bool)this[nameof(AutoExportOnlyActiveLayer)];
			set => this[nameof(AutoExportOnlyActiveLayer)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoExportPath
		{
			get => (string)this[nameof(AutoExportPath)];
			set => this[nameof(AutoExportPath)] = value;
		}

		/// <summary>
		/// Parsed from the member name Absolute of BatchExporter.SizeType; the width and height
		/// floats are stored no matter which size type is chosen.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Absolute")]
		public ElleRen.Core.Exporting.BatchExporter.SizeType AutoExportSizeType
		{
			get => (ElleRen.Core.Exporting.BatchExporter.SizeType)this[nameof(AutoExportSizeType)];
			set => this[nameof(AutoExportSizeType)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportTransparentBackground
		{
			get => (bool)this[nameof(AutoExportTransparentBackground)];
			set => this[nameof(AutoExportTransparentBackground)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportUseCustomName
		{
			get => (bool)this[nameof(AutoExportUseCustomName)];
			set => this[nameof(AutoExportUseCustomName)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public float AutoExportWidth
		{
			get => (float)this[nameof(AutoExportWidth)];
			set => this[nameof(AutoExportWidth)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoExportXmi
		{
			get => (bool)this[nameof(AutoExportXmi)];
			set => this[nameof(AutoExportXmi)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoExportXmiFolder
		{
			get => (string)this[nameof(AutoExportXmiFolder)];
			set => this[nameof(AutoExportXmiFolder)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoHideToolbox
		{
			get => (bool)this[nameof(AutoHideToolbox)];
			set => this[nameof(AutoHideToolbox)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AutoHideToolboxScrollbar
		{
			get => (bool)this[nameof(AutoHideToolboxScrollbar)];
			set => this[nameof(AutoHideToolboxScrollbar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoSaveConnectionString
		{
			get => (bool)this[nameof(AutoSaveConnectionString)];
			set => this[nameof(AutoSaveConnectionString)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoSaveOnClose
		{
			get => (bool)this[nameof(AutoSaveOnClose)];
			set => this[nameof(AutoSaveOnClose)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AutoScrolling
		{
			get => (bool)this[nameof(AutoScrolling)];
			set => this[nameof(AutoScrolling)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("OnlyIfBigger")]
		public ElleRen.Core.Layouts.Sizing.AutoSizeType AutoSizeElements
		{
			get => (ElleRen.Core.Layouts.Sizing.AutoSizeType)this[nameof(AutoSizeElements)];
			set => this[nameof(AutoSizeElements)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AutoSizePreserveWidthIfPossible
		{
			get => (bool)this[nameof(AutoSizePreserveWidthIfPossible)];
			set => this[nameof(AutoSizePreserveWidthIfPossible)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("8")]
		public int AutoSnapLinesSnappingDistance
		{
			get => (int)this[nameof(AutoSnapLinesSnappingDistance)];
			set => this[nameof(AutoSnapLinesSnappingDistance)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("OnlyLocal")]
		public ElleRen.Core.CommonDataMode ClientMode
		{
			get => (ElleRen.Core.CommonDataMode)this[nameof(ClientMode)];
			set => this[nameof(ClientMode)] = value;
		}

		/// <summary>
		/// The only decimal setting; the store converts it with the invariant culture, so the saved
		/// text keeps a dot as decimal separator whatever the user's locale, and "1" reads back as
		/// exactly 1.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public decimal ClipboardExportedImageSize
		{
			get => (decimal)this[nameof(ClipboardExportedImageSize)];
			set => this[nameof(ClipboardExportedImageSize)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Auto")]
		public ElleRen.Core.DiagramItems.AutoPathType ConnectorsAutoPath
		{
			get => (ElleRen.Core.DiagramItems.AutoPathType)this[nameof(ConnectorsAutoPath)];
			set => this[nameof(ConnectorsAutoPath)] = value;
		}

		/// <summary>
		/// Defaults to 96 and is stored apart from SystemDpi, which defaults to true; this class
		/// does not clear or check one according to the other.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("96")]
		public int CustomDpi
		{
			get => (int)this[nameof(CustomDpi)];
			set => this[nameof(CustomDpi)] = value;
		}

		/// <summary>
		/// This and the other default-visibility settings are plain strings, not enums, so any text
		/// is accepted and none is checked against a list of names here.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultAttributeVisibility
		{
			get => (string)this[nameof(DefaultAttributeVisibility)];
			set => this[nameof(DefaultAttributeVisibility)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DefaultDiagramBackgroundColor1
		{
			get => (Color)this[nameof(DefaultDiagramBackgroundColor1)];
			set => this[nameof(DefaultDiagramBackgroundColor1)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DefaultDiagramBackgroundColor2
		{
			get => (Color)this[nameof(DefaultDiagramBackgroundColor2)];
			set => this[nameof(DefaultDiagramBackgroundColor2)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Solid")]
		public ElleRen.Core.Projecting.BackgroundType DefaultDiagramBackgroundType
		{
			get => (ElleRen.Core.Projecting.BackgroundType)this[nameof(DefaultDiagramBackgroundType)];
			set => this[nameof(DefaultDiagramBackgroundType)] = value;
		}

		/// <summary>
		/// A float parsed from "297"; together with DefaultDiagramWidth's 210 it is stored as two
		/// bare numbers, and changing DefaultDiagramSizeUnit does not convert either of them.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("297")]
		public float DefaultDiagramHeight
		{
			get => (float)this[nameof(DefaultDiagramHeight)];
			set => this[nameof(DefaultDiagramHeight)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("ExpandableAllDirections")]
		public ElleRen.Core.Projecting.DiagramSizeType DefaultDiagramSizeType
		{
			get => (ElleRen.Core.Projecting.DiagramSizeType)this[nameof(DefaultDiagramSizeType)];
			set => this[nameof(DefaultDiagramSizeType)] = value;
		}

		/// <summary>
		/// The unit is free text rather than an enum, so the store accepts any string and the
		/// default "mm" is only a piece of text to this class.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("mm")]
		public string DefaultDiagramSizeUnit
		{
			get => (string)this[nameof(DefaultDiagramSizeUnit)];
			set => this[nameof(DefaultDiagramSizeUnit)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("210")]
		public float DefaultDiagramWidth
		{
			get => (float)this[nameof(DefaultDiagramWidth)];
			set => this[nameof(DefaultDiagramWidth)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultDocumentationFormat
		{
			get => (string)this[nameof(DefaultDocumentationFormat)];
			set => this[nameof(DefaultDocumentationFormat)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultDocumentationTemplate
		{
			get => (string)this[nameof(DefaultDocumentationTemplate)];
			set => this[nameof(DefaultDocumentationTemplate)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Project")]
		public ElleRen.Core.Projecting.ElementProjectVisibility DefaultElementProjectVisibility
		{
			get => (ElleRen.Core.Projecting.ElementProjectVisibility)this[nameof(DefaultElementProjectVisibility)];
			set => this[nameof(DefaultElementProjectVisibility)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultElementVisibility
		{
			get => (string)this[nameof(DefaultElementVisibility)];
			set => this[nameof(DefaultElementVisibility)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Rectangular")]
		public ElleRen.Core.DiagramItems.LineStyle DefaultLineStyle
		{
			get => (ElleRen.Core.DiagramItems.LineStyle)this[nameof(DefaultLineStyle)];
			set => this[nameof(DefaultLineStyle)] = value;
		}

		/// <summary>
		/// One of three WheelAction settings: the plain wheel defaults to VerticalScroll, with Ctrl
		/// to Zoom and with Shift to HorizontalScroll; each is stored on its own, so two of them
		/// may hold the same action.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("VerticalScroll")]
		public ElleRen.Dialogs.Settings.WheelAction DefaultMouseWheelAction
		{
			get => (ElleRen.Dialogs.Settings.WheelAction)this[nameof(DefaultMouseWheelAction)];
			set => this[nameof(DefaultMouseWheelAction)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultOperationVisiblity
		{
			get => (string)this[nameof(DefaultOperationVisiblity)];
			set => this[nameof(DefaultOperationVisiblity)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultProjectStyle
		{
			get => (string)this[nameof(DefaultProjectStyle)];
			set => this[nameof(DefaultProjectStyle)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultRoleVisibility
		{
			get => (string)this[nameof(DefaultRoleVisibility)];
			set => this[nameof(DefaultRoleVisibility)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DefaultShowNullability
		{
			get => (bool)this[nameof(DefaultShowNullability)];
			set => this[nameof(DefaultShowNullability)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultSourceCodeLanguage
		{
			get => (string)this[nameof(DefaultSourceCodeLanguage)];
			set => this[nameof(DefaultSourceCodeLanguage)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultSourceCodeTemplate
		{
			get => (string)this[nameof(DefaultSourceCodeTemplate)];
			set => this[nameof(DefaultSourceCodeTemplate)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultStyleSet
		{
			get => (string)this[nameof(DefaultStyleSet)];
			set => this[nameof(DefaultStyleSet)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultTypeSet
		{
			get => (string)this[nameof(DefaultTypeSet)];
			set => this[nameof(DefaultTypeSet)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultUseCaseNumbering
		{
			get => (string)this[nameof(DefaultUseCaseNumbering)];
			set => this[nameof(DefaultUseCaseNumbering)] = value;
		}

		/// <summary>
		/// These background colors, the DefaultDiagram pair above and the DiagramExport pair below
		/// all default to White and are six independent values; setting one copies nothing to the
		/// others.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DiagramBackgroundColor1
		{
			get => (Color)this[nameof(DiagramBackgroundColor1)];
			set => this[nameof(DiagramBackgroundColor1)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DiagramBackgroundColor2
		{
			get => (Color)this[nameof(DiagramBackgroundColor2)];
			set => this[nameof(DiagramBackgroundColor2)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DiagramExportBackgroundColor1
		{
			get => (Color)this[nameof(DiagramExportBackgroundColor1)];
			set => this[nameof(DiagramExportBackgroundColor1)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color DiagramExportBackgroundColor2
		{
			get => (Color)this[nameof(DiagramExportBackgroundColor2)];
			set => this[nameof(DiagramExportBackgroundColor2)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DiagramExportHiddenLayers
		{
			get => (bool)this[nameof(DiagramExportHiddenLayers)];
			set => this[nameof(DiagramExportHiddenLayers)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DiagramExportHopsOnIntersections
		{
			get => (bool)this[nameof(DiagramExportHopsOnIntersections)];
			set => this[nameof(DiagramExportHopsOnIntersections)] = value;
		}

		/// <summary>
		/// Unlike AutoExportImageFormat, this format is a plain string, so the stored text is not
		/// checked against any enum by the store.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Png")]
		public string DiagramExportImageFormat
		{
			get => (string)this[nameof(DiagramExportImageFormat)];
			set => this[nameof(DiagramExportImageFormat)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool DiagramExportMaintainAspectRatio
		{
			get => (bool)this[nameof(DiagramExportMaintainAspectRatio)];
			set => this[nameof(DiagramExportMaintainAspectRatio)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DiagramExportOnlyActiveLayer
		{
			get => (bool)this[nameof(DiagramExportOnlyActiveLayer)];
			set => this[nameof(DiagramExportOnlyActiveLayer)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DiagramExportOpenDirectoryOnCompleted
		{
			get => (bool)this[nameof(DiagramExportOpenDirectoryOnCompleted)];
			set => this[nameof(DiagramExportOpenDirectoryOnCompleted)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DiagramExportTransparentBackground
		{
			get => (bool)this[nameof(DiagramExportTransparentBackground)];
			set => this[nameof(DiagramExportTransparentBackground)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DisableBackgroundHealthAnalysis
		{
			get => (bool)this[nameof(DisableBackgroundHealthAnalysis)];
			set => this[nameof(DisableBackgroundHealthAnalysis)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DoNotShowSurveys
		{
			get => (bool)this[nameof(DoNotShowSurveys)];
			set => this[nameof(DoNotShowSurveys)] = value;
		}

		/// <summary>
		/// The font converter parses the family name and the point size from the default text; the
		/// getter returns the Font object the store holds for this key, so every caller receives
		/// that same object until the value is set or reloaded.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Verdana, 10pt")]
		public Font DocumentationFont
		{
			get => (Font)this[nameof(DocumentationFont)];
			set => this[nameof(DocumentationFont)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DonorCode
		{
			get => (string)this[nameof(DonorCode)];
			set => this[nameof(DonorCode)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DontUseCtrlAltShortcutKeys
		{
			get => (bool)this[nameof(DontUseCtrlAltShortcutKeys)];
			set => this[nameof(DontUseCtrlAltShortcutKeys)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool DrawHopOnRelationshipIntersection
		{
			get => (bool)this[nameof(DrawHopOnRelationshipIntersection)];
			set => this[nameof(DrawHopOnRelationshipIntersection)] = value;
		}

		/// <summary>
		/// A fresh store starts at the enum member NotChosen, parsed by name like every enum
		/// setting in this class.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("NotChosen")]
		public ElleRen.Core.ApplicationEdition Edition
		{
			get => (ElleRen.Core.ApplicationEdition)this[nameof(Edition)];
			set => this[nameof(Edition)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ElementWholeAreaMovingEnabled
		{
			get => (bool)this[nameof(ElementWholeAreaMovingEnabled)];
			set => this[nameof(ElementWholeAreaMovingEnabled)] = value;
		}

		/// <summary>
		/// Defaults to 3 as an int and is stored apart from ElementWholeAreaMovingEnabled, so it
		/// keeps its value while that flag is false.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("3")]
		public int ElementWholeAreaMovingThreshold
		{
			get => (int)this[nameof(ElementWholeAreaMovingThreshold)];
			set => this[nameof(ElementWholeAreaMovingThreshold)] = value;
		}

		/// <summary>
		/// The email server settings start with empty host, user name and password strings, port 25
		/// and EmailServerUseSsl true; this class does not relate the port to the SSL choice or to
		/// UseSystemEmailClient.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string EmailServerHost
		{
			get => (string)this[nameof(EmailServerHost)];
			set => this[nameof(EmailServerHost)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string EmailServerPassword
		{
			get => (string)this[nameof(EmailServerPassword)];
			set => this[nameof(EmailServerPassword)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("25")]
		public int EmailServerPort
		{
			get => (int)this[nameof(EmailServerPort)];
			set => this[nameof(EmailServerPort)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool EmailServerUseSsl
		{
			get => (bool)this[nameof(EmailServerUseSsl)];
			set => this[nameof(EmailServerUseSsl)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string EmailServerUserName
		{
			get => (string)this[nameof(EmailServerUserName)];
			set => this[nameof(EmailServerUserName)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string EmailSignature
		{
			get => (string)this[nameof(EmailSignature)];
			set => this[nameof(EmailSignature)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool EmbedCustomDiagrams
		{
			get => (bool)this[nameof(EmbedCustomDiagrams)];
			set => this[nameof(EmbedCustomDiagrams)] = value;
		}

		/// <summary>
		/// The date converter reads the default as midnight of a fixed day; LastLicenseCheck,
		/// LastSurveyOffer and LastUpdateCheck share the same default, so in a fresh store all four
		/// lie long before the current time.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("1900-01-01")]
		public DateTime EvaluationStartDateTime
		{
			get => (DateTime)this[nameof(EvaluationStartDateTime)];
			set => this[nameof(EvaluationStartDateTime)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ExpandTabBarOnDrag
		{
			get => (bool)this[nameof(ExpandTabBarOnDrag)];
			set => this[nameof(ExpandTabBarOnDrag)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ExportPath
		{
			get => (string)this[nameof(ExportPath)];
			set => this[nameof(ExportPath)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ExtendedToolbarInProjectSidebar
		{
			get => (bool)this[nameof(ExtendedToolbarInProjectSidebar)];
			set => this[nameof(ExtendedToolbarInProjectSidebar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Default")]
		public ElleRen.Dialogs.Settings.FieldEditingEnterAction FieldEditingEnterAction
		{
			get => (ElleRen.Dialogs.Settings.FieldEditingEnterAction)this[nameof(FieldEditingEnterAction)];
			set => this[nameof(FieldEditingEnterAction)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool FormatVirtualAsItalic
		{
			get => (bool)this[nameof(FormatVirtualAsItalic)];
			set => this[nameof(FormatVirtualAsItalic)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("200")]
		public int FullScreenToolboxWidth
		{
			get => (int)this[nameof(FullScreenToolboxWidth)];
			set => this[nameof(FullScreenToolboxWidth)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Verdana, 10pt")]
		public Font GlossaryFont
		{
			get => (Font)this[nameof(GlossaryFont)];
			set => this[nameof(GlossaryFont)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string GoogleApiKey
		{
			get => (string)this[nameof(GoogleApiKey)];
			set => this[nameof(GoogleApiKey)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string GoogleApiModel
		{
			get => (string)this[nameof(GoogleApiModel)];
			set => this[nameof(GoogleApiModel)] = value;
		}

		/// <summary>
		/// GoogleApiTimeout, OpenAIApiTimeout and SmartDesignerTimeout each default to 120 and are
		/// stored separately, so changing one leaves the other two as they were.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("120")]
		public int GoogleApiTimeout
		{
			get => (int)this[nameof(GoogleApiTimeout)];
			set => this[nameof(GoogleApiTimeout)] = value;
		}

		/// <summary>
		/// Defaults to 10 like GridVerticalSpacing; the two spacings are stored separately, so a
		/// grid with different horizontal and vertical steps is possible.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int GridHorizontalSpacing
		{
			get => (int)this[nameof(GridHorizontalSpacing)];
			set => this[nameof(GridHorizontalSpacing)] = value;
		}

		/// <summary>
		/// Property and enum share the name GridType, so the fully qualified type name is what
		/// makes the cast refer to the enum rather than to the property itself.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Default")]
		public ElleRen.Core.Projecting.Settings.GridType GridType
		{
			get => (ElleRen.Core.Projecting.Settings.GridType)this[nameof(GridType)];
			set => this[nameof(GridType)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int GridVerticalSpacing
		{
			get => (int)this[nameof(GridVerticalSpacing)];
			set => this[nameof(GridVerticalSpacing)] = value;
		}

		/// <summary>
		/// Typed by an enum from the GarreTix controls library rather than this program's own
		/// types; the default text names its Ribbon member.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Ribbon")]
		public GarreTix.Common.Gui.GuiStyle GuiStyle
		{
			get => (GarreTix.Common.Gui.GuiStyle)this[nameof(GuiStyle)];
			set => this[nameof(GuiStyle)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool HighlightReferences
		{
			get => (bool)this[nameof(HighlightReferences)];
			set => this[nameof(HighlightReferences)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool HighlightTrackedChanges
		{
			get => (bool)this[nameof(HighlightTrackedChanges)];
			set => this[nameof(HighlightTrackedChanges)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IncludeEmptyPages
		{
			get => (bool)this[nameof(IncludeEmptyPages)];
			set => this[nameof(IncludeEmptyPages)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IncludeParsedCode
		{
			get => (bool)this[nameof(IncludeParsedCode)];
			set => this[nameof(IncludeParsedCode)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool IncludePopularSystemFoldersToRecentFolders
		{
			get => (bool)this[nameof(IncludePopularSystemFoldersToRecentFolders)];
			set => this[nameof(IncludePopularSystemFoldersToRecentFolders)] = value;
		}

		/// <summary>
		/// Uses the Windows Forms DialogResult enum, whose None member is its zero value and the
		/// default here.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("None")]
		public DialogResult InflateContainerMsgBox
		{
			get => (DialogResult)this[nameof(InflateContainerMsgBox)];
			set => this[nameof(InflateContainerMsgBox)] = value;
		}

		/// <summary>
		/// An int defaulting to 100; the setter stores any value, since no range is applied in this
		/// class.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("100")]
		public int InterfaceZoom
		{
			get => (int)this[nameof(InterfaceZoom)];
			set => this[nameof(InterfaceZoom)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IsCommercialUse
		{
			get => (bool)this[nameof(IsCommercialUse)];
			set => this[nameof(IsCommercialUse)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IsDarkMode
		{
			get => (bool)this[nameof(IsDarkMode)];
			set => this[nameof(IsDarkMode)] = value;
		}

		/// <summary>
		/// Stored apart from MainWindowBounds, so changing this flag leaves the saved bounds
		/// untouched in this class.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IsMainWindowMaximized
		{
			get => (bool)this[nameof(IsMainWindowMaximized)];
			set => this[nameof(IsMainWindowMaximized)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IsUseSet
		{
			get => (bool)this[nameof(IsUseSet)];
			set => this[nameof(IsUseSet)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string Language
		{
			get => (string)this[nameof(Language)];
			set => this[nameof(Language)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("1900-01-01")]
		public DateTime LastLicenseCheck
		{
			get => (DateTime)this[nameof(LastLicenseCheck)];
			set => this[nameof(LastLicenseCheck)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("1900-01-01")]
		public DateTime LastSurveyOffer
		{
			get => (DateTime)this[nameof(LastSurveyOffer)];
			set => this[nameof(LastSurveyOffer)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("1900-01-01")]
		public DateTime LastUpdateCheck
		{
			get => (DateTime)this[nameof(LastUpdateCheck)];
			set => this[nameof(LastUpdateCheck)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LastUsedPrinter
		{
			get => (string)this[nameof(LastUsedPrinter)];
			set => this[nameof(LastUsedPrinter)] = value;
		}

		/// <summary>
		/// The bar position is kept as two separate ints, defaulting to 332 and 0, rather than as
		/// one Point, so each coordinate is read and written on its own; StandardBarX and
		/// StandardBarY follow the same pattern with 4 and 0.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("332")]
		public int LayoutBarX
		{
			get => (int)this[nameof(LayoutBarX)];
			set => this[nameof(LayoutBarX)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int LayoutBarY
		{
			get => (int)this[nameof(LayoutBarY)];
			set => this[nameof(LayoutBarY)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LicenseFilePath
		{
			get => (string)this[nameof(LicenseFilePath)];
			set => this[nameof(LicenseFilePath)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LicenseID
		{
			get => (string)this[nameof(LicenseID)];
			set => this[nameof(LicenseID)] = value;
		}

		/// <summary>
		/// The rectangle converter reads the default as X 100, Y 100, width 1024 and height 768, so
		/// its right edge is at 100 + 1024 = 1124 and its bottom at 100 + 768 = 868.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("100, 100, 1024, 768")]
		public Rectangle MainWindowBounds
		{
			get => (Rectangle)this[nameof(MainWindowBounds)];
			set => this[nameof(MainWindowBounds)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("100")]
		public int ModelHealthIssueDisplayLimit
		{
			get => (int)this[nameof(ModelHealthIssueDisplayLimit)];
			set => this[nameof(ModelHealthIssueDisplayLimit)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Zoom")]
		public ElleRen.Dialogs.Settings.WheelAction MouseWheelWithCtrlAction
		{
			get => (ElleRen.Dialogs.Settings.WheelAction)this[nameof(MouseWheelWithCtrlAction)];
			set => this[nameof(MouseWheelWithCtrlAction)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("HorizontalScroll")]
		public ElleRen.Dialogs.Settings.WheelAction MouseWheelWithShiftAction
		{
			get => (ElleRen.Dialogs.Settings.WheelAction)this[nameof(MouseWheelWithShiftAction)];
			set => this[nameof(MouseWheelWithShiftAction)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool NaturalLineBreaks
		{
			get => (bool)this[nameof(NaturalLineBreaks)];
			set => this[nameof(NaturalLineBreaks)] = value;
		}

		/// <summary>
		/// The address of the OpenAI chat-completions service (an OpenAI-compatible server on this
		/// machine, say http://127.0.0.1:8089/v1); empty for the client's default.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string OpenAIApiEndpoint
		{
			get => (string)this[nameof(OpenAIApiEndpoint)];
			set => this[nameof(OpenAIApiEndpoint)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string OpenAIApiKey
		{
			get => (string)this[nameof(OpenAIApiKey)];
			set => this[nameof(OpenAIApiKey)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string OpenAIApiModel
		{
			get => (string)this[nameof(OpenAIApiModel)];
			set => this[nameof(OpenAIApiModel)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("120")]
		public int OpenAIApiTimeout
		{
			get => (int)this[nameof(OpenAIApiTimeout)];
			set => this[nameof(OpenAIApiTimeout)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool OpenDocumentAfterGeneration
		{
			get => (bool)this[nameof(OpenDocumentAfterGeneration)];
			set => this[nameof(OpenDocumentAfterGeneration)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string OpenFilePath
		{
			get => (string)this[nameof(OpenFilePath)];
			set => this[nameof(OpenFilePath)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool OverviewZoom
		{
			get => (bool)this[nameof(OverviewZoom)];
			set => this[nameof(OverviewZoom)] = value;
		}

		/// <summary>
		/// Defaults to the member PasteCopy and is stored separately from ShowPasteDialog, which
		/// defaults to true; this class does not change one when the other changes.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("PasteCopy")]
		public ElleRen.Dialogs.Clipboard.PasteType PasteDialogChoice
		{
			get => (ElleRen.Dialogs.Clipboard.PasteType)this[nameof(PasteDialogChoice)];
			set => this[nameof(PasteDialogChoice)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool PreferSelectionOverMoveInsideContainers
		{
			get => (bool)this[nameof(PreferSelectionOverMoveInsideContainers)];
			set => this[nameof(PreferSelectionOverMoveInsideContainers)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool PrintLandscape
		{
			get => (bool)this[nameof(PrintLandscape)];
			set => this[nameof(PrintLandscape)] = value;
		}

		/// <summary>
		/// The one setting stored as XML: XmlSerializer fills Margins from the Left, Right, Top and
		/// Bottom elements of the default, each 40, and since Margins counts in hundredths of an
		/// inch each edge starts at 0.4 inch.
		/// </summary>
		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.Xml)]
		[DefaultSettingValue("<Margins><Left>40</Left><Right>40</Right><Top>40</Top><Bottom>40</Bottom></Margins>")]
		public System.Drawing.Printing.Margins PrintMargins
		{
			get => (System.Drawing.Printing.Margins)this[nameof(PrintMargins)];
			set => this[nameof(PrintMargins)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Auto")]
		public ElleRen.Printing.PrintPagingMode PrintPagingMode
		{
			get => (ElleRen.Printing.PrintPagingMode)this[nameof(PrintPagingMode)];
			set => this[nameof(PrintPagingMode)] = value;
		}

		/// <summary>
		/// The size converter reads "0, 0" as width 0 and height 0; this value is stored separately
		/// from PrintPaperSizeKind below, whose default is the A4 member of PaperKind.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public Size PrintPaperSize
		{
			get => (Size)this[nameof(PrintPaperSize)];
			set => this[nameof(PrintPaperSize)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("A4")]
		public System.Drawing.Printing.PaperKind PrintPaperSizeKind
		{
			get => (System.Drawing.Printing.PaperKind)this[nameof(PrintPaperSizeKind)];
			set => this[nameof(PrintPaperSizeKind)] = value;
		}

		/// <summary>
		/// PrintSubPagesX and PrintSubPagesY both default to 1 and are independent ints; nothing in
		/// this class keeps either of them at 1 or above.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int PrintSubPagesX
		{
			get => (int)this[nameof(PrintSubPagesX)];
			set => this[nameof(PrintSubPagesX)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int PrintSubPagesY
		{
			get => (int)this[nameof(PrintSubPagesY)];
			set => this[nameof(PrintSubPagesY)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ProfileCheckedForVersion
		{
			get => (string)this[nameof(ProfileCheckedForVersion)];
			set => this[nameof(ProfileCheckedForVersion)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Normal")]
		public GarreTix.Controls.FastTree.TreeDensity ProjectTreeDensity
		{
			get => (GarreTix.Controls.FastTree.TreeDensity)this[nameof(ProjectTreeDensity)];
			set => this[nameof(ProjectTreeDensity)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("RestoreSavedState")]
		public ElleRen.ProjectTreeInitialState ProjectTreeInitialState
		{
			get => (ElleRen.ProjectTreeInitialState)this[nameof(ProjectTreeInitialState)];
			set => this[nameof(ProjectTreeInitialState)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("DoubleClick")]
		public ElleRen.Dialogs.Settings.NavigationToItemType ProjectTreeNavigationToItem
		{
			get => (ElleRen.Dialogs.Settings.NavigationToItemType)this[nameof(ProjectTreeNavigationToItem)];
			set => this[nameof(ProjectTreeNavigationToItem)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("CustomOrder")]
		public ElleRen.ProjectTreeCreation.ProjectTreeOrderType ProjectTreeOrderType
		{
			get => (ElleRen.ProjectTreeCreation.ProjectTreeOrderType)this[nameof(ProjectTreeOrderType)];
			set => this[nameof(ProjectTreeOrderType)] = value;
		}

		/// <summary>
		/// The five ProjectTreeShow flags all default to true and are stored independently, so
		/// hiding one kind of node leaves the others as they were.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ProjectTreeShowComments
		{
			get => (bool)this[nameof(ProjectTreeShowComments)];
			set => this[nameof(ProjectTreeShowComments)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ProjectTreeShowEntities
		{
			get => (bool)this[nameof(ProjectTreeShowEntities)];
			set => this[nameof(ProjectTreeShowEntities)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ProjectTreeShowFields
		{
			get => (bool)this[nameof(ProjectTreeShowFields)];
			set => this[nameof(ProjectTreeShowFields)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ProjectTreeShowGroups
		{
			get => (bool)this[nameof(ProjectTreeShowGroups)];
			set => this[nameof(ProjectTreeShowGroups)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ProjectTreeShowRelations
		{
			get => (bool)this[nameof(ProjectTreeShowRelations)];
			set => this[nameof(ProjectTreeShowRelations)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Left")]
		public GarreTix.Controls.CustomTabControl.TabsPosition PropertiesTabsPosition
		{
			get => (GarreTix.Controls.CustomTabControl.TabsPosition)this[nameof(PropertiesTabsPosition)];
			set => this[nameof(PropertiesTabsPosition)] = value;
		}

		/// <summary>
		/// Host, port and proxy type are three separate settings: the host defaults to empty and
		/// the port to 8080 even while ProxyType stays at DefaultProxy, and this class does not
		/// clear or check them by type.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ProxyHost
		{
			get => (string)this[nameof(ProxyHost)];
			set => this[nameof(ProxyHost)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("8080")]
		public int ProxyPort
		{
			get => (int)this[nameof(ProxyPort)];
			set => this[nameof(ProxyPort)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("DefaultProxy")]
		public ElleRen.Core.CommonEnums.ProxyType ProxyType
		{
			get => (ElleRen.Core.CommonEnums.ProxyType)this[nameof(ProxyType)];
			set => this[nameof(ProxyType)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool PutStrokesToSeparateLayer
		{
			get => (bool)this[nameof(PutStrokesToSeparateLayer)];
			set => this[nameof(PutStrokesToSeparateLayer)] = value;
		}

		/// <summary>
		/// RecentFilesInMenu and RecentFilesInStartPage both default to 10 and are separate counts,
		/// so the menu and the start page may list different numbers of files.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int RecentFilesInMenu
		{
			get => (int)this[nameof(RecentFilesInMenu)];
			set => this[nameof(RecentFilesInMenu)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int RecentFilesInStartPage
		{
			get => (int)this[nameof(RecentFilesInStartPage)];
			set => this[nameof(RecentFilesInStartPage)] = value;
		}

		/// <summary>
		/// A plain flag stored apart from RelationshipRenderingOrder below, which is an enum
		/// defaulting to its Default member; this class does not reconcile the two.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool RelationsAlwaysOnTop
		{
			get => (bool)this[nameof(RelationsAlwaysOnTop)];
			set => this[nameof(RelationsAlwaysOnTop)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Default")]
		public ElleRen.Core.DiagramRendering.RelationshipRenderingOrder RelationshipRenderingOrder
		{
			get => (ElleRen.Core.DiagramRendering.RelationshipRenderingOrder)this[nameof(RelationshipRenderingOrder)];
			set => this[nameof(RelationshipRenderingOrder)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("SecondClick")]
		public ElleRen.DiagramControl.RenamingKind Renaming
		{
			get => (ElleRen.DiagramControl.RenamingKind)this[nameof(Renaming)];
			set => this[nameof(Renaming)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool RenderingAntiAliasing
		{
			get => (bool)this[nameof(RenderingAntiAliasing)];
			set => this[nameof(RenderingAntiAliasing)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Normal")]
		public ElleRen.Core.Projecting.Settings.RenderingQuality RenderingQuality
		{
			get => (ElleRen.Core.Projecting.Settings.RenderingQuality)this[nameof(RenderingQuality)];
			set => this[nameof(RenderingQuality)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool RestoreLastOpenWindows
		{
			get => (bool)this[nameof(RestoreLastOpenWindows)];
			set => this[nameof(RestoreLastOpenWindows)] = value;
		}

		/// <summary>
		/// Starts at 0 in a fresh store; this class only stores whatever int it is given and does
		/// not count anything itself.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int RunCounter
		{
			get => (int)this[nameof(RunCounter)];
			set => this[nameof(RunCounter)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("CurrentProject")]
		public ElleRen.Core.Searching.SearchPlace SearchIn
		{
			get => (ElleRen.Core.Searching.SearchPlace)this[nameof(SearchIn)];
			set => this[nameof(SearchIn)] = value;
		}

		/// <summary>
		/// Host and port share one string here, unlike the proxy, whose host and port are separate
		/// settings; nothing in this class parses or checks the text.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("127.0.0.1:8080")]
		public string ServerAddress
		{
			get => (string)this[nameof(ServerAddress)];
			set => this[nameof(ServerAddress)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ServerAlwaysPromptAtStartup
		{
			get => (bool)this[nameof(ServerAlwaysPromptAtStartup)];
			set => this[nameof(ServerAlwaysPromptAtStartup)] = value;
		}

		/// <summary>
		/// An int defaulting to 30, stored apart from the timeouts of the API and smart-designer
		/// settings.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("30")]
		public int ServerConnectionTimeout
		{
			get => (int)this[nameof(ServerConnectionTimeout)];
			set => this[nameof(ServerConnectionTimeout)] = value;
		}

		/// <summary>
		/// The default 65536 equals 64 × 1024, that is 2 to the 16th; as a plain int it can be set
		/// to any value, zero included.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("65536")]
		public int ServerDataChunkSize
		{
			get => (int)this[nameof(ServerDataChunkSize)];
			set => this[nameof(ServerDataChunkSize)] = value;
		}

		/// <summary>
		/// ServerDnsIdentityName, ServerSpnIdentityName and ServerUpnIdentityName are three
		/// independent strings, all empty by default; this class does not make them exclusive.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ServerDnsIdentityName
		{
			get => (string)this[nameof(ServerDnsIdentityName)];
			set => this[nameof(ServerDnsIdentityName)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ServerLogin
		{
			get => (string)this[nameof(ServerLogin)];
			set => this[nameof(ServerLogin)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ServerPassword
		{
			get => (string)this[nameof(ServerPassword)];
			set => this[nameof(ServerPassword)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ServerSpnIdentityName
		{
			get => (string)this[nameof(ServerSpnIdentityName)];
			set => this[nameof(ServerSpnIdentityName)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string ServerUpnIdentityName
		{
			get => (string)this[nameof(ServerUpnIdentityName)];
			set => this[nameof(ServerUpnIdentityName)] = value;
		}

		/// <summary>
		/// This setting and the next two are plain strings defaulting to empty, stored each under
		/// its own property name.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SharepointDomain
		{
			get => (string)this[nameof(SharepointDomain)];
			set => this[nameof(SharepointDomain)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SharepointPassword
		{
			get => (string)this[nameof(SharepointPassword)];
			set => this[nameof(SharepointPassword)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SharepointUser
		{
			get => (string)this[nameof(SharepointUser)];
			set => this[nameof(SharepointUser)] = value;
		}

		/// <summary>
		/// The Show flags from here on mix defaults: most start true, while ShowContainerHeaders,
		/// ShowDiagramBorders, ShowDiagramPaper, ShowGrid, ShowRulers and the bar flags
		/// ShowLayoutBar, ShowNavigationBar and ShowStandardBar start false.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowAssociatedDiagrams
		{
			get => (bool)this[nameof(ShowAssociatedDiagrams)];
			set => this[nameof(ShowAssociatedDiagrams)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowAutoSnapLines
		{
			get => (bool)this[nameof(ShowAutoSnapLines)];
			set => this[nameof(ShowAutoSnapLines)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowCommentsIndicator
		{
			get => (bool)this[nameof(ShowCommentsIndicator)];
			set => this[nameof(ShowCommentsIndicator)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowContainerHeaders
		{
			get => (bool)this[nameof(ShowContainerHeaders)];
			set => this[nameof(ShowContainerHeaders)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowContextBar
		{
			get => (bool)this[nameof(ShowContextBar)];
			set => this[nameof(ShowContextBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowCreatorsAndParticipants
		{
			get => (bool)this[nameof(ShowCreatorsAndParticipants)];
			set => this[nameof(ShowCreatorsAndParticipants)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowDiagramBorders
		{
			get => (bool)this[nameof(ShowDiagramBorders)];
			set => this[nameof(ShowDiagramBorders)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowDiagramPaper
		{
			get => (bool)this[nameof(ShowDiagramPaper)];
			set => this[nameof(ShowDiagramPaper)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowDocumentationIndicator
		{
			get => (bool)this[nameof(ShowDocumentationIndicator)];
			set => this[nameof(ShowDocumentationIndicator)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowDoneTodos
		{
			get => (bool)this[nameof(ShowDoneTodos)];
			set => this[nameof(ShowDoneTodos)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowFavoriteToolsInToolbox
		{
			get => (bool)this[nameof(ShowFavoriteToolsInToolbox)];
			set => this[nameof(ShowFavoriteToolsInToolbox)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowFullProjectPathInWindowTitle
		{
			get => (bool)this[nameof(ShowFullProjectPathInWindowTitle)];
			set => this[nameof(ShowFullProjectPathInWindowTitle)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowGrid
		{
			get => (bool)this[nameof(ShowGrid)];
			set => this[nameof(ShowGrid)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowLayoutBar
		{
			get => (bool)this[nameof(ShowLayoutBar)];
			set => this[nameof(ShowLayoutBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowMultipleUsage
		{
			get => (bool)this[nameof(ShowMultipleUsage)];
			set => this[nameof(ShowMultipleUsage)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowNavigationBar
		{
			get => (bool)this[nameof(ShowNavigationBar)];
			set => this[nameof(ShowNavigationBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowObjectMarqueeForInvisibleObjects
		{
			get => (bool)this[nameof(ShowObjectMarqueeForInvisibleObjects)];
			set => this[nameof(ShowObjectMarqueeForInvisibleObjects)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowOnlyRelatedTodos
		{
			get => (bool)this[nameof(ShowOnlyRelatedTodos)];
			set => this[nameof(ShowOnlyRelatedTodos)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowPasteDialog
		{
			get => (bool)this[nameof(ShowPasteDialog)];
			set => this[nameof(ShowPasteDialog)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowProjectOverviewOnLoaded
		{
			get => (bool)this[nameof(ShowProjectOverviewOnLoaded)];
			set => this[nameof(ShowProjectOverviewOnLoaded)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowRulers
		{
			get => (bool)this[nameof(ShowRulers)];
			set => this[nameof(ShowRulers)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowSidebarSwitch
		{
			get => (bool)this[nameof(ShowSidebarSwitch)];
			set => this[nameof(ShowSidebarSwitch)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowStandardBar
		{
			get => (bool)this[nameof(ShowStandardBar)];
			set => this[nameof(ShowStandardBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowStartPage
		{
			get => (bool)this[nameof(ShowStartPage)];
			set => this[nameof(ShowStartPage)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowStatusBar
		{
			get => (bool)this[nameof(ShowStatusBar)];
			set => this[nameof(ShowStatusBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowTabBar
		{
			get => (bool)this[nameof(ShowTabBar)];
			set => this[nameof(ShowTabBar)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowTabNavigationArrows
		{
			get => (bool)this[nameof(ShowTabNavigationArrows)];
			set => this[nameof(ShowTabNavigationArrows)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowTabThumbnails
		{
			get => (bool)this[nameof(ShowTabThumbnails)];
			set => this[nameof(ShowTabThumbnails)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowToolbox
		{
			get => (bool)this[nameof(ShowToolbox)];
			set => this[nameof(ShowToolbox)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SkipConnectorsInNavigation
		{
			get => (bool)this[nameof(SkipConnectorsInNavigation)];
			set => this[nameof(SkipConnectorsInNavigation)] = value;
		}

		/// <summary>
		/// An int defaulting to 20000, stored apart from SmartDesignerMaxContextRounds, which
		/// defaults to 3; neither bounds the other here.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("20000")]
		public int SmartDesignerContextLimit
		{
			get => (int)this[nameof(SmartDesignerContextLimit)];
			set => this[nameof(SmartDesignerContextLimit)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("3")]
		public int SmartDesignerMaxContextRounds
		{
			get => (int)this[nameof(SmartDesignerMaxContextRounds)];
			set => this[nameof(SmartDesignerMaxContextRounds)] = value;
		}

		/// <summary>
		/// The primary and secondary groups each hold endpoint, key, model and provider, eight
		/// independent strings that all start empty; the provider is free text rather than an enum.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerPrimaryEndpoint
		{
			get => (string)this[nameof(SmartDesignerPrimaryEndpoint)];
			set => this[nameof(SmartDesignerPrimaryEndpoint)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerPrimaryKey
		{
			get => (string)this[nameof(SmartDesignerPrimaryKey)];
			set => this[nameof(SmartDesignerPrimaryKey)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerPrimaryModel
		{
			get => (string)this[nameof(SmartDesignerPrimaryModel)];
			set => this[nameof(SmartDesignerPrimaryModel)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerPrimaryProvider
		{
			get => (string)this[nameof(SmartDesignerPrimaryProvider)];
			set => this[nameof(SmartDesignerPrimaryProvider)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerSecondaryEndpoint
		{
			get => (string)this[nameof(SmartDesignerSecondaryEndpoint)];
			set => this[nameof(SmartDesignerSecondaryEndpoint)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerSecondaryKey
		{
			get => (string)this[nameof(SmartDesignerSecondaryKey)];
			set => this[nameof(SmartDesignerSecondaryKey)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerSecondaryModel
		{
			get => (string)this[nameof(SmartDesignerSecondaryModel)];
			set => this[nameof(SmartDesignerSecondaryModel)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SmartDesignerSecondaryProvider
		{
			get => (string)this[nameof(SmartDesignerSecondaryProvider)];
			set => this[nameof(SmartDesignerSecondaryProvider)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("120")]
		public int SmartDesignerTimeout
		{
			get => (int)this[nameof(SmartDesignerTimeout)];
			set => this[nameof(SmartDesignerTimeout)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SmoothScrolling
		{
			get => (bool)this[nameof(SmoothScrolling)];
			set => this[nameof(SmoothScrolling)] = value;
		}

		/// <summary>
		/// The snapping flags are independent and all default to true except SnapToGrid, so with
		/// defaults the grid is off both for display through ShowGrid and for snapping.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SnapToBorderPoints
		{
			get => (bool)this[nameof(SnapToBorderPoints)];
			set => this[nameof(SnapToBorderPoints)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SnapToBorders
		{
			get => (bool)this[nameof(SnapToBorders)];
			set => this[nameof(SnapToBorders)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SnapToCenters
		{
			get => (bool)this[nameof(SnapToCenters)];
			set => this[nameof(SnapToCenters)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SnapToGrid
		{
			get => (bool)this[nameof(SnapToGrid)];
			set => this[nameof(SnapToGrid)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SnapToPreferredDistance
		{
			get => (bool)this[nameof(SnapToPreferredDistance)];
			set => this[nameof(SnapToPreferredDistance)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SnapToPreferredSizes
		{
			get => (bool)this[nameof(SnapToPreferredSizes)];
			set => this[nameof(SnapToPreferredSizes)] = value;
		}

		/// <summary>
		/// Parsed by the font converter like DocumentationFont and GlossaryFont, from a family name
		/// and a 10-point size in the default text.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Consolas, 10pt")]
		public Font SourceCodeFont
		{
			get => (Font)this[nameof(SourceCodeFont)];
			set => this[nameof(SourceCodeFont)] = value;
		}

		/// <summary>
		/// The encoding is kept as its name text; the default names UTF-8, and this class does not
		/// check that a stored name denotes a known encoding.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("utf-8")]
		public string SourceCodeGenerationEncoding
		{
			get => (string)this[nameof(SourceCodeGenerationEncoding)];
			set => this[nameof(SourceCodeGenerationEncoding)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SourceCodeGenerationOneFilePerDiagram
		{
			get => (bool)this[nameof(SourceCodeGenerationOneFilePerDiagram)];
			set => this[nameof(SourceCodeGenerationOneFilePerDiagram)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SourceCodeGenerationSubdirectoriesForPackages
		{
			get => (bool)this[nameof(SourceCodeGenerationSubdirectoriesForPackages)];
			set => this[nameof(SourceCodeGenerationSubdirectoriesForPackages)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string SourceCodeImportLanguage
		{
			get => (string)this[nameof(SourceCodeImportLanguage)];
			set => this[nameof(SourceCodeImportLanguage)] = value;
		}

		/// <summary>
		/// Defaults to 4 and pairs with StandardBarY's 0, mirroring the split X and Y ints of the
		/// layout bar.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("4")]
		public int StandardBarX
		{
			get => (int)this[nameof(StandardBarX)];
			set => this[nameof(StandardBarX)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int StandardBarY
		{
			get => (int)this[nameof(StandardBarY)];
			set => this[nameof(StandardBarY)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("List")]
		public ElleRen.Controls.StylesControl.ViewStyle StylesSidebarViewMode
		{
			get => (ElleRen.Controls.StylesControl.ViewStyle)this[nameof(StylesSidebarViewMode)];
			set => this[nameof(StylesSidebarViewMode)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SuppressDiagramEditorAssistance
		{
			get => (bool)this[nameof(SuppressDiagramEditorAssistance)];
			set => this[nameof(SuppressDiagramEditorAssistance)] = value;
		}

		/// <summary>
		/// Defaults to true and is stored apart from CustomDpi's 96, so the custom value keeps its
		/// number while this flag is on.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SystemDpi
		{
			get => (bool)this[nameof(SystemDpi)];
			set => this[nameof(SystemDpi)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("LastOpenOrder")]
		public ElleRen.Dialogs.Settings.TabCyclingType TabCyclingType
		{
			get => (ElleRen.Dialogs.Settings.TabCyclingType)this[nameof(TabCyclingType)];
			set => this[nameof(TabCyclingType)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("PreferFullNames")]
		public ElleRen.Controls.TabSwitch.TabLayoutStyle TabLayoutStyle
		{
			get => (ElleRen.Controls.TabSwitch.TabLayoutStyle)this[nameof(TabLayoutStyle)];
			set => this[nameof(TabLayoutStyle)] = value;
		}

		/// <summary>
		/// With defaults the maximum 200 exceeds TabMinimumWidth's 80 by 120; the two are stored
		/// separately and nothing here keeps the minimum below the maximum.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("200")]
		public int TabMaximumWidth
		{
			get => (int)this[nameof(TabMaximumWidth)];
			set => this[nameof(TabMaximumWidth)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("80")]
		public int TabMinimumWidth
		{
			get => (int)this[nameof(TabMinimumWidth)];
			set => this[nameof(TabMinimumWidth)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("26")]
		public int TabStripHeight
		{
			get => (int)this[nameof(TabStripHeight)];
			set => this[nameof(TabStripHeight)] = value;
		}

		/// <summary>
		/// Typed by the TextRenderingQuality enum with default member Default, unlike
		/// RenderingAntiAliasing, which is a bool.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Default")]
		public ElleRen.Core.DiagramRendering.TextRenderingQuality TextAntiAliasing
		{
			get => (ElleRen.Core.DiagramRendering.TextRenderingQuality)this[nameof(TextAntiAliasing)];
			set => this[nameof(TextAntiAliasing)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int TextContrast
		{
			get => (int)this[nameof(TextContrast)];
			set => this[nameof(TextContrast)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ToolBoxOnRight
		{
			get => (bool)this[nameof(ToolBoxOnRight)];
			set => this[nameof(ToolBoxOnRight)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ToolboxShowShortcutKeys
		{
			get => (bool)this[nameof(ToolboxShowShortcutKeys)];
			set => this[nameof(ToolboxShowShortcutKeys)] = value;
		}

		/// <summary>
		/// Defaults to 200, the same as FullScreenToolboxWidth, yet the two widths are stored
		/// separately and change independently.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("200")]
		public int ToolboxWidth
		{
			get => (int)this[nameof(ToolboxWidth)];
			set => this[nameof(ToolboxWidth)] = value;
		}

		/// <summary>
		/// Paired with UpdateType below, whose default is its None member; the address text is kept
		/// whatever the update type is.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("http://localhost/updates/")]
		public string UpdateServerAddress
		{
			get => (string)this[nameof(UpdateServerAddress)];
			set => this[nameof(UpdateServerAddress)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("None")]
		public ElleRen.AutoUpdate.UpdateType UpdateType
		{
			get => (ElleRen.AutoUpdate.UpdateType)this[nameof(UpdateType)];
			set => this[nameof(UpdateType)] = value;
		}

		/// <summary>
		/// Defaults to true, unlike most flags here, so a freshly created store reports it set
		/// until code stores false.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UpgradeRequired
		{
			get => (bool)this[nameof(UpgradeRequired)];
			set => this[nameof(UpgradeRequired)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UseOutlineRibbonIcons
		{
			get => (bool)this[nameof(UseOutlineRibbonIcons)];
			set => this[nameof(UseOutlineRibbonIcons)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UseSystemEmailClient
		{
			get => (bool)this[nameof(UseSystemEmailClient)];
			set => this[nameof(UseSystemEmailClient)] = value;
		}

		/// <summary>
		/// UserEmail and the name settings below are independent strings that all start empty; this
		/// class does not derive UserInitials from the first and last names.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UserEmail
		{
			get => (string)this[nameof(UserEmail)];
			set => this[nameof(UserEmail)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UserFirstName
		{
			get => (string)this[nameof(UserFirstName)];
			set => this[nameof(UserFirstName)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UserInitials
		{
			get => (string)this[nameof(UserInitials)];
			set => this[nameof(UserInitials)] = value;
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string UserLastName
		{
			get => (string)this[nameof(UserLastName)];
			set => this[nameof(UserLastName)] = value;
		}
	}
}
