using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.CommandBuilders;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions;

/// <summary>
/// The ribbon's and menus' commands of the selection, the arrangement and size of the selected
/// elements, their connectors' points, ends, lines and routes, their labels' places, docking,
/// container layouts and the drawing shapes' outlines, each registered under the name of its
/// action in UIActionCatalog. The entries named as a drop-down's header (Dock, RotateBy,
/// LabelPosition, ContainerLayout, SetLineStyle) take the value of the item chosen as their
/// argument.
/// </summary>
public partial class DialogCommandCatalog
{
    /// <summary>The step of the move and resize entries, that of the arrow keys and of Ctrl with plus or minus.</summary>
    private const float ArrangeStep = 10;

    // Deleting from the diagram only, with the connectors that end on what goes (the model
    // elements stay in the project), or leading the connectors of the deleted elements past them.
    public static readonly CommandDefinition DeleteFromDiagram = OnSelection(nameof(DeleteFromDiagram), 1, (x, items) => x.Diagram == null ? null
        : new DeleteCommand(WithConnectors(items, x.Diagram, new HashSet<ConcreteRelation>()), x.Diagram));
    public static readonly CommandDefinition DeleteAndReconnectRelationships = OnSelection(nameof(DeleteAndReconnectRelationships), 1, (x, items) => x.Diagram == null ? null : DeleteAndReconnect(items, x.Diagram));

    // The selection: the selection tool, the fields of the selected elements, all elements, those
    // of the selected one's type, the rest, what the selected elements nest or are connected to.
    public static readonly CommandDefinition Select = OnContext(nameof(Select), c => c.Processor.SelectSelectionTool());
    public static readonly CommandDefinition SelectAllFields = OnSelectionController(nameof(SelectAllFields), s => s.SelectAllFields());
    public static readonly CommandDefinition SelectAllElements = OnSelectionController(nameof(SelectAllElements), s => s.SelectAll());
    public static readonly CommandDefinition SelectAllOfSameType = OnSelectionController(nameof(SelectAllOfSameType), s => s.SelectAllOfSameType());
    public static readonly CommandDefinition InvertSelection = OnSelectionController(nameof(InvertSelection), s => s.Invert());
    public static readonly CommandDefinition SelectNestedElementsAction = OnContext(nameof(SelectNestedElementsAction), c => SelectElements(c, c.GetSelectedElements().SelectMany(e => e.NestedElements)));
    public static readonly CommandDefinition SelectAllNestedElementsAction = OnContext(nameof(SelectAllNestedElementsAction), c => SelectElements(c, c.GetSelectedElements().SelectMany(e => e.GetAllNestedItemsRecursive(true))));
    public static readonly CommandDefinition SelectWholeGraph = OnContext(nameof(SelectWholeGraph), c => SelectElements(c, ConnectedGraph(c.GetSelectedElements())));

    // An element to show selected in its diagram: found in the project by its iid (the element
    // search), in the diagram by its iid (the elements at the context point), or handed in (the
    // elements related to the selected one or to its field's types).
    public static readonly CommandDefinition SelectElement = OnContext(nameof(SelectElement),
        c => c.Processor.NavigateAny(c.Project?.FindDiagramElements(e => e.Iid == c.Argument<string>(0)).FirstOrDefault()), new ArgumentDefinition("Iid", typeof(string)));
    public static readonly CommandDefinition SelectElementAt = OnContext(nameof(SelectElementAt),
        c => c.Processor.NavigateAny(c.Diagram?.GetItemByIid(c.Argument<string>(0))), new ArgumentDefinition("Iid", typeof(string)));
    public static readonly CommandDefinition SelectRelatedElement = OnContext(nameof(SelectRelatedElement),
        c => c.Processor.NavigateAny(c.Argument<IConcreteDiagramElement>(0)), new ArgumentDefinition("Element", typeof(IConcreteDiagramElement)));
    public static readonly CommandDefinition SelectFieldRelatedElement = SameAs(nameof(SelectFieldRelatedElement), SelectRelatedElement);

