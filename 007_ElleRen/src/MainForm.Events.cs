using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarreTix.Common.Gui;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Actions.Sidebars;
using ElleRen.ClassicMenu;
using ElleRen.Core;
using ElleRen.Core.Client;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.RibbonDefinition;
using ElleRen.RibbonDefinition.StateUpdaters;
using ElleRen.Sidebars.ChangeTracking;
using ElleRen.Sidebars.Cooperation;
using ElleRen.Sidebars.Databases;
using ElleRen.Sidebars.DesignPatterns;
using ElleRen.Sidebars.Documentation;
using ElleRen.Sidebars.FastEditor;
using ElleRen.Sidebars.FieldPatterns;
using ElleRen.Sidebars.Generation;
using ElleRen.Sidebars.Layers;
using ElleRen.Sidebars.Navigation;
using ElleRen.Sidebars.Preview;
using ElleRen.Sidebars.Graphic;
using ElleRen.Sidebars.ProjectTree;
using ElleRen.Sidebars.Properties;
using ElleRen.Sidebars.SmartParser;
using ElleRen.Sidebars.Style;
using ElleRen.Sidebars.Styles;
using ElleRen.Sidebars.ToDo;
using ElleRen.Toolbox;
using DockablePanel.Controls.DockablePanel;
using Localizer = GarreTix.Localization.Localizer;
using LengthUnit = ElleRen.Core.Projecting.LengthUnit;
using Settings = ElleRen.Properties.Settings;

namespace ElleRen {
    /// <summary>
    /// The main window's handlers of its designer's controls (timers, status bar, ribbon, toolbox and
    /// tab strip), its start and end, saving the project, and the parts of the window it builds in
    /// code: the context menus, the sidebars and their layout.
    /// </summary>
    public partial class MainForm {
        // Ticks of the status message timer while the saved project is told in the status bar.
        private const int SaveBlinkTicks = 20;

        // The ribbon text item whose changed text is handed to its command once typing pauses.
        private RibbonTextItemEventArgs pendingRibbonText;

        // Set once the user agreed to close the window (the project saved or let go).
        private bool closingConfirmed;
        private bool zoomControlApplying;

        private readonly object favoriteGroupUpdateLock = new object();

        private static string SidebarLayoutFileName => Path.Combine(ApplicationPaths.Instance.EnvironmentPath, "Sidebars.xml");

        #region Start and end

        private void MainForm_Load(object sender, EventArgs e) {
            SetLayout(true);
            InitializeToolbox();
            LoadSidebarLayout();
            mainToolbox.ShowShorcutKeys = Settings.Default.ToolboxShowShortcutKeys;
            windowsTabSwitch.Visible = Settings.Default.ShowTabBar;
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.ContextChangeEvent.Instance, applicationProcessor);
            // the localization of the form's texts, just before, gave the title its resource text
            UpdateTitleBar();
        }

        /// <summary>
        /// A changed project is saved first when the user wants it (a cancelled question keeps the
        /// window open); then the window's layout goes to the settings and the project's file is released.
        /// </summary>
        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (!closingConfirmed && !closeDemo && Project != null && Project.IsChanged) {
                e.Cancel = true;
                var question = SaveBeforeExitQuestionAsync();
                // answered at once (No, or a save that did not wait): this closing goes on, as a Close() from
                // inside this handler raises no second FormClosing under Mono
                bool answeredHere = question.IsCompleted;
                if (await question)
                    return;
                closingConfirmed = true;
                if (!answeredHere) {
                    Close();
                    return;
                }
                e.Cancel = false;
            }

