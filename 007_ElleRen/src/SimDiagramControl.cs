/*
 * Holds the state and public surface of a WinForms diagram editor control. Most diagram-facing
 * members forward to a CanvasProcessor: the Diagram, Selection, hover and active elements,
 * selection bounds, and several permission flags. Many Allowed... flags report false while the
 * diagram is Locked, whatever their stored value. Setting MainForm ties the control to that form's
 * context menus and command processor, and can only be done once. Setting Diagram rebuilds
 * scrollbars and rulers, resets editing, snap and grip state, and repaints. Members that use
 * canvasProcessor without a null check require the processor to exist before they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.Ruler;
using GarreTix.Controls.StyledPanel;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Guides;
using DistanceInfo = ElleRen.Core.Diagramming.Guides.DistanceInfo;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Searching;
using ElleRen.DiagramControl;
using ElleRen.DiagramControl.ContextToolbar;
using ElleRen.Dialogs.Settings;

namespace ElleRen
{
	public partial class SimDiagramControl : UserControl, ILocalizable, GarreTix.Common.Gui.Scrollable.IGlobalScrollable, GarreTix.Common.Gui.Resizing.IZoomable, GarreTix.Common.Commands.IClipboardEditor, Core.CommandProcessing.IClipboardEditor, GarreTix.Common.Commands.IContextEditor, IDiagramEditor
	{
		private DiagramControl.ContextToolbar.IContextToolbarBuilder contextToolbarBuilder;
		/// <summary>
		/// The setter only stores the reference; assigning it raises no event and rebuilds no
		/// toolbar here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DiagramControl.ContextToolbar.IContextToolbarBuilder ContextToolbarBuilder
		{
			get
			{
				return contextToolbarBuilder;
			}

			set
			{
				contextToolbarBuilder = value;
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DiagramNavigableField EditedField
		{
			get
			{
				return editedField;
			}

			// Every assignment raises OnEditedFieldChanged, including assigning the same field
			// again or null.
			private set
			{
				editedField = value;
				OnEditedFieldChanged(EventArgs.Empty);
			}
		}

		public RelationshipRenderingOrder RelationsAlwaysOnTop
		{
			get
			{
				return relationsAlwaysOnTop;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowOverviewZoom
		{
			get
			{
				return allowOverviewZoom;
			}

			set
			{
				allowOverviewZoom = value;
			}
		}

		private int controlYear;
		private string addTransitionText;
		/// <summary>
		/// Keyed by relation, each with its own list of intersections; it starts empty when the
		/// control is created.
		/// </summary>
		private Dictionary<ConcreteRelation, List<ElleRen.Core.DiagramRendering.Intersection>> intersectionsCache = new Dictionary<ConcreteRelation, List<ElleRen.Core.DiagramRendering.Intersection>>();

		public bool DrawHopOnRelationshipIntersection
		{
			get
			{
				// The diagram's own HopsEnabled wins when it has a value, and the control-wide
				// flag is used only when it is null. Example: HopsEnabled null with the flag true
				// gives true, and HopsEnabled false gives false whatever the flag is. Diagram is
				// read without a null check, so a diagram must be set.
				bool? b = this.Diagram.HopsEnabled;
				return b.HasValue ? b.GetValueOrDefault() : drawHopOnRelationshipIntersection;
			}
		}

		public FieldEditingEnterAction FieldEditingEnterAction
		{
			get
			{
				return fieldEditingEnterAction;
			}
		}

		public bool HighlightTrackedChanges
		{
			get
			{
				return highlightTrackedChanges;
			}
		}

		/// <summary>
		/// These three read the global Control.ModifierKeys when called, not the keys captured by
		/// any mouse or key event. The mask isolates one modifier, so other keys held at the same
		/// time do not change the result.
		/// </summary>
		public bool ControlPressed
		{
			get
			{
				return (Control.ModifierKeys & Keys.Control) == Keys.Control;
			}
		}

		public bool AltPressed
		{
			get
			{
				return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			}
		}

		public bool ShiftPressed
		{
			get
			{
				return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			}
		}

		private Graphics measureGraphics;

		/// <summary>
		/// A brush used to draw trial matter
		/// </summary>
		private Brush trialBrush;

		/// <summary>
		/// A font used to draw trial matter
		/// </summary>
		private Font trialFont;

		private IConcreteDiagramElement newSnapPointsTarget;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool DoNoProcessArrowKeys { get; set; }

		private MainForm mainForm;
		/// <summary>
		/// A reference to the main form
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MainForm MainForm
		{
			get
			{
				return mainForm;
			}

			set
			{
				// The first assignment and a reassignment of the same form both pass. A different
				// form throws, and so does null once a form is set, because null != value.
				if (mainForm is object && mainForm != value)
				{
					throw new NotSupportedException("Main form of diagram control cannot be changed.");
				}

				// The Closed handler is detached from the old menus before the field is replaced.
				// When the same form is assigned again, this keeps the handler attached only once.
				if (contextMenus is object)
				{
					contextMenus.DropContextMenu.Closed -= DropContextMenu_Closed;
				}

				mainForm = value;
				// This overwrites any value stored earlier through the ContextMenus setter; a null
				// form leaves contextMenus null.
				contextMenus = mainForm?.ContextMenus;
				if (contextMenus is object)
				{
					contextMenus.DropContextMenu.Closed += DropContextMenu_Closed;
				}

				// The processor follows the form, so a null form clears it. SetAssociatedProcessor
				// uses canvasProcessor, so the processor must already exist.
				SetAssociatedProcessor(MainForm?.ApplicationProcessor);

				// Context menus are initialised only when a form is given, and again on every
				// reassignment of the same form.
				if (value is object)
				{
					InitializeContextMenus();
				}
			}
		}
		private ContextMenus contextMenus;
		/// <summary>
		/// A reference to the context menus object
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenus ContextMenus
		{
			get
			{
				return contextMenus;
			}
			// The setter only stores the reference. It does not move the DropContextMenu.Closed
			// subscription, which only the MainForm setter manages.
			set
			{
				contextMenus = value;
			}
		}

		/// <summary>
		/// A reference to the selectable panel where the diagram "lives"
		/// </summary>
		public SelectablePanel Canvas
		{
			get
			{
				return canvas;
			}
		}

		private SelectionDrawingStrategy drawingStrategy;
		/// <summary>
		/// Drawing strategy for selection
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectionDrawingStrategy DrawingStrategy
		{
			get
			{
				// The strategy is created lazily on first read, so assigning null makes the next
				// read create a fresh default.
				if (drawingStrategy is null) drawingStrategy = new SelectionDrawingStrategy();
				return drawingStrategy;
			}
			set
			{
				drawingStrategy = value;
			}
		}

		private DiagramInfoIcon hoverIcon;

		private IConcreteDiagramElement highlightedElement;
		private FoundPart highlightedPart;
		private int highlightedTextPosition;
		private int highlightedTextLength;

		private Tool valueEditorTool;
		private RectangleF valueEditorBounds;

		private BetterContextMenu diagramContextMenu;
		private GarreTix.Controls.BetterToolbars.Model.Item showGridMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item snapToGridMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item connectWithNewElementMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item endConnectionsMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item incorporateToFlowMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item makeSameMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item swapElementsMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item placeToContainerAtMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyStyleMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyStereotypesMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyTaggedValuesMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyDataMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyContainerLayoutMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copySharedDataMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item copyPartsSeparatorMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item setRepresentingElementMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item setTypesSeparatorMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item startConnectionsMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item addExistingConnectionMenuItem;
		private GarreTix.Controls.BetterToolbars.Model.Item makeSameElementType;

		public Dictionary<IConcreteDiagramElement, DrawingModification> DrawingModifications
		{
			get
			{
				// This returns the live dictionary, so callers can add, change or remove entries
				// directly.
				return drawingModifications;
			}
		}

		private GarreTix.Controls.ExpanderToolbar.ExpanderToolbar toolbar;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Padding DiagramPadding
		{
			get
			{
				return diagramPadding;
			}
			set
			{
				diagramPadding = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CenterDiagram
		{
			get
			{
				return centerDiagram;
			}
			set
			{
				// Unlike most flags here, CenterDiagram and the two AutoFit setters call
				// SetScrollbars at once, so the scroll range reflects the new layout rule
				// immediately.
				centerDiagram = value;
				SetScrollbars();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AutoFitToWidth
		{
			get
			{
				return autoFitToWidth;
			}
			set
			{
				autoFitToWidth = value;
				SetScrollbars();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AutoFitToHeight
		{
			get
			{
				return autoFitToHeight;
			}
			set
			{
				autoFitToHeight = value;
				SetScrollbars();
			}
		}

		/// <summary>
		/// The processor whose context this control is; it sets itself here when the control enters
		/// its context (ApplicationCommandProcessor.EnterContextEditor). Null until then.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ApplicationCommandProcessor AssociatedProcessor { get; set; }

		/// <summary>
		/// Takes the main form's processor (or none) and tells the listeners of ApplicationProcessorSet.
		/// </summary>
		private void SetAssociatedProcessor(ApplicationCommandProcessor processor)
		{
			// The order matters: the public property, then the canvas processor's Context, then
			// the event. Listeners of ApplicationProcessorSet therefore see both already updated.
			AssociatedProcessor = processor;
			canvasProcessor.Context = processor;
			OnApplicationProcessorSet(EventArgs.Empty);
		}

		GarreTix.Common.Commands.IApplicationCommandProcessor GarreTix.Common.Commands.IContextEditor.AssociatedProcessor
		{
			// The as-casts turn any processor of another type into null. This setter only writes
			// AssociatedProcessor: unlike SetAssociatedProcessor, it leaves
			// canvasProcessor.Context as it is and raises no event.
			get => AssociatedProcessor as GarreTix.Common.Commands.IApplicationCommandProcessor;
			set => AssociatedProcessor = value as ApplicationCommandProcessor;
		}

		/// <summary>
		/// A diagram control is a top-level editor: leaving it leaves no editor in context.
		/// </summary>
		[Browsable(false)]
		public IContextEditor ParentEditor => null;

		/// <summary>
		/// The explicit interface form also returns null, so both interface views agree that there
		/// is no parent editor.
		/// </summary>
		GarreTix.Common.Commands.IContextEditor GarreTix.Common.Commands.IContextEditor.ParentEditor => null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<int, HashSet<DistanceInfo>> EvaluatedDistances
		{
			get
			{
				// The value lives on GridSettings, not on the control; AutoSnapLines below works
				// the same way.
				return GridSettings.EvaluatedDistances;
			}
			set
			{
				GridSettings.EvaluatedDistances = value;
			}
		}

		// Auto Guides
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<SnapLine> AutoSnapLines
		{
			get
			{
				return GridSettings.SnapLines;
			}
			set
			{
				GridSettings.SnapLines = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GarreTix.Controls.ExpanderToolbar.ExpanderToolbar Toolbar
		{
			get
			{
				return toolbar;
			}
			set
			{
				toolbar = value;
			}
		}

		private ContextToolbar contextToolbar;
		/// <summary>
		/// Our context toolbar
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextToolbar ContextToolbar
		{
			get
			{
				return contextToolbar;
			}
			set
			{
				contextToolbar = value;
			}
		}

		private List<IConcreteDiagramElement> displayedObjects;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<IConcreteDiagramElement> DisplayedObjects
		{
			get
			{
				return displayedObjects;
			}
			set
			{
				displayedObjects = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowedFieldEditing
		{
			get
			{
				// A locked diagram makes this read false even when the stored flag is true.
				// Example: allowedFieldEditing true with Diagram.Locked true gives false. Diagram
				// is dereferenced, so a diagram must be set.
				return allowedFieldEditing && !(Diagram.Locked);
			}
			set
			{
				allowedFieldEditing = value;
				// The raw flag, not the locked-adjusted value, goes to the processor. If the
				// processor does not exist yet, the value is kept only in the field.
				if (canvasProcessor is object)
				{
					canvasProcessor.AllowedFieldEditing = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowedDragAndDrop
		{
			get
			{
				// This has the same locked-diagram rule as AllowedFieldEditing, but the setter
				// pushes nothing to the canvas processor.
				return allowedDragAndDrop && !(Diagram.Locked);
			}
			set
			{
				allowedDragAndDrop = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowedContextMenu
		{
			get
			{
				return allowedContextMenu;
			}
			set
			{
				allowedContextMenu = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ContextBarVisible
		{
			get
			{
				return contextBarVisible;
			}
			set
			{
				contextBarVisible = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Padding ContextBarPadding
		{
			get
			{
				return contextBarPadding;
			}
			set
			{
				contextBarPadding = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Padding ContextBarButtonPadding
		{
			get
			{
				return contextBarButtonPadding;
			}
			set
			{
				contextBarButtonPadding = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ScrollbarsVisible
		{
			get
			{
				return scrollbarsVisible;
			}
			set
			{
				scrollbarsVisible = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowPropertiesDialog
		{
			get
			{
				return allowPropertiesDialog;
			}
			set
			{
				allowPropertiesDialog = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowDelete
		{
			get
			{
				// This reads false while the diagram is locked and requires a diagram to be set.
				return allowDelete && !(Diagram.Locked);
			}
			set
			{
				allowDelete = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public MouseWheelMode ZoomWheelMode
		{
			get
			{
				return zoomWheelMode;
			}
			set
			{
				zoomWheelMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public MouseWheelMode VerticalScrollWheelMode
		{
			get
			{
				return verticalScrollWheelMode;
			}
			set
			{
				verticalScrollWheelMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public MouseWheelMode HorizontalScrollWheelMode
		{
			get
			{
				return horizontalScrollWheelMode;
			}
			set
			{
				horizontalScrollWheelMode = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowedResizing
		{
			get
			{
				// This reads false while the diagram is locked. The setter forwards the raw flag
				// to the processor when one exists.
				return allowedResizing && !(Diagram.Locked);
			}
			set
			{
				allowedResizing = value;
				if (canvasProcessor is object)
				{
					canvasProcessor.AllowedResizing = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowedMouseWheelActions
		{
			get
			{
				return allowedMouseWheelActions;
			}
			set
			{
				allowedMouseWheelActions = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BackgroundColor1
		{
			get
			{
				return backgroundColor1;
			}
			set
			{
				backgroundColor1 = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BackgroundColor2
		{
			get
			{
				return backgroundColor2;
			}
			set
			{
				backgroundColor2 = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public BackgroundType BackgroundType
		{
			get
			{
				return backgroundType;
			}
			set
			{
				backgroundType = value;
			}
		}

		private BetterContextMenu customDiagramContextMenu;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BetterContextMenu CustomDiagramContextMenu
		{
			get
			{
				return customDiagramContextMenu;
			}
			set
			{
				customDiagramContextMenu = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF SelectionBounds
		{
			get
			{
				// The value is taken as is from the processor. SelectionGroupBounds, by contrast,
				// computes its rectangle from the selection and converts it with
				// DiagramRectangleToScreen.
				return canvasProcessor.SelectionBounds;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectangleF SelectionGroupBounds
		{
			get
			{
				// The null fallback covers only a null selection controller. The Selection
				// property itself dereferences canvasProcessor, so a missing processor still
				// throws.
				return DiagramRectangleToScreen(Selection?.GetBounds() ?? Rectangle.Empty);
			}
		}

		private bool lockedPositions;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool LockedPositions
		{
			get
			{
				// This reads true only when positions are locked and the diagram itself is not
				// locked; the raw flag is what goes to the processor.
				return lockedPositions && !(Diagram.Locked);
			}
			set
			{
				lockedPositions = value;
				if (canvasProcessor is object)
				{
					canvasProcessor.LockedPositions = value;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Diagram Diagram
		{
			get
			{
				// The getter tolerates a missing processor, but the setter dereferences it and
				// needs it to exist.
				if (canvasProcessor is null) return null; else return canvasProcessor.Diagram;
			}
			set
			{
				// Cached overview tiles are dropped before the switch, so none drawn for the
				// previous diagram are reused.
				overviewTileCache.Clear();
				canvasProcessor.Diagram = value;

				// Project is read after the assignment, so this subscribes to the new diagram's
				// project; a null diagram or a diagram without a project subscribes nothing.
				if (Project is object) Project.CommandExecuted += Project_CommandExecuted;

				// Scrollbars and rulers are sized to the new diagram first, then editing, snap and
				// grip state is reset, and only then is the canvas repainted.
				SetScrollbars();
				UpdateRulers();
				InitializeAfterDiagramSet();
				InvalidateCanvas();
			}
		}

		/// <summary>
		/// A newly set diagram starts with no editor open, no snap points or guides of the previous
		/// one, and the grips of its own selection.
		/// </summary>
		private void InitializeAfterDiagramSet()
		{
			CancelEditing();
			ClearSnapPoints();
			ClearAutoSnapLines();
			UpdateGrips();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get
			{
				// This returns null when no diagram is set.
				if (Diagram is null) return null; else return Diagram.Project;
			}
		}

		private bool contextToolbarCustomDrawEnabled;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ContextToolbarCustomDrawEnabled
		{
			get
			{
				return contextToolbarCustomDrawEnabled;
			}
			set
			{
				contextToolbarCustomDrawEnabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowHorizontalSplitter
		{
			get
			{
				return showHorizontalSplitter;
			}
			set
			{
				showHorizontalSplitter = value;
				// The setter also changes the splitter's visibility at once, so horizontalSplitter
				// must already exist.
				horizontalSplitter.Visible = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowAnimationOrderIndicator
		{
			get
			{
				return showAnimationOrderIndicator;
			}
			set
			{
				showAnimationOrderIndicator = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowActiveFieldIndicator
		{
			get
			{
				return showActiveFieldIndicator;
			}
			set
			{
				showActiveFieldIndicator = value;
			}
		}

		private bool showDocumentationIndicator;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowDocumentationIndicator
		{
			get
			{
				return showDocumentationIndicator;
			}
			set
			{
				showDocumentationIndicator = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowExternalElementIndicator
		{
			get
			{
				return showExternalElementIndicator;
			}
			set
			{
				showExternalElementIndicator = value;
			}
		}

		private bool showEntityDataIndicator;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowEntityDataIndicator
		{
			get
			{
				return showEntityDataIndicator;
			}
			set
			{
				showEntityDataIndicator = value;
			}
		}

		private bool showMultipleUsageOfElement;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowMultipleUsageOfElement
		{
			get
			{
				return showMultipleUsageOfElement;
			}
			set
			{
				showMultipleUsageOfElement = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowHyperlinks
		{
			get
			{
				return showHyperlinks;
			}
			set
			{
				showHyperlinks = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowElementComments
		{
			get
			{
				return showHyperlinks;
			}
			set
			{
				showHyperlinks = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowLocks
		{
			get
			{
				return showLocks;
			}
			set
			{
				showLocks = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool HighlightInputsOutputs
		{
			get
			{
				return highlightInputsOutputs;
			}
			set
			{
				highlightInputsOutputs = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool HighlightReferences
		{
			get
			{
				return highlightReferences;
			}

			set
			{
				highlightReferences = value;
			}
		}

		private bool showAssociatedDiagrams;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowAssociatedDiagrams
		{
			get
			{
				return showAssociatedDiagrams;
			}
			set
			{
				showAssociatedDiagrams = value;
			}
		}

		private bool showContainerHeaders;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowContainerHeaders
		{
			get
			{
				return showContainerHeaders;
			}
			set
			{
				showContainerHeaders = value;
			}
		}

		private bool showCreatorsAndParticipants;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowCreatorsAndParticipants
		{
			get
			{
				return showCreatorsAndParticipants;
			}
			set
			{
				showCreatorsAndParticipants = value;
			}
		}

		private bool showDiagramBorders;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowDiagramBorders
		{
			get
			{
				return showDiagramBorders;
			}
			set
			{
				showDiagramBorders = value;
			}
		}

		private bool showPaper;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowPaper
		{
			get
			{
				return showPaper;
			}
			set
			{
				showPaper = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool PreferModelElement
		{
			get
			{
				return preferModelElement;
			}
			set
			{
				preferModelElement = value;
			}
		}

		private CanvasProcessor canvasProcessor;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CanvasProcessor CanvasProcessor
		{
			get
			{
				return canvasProcessor;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GripLayer GripLayer
		{
			get
			{
				// The canvas processor's, made with it in the constructor; GripRenderer dereferences
				// this without a check.
				return canvasProcessor?.GripLayer;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IGripRenderer GripRenderer
		{
			get
			{
				return GripLayer.Renderer;
			}
			set
			{
				GripLayer.Renderer = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DiagramSelectionController Selection
		{
			get
			{
				// Selection, HoverField, HoverElement and ActiveElement all read canvasProcessor
				// without a null check.
				return canvasProcessor.Selection;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DiagramNavigableField HoverField
		{
			get
			{
				return canvasProcessor.HoverField;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IConcreteDiagramElement HoverElement
		{
			get
			{
				// This returns the Specification of the hovered element, or null when nothing is
				// hovered; ActiveElement does the same for the active element.
				return canvasProcessor.HoverElementBase?.Specification;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IConcreteDiagramElement ActiveElement
		{
			get
			{
				return canvasProcessor.ActiveElement?.Specification;
			}
		}

		private Rectangle drawArea;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle DrawArea
		{
			get
			{
				return drawArea;
			}
			private set
			{
				// Rectangle equality compares location and size. Re-setting an identical area
				// raises no DrawAreaChanged, and only a real change does.
				if (!drawArea.Equals(value))
				{
					drawArea = value;
					OnDrawAreaChanged(new EventArgs());
				}
			}
		}

		private bool interactiveRendering;

		private System.Windows.Forms.Timer interactiveRenderSettleTimer;
		private System.Windows.Forms.Timer interactiveFrameTimer;
		private bool pendingFullCanvasInvalidation;
		/// <summary>
		/// Being nullable, a pending region that is absent can be told apart from Rectangle.Empty.
		/// </summary>
		private Rectangle? pendingCanvasInvalidation;

		/// <summary>
		/// Being nullable, the anti-aliasing field has a third, unset state besides true and false.
		/// </summary>
		private bool? antiAliasing;
		private int textContrast;
		private TextRenderingHint textRenderingHint;

		private PointF startLocation;
		private PointF lastLocation;

		private long lastCanvasingCheckTick;

		private Rectangle lastDiagramBounds;
		private int lastWindowWidth;
		private int lastWindowHeight;
		private bool hoverElementCanBeUsedAsContainerForDraggedElement;
		private bool dragActionCannotBeTargetToElement;

		private Point dragLocation;
		private ElementDropType dragDropType;
		private bool draggingDuringMouseMove;
		private PlacedItemGrip dropTargetArea;
		private PointF dropLocation;

		private ThemedHScrollBar horizontalScroll;
		private ThemedVScrollBar verticalScroll;
		private DoubleBufferedTextBox valueTextBox;
		private Panel bottomPanel;
		private PictureBox horizontalSplitter;
		private RulerControl verticalRulerControl;
		private SelectablePanel canvas;
		private Panel topRulerPanel;
		private RulerControl horizontalRulerControl;
		private Panel noRulerPanel;
		private ThemedComboBox valueComboBox;
		private AutoCompleteControl typeAutoCompleteControl;
		private System.Windows.Forms.Timer scrollTimer;
		private ToolTip toolTip;
		private FormattedTextEditor formattedTextEditor;
		/// <summary>
		/// Declared internal, so other types in the same assembly can reach this panel directly,
		/// unlike the private child controls around it.
		/// </summary>
		internal Panel rightPanel;
		private System.Windows.Forms.Timer changeSnapPointsTargetTimer;
	}
}