    // Grouping (the group button's header groups), locking switched from the first selected
    // element's state, the distribute dialog, swapping two elements' places, and transposing the
    // selection: the places and sizes mirrored at the diagonal of its top left corner.
    public static readonly CommandDefinition GroupMore = SameAs(nameof(GroupMore), Group);
    public static readonly CommandDefinition Ungroup = OnSelection(nameof(Ungroup), 1, (x, items) => x.Diagram == null || !items.OfType<ElementGroup>().Any() ? null
        : new UngroupCommand(items.OfType<ElementGroup>().Cast<ConcreteDiagramElement>().ToList(), x.Diagram));
    public static readonly CommandDefinition Lock = OnSelection(nameof(Lock), 1, (x, items) => new Core.Commands.SwitchCommands.LockUnlockCommand(items, !items[0].IsPositionLocked));
    // (Distribute names the helper of the distribute commands, so its field has another name.)
    public static readonly CommandDefinition DistributeEntry = SameAs("Distribute", ShowDistributeDialog);
    public static readonly CommandDefinition SwapElements = OnSelection(nameof(SwapElements), 2, (x, items) => items.Count == 2 ? DiagramCommandBuilder.SwapElements(items[0], items[1]) : null);
    public static readonly CommandDefinition Transpose = OnSelection(nameof(Transpose), 1, (x, items) => TransposeElements(items.Where(e => e is not ConcreteRelation).ToList()));

    // One step of moving and resizing the selected elements; resizing keeps their centres.
    public static readonly CommandDefinition MoveLeft = OnSelection(nameof(MoveLeft), 1, (x, items) => new MoveCommand(items, -ArrangeStep, 0));
    public static readonly CommandDefinition MoveRight = OnSelection(nameof(MoveRight), 1, (x, items) => new MoveCommand(items, ArrangeStep, 0));
    public static readonly CommandDefinition MoveUp = OnSelection(nameof(MoveUp), 1, (x, items) => new MoveCommand(items, 0, -ArrangeStep));
    public static readonly CommandDefinition MoveDown = OnSelection(nameof(MoveDown), 1, (x, items) => new MoveCommand(items, 0, ArrangeStep));
    public static readonly CommandDefinition Inflate = OnSelection(nameof(Inflate), 1, (x, items) => new ResizeCommand(items, ArrangeStep, ArrangeStep));
    public static readonly CommandDefinition Deflate = OnSelection(nameof(Deflate), 1, (x, items) => new ResizeCommand(items, -ArrangeStep, -ArrangeStep));
    public static readonly CommandDefinition Wider = OnSelection(nameof(Wider), 1, (x, items) => new ResizeCommand(items, ArrangeStep, 0));
    public static readonly CommandDefinition Narrower = OnSelection(nameof(Narrower), 1, (x, items) => new ResizeCommand(items, -ArrangeStep, 0));
    public static readonly CommandDefinition Higher = OnSelection(nameof(Higher), 1, (x, items) => new ResizeCommand(items, 0, ArrangeStep));
    public static readonly CommandDefinition Lower = OnSelection(nameof(Lower), 1, (x, items) => new ResizeCommand(items, 0, -ArrangeStep));
    public static readonly CommandDefinition RotateBy = new(Default, nameof(RotateBy), x => x.Argument<float>(0) is var angle && angle != 0 && x.GetSelectedElements() is { Count: > 0 } items
        ? new RotateCommand(items, angle, true) : null, arguments: new[] { new ArgumentDefinition("Angle", typeof(float)) });

    /// <summary>
    /// The dragged elements, centred at the point they were dropped at, go into the container
    /// (the drop menu's entry; PlaceToContainerWithNewLayoutAt lays them out there instead).
    /// </summary>
    public static readonly CommandDefinition PlaceToContainerAt = new(Default, nameof(PlaceToContainerAt),
        x => x.Argument<IConcreteDiagramElement>(0) is { IsContainer: true } container && x.Processor.DraggedElements.Count > 0 && x.Diagram != null ? PlaceIntoContainer(x, container) : null,
        arguments: new[] { new ArgumentDefinition("Container", typeof(IConcreteDiagramElement)) });

