/*
 * Holds the diagram view control's state, settings, public events and startup: display flags and
 * mouse wheel modes, zoom, the overview tile cache, and the events that other code subscribes to.
 * The constructor builds the canvas processor that carries editing state and wires its events to
 * handlers here. It also creates the interactive rendering timers and reads the saved settings.
 * OnLoad then fixes the DPI scale and sets isLoaded, which the Zoom setter needs before it
 * computes the effective scale. Canvas events mostly end in a repaint or a forwarded public event,
 * while item, zoom and settings changes drop overview tiles, either per element or all at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

using GarreTix.Common.Collections;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Localization;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Dialogs.Settings;
using ElleRen.DiagramControl.ContextToolbar;
using ElleRen.Core.Layouts;
using ElleRen.Core.Layouts.Sizing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Settings;
using ElleRen.Properties;
using ElleRen.Synchro;

using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl.ContextToolbar;
using GarreTix.Controls.ExpanderToolbar;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using DiagramEventArgs = ElleRen.Core.Projecting.DiagramEventArgs;
using CustomPaintEventArgs = ElleRen.DiagramControl.ContextToolbar.CustomPaintEventArgs;
using CustomPaintEventHandler = ElleRen.DiagramControl.ContextToolbar.CustomPaintEventHandler;

namespace ElleRen
{
    /// <summary>
    /// Control used for display of diagrams.
    /// </summary>
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
    {
        /// <summary>
        /// Set only at the very end of OnLoad. Until then the Zoom setter stores the new zoom but
        /// leaves scaleZoom and zoomInitialized untouched.
        /// </summary>
        private bool isLoaded = false;
        private bool suppressContextMenu = false;
        private float fontScale = 1;
        private SpecializedLocalizer menuLocalizer = null;

        #region Overview Tile Cache
        /// <summary>
        /// Caches rendered tiles of the diagram overview bitmap.
        /// Invalidated surgically when elements are changed.
        /// </summary>
        private readonly DiagramOverviewTileCache overviewTileCache = new DiagramOverviewTileCache();

        /// <summary>
        /// Tracks which elements are currently in the dynamic overview layer.
        /// </summary>
        private HashSet<IConcreteDiagramElement> overviewCachedDynamicElements = new HashSet<IConcreteDiagramElement>();

        /// <summary>
        /// Cache of HasAllowedTransitions results.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, bool> hasAllowedTransitionsCache = new Dictionary<IConcreteDiagramElement, bool>();
        #endregion

        private DiagramNavigableField editedField = null;
        private DiagramNavigableField lastEditedField = null;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless a
        /// SynchronizingObject is set, so its handler is not on the UI thread. The interval is 200
        /// milliseconds.
        /// </summary>
        private System.Timers.Timer strokeFadingAnimationTimer = new System.Timers.Timer(200);

        #region Variable Settings

        /// <summary>
        /// All five of these defaults hold only until ApplySettings, which the constructor calls,
        /// replaces them with the saved settings.
        /// </summary>
        private RelationshipRenderingOrder relationsAlwaysOnTop = RelationshipRenderingOrder.ByModelElement;
        private bool allowOverviewZoom = true;
        private bool drawHopOnRelationshipIntersection = true;
        private ElleRen.Dialogs.Settings.FieldEditingEnterAction fieldEditingEnterAction = ElleRen.Dialogs.Settings.FieldEditingEnterAction.Default;
        private bool highlightTrackedChanges = true;
        #endregion

        #region Stationary variables
        float autoScrollSpeed = 0f;
        /// <summary>
        /// Starts at -1, below any valid index.
        /// </summary>
        int currentActiveFieldIndex = -1;

        int autoScrollMargin = 20;

        #endregion

        #region Opera variables
        private Font dragFont = new Font(ApplicationRenderer.BasicStyle.DefaultUIFontName, 16);

        private string independentCopyText = "Indepedent Copy";
        private string sharedModelCopyText = "Shared Model Copy";
        #endregion

        #region Operational variables
        /// <summary>
        /// Indicates that the highlighting has been enabled.
        /// </summary>
        private bool highlightEnabled = false;
        #endregion

        #region Lists

        /// <summary>
        /// List of diagram info icons.
        /// </summary>
        List<DiagramInfoIcon> icons = new List<DiagramInfoIcon>();

        /// <summary>
        /// Mouse buttons that are pressed.
        /// </summary>
        MouseButtons pressedMouseButtons = MouseButtons.None;

        /// <summary>
        /// Element, that is supposed to be modified during rendering.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, DrawingModification> drawingModifications = new Dictionary<IConcreteDiagramElement, DrawingModification>();
        #endregion

        #region Coordinates

        /// <summary>
        /// Space of 100 on every side of the diagram.
        /// </summary>
        Padding diagramPadding = new Padding(100, 100, 100, 100);

        #endregion
        #region Flags

        private bool centerDiagram = false;

        private bool autoFitToWidth = false;
        private bool autoFitToHeight = false;

        private bool allowedFieldEditing = true;
        private bool allowedDragAndDrop = true;
        private bool allowedContextMenu = true;

        private bool contextBarVisible = true;
        Padding contextBarPadding = new Padding(6);
        Padding contextBarButtonPadding = new Padding(5);

        private bool scrollbarsVisible = true;
        private bool allowPropertiesDialog = true;
        private bool allowDelete = true;
        
        /// <summary>
        /// By default Ctrl plus the wheel zooms, the plain wheel scrolls vertically and Shift plus
        /// the wheel scrolls horizontally. ApplySettings replaces all three through the matching
        /// properties.
        /// </summary>
        private MouseWheelMode zoomWheelMode = MouseWheelMode.Control;
        private MouseWheelMode verticalScrollWheelMode = MouseWheelMode.Default;
        private MouseWheelMode horizontalScrollWheelMode = MouseWheelMode.Shift;
        
        private bool allowedResizing = true;
        
        private bool allowedMouseWheelActions = true;

        /// <summary>
        /// With the default Gradient background, the two colours run from white to an orange tint.
        /// </summary>
        private Color backgroundColor1 = Color.White;
        private Color backgroundColor2 = Color.FromArgb(255, 195, 127);
        private BackgroundType backgroundType = BackgroundType.Gradient;
        private bool showHorizontalSplitter = true;
        private bool showAnimationOrderIndicator = true;
        private bool showActiveFieldIndicator = true;
        private bool showExternalElementIndicator = true;
        private bool showHyperlinks = true;
        private bool showElementComments = true;
        private bool showLocks = true;
        private bool highlightInputsOutputs = true;
        private bool highlightReferences = true;

        private bool preferModelElement = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool FormatVirtualAsItalic { get; set; } = false;

        /// <summary>
        /// Specifies whether invisible objects should be also shown.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowObjectMarqueeForInvisibleObjects { get; set; } = true;

        #endregion

        private RenderingQuality renderingQuality = RenderingQuality.MaximumQuality;
        private bool zoomInitialized = false;
        /// <summary>
        /// scaleFactor multiplies the user's zoom to give scaleZoom, the scale actually applied.
        /// For example, zoom 1.5 with scaleFactor 1.25 gives scaleZoom 1.875.
        /// </summary>
        private float scaleFactor = 1f;
        private float scaleZoom = 1f;
        private float zoom = 1f;
        private bool allowAddNewElements = true;
        private bool showRulers = true;

        /// <summary>
        /// Both dictionaries are keyed by diagram: one holds a timestamp and the other a bitmap for
        /// each diagram.
        /// </summary>
        private Dictionary<Diagram, DateTime> diagramCachedVersion = new Dictionary<Diagram, DateTime>();
        private Dictionary<Diagram, Bitmap> diagramThumbnailCache = new Dictionary<Diagram, Bitmap>();

        private IContainer components = null;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle ZoomedDrawArea
        {
            // Divides the draw area by scaleZoom and truncates each part to an int. For example,
            // with X 300 and Width 1001 at scaleZoom 2, X becomes 150 and Width becomes 500.
            get { return new Rectangle(
                (int) (drawArea.X / scaleZoom),
                (int) (drawArea.Y / scaleZoom),
                (int) (drawArea.Width / scaleZoom),
                (int) (drawArea.Height / scaleZoom)); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float Zoom
        {
            get { return zoom; }
            set
            {
                // A disposed control ignores the new zoom entirely, and raises no event and no
                // scrollbar update.
                if (IsDisposed)
                    return;

                // The !zoomInitialized test lets the same value through again until a set after
                // load has computed scaleZoom. A zoom assigned before OnLoad is therefore still
                // applied when it is assigned again once the control is loaded.
                if (zoom != value || !zoomInitialized)
                {
                    // Interactive rendering is started before the value changes, so the repaint
                    // that follows the zoom uses it.
                    BeginInteractiveRendering();
                    // Zoom changes the rasterized overview — discard cached tiles.
                    overviewTileCache.Clear();

                    zoom = value;

                    // Before load, zoomInitialized stays false and scaleZoom keeps its previous
                    // value.
                    if (isLoaded)
                    {
                        scaleZoom = zoom * scaleFactor;
                        zoomInitialized = true;
                    }

                    // The scrollbars are recalculated for the new zoom before subscribers are told
                    // through OnZoomChanged.
                    this.SetScrollbars();
                    OnZoomChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Tool ActiveTool
        {
            get
            {
                // Returns null whenever adding is not allowed, which includes a locked diagram, so
                // callers see no tool in those cases.
                if (AllowAddNewElements)
                    return canvasProcessor.ActiveTool;
                else
                    return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowAddNewElements
        {
            // The diagram's lock overrides the stored flag; the stored value comes back into
            // effect once the diagram is unlocked.
            get { return allowAddNewElements && !Diagram.Locked; }
            set
            {
                allowAddNewElements = value;
                // The raw value is copied to the canvas processor, which does not see the
                // Diagram.Locked part of the getter.
                if (canvasProcessor != null)
                    canvasProcessor.AllowAddNewElements = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Tool TemporaryTool
        {
            get { return canvasProcessor.TemporaryTool; }
            set { canvasProcessor.TemporaryTool = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridSettings GridSettings
        {
            get
            {
                if (canvasProcessor == null)
                    return null;

                return canvasProcessor.GridSettings;
            }
            set
            {
                // The control's current DPI is stamped onto the incoming settings before the
                // canvas processor receives them.
                if (value != null)
                    value.Dpi = this.DeviceDpi;

                // The constructor creates canvasProcessor, so it is in place for this setter.
                canvasProcessor.GridSettings = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowRulers
        {
            get { return showRulers; }
            set
            {
                showRulers = value;
                // The top ruler panel and the vertical ruler control are shown and hidden
                // together.
                topRulerPanel.Visible = showRulers;
                verticalRulerControl.Visible = showRulers;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public RenderingQuality RenderingQuality
        {
            get { return renderingQuality; }
            set { renderingQuality = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool? AntiAliasing
        {
            get { return antiAliasing; }
            set { antiAliasing = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextContrast
        {
            get { return textContrast; }
            set { textContrast = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TextRenderingHint TextRenderingHint
        {
            get { return textRenderingHint; }
            set { textRenderingHint = value; }
        }

        #region Smart Location

        /// <summary>
        /// Collection of smart locations to use for automatically aligning objects.
        /// </summary>
        List<SmartLocation> smartLocations = new List<SmartLocation>();

        #endregion

        bool wasContextMouseMove = false;

        Random rnd = new Random();

        #region Events

        public event SelectionChangedEventHandler SelectionChanged;

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            // When the context toolbar is enabled it is shown again for the new selection before
            // SelectionChanged subscribers run.
            if (contextBarVisible)
            {
                ShowContextToolBar();
            }

            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        public event ApplicationProcessorSetEventHandler ApplicationProcessorSet;

        protected virtual void OnApplicationProcessorSet(EventArgs e)
        {
            if (ApplicationProcessorSet != null)
                ApplicationProcessorSet(this, e);
        }

        public event EditedFieldChangedEventHandler EditedFieldChanged;

        private void OnEditedFieldChanged(EventArgs e)
        {
            if (EditedFieldChanged != null)
                EditedFieldChanged(this, e);
        }

        public event ItemChangedEventHandler ItemChanged;

        protected virtual void OnItemChanged(ItemChangeEventArgs e)
        {
            // When specific diagram elements changed, only their overview tiles are invalidated. A
            // change that lists only model elements clears the whole tile cache, since it is not
            // mapped to individual tiles here.
            if (e?.ChangedElements is { Count: > 0 } dirty)
                InvalidateOverviewElements(dirty, false);
            else if (e?.ChangedModelElements?.Count > 0)
                overviewTileCache.Clear();

            if (ItemChanged != null)
                ItemChanged(this, e);

            // Auto-sizing runs only when the global default auto-size type is not None and the
            // event names at least one changed element.
            if (DefaultElementSettings.GlobalDefault.AutoSizeType != AutoSizeType.None)
            {
                if ((e.ChangedElements != null) && (e.ChangedElements.Count > 0))
                {
                    AutoSizeElements(e.ChangedElements);
                }
            }
        }

        public event EventHandler ZoomChanged;

        protected virtual void OnZoomChanged(EventArgs e)
        {
            // Snap points are cleared before ZoomChanged subscribers run.
            ClearSnapPoints();

            if (ZoomChanged != null)
                ZoomChanged(this, e);
        }

        public event DiagramOpeningEventHandler DiagramOpening;

        protected virtual void OnDiagramOpening(DiagramEventArgs e)
        {
            if (DiagramOpening != null)
                DiagramOpening(this, e);
        }

        public event DrawAreaChangedEventHandler DrawAreaChanged;

        protected virtual void OnDrawAreaChanged(EventArgs e)
        {
            if (DrawAreaChanged != null)
                DrawAreaChanged(this, e);
        }

        public event SplitterClickedEventHandler SplitterClicked;

        protected virtual void OnSplitterClicked(EventArgs e)
        {
            if (SplitterClicked != null)
                SplitterClicked(this, e);
        }

        public event SplitterDoubleClickedEventHandler SplitterDoubleClicked;

        protected virtual void OnSplitterDoubleClicked(EventArgs e)
        {
            if (SplitterDoubleClicked != null)
                SplitterDoubleClicked(this, e);
        }

        public event SplitterMovingEventHandler SplitterMoving;

        protected virtual void OnSplitterMoving(SplitterEventArgs e)
        {
            if (SplitterMoving != null)
                SplitterMoving(this, e);
        }

        public event SplitterMovedEventHandler SplitterMoved;

        protected virtual void OnSplitterMoved(SplitterEventArgs e)
        {
            if (SplitterMoved != null)
                SplitterMoved(this, e);
        }

        public event CursorMovedEventHandler CursorMoved;

        protected virtual void OnCursorMoved(MouseEventArgs e)
        {
            if (CursorMoved != null)
                CursorMoved(this, e);
        }

        public event ElementDragHandler ElementDragStarted;
        
        private void OnElementDragStarted(ElementDragEventArgs e)
        {
            if (ElementDragStarted != null)
                ElementDragStarted(this, e);
        }

        public event ElementDragHandler ElementDragged;
        
        private void OnElementDragged(ElementDragEventArgs e)
        {
            if (ElementDragged != null)
                ElementDragged(this, e);
        }

        public event ElementDragHandler ElementDragEnded;
        
        private void OnElementDragEnded(ElementDragEventArgs e)
        {
            if (ElementDragEnded != null)
                ElementDragEnded(this, e);
        }

        public event CustomPaintEventHandler DrawContextToolbarBackground;
        public event CustomPaintEventHandler DrawContextToolbarPanel;
        public event CustomPaintEventHandler DrawContextToolbarDescription;
        public event CustomButtonPaintEventHandler DrawContextToolbarButton;
        public event CustomButtonPaintEventHandler DrawContextToolbarCloseButton;

        protected virtual void OnDrawContextToolbarBackground(CustomPaintEventArgs e)
        {
            if (DrawContextToolbarBackground != null)
                DrawContextToolbarBackground(this, e);
        }

        protected virtual void OnDrawContextToolbarPanel(CustomPaintEventArgs e)
        {
            if (DrawContextToolbarPanel != null)
                DrawContextToolbarPanel(this, e);
        }

        protected virtual void OnDrawContextToolbarDescription(CustomPaintEventArgs e)
        {
            if (DrawContextToolbarDescription != null)
                DrawContextToolbarDescription(this, e);
        }

        protected virtual void OnDrawContextToolbarButton(CustomButtonPaintEventArgs e)
        {
            if (DrawContextToolbarButton != null)
                DrawContextToolbarButton(this, e);
        }

        protected virtual void OnDrawContextToolbarCloseButton(CustomButtonPaintEventArgs e)
        {
            if (DrawContextToolbarCloseButton != null)
                DrawContextToolbarCloseButton(this, e);
        }

        #endregion

        public SimDiagramControl()
        {
            // Runs first, so that components exists before the timers below are created inside it.
            InitializeComponent();

            // The editing state of the view, with its grid and the application's tool settings;
            // the diagram comes later, and the command processor with the main form.
            canvasProcessor = new CanvasProcessor(null, null, new GridSettings(this.DeviceDpi), DiagramControl.ApplicationToolSettings.Default);
            // Called right after the processor is created, because the handlers it attaches read
            // canvasProcessor.
            AttachCanvasEvents();

            // A Timer created with a container adds itself to that container and is disposed with
            // it. The settle timer ticks after 160 milliseconds, and the frame timer every 16
            // milliseconds, about 60 times a second.
            interactiveRenderSettleTimer = new System.Windows.Forms.Timer(components)
            {
                Interval = 160
            };
            interactiveRenderSettleTimer.Tick += InteractiveRenderSettleTimer_Tick;
            interactiveFrameTimer = new System.Windows.Forms.Timer(components)
            {
                Interval = 16
            };
            interactiveFrameTimer.Tick += InteractiveFrameTimer_Tick;

            InitializeIcons();
            AssemblyCopyrightAttribute copyright = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>();

            if (copyright != null)
            {
                controlYear = Parsers.ParseIntInvariant(copyright.Copyright.Substring(copyright.Copyright.Length - 4, 4), 0);
            }

            contextToolbarBuilder = new ContextToolbarBuilder(this);
            
            #region Event Subscribes

            // Settings saving and tool setting changes are subscribed before ApplySettings runs.
            this.strokeFadingAnimationTimer.Elapsed += new ElapsedEventHandler(StrokeFadingAnimationTimer_Elapsed);
            Settings.Default.SettingsSaving += Default_SettingsSaving;
            ToolSettingManager.Default.SettingChanged += ToolSettingManager_SettingChanged;
            #endregion

            // Loads the saved settings into the fields above, then applies the theme colour to the
            // bottom panel.
            ApplySettings();
            ApplyTheme();

            // Create a shared graphics object for text measurement
            measureGraphics = CreateGraphics();
        }

        private void InitializeContextMenus()
        {
            // The menu's items are localized under the "Menu" section of this form's localized
            // name, and each key passed to AddItem is the item's text key.
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Menu");

            diagramContextMenu = new BetterContextMenu();
            diagramContextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            diagramContextMenu.Localizer = localizer;

            diagramContextMenu.AddItem("DiagramProperties", new ItemEventHandler(DiagramPropertiesMenuItem_Click));            
            diagramContextMenu.AddItem(new SeparatorItem());
            diagramContextMenu.AddItem("ExportDiagram", new ItemEventHandler(ExportDiagramMenuItem_Click));
            diagramContextMenu.AddItem(new SeparatorItem());
            diagramContextMenu.AddItem("CopyDiagram", copyIcon, new ItemEventHandler(CopyDiagramMenuItem_Click));
            diagramContextMenu.AddItem("Paste", pasteIcon, new ItemEventHandler(PasteMenuItem_Click));
            diagramContextMenu.AddItem(new SeparatorItem());
            // The grid items are kept in fields so their states can be changed after the menu is
            // built.
            showGridMenuItem = diagramContextMenu.AddItem("ShowGrid", showGridIcon, new ItemEventHandler(ShowGridMenuItem_Click));
            snapToGridMenuItem = diagramContextMenu.AddItem("SnapToGrid", new ItemEventHandler(SnapToGridMenuItem_Click));
        }

        private void DiagramContextMenu_Opening(object sender, EventArgs e)
        {
            if (sender is BetterContextMenu menu)
            {
                // Every item, including nested sub-items, is refreshed against the main form
                // before the menu shows.
                IEnumerable<GarreTix.Controls.BetterToolbars.Model.Item> items = menu.Menu.EnumerateAllSubItems();
                ElleRen.ClassicMenu.ClassicMenuBuilder.UpdateStates(MainForm, items, true);
            }
        }

        #region Settings
        private void ApplyTheme()
        {
            bottomPanel.BackColor = ApplicationRenderer.BasicStyle.ScrollbarBackgroundColor;
        }

        void InitializeIcons()
        {
        }        

        /// <summary>
        /// Applies the values of the settings.
        /// </summary>
        private void ApplySettings()
        {
            // Invalidate overview cache when render settings change
            overviewTileCache.Clear();

            relationsAlwaysOnTop = Settings.Default.RelationshipRenderingOrder;
            drawHopOnRelationshipIntersection = Settings.Default.DrawHopOnRelationshipIntersection;

            highlightTrackedChanges = Settings.Default.HighlightTrackedChanges;
            fieldEditingEnterAction = Settings.Default.FieldEditingEnterAction;

            // Each of the three wheel actions gets the modifier that the saved settings assign to
            // it.
            this.ZoomWheelMode = this.GetWheelModeFor(WheelAction.Zoom);
            this.VerticalScrollWheelMode = this.GetWheelModeFor(WheelAction.VerticalScroll);
            this.HorizontalScrollWheelMode = this.GetWheelModeFor(WheelAction.HorizontalScroll);
            this.allowOverviewZoom = Settings.Default.OverviewZoom;
        }

        private MouseWheelMode GetWheelModeFor(WheelAction action)
        {
            // The checks run in the order plain wheel, Ctrl, Shift, and the first match wins. For
            // example, if both the plain wheel and Shift are set to Zoom, zoom gets Default.
            if (Settings.Default.DefaultMouseWheelAction == action)
                return MouseWheelMode.Default;
            
            if (Settings.Default.MouseWheelWithCtrlAction == action)
                return MouseWheelMode.Control;
            
            if (Settings.Default.MouseWheelWithShiftAction == action)
                return MouseWheelMode.Shift;

            // An action that no wheel setting names gets None.
            return MouseWheelMode.None;
        }

        #endregion

        #region Implemented Events
        void AttachCanvasEvents()
        {
            // Hovering over a grip and selecting one both go to the same handler.
            GripLayer.SelectedGripChanged += new GripLayer.GripChangedEventHandler(GripLayer_SelectedGripChanged);
            GripLayer.HoverGripChanged += new GripLayer.GripChangedEventHandler(GripLayer_SelectedGripChanged);
            CanvasProcessor.ElementCreated += CanvasProcessor_ElementCreated;
            canvasProcessor.SelectionBoundsChanged += canvasProcessor_SelectionBoundsChanged;
            canvasProcessor.CanvasChanged += CanvasProcessor_CanvasChanged;
            canvasProcessor.DragStart += CanvasProcessor_DragStart;
            canvasProcessor.TextInputRequested += CanvasProcessor_TextInputRequested;
            canvasProcessor.ElementEditStarted += CanvasProcessor_ElementEditStarted;
            canvasProcessor.SelectedElementsChanged += CanvasProcessor_SelectedElementsChanged;
            canvasProcessor.ActiveElementChanged += CanvasProcessor_ActiveElementChanged;
            canvasProcessor.UserInputRequested += CanvasProcessor_UserInputRequested;
            canvasProcessor.Navigated += CanvasProcessor_Navigated;
            canvasProcessor.ElementTypeChoiceRequested += CanvasProcessor_ElementTypeChoiceRequested;
            canvasProcessor.ElementDragStarted += this.CanvasProcessor_ElementDragStarted;
            canvasProcessor.ElementDragged += this.CanvasProcessor_ElementDragged;
            canvasProcessor.ElementDragEnded += this.CanvasProcessor_ElementDragEnded;
        }

        private void CanvasProcessor_ElementDragEnded(object sender, ElementDragEventArgs e)
        {
            OnElementDragEnded(e);
        }

        private void CanvasProcessor_ElementDragStarted(object sender, ElementDragEventArgs e)
        {
            OnElementDragStarted(e);
        }

        private void CanvasProcessor_ElementDragged(object sender, ElementDragEventArgs e)
        {
            OnElementDragged(e);
        }

        private void CanvasProcessor_ActiveElementChanged(object sender, EventArgs e)
        {
            // Only the active element's bounds are repainted, not the whole canvas.
            if (canvasProcessor != null && canvasProcessor.ActiveElement != null)
                InvalidateRealPos(canvasProcessor.ActiveElement.Bounds);
        }

        private void CanvasProcessor_Navigated(object sender, CanvasNavigationEventArgs e)
        {
            NavigateViewIfNotVisible(e.Bounds);
        }

        private void CanvasProcessor_ElementCreated(object sender, ElementEventArgs e)
        {
            // A new element is selected; when asked, its given field (else its name) is edited at once.
            if (!e.StartEditing)
            {
                // Without editing, the element is only selected and the canvas is repainted.
                Selection.Element = e.Element;
                InvalidateCanvas();
            }
            else if (e.Field is ElleRen.Core.Projecting.Fields.IElementField field)
                SelectAndEdit(e.Element, field);
            else
                SelectAndEdit(e.Element);
        }

        private void canvasProcessor_SelectionBoundsChanged(object sender, EventArgs e)
        {
            InvalidateCanvas();
        }

        private void CanvasProcessor_CanvasChanged(object sender, EventArgs e)
        {
            InvalidateCanvas();
        }

        private void CanvasProcessor_DragStart(object sender, CanvasDragEventArgs e)
        {
            // The drag effects are derived from the processor's drag arguments. DoDragDrop does
            // not return until the drop operation ends.
            DoDragDrop(e.DraggedObject, CanvasDragDropEffectsConverter.GetDragDropEffects(e));
        }

        private void CanvasProcessor_ElementEditStarted(object sender, ElementEventArgs e)
        {
            // The editing itself starts with ElementCreated; the element being edited is scrolled
            // into view.
            if (e.Element != null)
                NavigateViewIfNotVisible(Rectangle.Round(e.Element.Bounds));
        }

        private void CanvasProcessor_TextInputRequested(object sender, TextInputRequestEventArgs e)
        {
            // The tool's text is typed in the value box over the area it names; ConfirmEditing hands
            // the text back to the tool.
            if (EditedField != null)
                ConfirmEditing(false);
            // The tool and its area are stored so that ConfirmEditing can return the text to this
            // tool and UpdateEditBoxPosition can place the box over that area.
            valueEditorTool = e.Tool;
            valueEditorBounds = e.Bounds;
            valueTextBox.Text = string.Empty;
            // A tool's text may hold many lines (the chain tool makes one element of each), as a field's does.
            valueTextBox.Multiline = true;
            // The box is both shown and enabled before it is positioned, and focus goes to the
            // control first and then to the box.
            valueTextBox.Visible = true;
            valueTextBox.Enabled = true;
            UpdateEditBoxPosition();
            Focus();
            valueTextBox.Focus();
        }

        private void CanvasProcessor_SelectedElementsChanged(object sender, EventArgs e)
        {
            InvalidateCanvas();
            OnSelectionChanged(e);
        }

        private void CanvasProcessor_UserInputRequested(object sender, UserInputEventArgs e)
        {
            // A relation placed between two elements is confirmed in a dialog that can change or
            // swap its ends; cancelling answers with nothing, so the tool creates nothing.
            if (e.Name == "RelationInsert" && e.CustomData is ElleRen.Core.SmartHelpers.RelationPlacementResult placement)
            {
                using (var form = new ElleRen.Dialogs.Inserting.RelationInsertForm(Diagram) { FromElement = placement.FromItem, ToElement = placement.ToItem })
                {
                    // Disposing the form happens after its chosen ends are read. A request with
                    // any other name, or with other data, leaves CustomData unchanged.
                    e.CustomData = form.ShowDialog(this) == DialogResult.OK
                        ? new ElleRen.Core.SmartHelpers.RelationPlacementResult(form.FromElement, form.ToElement, true)
                        : null;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The scale is updated for the control's DPI before the diagram bounds are computed
            // from the reserved view.
            UpdateScale(this.DeviceDpi);

            // The null-conditional call skips the bounds update when canvasProcessor is null.
            canvasProcessor?.UpdateDiagramBounds(GetCurrentReservedView());

            FixDpi(valueTextBox);
            FixDpi(valueComboBox);

            // From this point on, the Zoom setter computes scaleZoom.
            isLoaded = true;
        }

        private void FixDpi(Control control)
        {
            // The control is briefly made visible and then given back its original visibility, so
            // its visible state ends where it started.
            bool oldValue = control.Visible;
            control.Visible = true;
            control.Visible = oldValue;
        }
        #endregion

        public Rectangle GetCurrentView()
        {
            // A disposed control returns an empty rectangle instead of creating graphics.
            if (IsDisposed)
                return new Rectangle();

            using (Graphics g = CreateGraphics())
            {
                // A temporary drawer gets the control's quality, anti-aliasing, DPI, text
                // contrast, text hint, draw area and zoom, so that its screen-to-diagram mapping
                // reflects the current view. The corners (0,0) and (ClientSize.Width,
                // ClientSize.Height) are mapped and the result is rounded to whole units.
                using (DiagramDrawer cg = new DiagramDrawer(g, Diagram, true, renderingQuality, this.antiAliasing, this.DeviceDpi))
                {
                    cg.TextContrast = textContrast;
                    cg.TextRenderingHint = textRenderingHint;
                    cg.DrawArea = DrawArea;
                    cg.Zoom = Zoom;

                    // Get point that represents topleft corner
                    PointF p1 = cg.PointFromScreen((PointF)new Point(0, 0));
                    // Get point that represents bottomright corner of the clientsize
                    PointF p2 = cg.PointFromScreen((PointF)new Point(ClientSize.Width, ClientSize.Height));

                    // Return final rectangle
                    return Rectangle.Round(RectangleF.FromLTRB(p1.X, p1.Y, p2.X, p2.Y));
                }
            }
        }
    }
}
