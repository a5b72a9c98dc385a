/*
 * Builds the options dialog's setting tabs and moves values between the application's Settings
 * object and the on-screen fields. Loading reads every registered setting processor into a
 * name-to-value map and pushes each value into the field with the same name, searching nested
 * subfields too. Saving gathers the field groups from the menu tabs and writes back only the
 * fields marked as changed, each through its processor. It then reloads shortcut keys and
 * refreshes the main window only when the language, GUI style, icon style or one of the ribbon,
 * menu or toolbar editors changed. Field lookup and saving find nothing until InitializeFields has
 * filled allGroups and the menu tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Gui;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.FieldList;
using GarreTix.Controls.VerticalMenu;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Settings.Folders;
using ElleRen.Properties;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Xmi.Elements.Uml;
using MenuItem = GarreTix.Controls.VerticalMenu.MenuItem;
using Enumeration = GarreTix.Controls.FieldList.Enumeration;
using EnumerationItem = GarreTix.Controls.FieldList.EnumerationItem;

namespace ElleRen.Dialogs.Settings
{
	public partial class NewOptionsForm : DialogForm
	{
		/// <summary>
		/// The name is the key shared with the dialog's fields: LoadSettings and SaveSettings pair
		/// a processor with the field whose Name equals it, so a processor registered under a name
		/// no field uses is never applied.
		/// </summary>
		private void AddSettingProcessor<T>(string name, Func<ElleRen.Properties.Settings, T> getValueFunc, Action<ElleRen.Properties.Settings, T> setValueFunc)
		{
			settingProcessors.Add(name, SettingProcessor.Create(name, getValueFunc, setValueFunc));
		}

		private void LoadSettings()
		{
			ElleRen.Properties.Settings settings = ElleRen.Properties.Settings.Default;

			Dictionary<string, object> values = new Dictionary<string, object>();

			foreach (var p in settingProcessors)
			{
				values.Add(p.Key, p.Value.GetValue(settings));
			}

			// Values whose name matches no field are dropped inside ApplySettingValues, not here.
			ApplySettingValues(values);
		}

		public void ApplySettingValues(Dictionary<string, object> values)
		{
			foreach (var settingValue in values)
			{
				// A setting with no matching field is skipped silently rather than raising an
				// error.
				Field? field = GetField(settingValue.Key);
				if (field is null)
					continue;
				field.SetValue(settingValue.Value);
			}
		}

		/// <summary>
		/// Depth-first search that returns the first match in allGroups order, so the general tab
		/// wins over later tabs. A top-level field is checked before its subfields, and null comes
		/// back when nothing matches.
		/// </summary>
		private Field? GetField(string name)
		{
			foreach (var allGroup in allGroups)
			{
				foreach (FieldGroup fieldGroup in allGroup)
				{
					foreach (Field field in fieldGroup.Fields)
					{
						if (field.Name == name)
							return field;
						Field? subField = field.GetSubField(name);
						if (subField is not null)
							return subField;
					}
				}
			}

			return null;
		}

		private void SaveSettings()
		{
			ElleRen.Properties.Settings settings = ElleRen.Properties.Settings.Default;

			// These old values are captured before any processor runs, because the processors
			// overwrite the same Settings properties and the comparisons below need the earlier
			// state.
			string language = settings.Language;
			bool oldIsDarkMode = settings.IsDarkMode;
			GuiStyle oldGuiStyle = settings.GuiStyle;
			bool oldUseOutlineRibbonIcons = settings.UseOutlineRibbonIcons;

			List<FieldGroup> groups = new();
			// Only tabs tagged with field groups count; the folders tab and the editor tabs carry
			// controls and are skipped. The found settings tab's tag repeats every group, so each
			// group is collected twice here.
			foreach (MenuItem item in settingGroupsMenu.MenuItems)
			{
				if (item?.Tag is List<FieldGroup> itemGroups)
				{
					groups.AddRange(itemGroups);
				}
			};

			// Unchanged fields are left out, so settings the user did not touch keep their stored
			// values.
			Dictionary<string, object> fieldValues = GetChangedFieldValues(groups);
			foreach (var f in fieldValues)
			{
				// A changed field that has no registered processor is ignored at this step.
				if (settingProcessors.TryGetValue(f.Key, out SettingProcessor? processor))
				{
					processor.SetValue(settings, f.Value);
				}
			}

			// The language processor may already have stored the new value, which is why the
			// comparison uses the language captured before the loop.
			if (fieldValues.TryGetValue(LanguageSetting, out object? value) && !language.Equals(value?.ToString()))
			{
				AppCore.SetLanguage(value?.ToString());
				LanguageChanged = true;
			}

			defaultFoldersControl.SaveFolders();

			// The non-short-circuit | makes every editor's Save() run even after an earlier one
			// returns true; with || the later editors would not be saved.
			bool needLoadDefaultElementsSettingsAndRefresh = ribbonEditorControl.Save() | menuEditorControl.Save()
				| toolStripEditorControl.Save() | LanguageChanged | oldGuiStyle != settings.GuiStyle
				| oldUseOutlineRibbonIcons != settings.UseOutlineRibbonIcons;

			// Shortcut keys are reloaded before the main window is rebuilt and repainted,
			// including its child controls.
			if (needLoadDefaultElementsSettingsAndRefresh)
			{
				ShortcutKeysManager.Default.Reload();
				mainForm.RefreshGui();
				mainForm.Invalidate(true);
			}

			// The renderer style is switched only when the dark-mode flag actually changed.
			if (settings.IsDarkMode != oldIsDarkMode)
			{
				GarreTix.Common.Gui.Rendering.ApplicationRenderer.SetStyle(settings.IsDarkMode);
			}

			// Default element settings are reloaded on every save, whether or not anything
			// changed.
			AppCore.LoadDefaultElementSettings();

			// Settings are persisted once, after every processor and editor has written its part.
			settings.Save();

			// The null-conditional call skips this step when the main form has no health
			// evaluation service.
			mainForm.ModelHealthEvaluationService?.ApplySettings();
		}

		/// <summary>
		/// GetAllFields lets nested radio buttons and subfields be included. Remove before Add
		/// keeps the last value when a name repeats; a group listed twice, as in SaveSettings,
		/// would otherwise make Add throw on the duplicate key.
		/// </summary>
		public Dictionary<string, object> GetChangedFieldValues(List<FieldGroup> groups)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (FieldGroup fieldGroup in groups)
			{
				foreach (Field field in fieldGroup.GetAllFields())
				{
					if (field.WasChanged)
					{
						values.Remove(field.Name);
						values.Add(field.Name, field.GetValue());
					}
				}
			}

			return values;
		}

		/// <summary>
		/// The order of allGroups sets the search order used by GetField.
		/// </summary>
		private void InitializeFields()
		{
			generalFields = InitializeGeneralFields();
			allGroups.Add(generalFields);
			saveFields = InitializeSavingFields();
			allGroups.Add(saveFields);
			userProfileFields = InitializeUserProfileFields();
			allGroups.Add(userProfileFields);
			diagramEditorFields = InitializeDiagramEditorFields();
			allGroups.Add(diagramEditorFields);
			formatFields = InitializeFormatFields();
			allGroups.Add(formatFields);
			projectTreeFields = InitializeProjectTreeFields();
			allGroups.Add(projectTreeFields);
			emailFields = InitializeEmailFields();
			allGroups.Add(emailFields);
			updateFields = InitializeUpdateFields();
			allGroups.Add(updateFields);
			serverFields = InitializeServerFields();
			allGroups.Add(serverFields);
			externalApisFields = InitializeExternalApisFields();
			allGroups.Add(externalApisFields);

			// The general tab's fields are shown first, before the menu exists.
			ShowFields(generalFields);

			InitializeSettingGroups();
		}

		/// <summary>
		/// Each menu entry keeps its field groups or control as data, and SaveSettings and the
		/// found settings tab read that data back.
		/// </summary>
		private void InitializeSettingGroups()
		{
			settingGroupsMenu.Add("GeneralTab", localizer.Get("GeneralTab"), null, generalFields);
			settingGroupsMenu.Add("SaveTab", localizer.Get("SaveTab"), null, saveFields);
			settingGroupsMenu.Add("UserProfileTab", localizer.Get("UserProfileTab"), null, userProfileFields);
			settingGroupsMenu.Add("DiagramEditorTab", localizer.Get("DiagramEditorTab"), null, diagramEditorFields);
			settingGroupsMenu.Add("FormatTab", localizer.Get("FormatTab"), null, formatFields);
			settingGroupsMenu.Add("ProjectTree", localizer.Get("ProjectTree"), null, projectTreeFields);
			emailTab = settingGroupsMenu.Add("EmailTab", localizer.Get("EmailTab"), null, emailFields);
			settingGroupsMenu.Add("UpdateTab", localizer.Get("UpdateTab"), null, updateFields);
			serverTab = settingGroupsMenu.Add("Server", localizer.Get("Server"), null, serverFields);
			externalApisTab = settingGroupsMenu.Add("ExternalApisTab", localizer.Get("ExternalApisTab"), null, externalApisFields);
			settingGroupsMenu.Add("FoldersTab", localizer.Get("FoldersTab"), null, defaultFoldersControl);

			// The ribbon, menu and toolbar editor tabs appear only when the product feature for
			// editing the user interface is available.
			if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditingProductUserInterface))
			{
				settingGroupsMenu.Add("RibbonTab", localizer.Get("RibbonTab"), null, ribbonEditorControl);
				settingGroupsMenu.Add("MenuTab", localizer.Get("MenuTab"), null, menuEditorControl);
				settingGroupsMenu.Add("ToolbarsTab", localizer.Get("ToolbarsTab"), null, toolStripEditorControl);
			}

			foundSettingsTab = settingGroupsMenu.Add("FoundSettingsTab", localizer.Get("FoundSettingsTab"), null, null, null, false);

			// Flattens the field groups of every tab added above into one list; this tab's own tag
			// is not yet a group list, so it does not include itself.
			foundSettingsTab.Tag = settingGroupsMenu.MenuItems
				.Where(x => x.Tag is List<FieldGroup>)
				.SelectMany(x => (List<FieldGroup>)x.Tag!)
				.ToList();
		}

		/// <summary>
		/// Wraps the given groups in a new root group owned by fieldsControl and replaces whatever
		/// root it was showing before.
		/// </summary>
		private void ShowFields(List<FieldGroup> groups)
		{
			FieldGroup group = new FieldGroup();
			group.Owner = fieldsControl;
			group.AddFields(groups);
			fieldsControl.RootGroup = group;
		}

		/// <summary>
		/// Each field's first argument is the setting name that GetField and the processors match
		/// on.
		/// </summary>
		private List<FieldGroup> InitializeGeneralFields()
		{
			List<FieldGroup> groups = new List<FieldGroup>();

			FieldGroup startupGroup = new FieldGroup();
			groups.Add(startupGroup);
			startupGroup.Owner = fieldsControl;
			startupGroup.Caption = "";
			startupGroup.AddField(new CheckBoxField(ShowStartPageSetting, ShowStartPageSetting));
			startupGroup.AddField(new CheckBoxField(ShowProjectOverviewOnLoadedSetting, ShowProjectOverviewOnLoadedSetting));
			startupGroup.AddField(new CheckBoxField(RestoreOpenWindowsOnLoadedSetting, RestoreOpenWindowsOnLoadedSetting));
			startupGroup.AddField(new CheckBoxField(ShowFullProjectPathInWindowTitleSetting, ShowFullProjectPathInWindowTitleSetting));
			startupGroup.AddField(new CheckBoxField(ShowNavigationBarSetting, ShowNavigationBarSetting));
			startupGroup.AddField(new CheckBoxField(ShowTabThumbnailsSetting, ShowTabThumbnailsSetting));
			startupGroup.AddField(new CheckBoxField(ShowSidebarSwitchSetting, ShowSidebarSwitchSetting));

			FieldGroup guiStyleGroup = new FieldGroup();
			groups.Add(guiStyleGroup);
			guiStyleGroup.Owner = fieldsControl;
			guiStyleGroup.Caption = "GuiStyle";
			guiStyleGroup.AddField(new CheckBoxField(IsDarkModeSetting, "IsDarkMode"));
			// AddField returns the nested group it added, so AddFields places the radio buttons
			// inside it, where GetSubField can reach them.
			guiStyleGroup
				.AddField(new FieldGroup("CommandIconStyle", "CommandIconStyle"))
				.AddFields(
					new RadioButtonField(OutlineIconsSetting, OutlineIconsSetting),
					new RadioButtonField(ClassicIconsSetting, ClassicIconsSetting));
			guiStyleGroup
				.AddField(new FieldGroup("MainMenuStyle", "MainMenuStyle"))
				.AddFields(
					new RadioButtonField(RibbonSetting, RibbonSetting),
					new RadioButtonField(LargeSmartRibbonSetting, "SmartRibbon"),
					new RadioButtonField(CompactedSmartRibbonSetting, CompactedSmartRibbonSetting),
					new RadioButtonField(ClassicMenuSetting, ClassicMenuSetting));
			guiStyleGroup
				.AddField(new FieldGroup("PropertiesTabsPosition", "PropertiesTabsPosition"))
				.AddFields(
					new RadioButtonField(PropertiesDialogTabsOnLeftSetting, "TabsOnLeft"),
					new RadioButtonField(PropertiesDialogTabsOnTopSetting, "TabsOnTop"));

			FieldGroup toolbarsGroup = new FieldGroup();
			groups.Add(toolbarsGroup);
			toolbarsGroup.Owner = fieldsControl;
			toolbarsGroup.Caption = "Toolbars";
			toolbarsGroup.AddField(new CheckBoxField(StandardBarSetting, StandardBarSetting));
			toolbarsGroup.AddField(new CheckBoxField(LayoutBarSetting, LayoutBarSetting));
			toolbarsGroup.AddField(new CheckBoxField(StatusBarSetting, StatusBarSetting));
			// The three auto-hide and favorites options are attached under the toolbox checkbox
			// rather than directly to the toolbars group.
			toolbarsGroup.AddField(new CheckBoxField(ToolboxSetting, ToolboxSetting)).
				AddFields(
					new CheckBoxField(AutoHideToolboxSetting, AutoHideToolboxSetting),
					new CheckBoxField(AutoHideScrollbarSetting, AutoHideScrollbarSetting),
					new CheckBoxField(ShowFavoriteToolsInToolboxSetting, ShowFavoriteToolsInToolboxSetting));

			FieldGroup languageGroup = new FieldGroup();
			groups.Add(languageGroup);
			languageGroup.Owner = fieldsControl;
			languageGroup.Caption = "Language";
			languageGroup.AddField(new EnumerationChoiceField(LanguageSetting, "Language", new Enumeration(GetLanguages())));

			FieldGroup shortcutKeysGroup = new FieldGroup();
			groups.Add(shortcutKeysGroup);
			shortcutKeysGroup.Owner = fieldsControl;
			shortcutKeysGroup.Caption = "ShortcutKeys";
			shortcutKeysGroup.AddField(new CheckBoxField(DontUseCtrlAltShortcutKeysSetting, DontUseCtrlAltShortcutKeysSetting));

			FieldGroup tabsGroup = new FieldGroup();
			groups.Add(tabsGroup);
			tabsGroup.Owner = fieldsControl;
			tabsGroup.Caption = "TabBarGroup";
			tabsGroup.AddField(new FieldGroup("TabSizing", "TabSizing")).AddFields(
					new RadioButtonField(PreferFullNamesOnTabsSetting, PreferFullNamesOnTabsSetting),
					new RadioButtonField(PreferMoreTabsSetting, PreferMoreTabsSetting));
			tabsGroup.AddField(new CheckBoxField(ShowNavigationArrowsSetting, ShowNavigationArrowsSetting));
			tabsGroup.AddField(new NumericField(MinimumWidthSetting, MinimumWidthSetting));
			tabsGroup.AddField(new NumericField(MaximumWidthSetting, MaximumWidthSetting));
			tabsGroup.AddField(new FieldGroup("TabCycling", "TabCycling")).AddFields(
					new RadioButtonField(CycleInLastOpenOrderSetting, CycleInLastOpenOrderSetting),
					new RadioButtonField(CycleInTabOrderSetting, CycleInTabOrderSetting));
			tabsGroup.AddField(new CheckBoxField(ExpandTabBarOnDragSetting, ExpandTabBarOnDragSetting));

			FieldGroup dpiGroup = new FieldGroup();
			groups.Add(dpiGroup);
			dpiGroup.Owner = fieldsControl;
			dpiGroup.Caption = "Dpi";
			// Interface zoom is limited to 35–600 percent.
			dpiGroup.AddField(new NumericField(InterfaceZoomSetting, InterfaceZoomSetting, "%") { MinimumValue = 35, MaximumValue = 600 });

			FieldGroup projectDefaultsGroup = new FieldGroup();
			groups.Add(projectDefaultsGroup);
			projectDefaultsGroup.Owner = fieldsControl;
			projectDefaultsGroup.Caption = "ProjectDefaultsGroup";
			projectDefaultsGroup.AddField(new EnumerationChoiceField(DefaultStyleSetSetting, DefaultStyleSetSetting, new Enumeration(GetAllStyleSets())));
			projectDefaultsGroup.AddField(new EnumerationChoiceField(DefaultTypeSetSetting, DefaultTypeSetSetting, new Enumeration(GetAllTypeSets())));

			FieldGroup githubValidationGroup = new FieldGroup();
			groups.Add(githubValidationGroup);
			githubValidationGroup.Owner = fieldsControl;
			githubValidationGroup.Caption = "HealthAnalysis";
			githubValidationGroup.AddField(new CheckBoxField(DisableBackgroundHealthAnalysisSetting, DisableBackgroundHealthAnalysisSetting));
			// The issue display limit accepts 1 through 1,000,000.
			githubValidationGroup.AddField(new NumericField(ModelHealthIssueDisplayLimitSetting, ModelHealthIssueDisplayLimitSetting)
			{
				MinimumValue = 1,
				MaximumValue = 1000000
			});

			return groups;
		}

		/// <summary>
		/// Each type set's name serves as its identifier, caption and value alike.
		/// </summary>
		private List<EnumerationItem> GetAllTypeSets()
		{
			List<EnumerationItem> items = new List<EnumerationItem>();

			var typeSets = ApplicationProfile.Default.DefaultCommonDataRepository.TypeSets;

			foreach (var tsi in typeSets)
			{
				items.Add(new EnumerationItem(tsi.Name, tsi.Name, tsi.Name));
			}

			return items;
		}

		private List<EnumerationItem> GetAllStyleSets()
		{
			List<EnumerationItem> items = new List<EnumerationItem>();

			// A "(Default)" entry is listed first, ahead of the named style sets.
			items.Add(new EnumerationItem("Default", "(Default)", ""));

			foreach (var s in AllStyleSets.Instance.GetStyleSetsNames())
			{
				items.Add(new EnumerationItem(s, s, s));
			}

			return items;
		}

		private List<EnumerationItem> GetLanguages()
		{
			List<EnumerationItem> items = new List<EnumerationItem>();

			var languages = LocalizationManager.Instance.Localizations;

			foreach (var li in languages)
			{
				// The language code is both the identifier and the stored value, and the language
				// name is shown.
				items.Add(new EnumerationItem(li.LanguageCode, li.LanguageName, li.LanguageCode));
			}

			return items;
		}
	}
}