    // The selected connectors: routed round the elements, a bend added or removed where the
    // context menu was opened, their ends locked at their heights or to the fields, their line
    // style and their automatic routing (switched from the first one's state).
    public static readonly CommandDefinition RouteRelation = OnRelations(nameof(RouteRelation), r => Combined(nameof(RouteRelation), r.Select(relation => (Command)new AutorouteRelationCommand(relation, relation.ParentDiagram))));
    public static readonly CommandDefinition AddPoint = new(Default, nameof(AddPoint), x => x.Element is ConcreteRelation relation && relation.AllowAddNewPoints ? AddLinePoint(relation, x.Processor.ContextPoint) : null);
    public static readonly CommandDefinition RemovePoint = new(Default, nameof(RemovePoint), x => x.Element is ConcreteRelation relation ? RemoveLinePoint(relation, x.Processor.ContextPoint) : null);
    public static readonly CommandDefinition StartAbsoluteLock = OnRelations(nameof(StartAbsoluteLock), r => Combined(nameof(StartAbsoluteLock), r.Select(relation => (Command)new SetDiagramElementPropertiesCommand(relation, new PropertiesEditorResult(new Dictionary<string, object>
        { { nameof(relation.StartPointAbsoluteLock), !r[0].StartPointAbsoluteLock }, { nameof(relation.StartAbsoluteLocalPosition), relation.StartPoint.Y - (relation.FromItem?.Bounds.Y ?? 0) } })))));
    public static readonly CommandDefinition EndAbsoluteLock = OnRelations(nameof(EndAbsoluteLock), r => Combined(nameof(EndAbsoluteLock), r.Select(relation => (Command)new SetDiagramElementPropertiesCommand(relation, new PropertiesEditorResult(new Dictionary<string, object>
        { { nameof(relation.EndPointAbsoluteLock), !r[0].EndPointAbsoluteLock }, { nameof(relation.EndAbsoluteLocalPosition), relation.EndPoint.Y - (relation.ToItem?.Bounds.Y ?? 0) } })))));
    public static readonly CommandDefinition SetLockToFields = OnRelations(nameof(SetLockToFields), r => new LockRelationPointsToAttributesCommand(r, !r[0].LockedToFields));
    public static readonly CommandDefinition SetLineStyle = new(Default, nameof(SetLineStyle), x => x.Arguments.Count > 0 && x.GetSelectedElements().OfType<ConcreteRelation>().ToList() is { Count: > 0 } relations
        ? new ChangeLineStyleCommand(relations, x.Argument<LineStyle>(0)) : null, arguments: new[] { new ArgumentDefinition("LineStyle", typeof(LineStyle)) });
    public static readonly CommandDefinition SetAutoPath = OnRelations(nameof(SetAutoPath), r => new SetAutoPathCommand(r, r[0].AutoPath == AutoPathType.None ? AutoPathType.Auto : AutoPathType.None));

    // The labels of the selected elements, put at a side or corner of their element, outside or
    // inside, or in its centre; anchored as their kind anchors them, keeping their places; or
    // given the width of their text again.
    public static readonly CommandDefinition LabelPosition = new(Default, nameof(LabelPosition), x => x.Arguments.Count == 0 ? null : PlaceLabels(x, nameof(LabelPosition), x.Argument<LabelAnchorType>(0)),
        arguments: new[] { new ArgumentDefinition("Anchor", typeof(LabelAnchorType)) });
    public static readonly CommandDefinition LabelPositionLeft = LabelAt(nameof(LabelPositionLeft), LabelAnchorType.Left);
    public static readonly CommandDefinition LabelPositionRight = LabelAt(nameof(LabelPositionRight), LabelAnchorType.Right);
    public static readonly CommandDefinition LabelPositionTop = LabelAt(nameof(LabelPositionTop), LabelAnchorType.Top);
    public static readonly CommandDefinition LabelPositionBottom = LabelAt(nameof(LabelPositionBottom), LabelAnchorType.Bottom);
    public static readonly CommandDefinition LabelPositionLeftTopInside = LabelAt(nameof(LabelPositionLeftTopInside), LabelAnchorType.LeftTopCornerInside);
    public static readonly CommandDefinition LabelPositionRightTopInside = LabelAt(nameof(LabelPositionRightTopInside), LabelAnchorType.RightTopCornerInside);
    public static readonly CommandDefinition LabelPositionLeftBottomInside = LabelAt(nameof(LabelPositionLeftBottomInside), LabelAnchorType.LeftBottomCornerInside);
    public static readonly CommandDefinition LabelPositionRightBottomInside = LabelAt(nameof(LabelPositionRightBottomInside), LabelAnchorType.RightBottomCornerInside);
    public static readonly CommandDefinition LabelPositionLeftInside = LabelAt(nameof(LabelPositionLeftInside), LabelAnchorType.LeftInside);
    public static readonly CommandDefinition LabelPositionRightInside = LabelAt(nameof(LabelPositionRightInside), LabelAnchorType.RightInside);
    public static readonly CommandDefinition LabelPositionTopInside = LabelAt(nameof(LabelPositionTopInside), LabelAnchorType.TopInside);
    public static readonly CommandDefinition LabelPositionBottomInside = LabelAt(nameof(LabelPositionBottomInside), LabelAnchorType.BottomInside);
    public static readonly CommandDefinition LabelPositionCenterInside = LabelAt(nameof(LabelPositionCenterInside), LabelAnchorType.ToElement);
    public static readonly CommandDefinition DefaultLabelAnchor = new(Default, nameof(DefaultLabelAnchor), x => Combined(nameof(DefaultLabelAnchor), x.GetSelectedElements().SelectMany(e => e.Labels)
        .Where(l => l.AnchorType != l.DefaultAnchorType).Select(l => (Command)new SetElementLabelAnchorCommand(l, l.DefaultAnchorType))));
    public static readonly CommandDefinition AutoSizeLabel = new(Default, nameof(AutoSizeLabel), x => Combined(nameof(AutoSizeLabel), x.GetSelectedElements().SelectMany(e => e.Labels).Where(l => l.Width.HasValue)
        .Select(l => (Command)new SetElementLabelLayoutCommand(l, l.AnchorType, l.RelativePosition, null))));

