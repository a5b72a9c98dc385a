/*
 * Builds and maintains the main window's ribbon, keyboard routing, layout and update progress. The
 * ribbon is assembled in a fixed sequence: a File page whose entries depend on the licensed
 * features, the remaining tabs built from a loaded ribbon definition, lookups of the named context
 * tab groups, shortcut keys copied onto items, a smart action search box in the header, and
 * localization of every caption. RefreshRibbon clears everything before repeating that sequence.
 * Command executed, undone and redone events from the project update the title bar, the active
 * form and the diagrams. Saved settings are applied to the tool strips, toolbox and window, and a
 * background auto-update reports its download progress in the status strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElleRen.Core;

using ElleRen.Dialogs;
using ElleRen.Licensing;
using ElleRen.Properties;
using System.IO;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Utils;
using ElleRen.Forms;
using ElleRen.Dialogs.Print;
using System.ComponentModel;
using ElleRen.Controls;
using System.Xml.Linq;
using ElleRen.Core.Helpers;
using GarreTix.Localization;
using ElleRen.Gui;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.RibbonDefinition;
using ElleRen.RibbonDefinition.MenuPages;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls;
using ElleRen.AutoCompleting;
using ElleRen.Actions;
using GarreTix.Controls.ColorCombo;
using ElleRen.AutoUpdate;

namespace ElleRen
{
    public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, IMainForm
    {
        private void InitializeRibbon()
        {
            // The title ribbon reuses the main ribbon's colour drop-down instance, so both ribbons
            // show the same picker control.
            RibbonTitle.AssociatedRibbon = ribbonBar;
            ribbonBar.DefaultContext = ApplicationProcessor;
            ribbonBar.ColorDropDown = new ColorPickerControl() { Visible = true };
            RibbonTitle.TitleRibbon.ColorDropDown = ribbonBar.ColorDropDown;
            RibbonTitle.TitleRibbon.Body.ContextMenuStrip = quickAccessBarContextMenuStrip;

            // Each File page entry is a menu item; Save/SaveAs, New Project, Print,
            // Export/Update/Commit and Options are added only when ApplicationInfo reports their
            // feature available, and their fields are not assigned by this call otherwise.
            RibbonPage fileButton = new RibbonPage();
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.OpenSaveCommands))
            {
                saveMenuItem = fileButton.Menu.Add("Save", "Save", Properties.Resources.Save, null, DialogCommandCatalog.Save);
                saveAsMenuItem = fileButton.Menu.Add("SaveAs", "SaveAs", Properties.Resources.Save, null, DialogCommandCatalog.SaveAs);
            }
            fileButton.Menu.Add("OpenProject", "OpenProject", Properties.Resources.Open, null, DialogCommandCatalog.Open);
            closeProjectMenuItem = fileButton.Menu.Add("CloseProject", "CloseProject", Properties.Resources.Close, null, DialogCommandCatalog.CloseProject);
            fileButton.Menu.AddSeparator();
            // The recent projects entry carries its own sub-page rather than a command; it is kept
            // so the page can be opened once the File tab has been added.
            var recentProjectsMenuItem = fileButton.Menu.Add("RecentProjects", "RecentProjects", null, new RecentProjectsMenuPage(ribbonBar, this));
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.NewProject))
            {
                fileButton.Menu.Add("NewProject", "NewProject", Properties.Resources.NewProject, null, DialogCommandCatalog.NewProject);
            }

            fileButton.Menu.AddSeparator();

            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.Printing))
            {
                printMenuItem = fileButton.Menu.Add("Print", "Print", Properties.Resources.Print, new PrintControl(ribbonBar, Project));
            }
            sendByEmailMenuItem = fileButton.Menu.Add("SendByEmail", "SendByEmail", null, null, DialogCommandCatalog.SendByEmail);
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.OpenSaveCommands))
            {
                exportMenuItem = fileButton.Menu.Add("Export", "Export", Properties.Resources.Export, new ExportMenuPage(ribbonBar));
                updateMenuItem = fileButton.Menu.Add("Update", "Update", null, null, DialogCommandCatalog.UpdateProjectFromSvn);
                commitMenuItem = fileButton.Menu.Add("Commit", "Commit", null, null, DialogCommandCatalog.CommitProjectToSvn);
            }
            fileButton.Menu.AddSeparator();
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.OptionsDialog))
            {
                fileButton.Menu.Add("Options", "Options", Properties.Resources.Generation, null, DialogCommandCatalog.Options);
            }
            fileButton.Menu.Add("Help", "Help", Properties.Resources.question, new HelpMenuPage(ribbonBar));
            fileButton.Menu.Add("Exit", "Exit", Properties.Resources.Close, null, DialogCommandCatalog.Exit);
            ribbonBar.AddTab(new RibbonTab("File", fileButton));

            // Opening the recent projects sub-page makes it the content shown when the File page
            // is first displayed.
            fileButton.Menu.OpenSubPage(recentProjectsMenuItem);

            // Every tab other than File comes from the ribbon definition loaded for this form, and
            // the builder fills both the main ribbon and the title ribbon from it.
            RibbonBuilder rb = new RibbonBuilder(ApplicationMainRibbon.Load(this));
            rb.BuildTo(ribbonBar, RibbonTitle, this);

            // Context groups are found by their definition name; FirstOrDefault leaves a field
            // null when the loaded definition has no group with that name.
            elementRibbonContextGroup = ribbonBar.Content.TabGroups.FirstOrDefault<RibbonContextTabGroup>(x => x.Name == "Element");
            drawingRibbonContextGroup = ribbonBar.Content.TabGroups.FirstOrDefault<RibbonContextTabGroup>(x => x.Name == "Drawing");
            tableRibbonContextGroup = ribbonBar.Content.TabGroups.FirstOrDefault<RibbonContextTabGroup>(x => x.Name == "Table");
            documentationRibbonContextGroup = ribbonBar.Content.TabGroups.FirstOrDefault<RibbonContextTabGroup>(x => x.Name == "Documentation");
            fieldRibbonContextGroup = ribbonBar.Content.TabGroups.FirstOrDefault<RibbonContextTabGroup>(x => x.Name == "Field");

            // Shortcut keys are applied only after the builder has run, so the items it created
            // are covered for both the main and the title ribbon.
            ApplyShortcutKeys(ribbonBar, ShortcutKeysManager.Default);
            ApplyShortcutKeys(RibbonTitle.TitleRibbon, ShortcutKeysManager.Default);

            InitializeSmartActionBox();

            // Localization runs last so that it reaches every item created above, including the
            // title commands.
            LocalizeRibbon();
        }

        private void InitializeSmartActionBox()
        {
            // A new search box is created on each call and subscribed to its selection event, then
            // hosted in the ribbon header at a width of 200 and right-aligned.
            autoCompleteBox = new AutoCompleteTextBox();
            autoCompleteBox.SelectedItemChanged += autoCompleteBox_SelectedItemChanged;
            var autoCompleteBoxRibbonItem = ribbonBar.AddHeaderItem(new RibbonHeaderControl(autoCompleteBox, 200));
            autoCompleteBoxRibbonItem.Alignment = RibbonHeaderItemAlignment.Right;
            // The parent is read only after the box has been placed in the header, so it records
            // the ribbon container that hosts it.
            autoCompleteBoxRibbonParent = autoCompleteBox.Parent;
            UpdateAutoCompleteSources();
        }

        void autoCompleteBox_SelectedItemChanged(object sender, AutoCompleteItemEventArgs e)
        {
            // Only entries whose Command is a CommandDefinition are run; an entry's Data, when
            // present, is passed to the processor wrapped in a CommandArgument.
            if (e.Item != null && e.Item.Command is CommandDefinition)
            {
                CommandDefinition c = e.Item.Command as CommandDefinition;
                if (e.Item.Data != null)
                {
                    applicationProcessor.Execute(c, new CommandArgument(e.Item.Data));
                }
                else
                {
                    applicationProcessor.Execute(c);
                }
            }
        }

        private void UpdateAutoCompleteSources()
        {
            // The null check lets this run before the search box exists; the sources are cleared
            // first so that repeated calls replace rather than duplicate them, and the
            // project-based sources are rebuilt against the current Project each time.
            if (autoCompleteBox != null)
            {
                autoCompleteBox.AutoCompleteSources.Clear();

                autoCompleteBox.AutoCompleteSources.Add(new RibbonActionAutoComplete(ribbonBar));
                autoCompleteBox.AutoCompleteSources.Add(new ElementAutoComplete(Project));
                autoCompleteBox.AutoCompleteSources.Add(new DiagramAutoComplete(Project));
                autoCompleteBox.AutoCompleteSources.Add(new FolderAutoComplete(Project));
                autoCompleteBox.AutoCompleteSources.Add(new ProjectMacroAutoComplete(Project));
                autoCompleteBox.AutoCompleteSources.Add(new GlobalMacroAutoComplete());
                autoCompleteBox.AutoCompleteSources.Add(new RecentProjectsAutoComplete());
                autoCompleteBox.AutoCompleteSources.Add(new ProjectsAutoComplete());
            }
        }

        /// <summary>
        /// The keys given to the ribbons' actions run them wherever the focus is in the window (the
        /// ribbon saw them only while it had the focus itself, never from a diagram).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The || chain stops at the first handler that accepts the key: the main ribbon is
            // tried first, then the title ribbon, and only keys neither claims reach the form's
            // default processing.
            return ribbonBar.ProcessShortcutKeys(keyData) || RibbonTitle.TitleRibbon.ProcessShortcutKeys(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Both the ordinary tabs and the tabs inside every context tab group are visited, so
        /// contextual tabs get their keys even while hidden.
        /// </summary>
        internal void ApplyShortcutKeys(RibbonBar ribbonBar, ShortcutKeysManager shortcutKeysManager)
        {
            foreach (RibbonTab tab in ribbonBar.Content.Tabs)
            {
                ApplyShortcutKeys(tab, shortcutKeysManager);
            }

            foreach (RibbonContextTabGroup tabGroup in ribbonBar.Content.TabGroups)
            {
                foreach (RibbonTab tab in tabGroup.Tabs)
                {
                    ApplyShortcutKeys(tab, shortcutKeysManager);
                }
            }
        }

        private void ApplyShortcutKeys(RibbonTab tab, ShortcutKeysManager shortcutKeysManager)
        {
            foreach (RibbonGroup group in tab.Groups)
            {
                foreach (RibbonItem item in group.Items)
                {
                    // An item is skipped unless its Tag is a RibbonItemDefinition whose action has
                    // a command; the shortcut is then looked up through the UI action registered
                    // under that command's name.
                    var itemDef = (item.Tag as RibbonItemDefinition);
                    if (itemDef != null && itemDef.Action != null && itemDef.Action.Command != null)
                    {
                        CommandDefinition cmdDef = itemDef.Action.Command;

                        var shortcutKeys = shortcutKeysManager.GetShortcutKeysFor(UIActionCatalog.Default.Get(cmdDef.Name));
                        // When an action has several shortcuts, only the first is shown on the
                        // item; for example, with a list holding Ctrl+S and Shift+F12 the item
                        // displays Ctrl+S.
                        if (shortcutKeys != null && shortcutKeys.Count > 0)
                        {
                            item.ShortcutKeys = shortcutKeys.FirstOrDefault();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilding the ribbon clears the title buttons and the ribbon first, because
        /// InitializeRibbon adds tabs, header items and title commands without removing existing
        /// ones; calling it alone would duplicate them. Afterwards the first tab that is not a page
        /// tab is activated so the File page is not left selected, and the tab headers are laid out
        /// again (only a resize of the ribbon does that by itself).
        /// </summary>
        public void RefreshRibbon()
        {
            RibbonTitle.ClearCommandButtons();
            ribbonBar.Clear();
            InitializeRibbon();
            ribbonBar.ActiveTab = ribbonBar.Content.Tabs.FirstOrDefault<RibbonTab>(x => !x.IsPageTab);
            ribbonBar.Header.UpdateLayout();
        }

        /// <summary>
        /// Each kind of caption has its own localizer category, context groups, tabs, groups and
        /// items, so equal localization names in different categories resolve independently.
        /// </summary>
        private void LocalizeRibbon()
        {
            SpecializedLocalizer contextNameLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Context");
            SpecializedLocalizer tabNameLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Tabs");
            SpecializedLocalizer groupNameLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Groups");
            SpecializedLocalizer itemLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");

            // Title bar command buttons are localized with the item localizer, like ordinary
            // ribbon items.
            foreach (RibbonItem item in RibbonTitle.TitleCommandsGroup.Items)
            {
                LocalizeRibbonItem(itemLocalizer, item);
            }

            foreach (RibbonContextTabGroup tabContext in ribbonBar.Content.TabGroups)
            {
                tabContext.Caption = contextNameLocalizer.Get(tabContext.LocalizationName, true);
            }
            foreach (RibbonTab tab in ribbonBar.Content.Tabs)
            {
                tab.Caption = tabNameLocalizer.Get(tab.LocalizationName, true);
                foreach (RibbonGroup group in tab.Groups)
                {
                    group.Text = groupNameLocalizer.Get(group.LocalizationName, true);
                    foreach (RibbonItem item in group.Items)
                    {
                        LocalizeRibbonItem(itemLocalizer, item);
                    }
                }
                // Page tabs such as File carry their entries as menu items instead of groups, so
                // their captions are set here from the same item localizer.
                if (tab.IsPageTab)
                {
                    foreach (RibbonPageMenuItem menuItem in tab.Page.Menu.MenuItems)
                    {
                        menuItem.Caption = itemLocalizer.Get(menuItem.LocalizationName, true);
                    }
                }
            }
        }

        private void LocalizeRibbonItem(SpecializedLocalizer itemLocalizer, RibbonItem item)
        {
            // Tooltips use the item's localization name with ".Tip" appended, so an item named
            // Save reads its tooltip from Save.Tip; label lookups pass true and tooltip lookups
            // pass false.
            item.Label = itemLocalizer.Get(item.LocalizationName, true);
            item.TooltipDescription = itemLocalizer.Get(item.LocalizationName + ".Tip", false);

            // Only the direct children of a drop-down button are localized; a drop-down nested
            // inside a child is not descended into.
            if (item is RibbonDropDownButton)
            {
                foreach (RibbonItem childItem in ((RibbonDropDownButton)item).Items)
                {
                    childItem.Label = itemLocalizer.Get(childItem.LocalizationName, true);
                    childItem.TooltipDescription = itemLocalizer.Get(childItem.LocalizationName + ".Tip", false);
                }
            }
        }

        public void RefreshEnvironment()
        {
            // Layout is suspended while the environment, sidebar layout, settings and toolbox are
            // reloaded, so the form lays itself out once at ResumeLayout.
            SuspendLayout();

            InitializeEnvironment();
            LoadSidebarLayout();
            // Passing true also restores window bounds, toolbox width, tab strip height and
            // toolbar positions from settings.
            SetLayout(true);
            InitializeToolbox();

            ResumeLayout(true);
        }

        private void ApplyEditionDifferences()
        {
            // Without the multiple-elements feature the toolbox refuses button combinations and
            // the matching context menu item is removed.
            mainToolbox.AllowButtonCombinations = ApplicationInfo.IsAvailableFeature(ApplicationFeature.MultipleElementsFromToolbox);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.MultipleElementsFromToolbox))
            {
                ToolStripUtils.Remove(addMultipleToolStripMenuItem);
            }
        }

        private void SetRenderers()
        {
            // The two tool strips share the toolbar renderer, while the four context menus share
            // the general tool strip renderer.
            ToolStripRenderer renderer = ApplicationDefaults.DefaultToolStripRenderer;

            standardToolStrip.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            layoutToolStrip.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;

            unitContextMenuStrip.Renderer = renderer;
            guiStyleContextMenuStrip.Renderer = renderer;
            quickAccessBarContextMenuStrip.Renderer = renderer;
            macroContextMenuStrip.Renderer = renderer;
        }

        private void StartAutoUpdate()
        {
            // The updater is started only when the update type is one of the two automatic modes,
            // the application is activated or an official supporter, and the licence allows
            // updates for today's date.
            if (Settings.Default.UpdateType == UpdateType.FastAutoUpdate
                || Settings.Default.UpdateType == UpdateType.DownloadSetupFile)
            {
                if (ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
                {
                    if (Licensing.License.IsLicenseForUpdatesValid(DateTime.Now.Date))
                    {
                        // The AutoUpdateWasCalled flag keeps a second call from starting the
                        // updater again; the progress handler is attached only when an updater
                        // instance exists.
                        if (!AutoUpdater.AutoUpdateWasCalled)
                        {
                            AutoUpdater.StartAutoUpdate();
                        }
                        if (AutoUpdater.Instance != null)
                        {
                            AutoUpdater.Instance.DownloadProgressChanged += AutoUpdater_DownloadProgressChanged;
                        }
                    }
                }
            }
        }

        private void AutoUpdater_DownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Progress events can come from another thread; the handler then re-invokes itself
                // on the UI thread and returns, so the progress bar is touched only on the form's
                // thread.
                if (InvokeRequired)
                {
                    Invoke(new Action<object, ProgressChangedEventArgs>(AutoUpdater_DownloadProgressChanged), sender, e);
                    return;
                }
                // ProgressPercentage is assigned directly to the bar, and any exception from these
                // steps, such as a value outside the bar's range, is swallowed by the empty catch.
                updateToolStripProgressBar.Visible = true;
                updateToolStripProgressBar.Value = e.ProgressPercentage;
            }
            catch { }
        }

        void project_CommandExecuted(object sender, GarreTix.Common.Commands.CommandEventArgs e)
        {
            // The title is refreshed only when the unsaved state differs from the last one
            // recorded; for example, the first edit after a save flips false to true and updates
            // the title, while later edits leave it untouched.
            if (wasChangedForTitle != Project.IsChanged)
            {
                UpdateTitleBar();
                wasChangedForTitle = Project.IsChanged;
            }

            // The active form, when it supports refreshing, receives the executed command so it
            // can update the data it shows.
            if (LastActivatedForm is ICommandRefreshable)
            {
                ((ICommandRefreshable)LastActivatedForm).RefreshData(e.Command);
            }

            // For a diagram editor the canvas is invalidated and the processor's context diagram,
            // if any, recomputes its bounds after the change.
            EditorForm editorForRefresh = LastActivatedForm as EditorForm;
            if (editorForRefresh != null)
            {
                editorForRefresh.InvalidateDiagram();
                ElleRen.Core.Projecting.Diagram contextDiagram = applicationProcessor.ContextDiagram;
                if (contextDiagram != null)
                {
                    contextDiagram.UpdateBounds();
                }

                // If the command offers follow-up modifications, the editor asks the user to pick
                // one; each option carries its modification's name and command, and an extra Close
                // option with no command is appended.
                GarreTix.Common.Commands.CommandModifications modCmd = e.Command.GetPossibleModifications();
                if (modCmd != null && modCmd.ModificationCommands.Count > 0)
                {
                    List<ChoiceOption> choiceOptions = (from x in modCmd.ModificationCommands select new ChoiceOption(x.Name, (string)null, (object)null, false, x.Command)).ToList();
                    choiceOptions.Add(new ChoiceOption("Close", (object)null, false));

                    editorForRefresh.CanvasProcessor.RequestOptionChoice(this, new ChoiceEventArgs(modCmd.Name, modCmd.Description, "", choiceOptions.ToArray()));
                }
            }
            // All diagram windows are invalidated, not only the active editor, since a command may
            // change elements shown in several diagrams.
            InvalidateAllDiagramWindows(false);
        }

        /// <summary>
        /// Undo and redo update the title's unsaved mark and the documentation shown, refresh the active form with the affected command and then broadcast the
        /// same change event used for executed commands, so state-dependent UI updates alike in all
        /// three cases.
        /// </summary>
        public void project_CommandUndone(object sender, GarreTix.Common.Commands.CommandEventArgs e)
        {
            UpdateTitleBar();
            EditDocumentationOfActiveDiagram(true);
            if (LastActivatedForm is ICommandRefreshable)
            {
                ((ICommandRefreshable)LastActivatedForm).RefreshData(e.Command);
            }
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.CommandExecutedChangeEvent.Instance, applicationProcessor);
        }
        /// <summary>
        /// Redo repeats the undo handling step for step: title, documentation of the active
        /// diagram, refresh of the active form and the command executed change event.
        /// </summary>
        public void project_CommandRedone(object sender, GarreTix.Common.Commands.CommandEventArgs e)
        {
            UpdateTitleBar();
            EditDocumentationOfActiveDiagram(true);
            if (LastActivatedForm is ICommandRefreshable)
            {
                ((ICommandRefreshable)LastActivatedForm).RefreshData(e.Command);
            }
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.CommandExecutedChangeEvent.Instance, applicationProcessor);
        }

        /// <summary>
        /// Before the settings are written, visibility, docking and shortcut options are re-applied
        /// from them without restoring bounds, and the owned forms update their own settings.
        /// </summary>
        void Default_SettingsSaving(object sender, CancelEventArgs e)
        {
            SetLayout(false);
            UpdateSettingsInOwnedForms();
        }

        /// <summary>
        /// With initialize false only the visibility, docking and shortcut options are applied;
        /// true additionally restores sizes, toolbar positions and the maximized state.
        /// </summary>
        private void SetLayout(bool initialize)
        {
            try
            {
                Settings s = ElleRen.Properties.Settings.Default;

                standardToolStrip.Visible = s.ShowStandardBar;
                statusStrip.Visible = s.ShowStatusBar;
                layoutToolStrip.Visible = s.ShowLayoutBar;
                // The toolbox is shown only when the new-project feature is available, the setting
                // asks for it and the last activated form is a diagram editor.
                mainToolbox.Visible = ApplicationInfo.IsAvailableFeature(ApplicationFeature.NewProject) && s.ShowToolbox && LastActivatedForm is EditorForm;
                manager.SidebarSwitchVisible = s.ShowSidebarSwitch;

                if (s.ToolBoxOnRight)
                {
                    mainToolbox.Dock = DockStyle.Right;
                }
                else
                {
                    mainToolbox.Dock = DockStyle.Left;
                }
                if (s.DontUseCtrlAltShortcutKeys)
                {
                    // Ctrl+Alt shortcuts are only ever disabled here; clearing the setting does
                    // not re-enable them in the same session.
                    ToolStripUtils.DisableCtrlAltShortcutKeys(Controls);
                }
                if (initialize)
                {
                    // Bounds are set before the window is maximized, so the stored bounds become
                    // the size the window returns to when restored.
                    Bounds = s.MainWindowBounds;
                    mainToolbox.Width = s.ToolboxWidth;
                    windowsTabSwitch.Height = s.TabStripHeight;
                    for (int i = 0; i < 2; i++)
                    {
                        standardToolStrip.Left = s.StandardBarX;
                        standardToolStrip.Top = s.StandardBarY;
                        layoutToolStrip.Left = s.LayoutBarX;
                        layoutToolStrip.Top = s.LayoutBarY;
                    }
                    if (s.IsMainWindowMaximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
            }
            catch (Exception)
            {
                // ignore error (do nothing)
            }
        }
    }
}
