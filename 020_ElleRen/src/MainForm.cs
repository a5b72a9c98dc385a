using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using IOPath = System.IO.Path;
using Localizer = GarreTix.Localization.Localizer;

using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.AdvancedAutoComplete;
using GarreTix.Controls.Base;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.ClassicMenu;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Client;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Searching;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting.Searching;
using ElleRen.Core.Generation.Documentation;
using UmlUseCase = ElleRen.Core.DiagramItems.UmlObjects.UmlUseCase;
using ElleRen.Dialogs.Print;
using ElleRen.Dialogs.Searching;
using ElleRen.Forms;
using ElleRen.Forms.UseCases;
using ElleRen.ProjectTreeCreation;
using ElleRen.Saving;
using ElleRen.Sidebars.ChangeTracking;
using ElleRen.Sidebars.Cooperation;
using ElleRen.Sidebars.Databases;
using ElleRen.Sidebars.DesignPatterns;
using ElleRen.Sidebars.Documentation;
using ElleRen.Sidebars.FastEditor;
using ElleRen.Sidebars.FieldPatterns;
using ElleRen.Sidebars.Graphic;
using ElleRen.Sidebars.Generation;
using ElleRen.Sidebars.Layers;
using ElleRen.Sidebars.Navigation;
using ElleRen.Sidebars.Preview;
using ElleRen.Sidebars.ProjectTree;
using ElleRen.Sidebars.Properties;
using ElleRen.Sidebars.SmartParser;
using ElleRen.Sidebars.Style;
using ElleRen.Sidebars.Styles;
using ElleRen.Sidebars.ToDo;
using ElleRen.SuggestionAnalysis;
using DockablePanel.Controls.DockablePanel;
using ApplicationRenderer = ElleRen.Core.ApplicationRenderer;
using LengthUnit = ElleRen.Core.Projecting.LengthUnit;
using IContextEditor = ElleRen.Core.CommandProcessing.IContextEditor;
using Timer = System.Windows.Forms.Timer;
using Settings = ElleRen.Properties.Settings;
using DiagramEventArgs = ElleRen.Core.Projecting.DiagramEventArgs;
using FolderEventArgs = ElleRen.Core.Projecting.FolderEventArgs;
using IDiagramForm = ElleRen.Core.Diagramming.IDiagramForm;

namespace ElleRen {
    /// <summary>
    /// Represents main form of the application. It
    /// combines all parts of Modeler into a consistent whole.
    /// </summary>
    public partial class MainForm : EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider {
        #region SendMessage DllImport
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);
        #endregion
        #region Fields

        private DockingManager manager;
        private ProjectTreeSidebar projectTreeSidebar;
        private NavigationSidebar navigationSidebar;
        private PropertiesSidebar propertiesSidebar;
        private StylesSidebar stylesSidebar;
        private GenerationSidebar generationSidebar;
        private FastEditorSidebar fastEditorSidebar;
        private StyleSidebar styleSidebar;
        private DocumentationSidebar documentationSidebar;
        private LayersSidebar layersSidebar;
        private ToDoSidebar toDoSidebar;
        private DesignPatternSideBar designPatternsSidebar;
        private FieldPatternSidebar fieldPatternsSidebar;
        private SmartParserSidebar smartParserSidebar;
        private GraphicsSidebar graphicsSidebar;
        private CooperationSidebar cooperationSidebar;
        private DatabaseSidebar databaseSidebar;
        private ChangeTrackingSidebar changeTrackingSidebar;
        private PreviewSidebar previewSidebar;

        #region Ribbon Context Stuff

        RibbonContextTabGroup elementRibbonContextGroup;
        RibbonContextTabGroup fieldRibbonContextGroup;
        RibbonContextTabGroup drawingRibbonContextGroup;
        RibbonContextTabGroup tableRibbonContextGroup;
        RibbonContextTabGroup documentationRibbonContextGroup;

        #endregion

        private RibbonPageMenuItem saveMenuItem;
        private RibbonPageMenuItem saveAsMenuItem;
        private RibbonPageMenuItem closeProjectMenuItem;
        private RibbonPageMenuItem printMenuItem;
        private RibbonPageMenuItem sendByEmailMenuItem;
        private RibbonPageMenuItem exportMenuItem;
        private RibbonPageMenuItem updateMenuItem;
        private RibbonPageMenuItem commitMenuItem;

        private AutoCompleteTextBox autoCompleteBox;
        private Control autoCompleteBoxRibbonParent;
        private bool wasChangedForTitle;
        private int saveBlinkCounter;
        private int newDiagramMenuLastScrollY;
        private bool closeDemo;
        private GarreTix.Controls.ZoomControl.ZoomControl zoomControl;
        private ElleRen.Controls.EvaluationControl.EvaluationControl evaluationControl;
        private SuggestionAnalyzer suggestionAnalyzer;
        private ProjectTreeOrderType projectTreeOrder;
        private string itemsSelectedString;

        private ElleRen.Controls.NewDiagramMenu.NewDiagramMenu menu;
        private GarreTix.Controls.ExpanderToolbar.Button toolbarContextButton;

        public const int WM_MDINEXT = 0x000224;

        // The toolbox's groups that 007's pieces build: favourite tools, custom tools, and the
        // element groups of a custom diagram; the favourites are refreshed one update at a time.
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup favoriteToolsGroup;
        private GarreTix.Controls.ExpanderToolbar.ExpanderGroup customToolsGroup;
        private readonly List<GarreTix.Controls.ExpanderToolbar.ExpanderGroup> customDiagramGroups = new List<GarreTix.Controls.ExpanderToolbar.ExpanderGroup>();
        private bool isFavoriteGroupUpdateRunning;

        // The width of the main sidebar before full screen narrowed it.
        private int savedSidebarWidth;

        private FormWindowState previousWindowState;
        private GarreTix.Controls.ProgressForm.ProgressForm progressForm;

        #endregion
        #region Components

