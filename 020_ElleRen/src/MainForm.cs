using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Searching;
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
using ElleRen.Sidebars.Generation;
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
                    applicationProcessor.ContextChanged -= applicationProcessor_ContextChanged;
                    applicationProcessor.StartMacroRecording -= applicationProcessor_StartMacroRecording;
                    applicationProcessor.StopMacroRecording -= applicationProcessor_StopMacroRecording;
                    applicationProcessor.NotSupportedFeatureRejected -= applicationProcessor_NotSupportedFeatureRejected;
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
                    applicationProcessor.ContextChanged += applicationProcessor_ContextChanged;
                    applicationProcessor.StartMacroRecording += applicationProcessor_StartMacroRecording;
                    applicationProcessor.StopMacroRecording += applicationProcessor_StopMacroRecording;
                    applicationProcessor.NotSupportedFeatureRejected += applicationProcessor_NotSupportedFeatureRejected;
                }
            }
        }

        #endregion
        /// <summary>
        /// Gets or sets the current project.
        /// </summary>
        /// <value>The current project.</value>
        public Project Project {
            get { return applicationProcessor.ContextProject; }
            private set {
                DetachProjectEvents();
                // Building a new processor on every project change makes the old one unreachable
                // from here; the setter on ApplicationProcessor unhooks its events, so handlers
                // never fire for a project that is no longer current.
                ApplicationProcessor = new ApplicationCommandProcessor(this, value);
                //update auto complete talbles
                UpdateAutoCompleteSources();
            }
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


        #region public Form LastActivatedForm
        private Form lastActivatedForm;
        /// <summary>
        /// Gets the last activated form.
        /// </summary>
        public Form LastActivatedForm {
            get {
                return this.lastActivatedForm;
            }
            private set {
                this.lastActivatedForm = value;
                // A form may match none of the three types below; then the processor's context
                // editor is left as it was.
                IDiagramForm diagramForm = this.lastActivatedForm as IDiagramForm;
                if (null != diagramForm) {
                    this.applicationProcessor.EnterContextEditor(diagramForm.DiagramControl);
                }

                UseCaseEditorForm editor = this.lastActivatedForm as UseCaseEditorForm;
                if (null != editor) {
                    // Activate returns the editor that becomes the processor's context.
                    IContextEditor tmp = editor.Editor.Activate();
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


        #region public FindForm FindForm
        private FindForm findForm;
        /// <summary>
        /// Gets or sets Find form.
        /// </summary>
        public FindForm FindForm {
            get {
                return findForm;
            }
            set {
                findForm = value;
            }
        }
        #endregion


        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
            : this(null) {
            // Drag-and-drop is attached only by the parameterless constructor, after the full
            // chain has built the form.
            MainDragAndDrop.ApplyMainDrop(this);
        }

        private Dictionary<IStateChangingEvent, List<ToolStripItem>> activeToolStripStateUpdatables = new Dictionary<IStateChangingEvent, List<ToolStripItem>>();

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
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm(Project Project) {
            // A processor with no project exists before the Project setter runs, so the setter and
            // any getter of Project never meet a null applicationProcessor.
            this.applicationProcessor = new ApplicationCommandProcessor(this, null);

            Program.RegisterMainForm(this);

            //set current context project
            this.Project = Project;
            if (null != Project) {
                this.Project.SetCurrentPerson(
                    Properties.Settings.Default.UserFirstName,
                    Properties.Settings.Default.UserLastName,
                    Properties.Settings.Default.UserEmail);
            }

            // The window, menus and sidebars are built only after the project is in place, so they
            // read the current project while initializing.
            Initialize();

            // Must follow Initialize so the title reflects the project set above rather than the
            // designer default.
            UpdateTitleBar();

            if (null != Project) {

                // The overview is maximized only when one is returned; a null form is skipped.
                Form form = ShowProjectOverview();
                if (null != form) {
                    form.WindowState = FormWindowState.Maximized;
                }

                UpdateStylePanel();

                // Backups run only for a real project; with no project Backuper stays null.
                this.Backuper = new AutoBackuper(Project);
            }

            // Only copies that are neither activated nor on a trial licence start the timer that
            // closes the application.
            if (!ApplicationInfo.IsActivated && !ApplicationInfo.HasTrialLicense) {
                this.demoTimer.Start();
            }
        }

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
                // GetFileName drops the folder, so "C:\Work\Shop.alm" shows as "(Shop.alm)".
                Text = Project.Name + (Project.IsChanged ? " * " : "") + " (" + IOPath.GetFileName(Project.Filename) + ") [" + Localizer.Instance.GetLocalized("Global", "Strings", "ReadOnly") + "] - " + applicationNameTitle;
            }
            else {
                Text = Project.Name + (Project.IsChanged ? " * " : "") + " (" + IOPath.GetFileName(Project.Filename) + ")  - " + applicationNameTitle;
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

                standardToolStrip.Items.Clear();
                builder.BuildTo(this, standardToolStrip, "Standard");
                // The builder's updatables are read after each BuildTo and merged, so both the
                // Standard and Layout results are collected.
                AddActiveToolStripStateUpdatables(builder.ActiveToolStripStateUpdatables);

                layoutToolStrip.Items.Clear();
                builder.BuildTo(this, layoutToolStrip, "Layout");
                AddActiveToolStripStateUpdatables(builder.ActiveToolStripStateUpdatables);
            }
        }

        /// <summary>
        /// Items are merged per event: an event already present gets the new items appended rather
        /// than replaced.
        /// </summary>
        private void AddActiveToolStripStateUpdatables(Dictionary<IStateChangingEvent, List<ToolStripItem>> updatables) {
            foreach (KeyValuePair<IStateChangingEvent, List<ToolStripItem>> pair in updatables) {
                if (!activeToolStripStateUpdatables.ContainsKey(pair.Key)) {
                    activeToolStripStateUpdatables.Add(pair.Key, new List<ToolStripItem>());
                }
                activeToolStripStateUpdatables[pair.Key].AddRange(pair.Value);
            }
        }

        private void ClearActiveToolStripStateUpdatables() {
            activeToolStripStateUpdatables.Clear();
        }

        private void InitializeClassicMenu() {
            classicMenuStrip.Items.Clear();
            // The menu strip is re-parented only when needed, so rebuilding the classic menu keeps
            // it on this form.
            if (classicMenuStrip.Parent != this) {
                classicMenuStrip.Parent = this;
            }

            ClassicMenuBuilder builder = new ClassicMenuBuilder(ApplicationClassicMenu.Load(this));
            // Shortcut keys of the built menu are managed through the shared default manager.
            builder.ShortcutKeysManager = ShortcutKeysManager.Default;
            builder.BuildTo(this, classicMenuStrip);

            classicMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            // The name map is cleared before rebuilding so it only holds drop-downs of the current
            // menu.
            dropDownMenus.Clear();
            SetDropDownMenus(dropDownMenus, classicMenuStrip);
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