            SaveWindowLayout();
            // the closed window's project no longer keeps its file in use
            Project?.UnlockFile();
        }

        /// <summary>
        /// The window's bounds, the bars' places and the sidebars' layout are kept for the next start.
        /// </summary>
        private void SaveWindowLayout() {
            var settings = Settings.Default;
            settings.IsMainWindowMaximized = WindowState == FormWindowState.Maximized;
            settings.MainWindowBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            if (!IsFullScreen())
                settings.ToolboxWidth = mainToolbox.Width;
            settings.TabStripHeight = windowsTabSwitch.Height;
            settings.StandardBarX = standardToolStrip.Left;
            settings.StandardBarY = standardToolStrip.Top;
            settings.LayoutBarX = layoutToolStrip.Left;
            settings.LayoutBarY = layoutToolStrip.Top;
            settings.Save();

            try {
                Directory.CreateDirectory(Path.GetDirectoryName(SidebarLayoutFileName));
                new DockingConfigurationWriter(manager).Write(SidebarLayoutFileName);
            }
            catch (IOException) {
                // A layout that cannot be written leaves the last one in place.
            }
        }

        /// <summary>
        /// Asks whether the changed project is saved; true when the user cancelled (or the save
        /// failed), so that nothing is closed.
        /// </summary>
        private async Task<bool> SaveBeforeExitQuestionAsync() {
            if (Project == null || !Project.IsChanged)
                return false;

            switch (Localizer.Instance.ShowLocalizedMessageBox("SaveChangesQuestion", Project.Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
                case DialogResult.Yes:
                    return !await SaveAsync();
                case DialogResult.No:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The evaluation copy's time is up: the window closes.
        /// </summary>
        private void DemoTimer_Tick(object sender, EventArgs e) {
            demoTimer.Stop();
            closeDemo = true;
            Localizer.Instance.ShowLocalizedMessageBox("EvaluationTimeElapsed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        /// <summary>
        /// The start page (recent projects, new and open project, examples) in its tab; an open one
        /// is brought to the front.
        /// </summary>
        public void ShowStartPage() {
            var startForm = children.OfType<Forms.StartForm>().FirstOrDefault();
            if (startForm != null) {
                ActivateMdiChildWithoutBlink(startForm);
                return;
            }
            ShowMdiChild(new Forms.StartForm(this), true);
        }

        #endregion
        #region Saving

        /// <summary>
        /// Saves the project to its file; a project without one, or a read-only one, asks for a file.
        /// </summary>
        public async Task<bool> SaveAsync() {
            if (Project == null)
                return false;
            if (Project.Filename == null || Project.IsReadOnly)
                return await SaveAsAsync();
            return await SaveAsAsync(Project.Filename, false);
        }

        /// <summary>
        /// Saves the project to a file that the user chooses.
        /// </summary>
        public async Task<bool> SaveAsAsync() {
            if (Project == null)
                return false;

            using (var dialog = new SaveFileDialog()) {
                dialog.Filter = Localizer.Instance.GetLocalized("Global", "Strings", "ProjectFileFilter") + "|*.simp";
                dialog.DefaultExt = "simp";
                dialog.FileName = Project.Name;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                return await SaveAsAsync(new GarreTixPath(PathKind.LocalComputer, dialog.FileName), false);
            }
        }

        /// <summary>
        /// Writes the project to the path (a file of this computer, or a repository's item through its
        /// browser); with confirmOverwrite, an existing file is replaced only when the user agrees.
        /// The path becomes the project's file and the head of the recent projects.
        /// </summary>
        public async Task<bool> SaveAsAsync(GarreTixPath fileName, bool confirmOverwrite) {
            if (Project == null || fileName == null)
                return false;

            string localFile = fileName.Kind == PathKind.LocalComputer
                ? fileName.FullName
                : Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("N") + ".simp");

            if (confirmOverwrite && File.Exists(localFile)
                && Localizer.Instance.ShowLocalizedMessageBox("OverwriteFileQuestion", localFile, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;

            try {
                Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                var writer = new Core.ProjectXml.SimXmlWriter(Project, Settings.Default.ImageSaveType);
                writer.EmbedCustomDiagrams = Settings.Default.EmbedCustomDiagrams;
                writer.ProjectDirectory = Path.GetDirectoryName(localFile);
                writer.OpenWindowsSaveType = Settings.Default.SaveLastOpenWindows;
                writer.Save(localFile);

                if (fileName.Kind == PathKind.ServerRepository) {
                    // the team server keeps the project under its id: one saved there before is replaced, else a new one is made
                    var client = ApplicationProcessor?.Client ?? simClient ?? ApplicationProfile.Default.ServerCommonDataRepository?.Client;
                    string projectId = client == null ? null : await client.UploadProject(GarreTixPath.GetDirectoryName(fileName), GarreTixPath.GetFileName(fileName),
                        Project.Filename == fileName ? Project.Uid : null, File.ReadAllBytes(localFile));
                    if (projectId == null)
                        return false;
                    Project.Uid = projectId;
                }
                else if (fileName.Kind != PathKind.LocalComputer) {
                    var browser = ApplicationProfile.Default.GetRepositoryBrowser(fileName.Kind);
                    if (browser == null)
                        return false;
                    using (var stream = File.OpenRead(localFile))
                        browser.Save(browser.GetPath(fileName.FullName), stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                Localizer.Instance.ShowLocalizedMessageBox("ProjectNotSaved", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Project.Filename = fileName;
            Project.IsChanged = false;
            wasChangedForTitle = false;
            UpdateTitleBar();
            await RecentProjectManager.Default.AddToHistory(Project.Name, fileName);

            saveBlinkCounter = 0;
            savingToolStripStatusLabel.Visible = true;
            statusMessageTimer.Start();
            return true;
        }

        /// <summary>
        /// The saving label blinks for a moment after a save, then hides.
        /// </summary>
        private void StatusMessageTimer_Tick(object sender, EventArgs e) {
            saveBlinkCounter++;
            savingToolStripStatusLabel.Visible = saveBlinkCounter < SaveBlinkTicks && saveBlinkCounter % 4 < 2;
            if (saveBlinkCounter >= SaveBlinkTicks)
                statusMessageTimer.Stop();
        }

        #endregion
        #region Parts built in code

        /// <summary>
        /// The context menus of the status bar's units, the ribbon (its style and quick access bar),
        /// the macro label and the toolbox.
        /// </summary>
        private void InitializeCustomComponents() {
            unitContextMenuStrip = new ContextMenuStrip(components);
            unitContextMenuStrip.Items.AddRange(new ToolStripItem[] { pixelsToolStripMenuItem, milimetersToolStripMenuItem, centimetersToolStripMenuItem, inchesToolStripMenuItem });
            pixelsToolStripMenuItem.Click += (s, a) => SetInfoUnit(LengthUnit.Pixel);
            milimetersToolStripMenuItem.Click += (s, a) => SetInfoUnit(LengthUnit.Milimeter);
            centimetersToolStripMenuItem.Click += (s, a) => SetInfoUnit(LengthUnit.Centimeter);
            inchesToolStripMenuItem.Click += (s, a) => SetInfoUnit(LengthUnit.Inch);

            addToQuickAccessToolStripMenuItem = new ToolStripMenuItem("##AddToQuickAccessBar", null, addToQuickAccessToolStripMenuItem_Click);
            afterItemContextPartSearator = new ToolStripSeparator();
            ribbonToolStripMenuItem = new ToolStripMenuItem("##Ribbon", null, (s, a) => SetGuiStyle(GuiStyle.Ribbon));
            classicMenuToolStripMenuItem = new ToolStripMenuItem("##ClassicMenu", null, (s, a) => SetGuiStyle(GuiStyle.ClassicMenu));
            optionsToolStripMenuItem = new ToolStripMenuItem("##Options", null, (s, a) => applicationProcessor.Execute(DialogCommandCatalog.Options));
            guiStyleContextMenuStrip = new ContextMenuStrip(components);
            guiStyleContextMenuStrip.Items.AddRange(new ToolStripItem[] { addToQuickAccessToolStripMenuItem, afterItemContextPartSearator, ribbonToolStripMenuItem, classicMenuToolStripMenuItem, new ToolStripSeparator(), optionsToolStripMenuItem });
            guiStyleContextMenuStrip.Opening += guiStyleContextMenuStrip_Opening;

            removeFromQuickAccessToolStripMenuItem = new ToolStripMenuItem("##RemoveFromQuickAccessBar", null, removeFromQuickAccessToolStripMenuItem_Click);
            quickAccessBarContextMenuStrip = new ContextMenuStrip(components);
            quickAccessBarContextMenuStrip.Items.Add(removeFromQuickAccessToolStripMenuItem);

            editMacroToolStripMenuItem = new ToolStripMenuItem("##EditMacro", null, (s, a) => applicationProcessor.Execute(DialogCommandCatalog.EditCurrentMacro));
            stopRecordingMacroToolStripMenuItem = new ToolStripMenuItem("##StopRecordingMacro", null, (s, a) => applicationProcessor.Execute(DialogCommandCatalog.StopRecordingMacro));
            macroContextMenuStrip = new ContextMenuStrip(components);
            macroContextMenuStrip.Items.AddRange(new ToolStripItem[] { editMacroToolStripMenuItem, new ToolStripSeparator(), stopRecordingMacroToolStripMenuItem });

            addMultipleToolStripMenuItem = new ToolStripMenuItem("##AddMultiple", null, (s, a) => applicationProcessor.Execute(CommandCatalog.SetTool, new CommandArgument(toolboxContextMenuStrip.Tag), new CommandArgument(true)));
            toolboxContextMenuStrip = new ContextMenuStrip(components);
            toolboxContextMenuStrip.Items.Add(addMultipleToolStripMenuItem);

            // The items' texts ("##Name") are localized with the form's other components.
            foreach (var menu in new ContextMenuStrip[] { unitContextMenuStrip, guiStyleContextMenuStrip, quickAccessBarContextMenuStrip, macroContextMenuStrip, toolboxContextMenuStrip })
                foreach (ToolStripItem item in menu.Items)
                    if (item.Text?.StartsWith("##") == true)
                        item.Text = Localizer.Instance.GetLocalized(LocalizedFormName, "Menus", item.Text.Substring(2), true);

            // The zoom control at the right of the status bar shows the active window's zoom and sets it.
            zoomControl = new GarreTix.Controls.ZoomControl.ZoomControl();
            statusStrip.Items.Add(new ToolStripControlHost(zoomControl) { Alignment = ToolStripItemAlignment.Right, AutoSize = false, Width = 200 });
            zoomControl.Zoomed += ZoomControl_Zoomed;
        }

        /// <summary>
        /// The zoom control raises Zoomed whenever its zoom is set, also when it is shown the window's
        /// zoom (ZoomChanged, Zoom): the zoom that it hands on comes back to it, which then ends here.
        /// </summary>
        private void ZoomControl_Zoomed(object sender, EventArgs e) {
            if (zoomControlApplying)
                return;
            zoomControlApplying = true;
            try {
                Zoom(zoomControl.Zoom);
            }
            finally {
                zoomControlApplying = false;
            }
        }

        private void SetInfoUnit(LengthUnit unit) {
            infoInUnits = unit;
            pixelsToolStripMenuItem.Checked = unit == LengthUnit.Pixel;
            milimetersToolStripMenuItem.Checked = unit == LengthUnit.Milimeter;
            centimetersToolStripMenuItem.Checked = unit == LengthUnit.Centimeter;
            inchesToolStripMenuItem.Checked = unit == LengthUnit.Inch;
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.SelectionChangeEvent.Instance, applicationProcessor);
        }

        private Sidebars.Base.BaseSidebar[] actionSidebars;

        /// <summary>
        /// The sidebars, each a panel of the docking manager under its name.
        /// </summary>
        private void InitializeSideBars() {
            manager?.Dispose();
            manager = new DockingManager(this, Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Sidebars"));
            // The two sides that the panels dock to (a saved layout names either): the main one outside
            // the right splitter, the other between the toolbox's splitter and the diagrams.
            foreach (var old in Controls.OfType<global::DockablePanel.Controls.DockablePanel.DockingSide>().ToList())
                old.Dispose();
            foreach (var (dock, splitter) in new[] { (DockStyle.Right, (Control)rightSplitter), (DockStyle.Left, leftSplitter) }) {
                var side = new global::DockablePanel.Controls.DockablePanel.DockingSide { Dock = dock };
                Controls.Add(side);
                Controls.SetChildIndex(side, Controls.GetChildIndex(splitter) + (dock == DockStyle.Right ? 1 : 0));
                if (dock == DockStyle.Right) manager.AddMainSide(side); else manager.AddSide(side);
            }

            projectTreeSidebar = new ProjectTreeSidebar();
            navigationSidebar = new NavigationSidebar();
            propertiesSidebar = new PropertiesSidebar();
            stylesSidebar = new StylesSidebar();
            generationSidebar = new GenerationSidebar();
            fastEditorSidebar = new FastEditorSidebar();
            styleSidebar = new StyleSidebar();
            documentationSidebar = new DocumentationSidebar();
            layersSidebar = new LayersSidebar();
            toDoSidebar = new ToDoSidebar();
            designPatternsSidebar = new DesignPatternSideBar();
            fieldPatternsSidebar = new FieldPatternSidebar();
            smartParserSidebar = new SmartParserSidebar();
            graphicsSidebar = new GraphicsSidebar();
            cooperationSidebar = new CooperationSidebar();
            databaseSidebar = new DatabaseSidebar();
            changeTrackingSidebar = new ChangeTrackingSidebar();
            previewSidebar = new PreviewSidebar();

            // The sidebars that only their actions show.
            var shownByActions = new (Sidebars.Base.BaseSidebar Panel, string Id)[] {
                (new Sidebars.ModelHealth.ModelHealthSidebar(), SidebarType.ModelHealth), (new Sidebars.DataSources.DataSourceSidebar(), SidebarType.DataSources),
                (new Sidebars.Simulation.SimulationSidebar(), SidebarType.Simulation), (new Sidebars.Simulation.SimulationVariablesSidebar(), SidebarType.SimulationVariables),
                (new Sidebars.PresentationAnimation.AnimationSidebar(), SidebarType.PresentationAnimation), (new Sidebars.Persons.PersonsSidebar(), SidebarType.Persons),
                (new Sidebars.Git.GitSidebar(), SidebarType.Git), (new Sidebars.Symbols.SymbolsSidebar(), SidebarType.Symbols),
                (new Sidebars.SmartDesigner.SmartDesignerSidebar(), SidebarType.SmartDesigner), (new Sidebars.DiagramReadability.DiagramReadabilitySidebar(), SidebarType.DiagramReadability)
            };
            actionSidebars = shownByActions.Select(x => x.Panel).ToArray();

            // Each under the name that its action shows it by (SidebarType).
            var panels = new (global::DockablePanel.Controls.DockablePanel.DockablePanel Panel, string Id)[] {
                (projectTreeSidebar, SidebarType.Project), (navigationSidebar, "Navigation"), (propertiesSidebar, "Properties"),
                (stylesSidebar, "Styles"), (generationSidebar, "Generation"), (fastEditorSidebar, "FastEditor"),
                (styleSidebar, "Style"), (documentationSidebar, "Documentation"), (layersSidebar, "Layers"),
                (toDoSidebar, "ToDo"), (designPatternsSidebar, "DesignPatterns"), (fieldPatternsSidebar, "FieldPatterns"),
                (smartParserSidebar, SidebarType.Parser), (graphicsSidebar, "Graphics"), (cooperationSidebar, "Cooperation"),
                (databaseSidebar, SidebarType.Database), (changeTrackingSidebar, "ChangeTracking"), (previewSidebar, "Preview")
            };
            foreach (var (panel, id) in panels.Concat(shownByActions.Select(x => ((global::DockablePanel.Controls.DockablePanel.DockablePanel)x.Panel, x.Id))))
                manager.AddPanel(panel, id, id, null, panel.Height);

            manager.EndInitialization();
        }

        /// <summary>
        /// The sidebars' places as the user left them; the default places without a saved layout.
        /// </summary>
        private void LoadSidebarLayout() {
            if (!File.Exists(SidebarLayoutFileName)) {
                manager.ShowPanel(SidebarType.Project);
                return;
            }
            try {
                new DockingConfigurationReader(manager).ReadAndSet(SidebarLayoutFileName);
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException) {
                manager.Reset();
            }
        }

        /// <summary>
        /// The sidebars follow the project that the window shows (none without a project).
        /// </summary>
        private void UpdateSidebars() {
            var project = Project;
            projectTreeSidebar.Project = project;
            toDoSidebar.Project = project;
            changeTrackingSidebar.Project = project;
            databaseSidebar.Project = project;
            cooperationSidebar.Project = project;
            fastEditorSidebar.Project = project;
            documentationSidebar.Project = project;
            foreach (var sidebar in actionSidebars)
                sidebar.Project = project;
        }

        /// <summary>
        /// The style panels show the styles of the project's style set.
        /// </summary>
        internal void UpdateStylePanel() {
            stylesSidebar.Project = Project;
            styleSidebar.Project = Project;
        }

        /// <summary>
        /// The window takes the chosen style: the ribbon or the classic menu with its toolbars.
        /// </summary>
        public void SetGuiStyle(GuiStyle style) {
            Settings.Default.GuiStyle = style;
            guiStyle = style;
            ApplyGuiStyle();
        }

        private void ApplyGuiStyle() {
            bool classic = guiStyle == GuiStyle.ClassicMenu;
            SuspendLayout();
            ribbonBar.Visible = !classic;
            classicMenuStrip.Visible = classic;
            topToolStripPanel.Visible = classic && (Settings.Default.ShowStandardBar || Settings.Default.ShowLayoutBar);
            bottomToolStripPanel.Visible = classic;
            ResumeLayout(true);
        }

        /// <summary>
        /// Whether the sidebar of that name is shown.
        /// </summary>
        public bool IsSideBarDisplayed(string sidebarName) => manager.IsDisplayed(sidebarName);

        public void ShowOrHideSideBarPanel(string sidebarName) {
            manager.ShowOrHidePanel(sidebarName);
        }

        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.ApplicationSettingsChangeEvent.Instance, applicationProcessor);
        }

        /// <summary>
        /// The ribbon, and the toolbars' items that listen to the change, take their state again.
        /// </summary>
        internal void NotifyChangeEvent(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            ribbonBar.UpdateStates(changeEvent);
            if (!activeToolStripStateUpdatables.TryGetValue(changeEvent, out var items))
                return;
            foreach (var item in items) {
                if (item.Tag is StaticItem { Definition.StateUpdater: { } updater } && updater.GetState(changeEvent, context) is bool isChecked)
                    item.Checked = isChecked;
            }
        }

        #endregion
        #region Team server

        public void NotifyMessageSent(UserMessage message) {
            cooperationSidebar.AddMessage(message);
        }

        public void NotifyUserLoggedIn(UserDefinition user) {
            cooperationSidebar.RefreshUsers();
            UpdateLoginStatus();
        }

        public void NotifyUserLoggedOut(UserDefinition user) {
            cooperationSidebar.RefreshUsers();
            UpdateLoginStatus();
        }

        /// <summary>
        /// The server ended the session of the project: the user is told why.
        /// </summary>
        public void ProjectSessionCancelled(string projectId, string sessionId, string info) {
            if (Project == null || Project.Uid.ToString() != projectId)
                return;
            Localizer.Instance.ShowLocalizedMessageBox("ProjectSessionCancelled", info, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The status bar's server button tells whether the user is logged in to the team server.
        /// </summary>
        public void UpdateLoginStatus() {
            var client = simClient ?? ApplicationProfile.Default.ServerCommonDataRepository?.Client;
            bool loggedIn = client != null && client.IsLoggedIn;
            serverSyncToolStripSplitButton.Visible = ApplicationProfile.Default.CommonDataMode != CommonDataMode.OnlyLocal || simClient != null;
            loginToolStripMenuItem.Enabled = !loggedIn;
            synchronizationTimer.Enabled = loggedIn && simClient != null;
        }

        private void ServerSyncToolStripSplitButton_ButtonClick(object sender, EventArgs e) {
            if (simClient != null)
                SynchronizeWithServer();
            else
                serverSyncToolStripSplitButton.ShowDropDown();
        }

        private void LoginToolStripMenuItem_Click(object sender, EventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.LoginToServer);
        }

        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.Options, new CommandArgument("Server"));
        }

        /// <summary>
        /// While a server project is open, its locks on the server are taken each second, so that
        /// the diagrams show what other users hold.
        /// </summary>
        private void SynchronizationTimer_Tick(object sender, EventArgs e) {
            if (simClient?.Project == null) {
                synchronizationTimer.Stop();
                return;
            }
            SynchronizeWithServer();
        }

        private async void SynchronizeWithServer() {
            if (Project == null)
                return;
            await simClient.GetLocks(Project.Uid.ToString(), true);
            InvalidateAllDiagramWindows(false);
        }

        #endregion
        #region Status bar

        private void MacroRecordingToolStripStatusLabel_Click(object sender, EventArgs e) {
            macroContextMenuStrip.Show(statusStrip, GetStatusItemMenuLocation(macroRecordingToolStripStatusLabel));
        }

        private void editorInfoToolStripStatusLabel_MouseDown(object sender, MouseEventArgs e) {
            unitContextMenuStrip.Show(statusStrip, GetStatusItemMenuLocation(editorInfoToolStripStatusLabel));
        }

        private static Point GetStatusItemMenuLocation(ToolStripItem item) => new Point(item.Bounds.Left, item.Bounds.Top);

        /// <summary>
        /// The action label offers the purchase or the evaluation licence: it is underlined while
        /// the mouse is over it.
        /// </summary>
        private void ActionToolStripStatusLabel_MouseEnter(object sender, EventArgs e) {
            actionToolStripStatusLabel.Font = new Font(actionToolStripStatusLabel.Font, FontStyle.Underline);
            statusStrip.Cursor = Cursors.Hand;
        }

        private void ActionToolStripStatusLabel_MouseLeave(object sender, EventArgs e) {
            actionToolStripStatusLabel.Font = new Font(actionToolStripStatusLabel.Font, FontStyle.Regular);
            statusStrip.Cursor = Cursors.Default;
        }

        #endregion
        #region Bars

        /// <summary>
        /// A right click on the bars' place or the classic menu offers the window's style.
        /// </summary>
        private void TopToolStripPanel_MouseUp(object sender, MouseEventArgs e) {
            ShowGuiStyleMenu(sender as Control, e);
        }

        private void BottomToolStripPanel_MouseUp(object sender, MouseEventArgs e) {
            ShowGuiStyleMenu(sender as Control, e);
        }

        private void ClassicMenuStrip_MouseUp(object sender, MouseEventArgs e) {
            ShowGuiStyleMenu(sender as Control, e);
        }

        private void ShowGuiStyleMenu(Control control, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right && control != null)
                guiStyleContextMenuStrip.Show(control, e.Location);
        }

        #endregion
        #region Ribbon

        /// <summary>
        /// Runs the command of the ribbon item's action with the item's arguments and the given value.
        /// </summary>
        private void ExecuteRibbonItem(object item, object value = null) {
            var ribbonItem = item as RibbonItem;
            if (!(ribbonItem?.Tag is RibbonItemDefinition { Action.Command: { } command }))
                return;

            // A numeric box hands on its number (its commands read a float), not its text.
            if (ribbonItem is RibbonNumericUpDown numeric)
                value = (float)numeric.Value;
            // A value (a drop-down's data, a gallery's item, a typed text) is the command's argument,
            // or its arguments when it holds them; otherwise the item's own arguments are.
            var arguments = value != null
                ? value as CommandArgument[] ?? new[] { new CommandArgument(value) }
                : ribbonItem.Argument as CommandArgument[] ?? new CommandArgument[0];
            applicationProcessor.Execute(command, arguments);
            NotifyActionExecution(command);
        }

        private void RibbonBar_RibbonButtonClicked(object sender, RibbonButtonEventArgs e) {
            ExecuteRibbonItem(e.Button);
        }

        /// <summary>
        /// A drop-down's data item runs the command it holds, or else its drop-down's command with
        /// the data; any other item runs its own command.
        /// </summary>
        private void ribbonBar_RibbonMenuItemClick(object sender, MenuItemEventArgs e) {
            var item = e.Item;
            if (item == null || !item.IsDataItem) {
                ExecuteRibbonItem(item);
            }
            else if (item.Tag is CommandDefinition command) {
                applicationProcessor.Execute(command);
                NotifyActionExecution(command);
            }
            else {
                ExecuteRibbonItem(item.Owner, item.Tag);
            }
        }

        private void ribbonBar_RibbonCheckBoxChecked(object sender, RibbonCheckBoxEventArgs e) {
            ExecuteRibbonItem(e.CheckBox);
        }

        private void RibbonBar_RibbonGalleryItemSelected(object sender, RibbonGalleryEventArgs e) {
            ExecuteRibbonItem(e.Gallery, e.Item?.Tag);
        }

        private void RibbonBar_RibbonItemChoiceChanged(object sender, RibbonItemChoiceEventArgs e) {
            ExecuteRibbonItem(e.Item, e.Choice);
        }

        private void ribbonBar_RibbonItemValueChanged(object sender, RibbonTextItemEventArgs e) {
            ExecuteRibbonItem(e.TextItem, e.Text);
        }

        /// <summary>
        /// A typed text is handed to its command once typing pauses (the delayed refresh timer), or
        /// at once when it is confirmed.
        /// </summary>
        private void RibbonBar_RibbonItemTextChanged(object sender, RibbonTextItemEventArgs e) {
            pendingRibbonText = e;
            ribbonDelayedRefreshTimer.Stop();
            ribbonDelayedRefreshTimer.Start();
        }

        private void ribbonBar_RibbonItemTextConfirmed(object sender, RibbonTextItemEventArgs e) {
            ribbonDelayedRefreshTimer.Stop();
            pendingRibbonText = null;
            ExecuteRibbonItem(e.TextItem, e.Text);
        }

        private void RibbonDelayedRefreshTimer_Tick(object sender, EventArgs e) {
            ribbonDelayedRefreshTimer.Stop();
            var pending = pendingRibbonText;
            pendingRibbonText = null;
            if (pending != null)
                ExecuteRibbonItem(pending.TextItem, pending.Text);
        }

        /// <summary>
        /// A group's dialog button runs the group's dialog action.
        /// </summary>
        private void RibbonBar_DialogOpen(object sender, RibbonGroupEventArgs e) {
            if (e.Group?.Tag is UIActionDefinition { Command: { } command })
                applicationProcessor.Execute(command);
        }

        /// <summary>
        /// The items of the tab that the user opens take their state.
        /// </summary>
        private void RibbonBar_UserTabSwitched(object sender, EventArgs e) {
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.ContextChangeEvent.Instance, applicationProcessor);
        }

        private void RibbonBar_ContextMenuRequested(object sender, EventArgs e) {
            guiStyleContextMenuStrip.Show(Cursor.Position);
        }

        /// <summary>
        /// A collapsed or expanded ribbon changes the room of the windows below it.
        /// </summary>
        private void RibbonBar_Resize(object sender, EventArgs e) {
            UpdateMaximizedBounds();
            contentPanel.PerformLayout();
        }

        /// <summary>
        /// The ribbon, the classic menu and the toolbars are built again (the options changed the
        /// window's style, icons, language or the user's actions) and the chosen style applied.
        /// </summary>
        public void RefreshGui() {
            SuspendLayout();
            RefreshRibbon();
            InitializeClassicMenu();
            InitializeToolstrips();
            guiStyle = Settings.Default.GuiStyle;
            ApplyGuiStyle();
            ResumeLayout(true);
        }

        public void AddSelectedButtonToQuickAccessBar() {
            addToQuickAccessToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        public void RemoveFromQuickAccessBar() {
            removeFromQuickAccessToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        #endregion
        #region Toolbox

        /// <summary>
        /// A toolbox button sets its tool for one use; a double click keeps it for many.
        /// </summary>
        private void MainToolbox_ButtonClick(object sender, ButtonEventArgs e) {
            SetToolOfButton(e.Button, false);
        }

        private void MainToolbox_ButtonDoubleClick(object sender, ButtonEventArgs e) {
            SetToolOfButton(e.Button, true);
        }

        private void SetToolOfButton(GarreTix.Controls.ExpanderToolbar.Button button, bool locked) {
            if (!(button?.Tool is ToolDefinition tool))
                return;
            applicationProcessor.Execute(CommandCatalog.SetTool, new CommandArgument(tool), new CommandArgument(locked));
            UncheckAllToolboxButtons();
            button.Checked = true;
            button.Locked = locked;
        }

        /// <summary>
        /// A button's menu holds the button's tool (for adding many elements); without a project
        /// there is no menu.
        /// </summary>
        private void MainToolbox_ContextMenuOpening(object sender, GarreTix.Controls.ExpanderToolbar.ContextMenuEventArgs e) {
            if (Project == null || e.Button == null) {
                e.Cancel = true;
                return;
            }
            toolboxContextMenuStrip.Tag = e.Button.Tool;
            toolboxContextMenuStrip.Show(Cursor.Position);
            e.Cancel = true;
        }

        /// <summary>
        /// A group's settings (style, icons, names, expansion) are kept for the next start; a group
        /// that is added takes its kept settings.
        /// </summary>
        private void MainToolbox_GroupSettingsChanged(object sender, GroupEventArgs e) {
            var setting = ToolboxManager.Default.GetGroupSetting(e.Group.Name, e.Group);
            setting.Style = e.Group.Style;
            setting.IconSize = e.Group.IconSize;
            setting.ShowName = e.Group.ShowName;
            setting.Expanded = e.Group.Expanded;
            ToolboxManager.Default.CommitSetting(setting);
        }

        private void MainToolbox_GroupAdded(object sender, GroupEventArgs e) {
            var setting = ToolboxManager.Default.GetGroupSetting(e.Group.Name, e.Group);
            e.Group.Style = setting.Style;
            e.Group.IconSize = setting.IconSize;
            e.Group.ShowName = setting.ShowName;
            e.Group.Expanded = setting.Expanded;
        }

        private void MainToolbox_ShowShortcutKeysChanged(object sender, EventArgs e) {
            Settings.Default.ToolboxShowShortcutKeys = mainToolbox.ShowShorcutKeys;
        }

        private void MainToolbox_DockChanged(object sender, EventArgs e) {
            Settings.Default.ToolBoxOnRight = mainToolbox.Dock == DockStyle.Right;
        }

        /// <summary>
        /// The selected tool joins the custom tools of the diagram type, or leaves them when it is
        /// one already; the custom tools are kept with the toolbox's settings.
        /// </summary>
        private void MainToolbox_CustomToolGroupModificationRequested(object sender, EventArgs e) {
            var diagramType = mainToolbox.ContextDiagramType as string;
            var button = mainToolbox.GetFirstSelectedButton();
            if (diagramType == null || button == null)
                return;
            var tools = ToolboxManager.Default.GetGroupOrder(CustomToolsContext(diagramType));
            if (!tools.Remove(button.Name))
                tools.Add(button.Name);
            ToolboxManager.Default.Save();
            UpdateCustomToolsGroup(diagramType);
        }

        private static string CustomToolsContext(string diagramType) => "Custom." + diagramType;

        /// <summary>
        /// A button is combined with another only where the edition allows it.
        /// </summary>
        private void MainToolbox_DragButtonOverButton(object sender, DragButtonOverButtonEventArgs e) {
            e.Cancel = !mainToolbox.AllowButtonCombinations || !(e.Button?.Tool is ToolDefinition) || !(e.TargetButton?.Tool is ToolDefinition);
        }

        /// <summary>
        /// The dragged button's tool is used with the target's kept in use, so that both are at hand.
        /// </summary>
        private void mainToolbox_UseButtonCombination(object sender, DragButtonOverButtonEventArgs e) {
            SetToolOfButton(e.Button, true);
            e.TargetButton.Checked = true;
        }

        /// <summary>
        /// The groups take the order that the user gave them for the diagram type.
        /// </summary>
        private void RestoreToolboxOrder() {
            if (!(mainToolbox.ContextDiagramType is string context))
                return;
            foreach (var name in ToolboxManager.Default.GetGroupOrder(context)) {
                var group = mainToolbox.Groups.FirstOrDefault(x => x.Name == name);
                if (group == null)
                    continue;
                mainToolbox.RemoveGroup(group);
                mainToolbox.AddGroup(group);
            }
        }

        /// <summary>
        /// The custom tools group holds the custom tools of the diagram type; it is hidden without any.
        /// </summary>
        private void UpdateCustomToolsGroup(string diagramType) {
            customToolsGroup ??= mainToolbox.AddGroup(CreateCustomToolGroup());
            customToolsGroup.ClearButtons();
            if (diagramType != null) {
                foreach (var name in ToolboxManager.Default.GetGroupOrder(CustomToolsContext(diagramType))) {
                    var button = mainToolbox.FindButton(name);
                    if (button?.Tool is ToolDefinition tool)
                        AddToolButton(customToolsGroup, button.Text, button.Icon, tool, button.ShortcutKeys);
                }
            }
            customToolsGroup.Visible = customToolsGroup.Buttons.Count > 0;
        }

        /// <summary>
        /// The tools most used in the diagram's elements, most used first (at most ten).
        /// </summary>
        private List<ToolUsageStatistics> UpdateFavoriteToolGroup(Diagram diagram) {
            return ToolUsageStatistics.Of(diagram, allBasicElementToolButtons).Take(10).ToList();
        }

        /// <summary>
        /// Deletes the diagram from the project (undoable) and closes its window.
        /// </summary>
        public void DeleteDiagram(Diagram diagram) {
            Project.Execute(new DeleteDiagramCommand(new List<Diagram> { diagram }, Project));
            CloseWindowWithDiagram(diagram);
            RefreshProjectTree();
        }

        /// <summary>
        /// Removes the document from the project and closes its window.
        /// </summary>
        public void DeleteDocument(Core.Generation.Documentation.SimDocument document) {
            CloseWindowWithDocument(document);
            Project.Documents.Remove(document);
            Project.IsChanged = true;
            UpdateTitleBar();
            RefreshProjectTree();
        }

        /// <summary>
        /// The toolbox is built again (a custom diagram's tools changed) for the active diagram.
        /// </summary>
        public void RefreshToolbox() {
            InitializeToolbox();
        }

        private Sidebars.ModelHealth.ModelHealthEvaluationService modelHealthEvaluationService;

        /// <summary>
        /// The evaluation of the project's and the active diagram's health that the health sidebars show.
        /// </summary>
        public Sidebars.ModelHealth.ModelHealthEvaluationService ModelHealthEvaluationService =>
            modelHealthEvaluationService ??= new Sidebars.ModelHealth.ModelHealthEvaluationService(() => Project, () => applicationProcessor?.ContextDiagram);

        /// <summary>
        /// The status bar shows the cursor's place in the diagram (no button down) in the chosen unit.
        /// </summary>
        public void UpdateStatusInfo(Point position, int selectedItemCount) {
            editorInfoToolStripStatusLabel.Text = infoInUnits.FromPixels(position.X, this.DeviceDpi) + infoInUnits.Symbol + "; "
                + infoInUnits.FromPixels(position.Y, this.DeviceDpi) + infoInUnits.Symbol;
        }

        /// <summary>
        /// The found text of the element is marked in the active diagram window.
        /// </summary>
        public void HighlightElement(IConcreteDiagramElement element, Core.Searching.FoundPart part, int start, int length) {
            CancelHighlighting();
            // the found element is selected in its diagram, which comes forward
            NavigateToElement(element, true);
            (GetActiveDiagramControl() as SimDiagramControl)?.HighlightElementPart(element, part, start, length);
        }

        /// <summary>
        /// The ribbon's items, the fast editor and the documentation follow the selection, and the edited field, of the active diagram.
        /// </summary>
        public void OnSelectionChanged(IEnumerable<IConcreteDiagramElement> selection) {
            // The fast editor shows the first selected element; its edit goes to all of them.
            var selected = selection?.ToList() ?? new List<IConcreteDiagramElement>();
            if (selected.Count > 0)
                fastEditorSidebar.EditDefinition(selected[0], selected);
            else
                fastEditorSidebar.Clear();
            EditDocumentationOf(selected);
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.SelectionChangeEvent.Instance, applicationProcessor);
        }

        /// <summary>
        /// The documentation sidebar edits the selected elements of the active diagram; it is cleared without any.
        /// </summary>
        private void EditDocumentationOf(List<IConcreteDiagramElement> selected) {
            if (selected.Count > 0)
                documentationSidebar.EditDocumentation(selected[0], selected.ToList<IDocumentable>(), applicationProcessor?.ContextDiagram);
            else
                documentationSidebar.ClearDocumentation();
        }

        public void OnEditedFieldChanged(Core.Projecting.Fields.IEditableField field) {
            NotifyChangeEvent(RibbonDefinition.StateChangingEvents.SelectionChangeEvent.Instance, applicationProcessor);
        }

        /// <summary>
        /// A key that is a toolbox button's shortcut sets that button's tool; true when one did.
        /// </summary>
        public bool ChooseToolByKeys(Keys keys) {
            var button = mainToolbox.Groups.Where(g => g.Visible).SelectMany(g => g.Buttons).FirstOrDefault(b => b.ShortcutKeys == keys && b.ShortcutKeys != Keys.None);
            if (button == null)
                return false;
            SetToolOfButton(button, false);
            return true;
        }

        /// <summary>
        /// A window out of the main window runs the classic menu's item of the shortcut; true when
        /// one ran.
        /// </summary>
        public bool TryUseMenuItemByShortcutKeys(Keys keys) {
            return ProcessCmdKey(ref dummyMessage, keys);
        }

        private Message dummyMessage;

        /// <summary>
        /// The ribbon, the toolbox and every open window take the texts of the language just chosen.
        /// </summary>
        public void ApplyLanguageChange() {
            LocalizeRibbon();
            InitializeToolbox();
            foreach (var child in GetMdiChildren().OfType<GarreTix.Localization.ILocalizable>())
                child.ApplyLocalization();
            UpdateTitleBar();
        }

        /// <summary>
        /// The team server's client is made again when the profile holds none (never connected, or
        /// the connection was dropped), so the caller can read it right after.
        /// </summary>
        public void CheckAndRestoreClient() {
            if (ApplicationProfile.Default.ServerCommonDataRepository?.Client == null)
                Task.Run(() => AppCore.TryConnectToServer(null)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The open diagram windows' diagrams, each with its selection.
        /// </summary>
        public Dictionary<Diagram, Core.Diagramming.DiagramSelectionController> GetOpenDiagramsWithSelections() {
            var result = new Dictionary<Diagram, Core.Diagramming.DiagramSelectionController>();
            foreach (var control in GetMdiChildren().OfType<Forms.IDiagramControlForm>().Select(x => x.DiagramControl))
                if (control?.Diagram != null && !result.ContainsKey(control.Diagram))
                    result.Add(control.Diagram, control.Selection);
            return result;
        }

        /// <summary>
        /// The classic menu's Diagrams menu, whose items add each kind of diagram.
        /// </summary>
        public GarreTix.Controls.BetterToolbars.Model.Item GetDiagramsMenuStrip() {
            return classicMenuStrip.Menu.Items.FirstOrDefault(x => (x.Tag as StaticItem)?.Name == "Diagrams");
        }

        /// <summary>
        /// A resource item (a file or a web address) opens in the program the system has for it.
        /// </summary>
        public void NavigateToResourceItem(string uid) {
            if (Project?.GetItemById(uid) is ResourceItem item && !string.IsNullOrWhiteSpace(item.ResourcePath))
                GarreTix.Common.Utils.NetCoreUtils.OpenUrlInBrowser(item.ResourcePath);
        }

        public MainFormChild NavigateToBrainstormingSession(string uid) {
            var session = Project?.GetItemById(uid) as Core.Projecting.Brainstorming.BrainstormingSession;
            return session == null ? null : ShowChildFor<Forms.Brainstorming.BrainstormingForm>(x => x.Session == session, () => new Forms.Brainstorming.BrainstormingForm(this, session));
        }

        public MainFormChild NavigateToMappingDefinition(string uid) {
            var mapping = Project?.GetItemById(uid) as Core.Projecting.Mapping.MappingDefinition;
            return mapping == null ? null : ShowChildFor<Forms.MappingDefinition.MappingDefinitionForm>(x => x.MappingDefinition == mapping, () => new Forms.MappingDefinition.MappingDefinitionForm(this, mapping));
        }

        public MainFormChild NavigateToGlossary(string uid) {
            var glossary = Project?.Glossaries.FirstOrDefault(x => x.Uid == uid);
            return glossary == null ? null : ShowChildFor<Forms.ProjectGlossary.GlossaryForm>(x => x.Glossary == glossary, () => new Forms.ProjectGlossary.GlossaryForm(this, glossary));
        }

        /// <summary>
        /// The open window that shows the item is brought forward; else a new one is opened.
        /// </summary>
        private MainFormChild ShowChildFor<TForm>(Func<TForm, bool> showsItem, Func<TForm> create) where TForm : MainFormChild {
            var open = GetMdiChildren().OfType<TForm>().FirstOrDefault(showsItem);
            if (open != null) {
                ActivateMdiChildWithoutBlink(open);
                return open;
            }
            var form = create();
            form.MdiParent = this;
            form.Show();
            return form;
        }

        /// <summary>
        /// Removes the resource item from its folder; the project's ResourceItemDeleted closes what
        /// shows it and refreshes the tree.
        /// </summary>
        public void DeleteResourceItem(ResourceItem item) {
            item.ParentFolder?.RemoveResourceItem(item);
            Project.IsChanged = true;
            UpdateTitleBar();
        }

        /// <summary>
        /// Deletes the session from the project (undoable) and closes its window.
        /// </summary>
        public void DeleteBrainstormingSession(Core.Projecting.Brainstorming.BrainstormingSession session) {
            Project.Execute(new DeleteBrainstormingSessionCommand(session));
            foreach (var form in GetMdiChildren().OfType<Forms.Brainstorming.BrainstormingForm>().Where(x => x.Session == session).ToList())
                form.Close();
            RefreshProjectTree();
        }

        // No window of the program shows a resource item (it opens outside): a deleted one leaves
        // no window to close.
        private void CloseWindowWithResourceItem(ResourceItem item) {
        }

        #endregion
        #region Tab groups

        // Beside the main tab panel, each tab group is a panel docked to the bottom or the right of
        // it, with a splitter; a window belongs to the panel that is its OwningTabContainer.
        private readonly List<Panel> extraTabGroups = new List<Panel>();
        private readonly Dictionary<Panel, Splitter> tabGroupSplitters = new Dictionary<Panel, Splitter>();

        /// <summary>
        /// A new tab group docked at the given side (Bottom: below, Right: beside) takes the window.
        /// </summary>
        public void AddNewTabGroup(IMainFormChild child, DockStyle dock) {
            if (child == null)
                return;
            var group = new Panel { Dock = dock, AllowDrop = true };
            if (dock == DockStyle.Bottom || dock == DockStyle.Top)
                group.Height = tabPanel.Height / 2;
            else
                group.Width = tabPanel.Width / 2;
            var splitter = new Splitter { Dock = dock };
            // Docking follows the reverse order of the controls: the group at the edge, the
            // splitter beside it, the main tab panel filling the rest.
            tabPanel.Parent.Controls.Add(splitter);
            tabPanel.Parent.Controls.Add(group);
            tabPanel.BringToFront();
            extraTabGroups.Add(group);
            tabGroupSplitters[group] = splitter;
            MoveToTabGroup(child, group);
        }

        public void MoveToNextTabGroup(IMainFormChild child) => MoveByTabGroups(child, 1);

        public void MoveToPreviousTabGroup(IMainFormChild child) => MoveByTabGroups(child, -1);

        private void MoveByTabGroups(IMainFormChild child, int step) {
            if (child == null || extraTabGroups.Count == 0)
                return;
            var groups = new List<Panel> { tabPanel };
            groups.AddRange(extraTabGroups);
            int index = Math.Max(0, groups.IndexOf(child.OwningTabContainer));
            MoveToTabGroup(child, groups[(index + step + groups.Count) % groups.Count]);
        }

        private void MoveToTabGroup(IMainFormChild child, Panel group) {
            var oldGroup = child.OwningTabContainer;
            child.OwningTabContainer = group;
            if (child is Control control)
                control.Parent = group;
            ShowMdiChild(child, true);

            // A tab group left without windows goes away with its splitter.
            if (oldGroup != null && extraTabGroups.Contains(oldGroup) && !children.Any(x => x.OwningTabContainer == oldGroup)) {
                extraTabGroups.Remove(oldGroup);
                tabGroupSplitters[oldGroup].Dispose();
                tabGroupSplitters.Remove(oldGroup);
                oldGroup.Dispose();
            }
        }

        #endregion
        #region Tab strip

        private void WindowsTabSwitch_AddButtonClick(object sender, EventArgs e) {
            applicationProcessor.Execute(DiagramCreationCommandCatalog.AddDiagram);
        }

        private void WindowsTabSwitch_NewHorizontalTabGroup(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.NewHorizontalTabGroup);
        }

        private void WindowsTabSwitch_NewVerticalTabGroup(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.NewVerticalTabGroup);
        }

        private void WindowsTabSwitch_MoveToPreviousTabGroup(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.MoveToPreviousTabGroup);
        }

        private void WindowsTabSwitch_MoveToNextTabGroup(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            applicationProcessor.Execute(DialogCommandCatalog.MoveToNextTabGroup);
        }

        /// <summary>
        /// A renamed tab renames its diagram.
        /// </summary>
        private void WindowsTabSwitch_TabRenamed(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            if (e.Button?.Tag is Forms.EditorForm editor && !string.IsNullOrWhiteSpace(e.Button.Text))
                Project.Execute(new RenameProjectItemCommand(editor.Diagram, e.Button.Text));
        }

        /// <summary>
        /// A deleted tab deletes its diagram.
        /// </summary>
        private void WindowsTabSwitch_TabDeleted(object sender, Controls.TabSwitch.TabButtonEventArgs e) {
            if (e.Button?.Tag is Forms.EditorForm editor)
                Project.Execute(new DeleteDiagramCommand(new List<Diagram> { editor.Diagram }, Project));
        }

        /// <summary>
        /// A diagram dropped from the project tree on the tab strip opens in its window.
        /// </summary>
        private void WindowsTabSwitch_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetData(typeof(Diagram)) is Diagram diagram)
                NavigateToFolderOrDiagram(diagram.Uid);
        }

        #endregion
    }
}