    // The docking and the container layout of the selected elements, by the value chosen; the
    // snap lines, all switched together.
    public static readonly CommandDefinition Dock = new(Default, nameof(Dock), x => x.Arguments.Count == 0 ? null
        : Combined(nameof(Dock), x.GetSelectedElements().Select(e => ElementProperty(e, nameof(e.DockStyle), x.Argument<ElementDockStyle>(0)))),
        arguments: new[] { new ArgumentDefinition("DockStyle", typeof(ElementDockStyle)) });
    public static readonly CommandDefinition ContainerLayout = new(Default, nameof(ContainerLayout), x => x.Argument<string>(0) is { } layout
        && x.GetSelectedElements().Where(e => e.IsContainer).Select(e => e.BaseElement).ToList() is { Count: > 0 } containers ? new SetContainerLayoutTypeCommand(containers, layout) : null,
        arguments: new[] { new ArgumentDefinition("Layout", typeof(string)) });
    public static readonly CommandDefinition SnapToAll = SameAs(nameof(SnapToAll), SnapLines);

    // The selected drawing shapes made into one polygon path drawing: their outlines combined,
    // united, their shared area, or the backmost less the others.
    public static readonly CommandDefinition CombineShapes = OnShapes(nameof(CombineShapes), ShapeOperations.Combine);
    public static readonly CommandDefinition UnionShapes = OnShapes(nameof(UnionShapes), ShapeOperations.Union);
    public static readonly CommandDefinition IntersectShapes = OnShapes(nameof(IntersectShapes), ShapeOperations.Intersect);
    public static readonly CommandDefinition DifferenceShapes = OnShapes(nameof(DifferenceShapes), ShapeOperations.Difference);

    private static CommandDefinition OnContext(string name, System.Action<CommandContext> perform, params ArgumentDefinition[] arguments)
    {
        return new(Default, name, arguments, actionFactory: x => new ContextAction(x, perform));
    }

    private static CommandDefinition OnSelectionController(string name, System.Action<ISelectionController> change)
    {
        return OnContext(name, c =>
        {
            if (c.Processor.ContextSelection is not { } selection) return;
            change(selection);
            c.Processor.RefreshDiagram();
        });
    }

    /// <summary>Selects the elements instead of the selected ones; none leaves the selection as it is.</summary>
    private static void SelectElements(CommandContext context, IEnumerable<IConcreteDiagramElement> elements)
    {
        var list = elements.Distinct().ToList();
        if (list.Count == 0 || context.Processor.ContextSelection is not { } selection) return;
        selection.SelectElements(list);
        context.Processor.RefreshDiagram();
    }

    /// <summary>The elements and connectors that the connectors join to the given ones, step by step.</summary>
    private static HashSet<IConcreteDiagramElement> ConnectedGraph(IEnumerable<IConcreteDiagramElement> start)
    {
        var graph = new HashSet<IConcreteDiagramElement>();
        var next = new Queue<IConcreteDiagramElement>(start);
        while (next.Count > 0)
        {
            var element = next.Dequeue();
            if (element == null || !graph.Add(element)) continue;
            if (element is ConcreteRelation relation)
            {
                next.Enqueue(relation.FromItem);
                next.Enqueue(relation.ToItem);
            }
            foreach (var connector in element.Relationships)
                next.Enqueue(connector);
        }
        return graph;
    }