        private ContextMenuStrip unitContextMenuStrip;
        private ContextMenuStrip toolboxContextMenuStrip;
        private ToolStripMenuItem defaultSizeToolStripMenuItem;
        private ToolStripMenuItem predefinedSizeToolStripMenuItem;
        private ToolStripMenuItem setSizeBySelectedToolStripMenuItem;
        private ToolStripMenuItem customDefaultSizeToolStripMenuItem;
        private ToolStripMenuItem defaultDirectionToolStripMenuItem;
        private ToolStripMenuItem direction1ToolStripMenuItem;
        private ToolStripMenuItem direction2ToolStripMenuItem;
        private ToolStripMenuItem sizeByLastElementToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem60;
        private ToolStripMenuItem selectionSettingToolStripMenuItem;
        private ToolStripMenuItem partialContainmentSelectionToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem72;
        private ToolStripMenuItem addMultipleToolStripMenuItem;
        private ToolStripMenuItem fullContainmentSelectionToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem80;
        private ToolStripMenuItem ignoreLabelsToolStripMenuItem;
        private ToolStripMenuItem selectFieldsToolStripMenuItem;
        private ContextMenuStrip guiStyleContextMenuStrip;
        private ToolStripMenuItem ribbonToolStripMenuItem;
        private ToolStripMenuItem classicMenuToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ContextMenuStrip macroContextMenuStrip;
        private ToolStripMenuItem editMacroToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem stopRecordingMacroToolStripMenuItem;
        private ToolStripMenuItem addToQuickAccessToolStripMenuItem;
        private ToolStripSeparator afterItemContextPartSearator;
        private ContextMenuStrip quickAccessBarContextMenuStrip;
        private ToolStripMenuItem removeFromQuickAccessToolStripMenuItem;

        #endregion
        #region Properties

        private ContextMenus contextMenus;
        /// <summary>
        /// The diagrams' context menus, built on first use and shared by every diagram window.
        /// </summary>
        public ContextMenus ContextMenus => contextMenus ??= new ContextMenus(this);

        #region public ApplicationCommandProcessor ApplicationProcessor
        /// <summary>
        /// Gets the main processor of application.
        /// </summary>
        private ApplicationCommandProcessor applicationProcessor;
        /// <summary>
        /// Gets the main processor of application.
        /// </summary>
        public ApplicationCommandProcessor ApplicationProcessor {
            get {
                return applicationProcessor;
            }
            private set {
                //remove the old one
                if (null != applicationProcessor) {
                    // Every handler attached below must be detached here as well, or the old
                    // processor keeps this form alive and keeps raising events into it after a
                    // project switch.
                    applicationProcessor.DiagramRefreshed -= applicationProcessor_DiagramRefreshed;
                    applicationProcessor.DiagramNavigated -= applicationProcessor_DiagramNavigated;
                    applicationProcessor.FolderNavigated -= applicationProcessor_FolderNavigated;
                    applicationProcessor.DocumentNavigated -= applicationProcessor_DocumentNavigated;
                    applicationProcessor.ItemNavigated -= applicationProcessor_ItemNavigated;
                    applicationProcessor.StartMacroRecording -= applicationProcessor_StartMacroRecording;
                    applicationProcessor.StopMacroRecording -= applicationProcessor_StopMacroRecording;
                    applicationProcessor.NotSupportedFeatureRejected -= applicationProcessor_NotSupportedFeatureRejected;
                    applicationProcessor.ContextChanged -= applicationProcessor_ContextChanged;
                }

                // Null is accepted: both the detach and attach blocks are skipped, and the
                // ribbon's default context becomes null too.
                applicationProcessor = value;
                // The ribbon is created in InitializeComponent, which runs after the constructor
                // first sets this property, so it can still be null here.
                if (ribbonBar != null) {
                    ribbonBar.DefaultContext = applicationProcessor;
                }

                //add the new one
                if (null != applicationProcessor) {
                    applicationProcessor.DiagramRefreshed += applicationProcessor_DiagramRefreshed;
                    applicationProcessor.DiagramNavigated += applicationProcessor_DiagramNavigated;
                    applicationProcessor.FolderNavigated += applicationProcessor_FolderNavigated;
                    applicationProcessor.DocumentNavigated += applicationProcessor_DocumentNavigated;
                    applicationProcessor.ItemNavigated += applicationProcessor_ItemNavigated;
                    applicationProcessor.StartMacroRecording += applicationProcessor_StartMacroRecording;
                    applicationProcessor.StopMacroRecording += applicationProcessor_StopMacroRecording;
                    applicationProcessor.NotSupportedFeatureRejected += applicationProcessor_NotSupportedFeatureRejected;
                    applicationProcessor.ContextChanged += applicationProcessor_ContextChanged;
                }
            }
        }



        private void applicationProcessor_DiagramNavigated(object sender, DiagramEventArgs e) {
            // a template's diagram stands in a project of its own, and opens in a window of its own
            if (e.Diagram?.Template != null)
                OpenNewWindowForDiagram(e.Diagram);
            else if (e.Diagram != null)
                NavigateToFolderOrDiagram(e.Diagram.Uid);
        }

        private void applicationProcessor_FolderNavigated(object sender, FolderEventArgs e) {
            if (e.Folder != null)
                NavigateToFolderOrDiagram(e.Folder.Uid);
        }

        private void applicationProcessor_DocumentNavigated(object sender, DocumentEventArgs e) {
            if (e.Document != null)
                NavigateToProjectDocument(e.Document);
        }

        /// <summary>
        /// Any other project item that the processor navigates to: a document opens in its window, an
        /// item with an id in the window of the diagram or folder of that id.
        /// </summary>
        private void applicationProcessor_ItemNavigated(object sender, NavigatedItemEventArgs e) {
            switch (e.Item) {
                case SimDocument document:
                    NavigateToProjectDocument(document);
                    break;
                case IIdentifiable identifiable:
                    NavigateToFolderOrDiagram(identifiable.Uid);
                    break;
            }
        }

        private void applicationProcessor_DiagramRefreshed(object sender, EventArgs e) {
            RefreshDiagram();
        }

        /// <summary>
        /// The status bar shows that a macro is being recorded for as long as it is.
        /// </summary>
        private void applicationProcessor_StartMacroRecording(object sender, EventArgs e) {
            macroRecordingToolStripStatusLabel.Visible = true;
        }

        private void applicationProcessor_StopMacroRecording(object sender, EventArgs e) {
            macroRecordingToolStripStatusLabel.Visible = false;
        }

