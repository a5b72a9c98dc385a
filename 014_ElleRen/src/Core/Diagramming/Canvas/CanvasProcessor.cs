using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Fields;
using ElleRen.DiagramControl;
using GarreTix.Common.Utils;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.Diagramming.Canvas
{
    /// <summary>
    /// The editing state of one diagram view: its selection, the active and hovered elements, the
    /// stroke being drawn, and the active tool, to which it hands the pointer events of the view.
    /// Requests that need the user (a text, an option, an element type) go to the view through
    /// events.
    /// </summary>
    public class CanvasProcessor : ElleRen.Core.Commands.ContextCommands.IElementEditor
    {
        private IConcreteDiagramElement activeElement;
        private Rectangle selectionBounds;
        private Point hoverLocation;
        private Point lastLocation;

        public CanvasProcessor(Diagram diagram, ApplicationCommandProcessor context, GridSettings gridSettings, ICommonToolSettings commonToolSettings)
        {
            Diagram = diagram;
            Context = context;
            GridSettings = gridSettings;
            CommonToolSettings = commonToolSettings;
            Selection = new DiagramSelectionController(this);
            Selection.SelectionChanged += (sender, e) => SelectedElementsChanged?.Invoke(this, e);
            GripLayer = new GripLayer(this);
        }

        public event EventHandler<ElementEventArgs> ElementCreated;
        public event EventHandler SelectionBoundsChanged;
        public event EventHandler CanvasChanged;
        public event EventHandler<TextInputRequestEventArgs> TextInputRequested;
        public event EventHandler SelectedElementsChanged;
        public event EventHandler ActiveElementChanged;
        public event EventHandler<UserInputEventArgs> UserInputRequested;
        public event EventHandler<ElementTypeChoiceEventArgs> ElementTypeChoiceRequested;
        public event EventHandler<ChoiceEventArgs> OptionChoiceRequested;
        /// <summary>Asks the view to start a drag and drop of the dragged object (a field taken out of its element).</summary>
        public event EventHandler<CanvasDragEventArgs> DragStart;
        /// <summary>An element's text editing began.</summary>
        public event EventHandler<ElementEventArgs> ElementEditStarted;
        /// <summary>Asks the view to show an area of the diagram.</summary>
        public event EventHandler<CanvasNavigationEventArgs> Navigated;
        /// <summary>The selection tool began to drag elements, dragged them on, and dropped them.</summary>
        public event EventHandler<ElementDragEventArgs> ElementDragStarted;
        public event EventHandler<ElementDragEventArgs> ElementDragged;
        public event EventHandler<ElementDragEventArgs> ElementDragEnded;

        /// <summary>The grips placed around the selection, which the view draws and hit-tests.</summary>
        public GripLayer GripLayer { get; }

        public Diagram Diagram { get; set; }

        public Project Project => Diagram?.Project;

        /// <summary>
        /// The command processor of the application the view belongs to.
        /// </summary>
        public ApplicationCommandProcessor Context { get; set; }

        public GridSettings GridSettings { get; set; }

        public ICommonToolSettings CommonToolSettings { get; set; }

        public DiagramSelectionController Selection { get; }

        /// <summary>
        /// The tool that receives the pointer events.
        /// </summary>
        public Tool ActiveTool { get; set; }

        /// <summary>
        /// The element being created or edited by the active tool (a connector being drawn, say).
        /// </summary>
        public IConcreteDiagramElement ActiveElement
        {
            get => activeElement;
            set
            {
                if (activeElement == value) return;
                activeElement = value;
                ActiveElementChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IConcreteDiagramElement HoverElement { get; set; }

        /// <summary>The handle of the hovered element; null when nothing is hovered.</summary>
        public ConcreteDiagramElementBase HoverElementBase => HoverElement?.BaseElement;

        /// <summary>The field being dragged out of its element; null when none is.</summary>
        public DiagramNavigableField DraggedField { get; set; }

        public DiagramNavigableField HoverField { get; set; }

        public FieldHoverType HoverFieldHoverType { get; set; }

        public PointF? HoverSnapPoint { get; set; }

        /// <summary>
        /// The freehand stroke being drawn; null when none is.
        /// </summary>
        public Stroke CurrentStroke { get; set; }

        public SelectionAreaType SelectionAreaType { get; set; }

        public Rectangle SelectionBounds
        {
            get => selectionBounds;
            set
            {
                selectionBounds = value;
                SelectionBoundsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public List<PointF> SelectionPoints { get; } = new List<PointF>();

        /// <summary>
        /// While set, the view is not repainted by Invalidate.
        /// </summary>
        public bool SuppressUpdate { get; set; }

        public bool LockedPositions { get; set; }

        /// <summary>
        /// The diagram area shown by the view.
        /// </summary>
        public Rectangle DisplayedBounds { get; set; }

        public float ScaleZoom { get; set; } = 1;

        /// <summary>
        /// A tool that takes over from the active one for one gesture (a grip's, say); null when
        /// none does.
        /// </summary>
        public Tool TemporaryTool { get; set; }

        public bool IgnoreLabelsForSelection { get; set; }

        public FieldSelectionType SelectFields { get; set; }

        public bool AllowedResizing { get; set; } = true;

        public bool AllowedFieldEditing { get; set; } = true;

        public bool AllowAddNewElements { get; set; } = true;

        public bool ContextMenuIsDisplayed { get; set; }

        /// <summary>
        /// The line the move tool shows where space is made or taken; null when none is shown.
        /// </summary>
        public Line MoveLine { get; set; }

        public bool MoveToolAddSpace { get; set; }

        /// <summary>
        /// Outlines of what is being dragged over the diagram (elements from the project tree, say)
        /// and the connectors that would join it.
        /// </summary>
        public List<RectangleF> DragBounds { get; } = new List<RectangleF>();

        public List<Polyline> DragLines { get; } = new List<Polyline>();

        public bool AreDraggedBoundsVisible { get; private set; }

        public bool IsDraggedLineAttachedToElements { get; private set; }

        /// <summary>
        /// Adds an outline of dragged content, snapped to the grid when asked, and returns it.
        /// </summary>
        public RectangleF AddDragBounds(RectangleF bounds, bool applyGridSettings)
        {
            RectangleF added = applyGridSettings ? GridSettings.Apply(bounds) : bounds;
            DragBounds.Add(added);
            return added;
        }

        /// <summary>
        /// The bounds that the first dragged element takes when it is dropped at the context point:
        /// its size centered there, its location snapped to the drop's grid.
        /// </summary>
        public RectangleF GetContextDraggedBounds()
        {
            var element = Context.DraggedElements.FirstOrDefault();
            if (element == null || Context.ContextPoint == null) return RectangleF.Empty;
            var bounds = new RectangleF(Context.ContextPoint.Value.X - element.Bounds.Width / 2, Context.ContextPoint.Value.Y - element.Bounds.Height / 2, element.Bounds.Width, element.Bounds.Height);
            return (Context.ContextGridSettings ?? GridSettings).ApplyOnlyForLocation(bounds);
        }

        public void AddDragLine(Polyline line)
        {
            DragLines.Add(line);
        }

        public void ShowDraggedBounds(bool isAttachedToElements)
        {
            AreDraggedBoundsVisible = true;
            IsDraggedLineAttachedToElements = isAttachedToElements;
        }

        public void HideDraggedBounds()
        {
            AreDraggedBoundsVisible = false;
        }

        public void ResetDragBounds()
        {
            DragBounds.Clear();
            DragLines.Clear();
            IsDraggedLineAttachedToElements = false;
        }

        public void ClearDraggedField()
        {
            DraggedField = null;
        }

        /// <summary>
        /// A field dropped on the hovered field: the hovered field takes it if it can (each field
        /// kind decides what the drop does).
        /// </summary>
        public void DropField(DragEventArgs e, Point location)
        {
            var field = e.GetDragDropData<DiagramNavigableField>();
            DropFieldsTo(new[] { field?.FieldObject as IElementField });
        }

        /// <summary>Fields dropped on the hovered field, each taken as DropField takes one.</summary>
        public void DropFields(DragEventArgs e, Point location)
        {
            var fields = e.GetDragDropData<List<ConcreteField>>();
            if (fields != null)
                DropFieldsTo(fields.Select(x => x.Field));
        }

        private void DropFieldsTo(IEnumerable<IElementField> fields)
        {
            if (!(HoverField?.FieldObject is IElementField target))
                return;
            foreach (IElementField field in fields)
            {
                if (field != null && field != target && target.CanBeFieldDroppedToThisField(field))
                    target.DropFieldToThisField(field);
            }
            Invalidate();
        }

        /// <summary>
        /// A place of the size where no element stands (connectors aside, and the ignored elements):
        /// the preferred location when it is free, else the first free one found row by row from
        /// it (or from the area's corner), inside the area when one is given; where none is free,
        /// the starting place.
        /// </summary>
        public RectangleF GetFreePosition(SizeF size, RectangleF? within = null, PointF? preferred = null, HashSet<IConcreteDiagramElement> ignored = null)
        {
            const float step = 10, margin = 20;
            List<RectangleF> occupied = Diagram.AllElements
                .Where(x => !(x is ConcreteRelation) && (ignored == null || !ignored.Contains(x)))
                .Select(x => x.Bounds).ToList();
            PointF start = preferred ?? (within.HasValue ? new PointF(within.Value.X + margin, within.Value.Y + margin)
                : new PointF(DisplayedBounds.X + margin, DisplayedBounds.Y + margin));
            RectangleF area = within.HasValue ? RectangleF.Inflate(within.Value, -margin, -margin)
                : new RectangleF(start.X, start.Y, Math.Max(DisplayedBounds.Width, 1000), 100000);
            for (float y = start.Y; y + size.Height <= area.Bottom; y += step)
            {
                for (float x = y == start.Y ? start.X : area.X; x + size.Width <= area.Right; x += step)
                {
                    var candidate = new RectangleF(new PointF(x, y), size);
                    if (!occupied.Any(o => RectangleF.Inflate(o, margin / 2, margin / 2).IntersectsWith(candidate)))
                        return candidate;
                }
            }
            return new RectangleF(start, size);
        }

        /// <summary>
        /// Adds the pasted elements to the diagram through one undoable command (as instances of
        /// the project's model elements, or with new ones, as the paste type says).
        /// </summary>
        public void PasteItems(Diagram diagram, ElleRen.Core.Utils.PasteResult result, ElleRen.Dialogs.Clipboard.PasteType type)
        {
            if (result == null || result.PastedElements.Count == 0)
                return;
            diagram.Project.Execute(ElleRen.Core.Utils.DiagramClipboardUtils.GetInsertItemsCommand(diagram.Project, diagram,
                result.PastedElements.ToList(), type, result.OriginalIds));
            Invalidate();
        }

        /// <summary>
        /// The automatic snap lines (borders and centers of the other elements) for bounds that
        /// are being placed; the selected elements give none when excluded.
        /// </summary>
        public void ShowAutoSnapLinesFor(RectangleF bounds, bool excludeSelectedElements)
        {
            var evaluator = new ElleRen.Core.Diagramming.Guides.AutoSnapLinesEvaluator(Diagram, GridSettings.SnappingDistance * 4)
            {
                CenterLinesEnabled = GridSettings.SnapToCenter,
                BorderLinesEnabled = GridSettings.SnapToBorders
            };
            if (excludeSelectedElements)
                evaluator.ExcludeFromEvaluation = Selection.Elements.ToList();
            evaluator.SetActiveTool(ActiveTool);
            GridSettings.SnapLines = evaluator.Evaluate(bounds, true);
        }

        /// <summary>Asks the view to show the area (a zero-sized one shows a point).</summary>
        public void Navigate(Rectangle area)
        {
            Navigated?.Invoke(this, new CanvasNavigationEventArgs(area));
        }

        /// <summary>Fits the edited element (or the selected one) to its content: both sides, its width or its height.</summary>
        public void AutoSizeActiveElement() => ExecuteOnActiveElement(x => new AutoSizeCommand(x, false));

        public void AutoWidthActiveElement() => ExecuteOnActiveElement(x => new AutoWidthCommand(x, false));

        public void AutoHeightActiveElement() => ExecuteOnActiveElement(x => new AutoHeightCommand(x, false));

        private void ExecuteOnActiveElement(Func<List<IConcreteDiagramElement>, Command> createCommand)
        {
            IConcreteDiagramElement element = ActiveElement ?? Selection.Element;
            if (element == null) return;
            Project.Execute(createCommand(new List<IConcreteDiagramElement> { element }));
            Invalidate();
        }

        internal void OnElementDragStarted(ElementDragEventArgs e) => ElementDragStarted?.Invoke(this, e);

        internal void OnElementDragged(ElementDragEventArgs e) => ElementDragged?.Invoke(this, e);

        internal void OnElementDragEnded(ElementDragEventArgs e) => ElementDragEnded?.Invoke(this, e);

        /// <summary>
        /// Asks the view to repaint.
        /// </summary>
        public void Invalidate()
        {
            if (!SuppressUpdate)
                CanvasChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetCurrentView(Rectangle view)
        {
            DisplayedBounds = view;
        }

        public void UpdateDiagramBounds(Rectangle view)
        {
            DisplayedBounds = view;
            Invalidate();
        }

        public void SetHoverLocation(Point location)
        {
            hoverLocation = location;
        }

        public void MouseDown(Point location, Point screenLocation, PenModifiers modifiers)
        {
            lastLocation = location;
            ActiveTool?.PenDown(CreatePenEventArgs(location, screenLocation, modifiers));
        }

        public void MouseMove(Point location, Point screenLocation, PenModifiers modifiers)
        {
            lastLocation = location;
            PenEventArgs args = CreatePenEventArgs(location, screenLocation, modifiers);
            // the element and its field under the pointer are the hovered ones that the control
            // outlines and renames in place
            HoverElement = args.OverElement;
            HoverField = HoverElement?.GetFieldAt(location);
            ActiveTool?.PenMove(args);
        }

        public void MouseUp(Point location, Point screenLocation, PenModifiers modifiers)
        {
            lastLocation = location;
            ActiveTool?.PenUp(CreatePenEventArgs(location, screenLocation, modifiers));
            Invalidate();
        }

        /// <summary>
        /// Runs the active tool's command for a click at the last pointer location: the element
        /// created there is selected and announced.
        /// </summary>
        public void DoDefaultAction()
        {
            if (ActiveTool == null || Diagram == null) return;

            IConcreteDiagramElement overElement = Diagram.GetElementAt(lastLocation, CommonToolSettings.RelationsAlwaysOnTop, true);
            Command command = ActiveTool.GetDefaultCommand(lastLocation, overElement);
            if (command == null) return;

            Project.Execute(command);
            if (command is CombinedCreateCommand created && created.MainElement != null)
            {
                Selection.SelectElement(created.MainElement);
                NotifyNewItemCreated(created.MainElement, true);
            }
            Invalidate();
        }

        private PenEventArgs CreatePenEventArgs(Point location, Point screenLocation, PenModifiers modifiers)
        {
            IConcreteDiagramElement overElement = Diagram?.GetElementAt(location, ActiveElement, CommonToolSettings.RelationsAlwaysOnTop, true);
            return new PenEventArgs(modifiers, location, screenLocation, overElement, null)
            {
                OverElement = overElement,
                OverElements = overElement == null ? new List<IConcreteDiagramElement>() : new List<IConcreteDiagramElement> { overElement }
            };
        }

        /// <summary>
        /// The element under location that a connector may end on: relations only when asked for,
        /// and never the connector itself.
        /// </summary>
        public IConcreteDiagramElement GetEndElementForConnector(Point location, ConcreteRelation relation, bool allowRelations, bool isStart = false, bool preferElements = false)
        {
            IConcreteDiagramElement element = Diagram.GetElementAt(location, relation, preferElements ? Core.DiagramRendering.RelationshipRenderingOrder.BehindElements : CommonToolSettings.RelationsAlwaysOnTop, true);
            if (element == relation || (element is ConcreteRelation && !allowRelations))
                return null;
            return element;
        }

        public void NotifyNewItemCreated(IConcreteDiagramElement element, bool startEditing)
        {
            ElementCreated?.Invoke(this, new ElementEventArgs(element, null, startEditing));
        }

        /// <summary>Tells the view of a new element whose field is to be edited first.</summary>
        public void NotifyNewItemCreated(IConcreteDiagramElement element, ElleRen.Core.Projecting.Fields.IElementField field)
        {
            ElementCreated?.Invoke(this, new ElementEventArgs(element, field, true));
        }

        /// <summary>Tells the view of a new element whose field of the name, at the index, is to be edited first.</summary>
        public void NotifyNewItemCreated(IConcreteDiagramElement element, string fieldName, int fieldIndex)
        {
            NotifyNewItemCreated(element, element.GetField(fieldName, fieldIndex));
        }

        private void NotifyNewItemCreated(IConcreteDiagramElement element, DiagramNavigableField field)
        {
            ElementCreated?.Invoke(this, new ElementEventArgs(element, field?.FieldObject as ElleRen.Core.Projecting.Fields.IElementField, true));
        }

        /// <summary>Selects the element and starts editing it, as after creating it.</summary>
        public void SelectAndStartEdit(IConcreteDiagramElement element)
        {
            NotifyNewItemCreated(element, true);
            ElementEditStarted?.Invoke(this, new ElementEventArgs(element));
        }

        public void RequestTextInput(TextInputRequestEventArgs e)
        {
            TextInputRequested?.Invoke(this, e);
        }

        public void RequestUserInput(UserInputEventArgs e)
        {
            UserInputRequested?.Invoke(this, e);
        }

        public void RequestOptionChoice(object sender, ChoiceEventArgs e)
        {
            OptionChoiceRequested?.Invoke(sender, e);
        }

        /// <summary>
        /// Asks the view which element type the targets should become; null when nobody answers.
        /// </summary>
        public ElementType RequestNewElementType(List<IModelElement> targets, bool immediateExecution)
        {
            ElementTypeChoiceEventArgs e = new ElementTypeChoiceEventArgs(targets, immediateExecution);
            ElementTypeChoiceRequested?.Invoke(this, e);
            return e.Result;
        }
    }
}