    /// <summary>
    /// Each deleted element's incoming connectors go on to where its first outgoing one went, and
    /// its other outgoing ones start where its first incoming one started; the elements go with
    /// their other connectors (as DeleteWithRelations deletes them).
    /// </summary>
    private static Command DeleteAndReconnect(List<IConcreteDiagramElement> items, Diagram diagram)
    {
        var commands = new List<Command>();
        var kept = new HashSet<ConcreteRelation>();
        foreach (var element in items.Where(e => e is not ConcreteRelation))
        {
            var incoming = element.Relationships.Where(r => r.ToItem == element && r.FromItem != null && !items.Contains(r.FromItem) && !items.Contains(r)).ToList();
            var outgoing = element.Relationships.Where(r => r.FromItem == element && r.ToItem != null && !items.Contains(r.ToItem) && !items.Contains(r)).ToList();
            if (incoming.Count == 0 || outgoing.Count == 0) continue;
            commands.AddRange(incoming.Select(r => (Command)new SetToItemCommand(r, outgoing[0].ToItem)));
            commands.AddRange(outgoing.Skip(1).Select(r => (Command)new SetFromItemCommand(r, incoming[0].FromItem)));
            kept.UnionWith(incoming.Concat(outgoing.Skip(1)));
        }
        commands.Add(new SmartDeleteCommand(WithConnectors(items, diagram, kept), diagram));
        return new CombinedCommand(nameof(DeleteAndReconnectRelationships), commands);
    }

    /// <summary>The elements and the diagram's connectors that end on one of them, but for those kept.</summary>
    private static List<IConcreteDiagramElement> WithConnectors(List<IConcreteDiagramElement> items, Diagram diagram, HashSet<ConcreteRelation> kept)
    {
        return items.Concat(diagram.AllElements.OfType<ConcreteRelation>().Where(r => !items.Contains(r) && !kept.Contains(r) && (items.Contains(r.FromItem) || items.Contains(r.ToItem)))).ToList();
    }

    private static Command TransposeElements(List<IConcreteDiagramElement> items)
    {
        RectangleF area = ElementGroup.GetGroupBounds(items);
        return Combined(nameof(Transpose), items.Select(e =>
        {
            RectangleF bounds = DrawingUtils.TransposeRectangle(new RectangleF(e.Bounds.X - area.X, e.Bounds.Y - area.Y, e.Bounds.Width, e.Bounds.Height));
            return (Command)new SetBoundsCommand(e, new RectangleF(bounds.X + area.X, bounds.Y + area.Y, bounds.Width, bounds.Height));
        }));
    }

    private static Command PlaceIntoContainer(CommandContext x, IConcreteDiagramElement container)
    {
        var dragged = x.Processor.DraggedElements;
        var commands = new List<Command>();
        if (x.Processor.ContextPoint is { } point)
        {
            PointF center = DrawingUtils.GetCenter(ElementGroup.GetGroupBounds(dragged));
            commands.Add(new MoveCommand(dragged, point.X - center.X, point.Y - center.Y));
        }
        commands.Add(ContainerHelper.AddToContainer(x.Processor.Canvas, x.Diagram, container, container, dragged, true, true));
        return new CombinedCommand(nameof(PlaceToContainerAt), commands);
    }

    /// <summary>
    /// A bend at the point, in the segment that passes closest to it; with no point, in the middle
    /// of the longest segment.
    /// </summary>
    private static Command AddLinePoint(ConcreteRelation relation, Point? at)
    {
        var points = relation.ControlPoints;
        int index = Enumerable.Range(1, points.Count - 1).OrderBy(i => at is { } p
            ? Distance(points[i - 1], p) + Distance(p, points[i]) - Distance(points[i - 1], points[i])
            : -Distance(points[i - 1], points[i])).First();
        return new Core.Commands.Layout.NewLinePointCommand(relation, at ?? new Line(points[index - 1], points[index]).GetMiddle(), index);
    }

    /// <summary>The bend nearest to the point; with no point, the middle one.</summary>
    private static Command RemoveLinePoint(ConcreteRelation relation, Point? at)
    {
        var points = relation.ControlPoints;
        if (points.Count < 3) return null;
        int index = at is { } p ? Enumerable.Range(1, points.Count - 2).OrderBy(i => Distance(points[i], p)).First() : points.Count / 2;
        return new RemoveLinePointCommand(relation, index);
    }

    private static double Distance(PointF a, PointF b)
    {
        return new Line(a, b).GetLength();
    }

    private static Command PlaceLabels(CommandContext x, string name, LabelAnchorType anchor)
    {
        return Combined(name, x.GetSelectedElements().SelectMany(e => e.Labels).Select(l => (Command)SetElementLabelLayoutCommand.PlaceAt(l, anchor)));
    }

    private static CommandDefinition OnShapes(string name, System.Func<Diagram, IEnumerable<IConcreteDrawingElement>, Command> operation)
    {
        return new(Default, name, x => operation(x.Diagram, x.GetSelectedElements().OfType<IConcreteDrawingElement>()));
    }

    private static CommandDefinition LabelAt(string name, LabelAnchorType anchor)
    {
        return new(Default, name, x => PlaceLabels(x, name, anchor));
    }
}