        /// <summary>
        /// A command whose feature the edition lacks was not run: the user is told so.
        /// </summary>
        private void applicationProcessor_NotSupportedFeatureRejected(object sender, EventArgs e) {
            Localizer.Instance.ShowLocalizedMessageBox("FeatureNotAvailableInEdition", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// The ribbon's items update their state on each change of the commands' context: the
        /// selection, the selected text, the diagram (which also sets the toolbox), or the context as a whole.
        /// </summary>
        private void applicationProcessor_ContextChanged(object sender, ContextChangeEventArgs e) {
            if (ribbonBar == null)
                return;

            switch (e.ChangeKind) {
                case ContextChangeKind.SelectionChanged:
                case ContextChangeKind.FieldChanged:
                    ribbonBar.UpdateStates(ElleRen.RibbonDefinition.StateChangingEvents.SelectionChangeEvent.Instance);
                    break;
                case ContextChangeKind.TextSelection:
                case ContextChangeKind.SelectedTextObject:
                    ribbonBar.UpdateStates(ElleRen.RibbonDefinition.StateChangingEvents.TextSelectionChangeEvent.Instance);
                    break;
                case ContextChangeKind.DiagramChanged:
                    ribbonBar.UpdateStates(ElleRen.RibbonDefinition.StateChangingEvents.DiagramChangeEvent.Instance);
                    // The toolbox offers the tools of the diagram now in context.
                    SetToolbox(applicationProcessor.ContextDiagram);
                    break;
                default:
                    ribbonBar.UpdateStates(ElleRen.RibbonDefinition.StateChangingEvents.ContextChangeEvent.Instance);
                    break;
            }
            UpdateContextTabGroups();
        }

        /// <summary>
        /// The ribbon's context tab groups show while what they act on is at hand: selected
        /// elements, a field, drawing shapes, formatted text, and a table in that text.
        /// </summary>
        private void UpdateContextTabGroups() {
            var processor = applicationProcessor;
            var editor = processor.ContextTextEditor;
            var selected = processor.GetSelectedElements();
            void Show(RibbonContextTabGroup group, bool visible) {
                if (group != null)
                    group.Visible = visible;
            }
            Show(elementRibbonContextGroup, selected.Count > 0);
            Show(fieldRibbonContextGroup, processor.ContextField != null || processor.ContextSelection?.IsAnyFieldSelected == true);
            Show(drawingRibbonContextGroup, selected.OfType<ElleRen.Core.DiagramItems.Drawing.IConcreteDrawingElement>().Any());
            Show(documentationRibbonContextGroup, editor != null);
            Show(tableRibbonContextGroup, editor?.GetActiveTable() != null);
        }
        #endregion
        /// <summary>
        /// Gets the current project (SetProject sets it).
        /// </summary>
        /// <value>The current project.</value>
        public Project Project {
            get { return applicationProcessor?.ContextProject; }
        }


        #region private GuiStyle guiStyle
        private GuiStyle guiStyle;
        /// <summary>
        /// Gets the current GUI style.
        /// </summary>
        public GuiStyle GuiStyle {
            get {
                return guiStyle;
            }
        }
        #endregion


        #region public IWin32Window LastActivatedForm
        private IWin32Window lastActivatedForm;
        /// <summary>
        /// Gets the last activated form.
        /// </summary>
        public IWin32Window LastActivatedForm {
            get {
                return this.lastActivatedForm;
            }
            private set {
                this.lastActivatedForm = value;
                // A form may match none of the three types below; then the processor's context
                // editor is left as it was.
                IDiagramForm diagramForm = this.lastActivatedForm as IDiagramForm;
                if (null != diagramForm) {
                    this.applicationProcessor.EnterContextEditor(diagramForm.DiagramEditor);
                }

                UseCaseEditorForm editor = this.lastActivatedForm as UseCaseEditorForm;
                if (null != editor) {
                    // Activate returns the editor that becomes the processor's context.
                    IContextEditor tmp = editor.Editor.Activate() as IContextEditor;
                    this.applicationProcessor.EnterContextEditor(tmp);
                }

                FolderOverviewForm folderForm = this.lastActivatedForm as FolderOverviewForm;
                if (null != folderForm) {
                    // The folder of the overview becomes the context only while the project tree
                    // has no folder of its own selected, so a tree selection takes precedence.
                    if (null == this.projectTreeSidebar.ContextFolder) {
                        // The editor context is cleared first so commands target the folder rather
                        // than the last diagram.
                        this.applicationProcessor.EnterContextEditor(null);
                        this.applicationProcessor.ContextFolder = folderForm.Folder;
                    }
                }
            }
        }
        #endregion


        #region private AutoBackuper Backuper
        /// <summary>
        /// Gets or sets auto saver.
        /// </summary>
        /// <value>Auto saver.</value>
        private AutoBackuper Backuper {
            get;
            set;
        }
        #endregion


        #region public FindForm CurrentFindForm
        private FindForm findForm;
        /// <summary>
        /// Gets or sets Find form.
        /// </summary>
        public FindForm CurrentFindForm {
            get {
                return findForm;
            }
            set {
                findForm = value;
            }
        }
        #endregion


        #endregion
        #region Registration

        internal void UpdateRegisteredStatus() {
            GarreTix.Localization.SpecializedLocalizer sl = Localizer.Instance.GetSpecializedLocalizer(this.LocalizedFormName, "General");

            // Academic activations are treated like unactivated copies and get the trial or
            // non-commercial wording; the same text is appended to the window title.
            if (ApplicationInfo.IsActivated && !ApplicationInfo.IsAcademic)
            {
                registerToolStripStatusLabel.Text = sl.Get("RegisteredCopy", true);
                applicationNameTitle = ApplicationInfo.AppMainWindowTitle;
            }
            else if (ApplicationInfo.HasTrialLicense)
            {
                registerToolStripStatusLabel.Text = sl.Get("TrialVersion", true);
                applicationNameTitle = ApplicationInfo.AppMainWindowTitle + " - " + sl.Get("TrialVersion", true);
            }
            else
            {
                registerToolStripStatusLabel.Text = sl.Get("OnlyForNonCommercialUse", true);
                applicationNameTitle = ApplicationInfo.AppMainWindowTitle + " - " + sl.Get("OnlyForNonCommercialUse", true);
            }
            if (ApplicationInfo.IsOfficialSupporter)
            {
                supporterToolStripStatusLabel.Visible = true;
            }
            else
            {
                supporterToolStripStatusLabel.Visible = false;
            }
            UpdateTitleBar();
        }

        #endregion
        #region Project and client

        private GarreTixClient simClient;
        private ApplicationCommandProcessor defaultApplicationProcessor;

        /// <summary>
        /// The team server's client of the project that is open; null for a local project.
        /// </summary>
        public GarreTixClient SimClient => simClient;

        /// <summary>
        /// The form takes the client and its feeds; the client that it held before ends its session, so that its
        /// feeds reach the form no more.
        /// </summary>
        private void InitializeClient(GarreTixClient client) {
            if (this.simClient != client)
                this.simClient?.Dispose();
            this.simClient = client;
            if (client != null)
                client.Owner = this;
        }

        /// <summary>
        /// The processor that runs the commands of the form's project (none before a project is
        /// set); the form's processor falls back to it.
        /// </summary>
        private void InitializeDefaultApplicationProcessor(Project project, GarreTixClient client) {
            this.defaultApplicationProcessor = new ApplicationCommandProcessor(this, project);
        }

        /// <summary>
        /// Makes the project the form's own, with its server client if it has one. A loaded project
        /// (restoreWindows) gets its backuper and title updates here and reopens the windows that
        /// were open when it was saved, or its overview; a new project gets them from
        /// InitializeProject.
        /// </summary>
        public void SetProject(Project project, GarreTixClient client = null, bool restoreWindows = true) {
            this.ClearProject();
            this.InitializeClient(client);
            this.InitializeDefaultApplicationProcessor(project, client);
            this.ApplicationProcessor ??= this.defaultApplicationProcessor;

            if (project != null && restoreWindows) {
                this.Backuper?.Dispose();
                this.Backuper = new AutoBackuper(project);
                project.NameChanged += project_NameChanged;
            }

            UpdateLayoutByProject();

            if (project != null && restoreWindows) {
                RestoreLastOpenWindows();
                if (this.children.Count == 0)
                    ShowProjectOverview();
            }
        }

        /// <summary>
        /// The events of the project that close the windows of what it deletes.
        /// </summary>
        private void AttachProjectEvents() {
            DetachProjectEvents();
            Project.DiagramDeleted += Project_DiagramDeleted;
            Project.ModelElementDeleted += Project_ModelElementDeleted;
            Project.ResourceItemDeleted += Project_ResourceItemDeleted;
            Project.CommandExecuted += project_CommandExecuted;
            Project.CommandUndone += project_CommandUndone;
            Project.CommandRedone += project_CommandRedone;
            // the title's mark starts from this project's state, not the one of the project before
            wasChangedForTitle = Project.IsChanged;
        }

        private void DetachProjectEvents() {
            var project = applicationProcessor?.ContextProject;
            if (project == null)
                return;

            project.DiagramDeleted -= Project_DiagramDeleted;
            project.ModelElementDeleted -= Project_ModelElementDeleted;
            project.ResourceItemDeleted -= Project_ResourceItemDeleted;
            project.CommandExecuted -= project_CommandExecuted;
            project.CommandUndone -= project_CommandUndone;
            project.CommandRedone -= project_CommandRedone;
        }

        public void RefreshProjectTree() {
            projectTreeSidebar?.RefreshProjectTree();
        }

        /// <summary>
        /// Redraws the diagram of the active window.
        /// </summary>
        public void RefreshDiagram() {
            (activeMdiChild as IDiagramControlForm)?.RefreshDiagram();
        }

        /// <summary>
        /// Repaints the active diagram window; with reselect, its selection is taken again so that
        /// the grips and sidebars follow the changed items.
        /// </summary>
        public void InvalidateActiveWindow(bool reselect) {
            if (activeMdiChild is EditorForm editorForm) {
                if (reselect)
                    editorForm.ReselectItem();
                editorForm.InvalidateDiagram();
            }
            else if (activeMdiChild is Control control) {
                control.Invalidate(true);
            }
        }

        #endregion
        #region Main window (IMainForm)

        public void Undo() {
            if (ApplicationProcessor?.Undo() is GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand)
                RefreshProjectTree();
            InvalidateAllDiagramWindows(true);
        }

        public void Redo() {
            if (ApplicationProcessor?.Redo() is GarreTix.Common.Commands.CommandCategories.IProjectTreeChangeCommand)
                RefreshProjectTree();
            InvalidateAllDiagramWindows(true);
        }

        public void Exit() {
            AppCore.CloseAllWindows();
        }

        /// <summary>
        /// Repaints every diagram window; with reselect, each takes its selection again.
        /// </summary>
        public void InvalidateAllDiagramWindows(bool reselect) {
            foreach (var child in GetMdiChildren()) {
                if (child is EditorForm editorForm) {
                    if (reselect)
                        editorForm.ReselectItem();
                    editorForm.InvalidateDiagram();
                }
            }
        }

        /// <summary>
        /// The diagram windows take the changed settings (colours, grid ...).
        /// </summary>
        public void UpdateSettingsInOwnedForms() {
            foreach (var child in GetMdiChildren())
                (child as IDiagramControlForm)?.NotifySettingsChange();
        }

        /// <summary>
        /// The innermost control that has the focus in this window.
        /// </summary>
        public Control GetFocusedControl() {
            Control control = this.ActiveControl;
            while (control is ContainerControl container && container.ActiveControl != null)
                control = container.ActiveControl;
            return control;
        }

        /// <summary>
        /// The active window takes the zoom, and the zoom control shows it.
        /// </summary>
        public void Zoom(float zoom) {
            (activeMdiChild as IZoomableForm)?.ApplyZoom(zoom);
            if (zoomControl != null)
                zoomControl.Zoom = zoom;
        }

        public void Zoom(ZoomType zoomType) {
            if (activeMdiChild is EditorForm editorForm) {
                editorForm.Zoom(zoomType);
                ZoomChanged(editorForm.DiagramControl.Zoom);
            }
        }

        public void ZoomBy(float zoom) {
            if (activeMdiChild is EditorForm editorForm) {
                editorForm.ZoomBy(zoom);
                ZoomChanged(editorForm.DiagramControl.Zoom);
            }
        }

        /// <summary>
        /// Shows a message of the active window in the status bar (null clears it).
        /// </summary>
        public void SetStatus(string text) {
            toolStripStatusLabel.Text = text ?? "";
        }

        /// <summary>
        /// No toolbox button stays checked (a caller then checks the one whose tool it set).
        /// </summary>
        public void UncheckAllToolboxButtons() {
            foreach (var group in mainToolbox.Groups)
                foreach (var button in group.Buttons)
                    button.Checked = false;
            mainToolbox.Invalidate();
        }

        /// <summary>
        /// True while the mouse is over an item of the ribbon.
        /// </summary>
        public bool IsOverRibbonBarItem() => ribbonBar?.Body?.HoverItem != null;

        // Each bar is shown or hidden, and the setting keeps it for the next start.

        public bool ToggleStatusBar() => Settings.Default.ShowStatusBar = statusStrip.Visible = !statusStrip.Visible;

        public bool ToggleStandardBar() => Settings.Default.ShowStandardBar = standardToolStrip.Visible = !standardToolStrip.Visible;

        public bool ToggleLayoutBar() => Settings.Default.ShowLayoutBar = layoutToolStrip.Visible = !layoutToolStrip.Visible;

        public bool ToggleTabBar() => Settings.Default.ShowTabBar = windowsTabSwitch.Visible = !windowsTabSwitch.Visible;

        public bool ToggleToolbox() => Settings.Default.ShowToolbox = mainToolbox.Visible = !mainToolbox.Visible;

        public bool IsStatusBarDisplayed() => statusStrip.Visible;

        public bool IsStandardBarDisplayed() => standardToolStrip.Visible;

        public bool IsLayoutBarDisplayed() => layoutToolStrip.Visible;

        public bool IsTabBarDisplayed() => windowsTabSwitch.Visible;

        public bool IsToolboxDisplayed() => mainToolbox.Visible;

        #endregion
        #region Windows
        // The windows of the main form are MainFormChild controls shown in the tab panel, one
        // tab each in windowsTabSwitch; a diagram that is not opened yet stands as a placeholder.

        private readonly List<IMainFormChild> children = new List<IMainFormChild>();
        private IMainFormChild activeMdiChild;

        /// <summary>
        /// The windows of the main form in tab order.
        /// </summary>
        public List<IMainFormChild> Children => children;

        /// <summary>
        /// The window that is shown in the tab panel; null when there is none.
        /// </summary>
        public new IMainFormChild ActiveMdiChild => activeMdiChild;

        /// <summary>
        /// True while ShowMdiChild switches windows, so a window that activates itself then does
        /// not ask for the switch again.
        /// </summary>
        public bool SwitchingMdiChild { get; private set; }

        /// <summary>
        /// A copy of the windows, so a caller can close them while it walks the list.
        /// </summary>
        public IMainFormChild[] GetMdiChildren() => children.ToArray();

        /// <summary>
        /// Puts the window into its tab container (the tab panel unless it has another), on top of
        /// the others, and makes it the active one; a placeholder opens its real window first.
        /// </summary>
        public void ShowMdiChild(IMainFormChild child, bool activate) {
            if (child == null || child.IsDisposed)
                return;

            if (child is DiagramMainFormChildPlaceholder)
                child = child.GetOrCreateForm();

            if (!children.Contains(child))
                children.Add(child);

            if (child.OwningTabContainer == null)
                child.OwningTabContainer = tabPanel;

            SwitchingMdiChild = true;
            try {
                if (child is Control control) {
                    if (control.Parent != child.OwningTabContainer) {
                        control.Dock = DockStyle.Fill;
                        control.Parent = child.OwningTabContainer;
                    }
                    control.Visible = true;
                    control.BringToFront();
                }

                bool changed = activeMdiChild != child;
                activeMdiChild = child;
                if (activate)
                    child.Activate();
                if (changed)
                    MainForm_MdiChildActivate(this, EventArgs.Empty);
            }
            finally {
                SwitchingMdiChild = false;
            }

            UpdateWindowsTabSwitch();
        }

        public void ActivateMdiChildWithoutBlink(IMainFormChild child) {
            SuspendLayout();
            try {
                ShowMdiChild(child, true);
            }
            finally {
                ResumeLayout(true);
            }
        }

        /// <summary>
        /// Takes a closed window out of the list; when it was the active one, the last window left
        /// becomes active.
        /// </summary>
        public void RemoveMdiChild(IMainFormChild child) {
            int index = children.IndexOf(child);
            if (index < 0)
                return;

            children.RemoveAt(index);

            if (activeMdiChild == child) {
                activeMdiChild = null;
                if (lastActivatedForm == child)
                    lastActivatedForm = null;

                if (children.Count > 0)
                    ShowMdiChild(children[Math.Min(index, children.Count - 1)], true);
                else
                    MainForm_MdiChildActivate(this, EventArgs.Empty);
            }

            UpdateWindowsTabSwitch();
        }

        /// <summary>
        /// A window tells that it got the focus: it becomes the context of the commands.
        /// </summary>
        public void NotifyFormActivation(IMainFormChild child) {
            if (child == null || child.IsDisposed)
                return;

            activeMdiChild = child;
            LastActivatedForm = child;
        }

        /// <summary>
        /// Runs when the active window changes: the last activated window follows it and is told of the
        /// switch (a grid loads its rows), with no window left the commands lose their editor, and the
        /// documentation shows the selection of its diagram.
        /// </summary>
        internal void MainForm_MdiChildActivate(object sender, EventArgs e) {
            if (activeMdiChild != null) {
                if (lastActivatedForm != activeMdiChild)
                    LastActivatedForm = activeMdiChild;
                (activeMdiChild as MainFormChild)?.NotifyWindowSwitch();
            }
            else {
                lastActivatedForm = null;
                applicationProcessor?.EnterContextEditor(null);
            }

            EditDocumentationOfActiveDiagram(false);
            UpdateWindowsTabSwitch();
        }

        /// <summary>
        /// The documentation sidebar edits the selection of the active diagram; anew, it reads the elements'
        /// text again (a step of the project undone or redone changed it under the same selection).
        /// </summary>
        private void EditDocumentationOfActiveDiagram(bool anew) {
            if (anew)
                documentationSidebar.ClearDocumentation();
            EditDocumentationOf((activeMdiChild as IDiagramControlForm)?.DiagramControl?.Selection.CurrentSelection.Elements.ToList() ?? new List<IConcreteDiagramElement>());
        }

        /// <summary>
        /// One tab for each window, in the order of Children, the active one selected.
        /// </summary>
        public void UpdateWindowsTabSwitch() {
            if (windowsTabSwitch == null)
                return;

            windowsTabSwitch.Tabs.Clear();
            foreach (var child in children) {
                var tab = new ElleRen.Controls.TabSwitch.TabButton(child.Text, child);
                windowsTabSwitch.Tabs.Add(tab);
            }

            windowsTabSwitch.ActiveTabIndex = activeMdiChild == null ? -1 : children.IndexOf(activeMdiChild);
            windowsTabSwitch.Invalidate();
        }

        /// <summary>
        /// The placeholder's tab now stands for the real window, in the same place.
        /// </summary>
        public void ReplaceWindowTab(IMainFormChild oldChild, IMainFormChild newChild) {
            if (windowsTabSwitch != null) {
                foreach (var tab in windowsTabSwitch.Tabs) {
                    if (tab.Tag == oldChild) {
                        tab.Tag = newChild;
                        tab.Text = newChild.Text;
                    }
                }
            }

            if (activeMdiChild == oldChild)
                activeMdiChild = newChild;
        }

        private void WindowsTabSwitch_TabButtonClick(object sender, ElleRen.Controls.TabSwitch.TabButtonEventArgs e) {
            if (e.Button?.Tag is IMainFormChild child)
                ActivateMdiChildWithoutBlink(child);
        }

        private void WindowsTabSwitch_TabClosing(object sender, ElleRen.Controls.TabSwitch.TabButtonEventArgs e) {
            if (e.Button?.Tag is IMainFormChild child)
                child.Close();
        }

        /// <summary>
        /// The windows that are open, in tab order.
        /// </summary>
        public List<IMainFormChild> GetOpenWindows() => new List<IMainFormChild>(children);

        public void CloseAllTabs() {
            foreach (var child in GetMdiChildren())
                child.Close();
        }


        /// <summary>
        /// The part of the diagram that the active diagram window shows, in diagram coordinates;
        /// empty when no diagram window is active.
        /// </summary>
        public Rectangle CurrentDisplayedDiagramArea => GetActiveDiagramControl()?.ZoomedDrawArea ?? Rectangle.Empty;

        /// <summary>
        /// Ends the highlighting of found items in every diagram window.
        /// </summary>
        public void CancelHighlighting() {
            foreach (var child in GetMdiChildren())
                (child as IDiagramControlForm)?.DiagramControl?.CancelHighlighting();
        }

        // A deleted diagram, folder, document or use case takes its windows with it.

        private void CloseWindowWithDiagram(Diagram diagram) {
            foreach (var child in GetMdiChildren()) {
                if ((child as EditorForm)?.Diagram == diagram || (child as DiagramMainFormChildPlaceholder)?.Diagram == diagram)
                    child.Close();
            }
        }

        internal void CloseWindowWithFolder(Folder folder) {
            foreach (var child in GetMdiChildren()) {
                if ((child as FolderOverviewForm)?.Folder == folder)
                    child.Close();
            }
        }

        private void CloseWindowWithDocument(SimDocument document) {
            foreach (var child in GetMdiChildren()) {
                if ((child as ElleRen.Forms.ProjectDocumenting.DocumentForm)?.CurrentDocument == document)
                    child.Close();
            }
        }

        private void CloseWindowWithUseCase(UmlUseCase useCase) {
            foreach (var child in GetMdiChildren()) {
                if ((child as UseCaseEditorForm)?.UseCase == useCase)
                    child.Close();
            }
        }

        /// <summary>
        /// The selected element of the active diagram changed: the ribbon and sidebars that follow
        /// the selection are told through the processor.
        /// </summary>
        public void OnActiveDiagramItemChanged(IConcreteDiagramElement element) {
            applicationProcessor?.NotifySelectionChange();
        }

        // Closing or replacing many windows at once lays out the tab panel once, at the end.

        private void BeginWindowContentUpdate() {
            tabPanel.SuspendLayout();
        }

        private void EndWindowContentUpdate() {
            tabPanel.ResumeLayout(true);
            UpdateWindowsTabSwitch();
        }

        /// <summary>
        /// A maximized window covers the working area, or the whole screen when it has no border
        /// (full screen).
        /// </summary>
        private void UpdateMaximizedBounds() {
            var screen = Screen.FromControl(this);
            MaximizedBounds = FormBorderStyle == FormBorderStyle.None ? screen.Bounds : screen.WorkingArea;
        }

        /// <summary>
        /// A window shown in a floating container activates that container; a tabbed one is shown
        /// in its tab.
        /// </summary>
        private void ActivateFormOrMdiChild(MainFormChild child) {
            if (child == null)
                return;

            var container = Application.OpenForms.OfType<MainFormChildContainer>().FirstOrDefault(x => x.Content == child);
            if (container != null)
                container.Activate();
            else
                ActivateMdiChildWithoutBlink(child);
        }

        /// <summary>
        /// The licence information, as the Help tab shows it.
        /// </summary>
        private void ShowLicenseInfo() {
            applicationProcessor?.Execute(ElleRen.Actions.DialogCommandCatalog.LicenseInfo);
        }

        /// <summary>
        /// Opens the diagram's window, or a new one beside those it has.
        /// </summary>
        public MainFormChild OpenNewWindowForDiagram(Diagram diagram) {
            // An FMEA diagram is a table of failure modes: it opens in its own editor.
            MainFormChild form = diagram is ElleRen.Core.Diagrams.Other.FmeaDiagram fmeaDiagram ? new FmeaEditorForm(this, fmeaDiagram) : new EditorForm(this, diagram);
            form.MdiParent = this;
            form.Show();
            return form;
        }

        private MainFormChild OpenFolderOverviewForm(Folder folder) {
            var form = new FolderOverviewForm(this, folder);
            form.MdiParent = this;
            return form;
        }

        /// <summary>
        /// Shows the window of the diagram or folder with the given id: the one that is open, or a
        /// new one. With setFocusOnlyIfNotActive, a window that is already active is left as it is.
        /// Null when the project holds no such diagram or folder.
        /// </summary>
        public MainFormChild NavigateToFolderOrDiagram(string uid, bool setFocusOnlyIfNotActive = false) {
            var diagram = Project?.GetDiagramById(uid);
            if (diagram != null) {
                foreach (var child in GetMdiChildren()) {
                    if ((child as EditorForm)?.Diagram == diagram || (child as FmeaEditorForm)?.Diagram == diagram || (child as DiagramMainFormChildPlaceholder)?.Diagram == diagram) {
                        var window = child.GetOrCreateForm();
                        if (!setFocusOnlyIfNotActive || activeMdiChild != window)
                            ActivateMdiChildWithoutBlink(window);
                        return window as MainFormChild;
                    }
                }
                return OpenNewWindowForDiagram(diagram);
            }

            var folder = Project?.GetFolderById(uid);
            if (folder != null) {
                foreach (var child in GetMdiChildren()) {
                    if (child is FolderOverviewForm folderForm && folderForm.Folder == folder) {
                        if (!setFocusOnlyIfNotActive || activeMdiChild != folderForm)
                            ActivateMdiChildWithoutBlink(folderForm);
                        return folderForm;
                    }
                }
                var form = OpenFolderOverviewForm(folder);
                form.Show();
                return form;
            }

            return null;
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm() {
            // The form starts with no project; SetProject or CreateNewProject gives it one.
            InitializeClient(null);
            InitializeDefaultApplicationProcessor(null, null);
            this.ApplicationProcessor = this.defaultApplicationProcessor;

            AppCore.RegisterMainForm(this);

            Initialize();

            // Drag-and-drop is attached after the form is built.
            MainDragAndDrop.ApplyMainDrop(this);

            // Only copies that are neither activated nor on a trial licence start the timer that
            // closes the application.
            if (!ApplicationInfo.IsActivated && !ApplicationInfo.HasTrialLicense) {
                this.demoTimer.Start();
            }
        }

        private Dictionary<IStateChangingEvent, List<GarreTix.Controls.BetterToolbars.Model.Item>> activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent, List<GarreTix.Controls.BetterToolbars.Model.Item>>();

        private Dictionary<string, ToolStripDropDown> dropDownMenus = new Dictionary<string, ToolStripDropDown>();

        private string defaultNamesText = "Default Names";

        private ElementSearcher searcher = new ElementSearcher(new List<IConcreteDiagramElement>());
        private AllStyles stylesManager = new AllStyles();

        private Dictionary<string, Component> menuItems = new Dictionary<string, Component>();
        private Dictionary<string, Component> diagramMenuItems = new Dictionary<string, Component>();
        private LengthUnit infoInUnits = LengthUnit.Pixel;

        private DiagramPrintRenderer printRenderer = new DiagramPrintRenderer();

        private Dictionary<Keys, ToolStripMenuItem> menuItemsWithShortcutKeys = new Dictionary<Keys, ToolStripMenuItem>();

        private string applicationNameTitle = ApplicationInfo.AppMainWindowTitle;


        /// <summary>
        /// With no project only the application name is shown. Otherwise the form is "Name *
        /// (file.ext)  - App", with " * " only while unsaved; read-only projects add the localized
        /// marker in brackets before the dash.
        /// </summary>
        private void UpdateTitleBar() {
            if (null == Project) {
                Text = applicationNameTitle;
            }
            else if (Project.IsReadOnly) {
                // The path's Name drops the folder, so "C:\Work\Shop.alm" shows as "(Shop.alm)".
                Text = Project.Name + (Project.IsChanged ? " * " : "") + " (" + Project.Filename?.Name + ") [" + Localizer.Instance.GetLocalized("Global", "Strings", "ReadOnly") + "] - " + applicationNameTitle;
            }
            else {
                Text = Project.Name + (Project.IsChanged ? " * " : "") + " (" + Project.Filename?.Name + ")  - " + applicationNameTitle;
            }
        }

        #endregion
        #region Initialization

        /// <summary>
        /// InitializeComponent must run first; settings handlers and the environment below use the
        /// controls it creates.
        /// </summary>
        private void Initialize() {
            InitializeComponent();
            Properties.Settings.Default.SettingsSaving += Default_SettingsSaving;
            Properties.Settings.Default.PropertyChanged += Default_PropertyChanged;
            InitializeEnvironment();
            StartAutoUpdate();
        }

        /// <summary>
        /// The order matters: the GUI style is read before anything is built, sidebars exist before
        /// ribbon and menus, and layout is suspended only around the ribbon, menu and toolbar
        /// builds so they lay out once when ResumeLayout runs.
        /// </summary>
        private void InitializeEnvironment() {
            SetGuiStyle();
            InitializeCustomComponents();
            UpdateRegisteredStatus();
            InitializeSideBars();
            SuspendLayout();
            InitializeRibbon();
            InitializeClassicMenu();
            InitializeToolstrips();
            // The sidebars get their window once its menus exist (the project tree copies the new-diagram items).
            foreach (var panel in manager.RegisteredPanels) ((ElleRen.Sidebars.Base.BaseSidebar)panel.FullPanel).MainForm = this;
            ApplyGuiStyle();
            ResumeLayout(false);
            RefreshProjectTree();
            MdiFormUtils.RemoveMdiBorders(this);
            UpdateLayoutByProject();
            SetRenderers();
            ApplyEditionDifferences();
        }

        private void SetGuiStyle() {
            // The viewer edition is always forced to the ribbon and loses its style-switch menu,
            // ignoring the saved setting.
            if (ApplicationInfo.Edition == ApplicationEdition.Viewer) {
                guiStyle = GuiStyle.Ribbon;
                guiStyleContextMenuStrip.Items.Clear();
                return;
            }
            guiStyle = Properties.Settings.Default.GuiStyle;
        }

        /// <summary>
        /// Colours are recomputed on every title bar colour change so renderers and the toolbox
        /// follow it.
        /// </summary>
        protected override void OnTitleBarColorChanged(EventArgs empty) {
            base.OnTitleBarColorChanged(empty);
            SetColors();
        }

        private void SetColors() {
            // One title bar colour drives all highlight backgrounds; the text colour below is
            // chosen to contrast with it.
            Color titleBarColor = base.RibbonTitle.TitleBarColor;
            ApplicationRenderer.SectionHighlightColor = titleBarColor;
            ApplicationRenderer.NavigationBarBackgroundColor = titleBarColor;
            ApplicationRenderer.FilterBarBackgroundColor = titleBarColor;
            ApplicationRenderer.HighlightTabBorderColor = titleBarColor;
            ApplicationRenderer.HighlightTabColor1 = titleBarColor;
            ApplicationRenderer.HighlightTabColor2 = titleBarColor;
            ApplicationRenderer.ActivePanelTitleColor1 = titleBarColor;
            ApplicationRenderer.ActivePanelTitleColor2 = titleBarColor;
            mainToolbox.HoverTitleBarBorderColor = titleBarColor;
            mainToolbox.HoverTitleBarColor1 = titleBarColor;
            mainToolbox.HoverTitleBarColor2 = titleBarColor;

            Color foreColor = DrawingUtils.GetContrastTextColor(titleBarColor);
            ApplicationRenderer.SectionHighlightForeColor = foreColor;
            ApplicationRenderer.NavigationBarForeColor = foreColor;
            ApplicationRenderer.FilterBarForeColor = foreColor;
            ApplicationRenderer.HighlightTabForeColor = foreColor;
            ApplicationRenderer.ActivePanelTitleForeColor = foreColor;
            // A new brush is created on each colour change.
            mainToolbox.HoverTitleBrush = new SolidBrush(foreColor);
        }

        #endregion
        #region Toolstrips and Classic Menu

        private void InitializeToolstrips() {
            using (IOUtils.GetStringStream(Properties.Resources.Toolbars)) {
                // The state updatables are cleared before rebuilding so items from a previous
                // build are no longer updated.
                ClearActiveToolStripStateUpdatables();
                ToolStripBuilder builder = new ToolStripBuilder(ApplicationToolbars.Load(this));

                standardToolStrip.ToolbarDefinition.ClearItems();
                builder.BuildTo(this, standardToolStrip, "Standard");
                // The builder's updatables are read after each BuildTo and merged, so both the
                // Standard and Layout results are collected.
                AddActiveToolStripStateUpdatables(builder.ActiveToolStripStateUpdatables);

                layoutToolStrip.ToolbarDefinition.ClearItems();
                builder.BuildTo(this, layoutToolStrip, "Layout");
                AddActiveToolStripStateUpdatables(builder.ActiveToolStripStateUpdatables);
            }
        }

        /// <summary>
        /// Items are merged per event: an event already present gets the new items appended rather
        /// than replaced.
        /// </summary>
        private void AddActiveToolStripStateUpdatables(Dictionary<IStateChangingEvent, List<GarreTix.Controls.BetterToolbars.Model.Item>> updatables) {
            foreach (KeyValuePair<IStateChangingEvent, List<GarreTix.Controls.BetterToolbars.Model.Item>> pair in updatables) {
                if (!activeToolStripStateUpdatables.ContainsKey(pair.Key)) {
                    activeToolStripStateUpdatables.Add(pair.Key, new List<GarreTix.Controls.BetterToolbars.Model.Item>());
                }
                activeToolStripStateUpdatables[pair.Key].AddRange(pair.Value);
            }
        }

        private void ClearActiveToolStripStateUpdatables() {
            activeToolStripStateUpdatables.Clear();
        }

        private void InitializeClassicMenu() {
            classicMenuStrip.Menu.ClearItems();
            // The menu strip is re-parented only when needed, so rebuilding the classic menu keeps
            // it on this form.
            if (classicMenuStrip.Parent != this) {
                classicMenuStrip.Parent = this;
            }

            ClassicMenuBuilder builder = new ClassicMenuBuilder(ApplicationClassicMenu.Load(this));
            // Shortcut keys of the built menu are managed through the shared default manager.
            builder.ShortcutKeysManager = ShortcutKeysManager.Default;
            builder.BuildTo(this, classicMenuStrip);

            classicMenuStrip.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
        }

        /// <summary>
        /// Only top-level menu items that have a drop-down are walked; nested ones are reached by
        /// recursion.
        /// </summary>
        private void SetDropDownMenus(Dictionary<string, ToolStripDropDown> dropDownMenus, MenuStrip menuStrip) {
            foreach (ToolStripItem item in menuStrip.Items) {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (null != menuItem && null != menuItem.DropDown) {
                    RegisterDropDownMenu(dropDownMenus, menuItem);
                }
            }
        }

        /// <summary>
        /// Only items tagged with a StaticItem are registered, keyed by that item's name. When a
        /// name repeats, the first drop-down found is kept.
        /// </summary>
        private void RegisterDropDownMenu(Dictionary<string, ToolStripDropDown> dropDownMenus, ToolStripMenuItem dropDownMenuItem) {
            if (dropDownMenuItem.Tag is StaticItem) {
                ToolStripDropDown dropDown = dropDownMenuItem.DropDown;
                string name = ((StaticItem) dropDownMenuItem.Tag).Name;
                if (!dropDownMenus.ContainsKey(name)) {
                    dropDownMenus.Add(name, dropDown);
                }
            }

            foreach (ToolStripItem item in dropDownMenuItem.DropDownItems) {
                ToolStripMenuItem subMenuItem = item as ToolStripMenuItem;
                // Recursion goes only into tagged submenus that actually have items, so empty
                // drop-downs are never registered.
                if (null != subMenuItem && subMenuItem.Tag is StaticItem && null != subMenuItem.DropDown && subMenuItem.HasDropDownItems) {
                    RegisterDropDownMenu(dropDownMenus, subMenuItem);
                }
            }
        }

        #endregion
    }
}
