/*
 * Defines the commands for layers, elements, styles, a slide's animations and the selection as
 * static CommandDefinitions. Each creator reads the CommandContext (its diagram, project, selected
 * elements and processor) and its positional arguments, then returns a Command, or null when
 * something it needs is missing. Shared helpers do the common checks and wrapping: LayerCommand,
 * ActiveLayerCommand and SelectedLayersCommand for layers; SelectedElementsCommand and
 * BoundsCommand for the selection; StylesCommand and StyleSetCommand for styles;
 * AnimationOrderCommand and AnimationValueCommand for a slide. Work on several items is packed
 * into one CombinedCommand. Most selection and tool definitions use actionCreator with
 * ContextAction instead, which runs a delegate on the context directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Presentation;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Core.Projecting.Styles;

#nullable disable
namespace ElleRen.Core.CommandProcessing;

/// <summary>
/// The commands that the diagram, the layer panel, the properties and styles sidebars and the
/// toolbox run by definition: each one acts on the processor's context (its diagram, the selected
/// elements or layers) and its arguments.
/// </summary>
public partial class CommandCatalog
{
    #region Layers

    /// <summary>
    /// Argument 0 is the layer to make current; LayerCommand yields null when it or the diagram is
    /// missing.
    /// </summary>
    public static readonly CommandDefinition SetActiveLayer
        = new(Default, "SetActiveLayer", x => LayerCommand(x, 0, layer => new SetActiveLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layer", typeof(DiagramLayer))]);

    /// <summary>
    /// Each per-layer operation comes as a pair: an Active form that acts on the diagram's current
    /// layer and a Selected form that acts on the layer array in argument 0.
    /// </summary>
    public static readonly CommandDefinition DeleteActiveLayer
        = new(Default, "DeleteActiveLayer", x => ActiveLayerCommand(x, layer => new DeleteLayerCommand(x.Diagram, layer)));

    /// <summary>
    /// In the Selected forms, the CombinedCommand is named by the string passed, such as
    /// DeleteLayers, not by the definition's own name.
    /// </summary>
    public static readonly CommandDefinition DeleteSelectedLayers
        = new(Default, "DeleteSelectedLayers", x => SelectedLayersCommand(x, "DeleteLayers", layer => new DeleteLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    public static readonly CommandDefinition DisableActiveLayer
        = new(Default, "DisableActiveLayer", x => ActiveLayerCommand(x, layer => new DisableLayerCommand(x.Diagram, layer)));

    public static readonly CommandDefinition DisableSelectedLayers
        = new(Default, "DisableSelectedLayers", x => SelectedLayersCommand(x, "DisableLayers", layer => new DisableLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    public static readonly CommandDefinition EnableActiveLayer
        = new(Default, "EnableActiveLayer", x => ActiveLayerCommand(x, layer => new EnableLayerCommand(x.Diagram, layer)));

    public static readonly CommandDefinition EnableSelectedLayers
        = new(Default, "EnableSelectedLayers", x => SelectedLayersCommand(x, "EnableLayers", layer => new EnableLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    public static readonly CommandDefinition HideActiveLayer
        = new(Default, "HideActiveLayer", x => ActiveLayerCommand(x, layer => new HideLayerCommand(x.Diagram, layer)));

    public static readonly CommandDefinition HideSelectedLayers
        = new(Default, "HideSelectedLayers", x => SelectedLayersCommand(x, "HideLayers", layer => new HideLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    public static readonly CommandDefinition ShowActiveLayer
        = new(Default, "ShowActiveLayer", x => ActiveLayerCommand(x, layer => new ShowLayerCommand(x.Diagram, layer)));

    public static readonly CommandDefinition ShowSelectedLayers
        = new(Default, "ShowSelectedLayers", x => SelectedLayersCommand(x, "ShowLayers", layer => new ShowLayerCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    /// <summary>Locking switches the lock of the layers that are not locked yet; unlocking that of the locked ones.</summary>
    public static readonly CommandDefinition LockActiveLayer
        = new(Default, "LockActiveLayer", x => ActiveLayerCommand(x, layer => layer.Locked ? null : new SwitchLayerLockCommand(x.Diagram, layer)));

    /// <summary>
    /// A layer that is already locked gives null and is dropped by SelectedLayersCommand. For
    /// example, three selected layers with two already locked give a CombinedCommand holding one
    /// switch; if all three are locked, the result is null.
    /// </summary>
    public static readonly CommandDefinition LockSelectedLayers
        = new(Default, "LockSelectedLayers", x => SelectedLayersCommand(x, "LockLayers", layer => layer.Locked ? null : new SwitchLayerLockCommand(x.Diagram, layer)),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    /// <summary>
    /// Unlocking mirrors locking: only layers that are locked get a switch command, and the others
    /// give null.
    /// </summary>
    public static readonly CommandDefinition UnlockActiveLayer
        = new(Default, "UnlockActiveLayer", x => ActiveLayerCommand(x, layer => layer.Locked ? new SwitchLayerLockCommand(x.Diagram, layer) : null));

    public static readonly CommandDefinition UnlockSelectedLayers
        = new(Default, "UnlockSelectedLayers", x => SelectedLayersCommand(x, "UnlockLayers", layer => layer.Locked ? new SwitchLayerLockCommand(x.Diagram, layer) : null),
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    public static readonly CommandDefinition MoveUpActiveLayer
        = new(Default, "MoveUpActiveLayer", x => ActiveLayerCommand(x, layer => new Commands.MoveLayerUpCommand(x.Diagram, layer)));

    public static readonly CommandDefinition MoveDownActiveLayer
        = new(Default, "MoveDownActiveLayer", x => ActiveLayerCommand(x, layer => new MoveLayerDownCommand(x.Diagram, layer)));

    /// <summary>
    /// The elements of the selected layers move into the first of them and the others are
    /// deleted; when every layer is selected, all of them merge into one.
    /// </summary>
    public static readonly CommandDefinition MergeSelectedLayers
        = new(Default, "MergeSelectedLayers", x =>
        {
            // Argument 0 is the layer array; layers[0] is the target that the other layers empty
            // into.
            DiagramLayer[] layers = x.Argument<DiagramLayer[]>(0);
            if (x.Diagram == null || layers == null || layers.Length < 2) return null;
            // Only the counts are compared: when as many layers are selected as the diagram has, a
            // single MergeAllLayersCommand replaces the per-layer steps.
            if (layers.Length == x.Diagram.Layers.Count) return new MergeAllLayersCommand(x.Diagram);
            var commands = new List<Command>();
            // For every layer after the first, its move comes before its delete in the list, so
            // its elements are already in layers[0] when it is deleted. ToList copies the element
            // list into a new list before the move changes the layer.
            foreach (DiagramLayer layer in layers.Skip(1))
            {
                commands.Add(new Commands.MoveToLayerCommand(layer.Elements.ToList(), x.Diagram, layers[0]));
                commands.Add(new DeleteLayerCommand(x.Diagram, layer));
            }
            return new CombinedCommand("MergeSelectedLayers", commands);
        },
              arguments: [new ArgumentDefinition("Layers", typeof(DiagramLayer[]))]);

    /// <summary>
    /// The new name in argument 1 goes to RenameLayerCommand exactly as given.
    /// </summary>
    public static readonly CommandDefinition RenameLayer
        = new(Default, "RenameLayer", x => LayerCommand(x, 0, layer => new RenameLayerCommand(layer, x.Argument<string>(1))),
              arguments: [new ArgumentDefinition("Layer", typeof(DiagramLayer)), new ArgumentDefinition("Name", typeof(string))]);

    /// <summary>
    /// Shared by SetActiveLayer and RenameLayer; index says which argument holds the layer.
    /// </summary>
    private static Command LayerCommand(CommandContext context, int index, Func<DiagramLayer, Command> create)
    {
        DiagramLayer layer = context.Argument<DiagramLayer>(index);
        return context.Diagram == null || layer == null ? null : create(layer);
    }

    private static Command ActiveLayerCommand(CommandContext context, Func<DiagramLayer, Command> create)
    {
        // The null-conditional covers both a missing diagram and a diagram with no current layer.
        DiagramLayer layer = context.Diagram?.CurrentLayer;
        return layer == null ? null : create(layer);
    }

    private static Command SelectedLayersCommand(CommandContext context, string name, Func<DiagramLayer, Command> create)
    {
        DiagramLayer[] layers = context.Argument<DiagramLayer[]>(0);
        if (context.Diagram == null || layers == null) return null;
        // create may return null for a layer it skips, and those nulls are filtered out; an empty
        // result gives null rather than an empty CombinedCommand.
        List<Command> commands = layers.Select(create).Where(c => c != null).ToList();
        return commands.Count == 0 ? null : new CombinedCommand(name, commands);
    }

    #endregion

    #region Elements

    /// <summary>
    /// The whole selection goes to SmartDeleteCommand together with the diagram.
    /// </summary>
    public static readonly CommandDefinition SmartDelete
        = new(Default, "SmartDelete", x => SelectedElementsCommand(x, elements => new SmartDeleteCommand(elements, x.Diagram)));

    /// <summary>Deletes the selected elements and the connectors that end on them.</summary>
    public static readonly CommandDefinition SmartDeleteWithRelations
        = new(Default, "SmartDeleteWithRelations", x => SelectedElementsCommand(x, elements => new SmartDeleteCommand(
            elements.Concat(x.Diagram.AllElements.OfType<ConcreteRelation>().Where(r => elements.Contains(r.FromItem) || elements.Contains(r.ToItem))).ToList(), x.Diagram)));

    /// <summary>
    /// Deletes the selected elements but keeps what they nest: the nested elements that are not
    /// selected move to the deleted element's own container first.
    /// </summary>
    public static readonly CommandDefinition DeleteWithoutNestedElements
        = new(Default, "DeleteWithoutNestedElements", x => SelectedElementsCommand(x, elements => new CombinedCommand("DeleteWithoutNestedElements",
            elements.Select(e => (Command)new AddToContainerCommand(e.NestedElements.Where(n => !elements.Contains(n)).ToList(), e.Container))
                .Append(new SmartDeleteCommand(elements, x.Diagram)).ToList())));

    /// <summary>
    /// Arguments: the toolbox's tool, whether Shift and Alt were held, and the point it was dropped
    /// at. The tool's element is created there, inside the element under the point unless Alt was held.
    /// </summary>
    public static readonly CommandDefinition DropElementFromToolbox
        = new(Default, "DropElementFromToolbox", x =>
        {
            // Argument 0 must be a ToolDefinition, and both a canvas and a diagram must exist,
            // else the result is null. The tool is created on the canvas here only to ask it for
            // its default command.
            Diagramming.Canvas.CanvasProcessor canvas = x.Processor.Canvas;
            if (!(x.Argument<object>(0) is ToolDefinition definition) || canvas == null || x.Diagram == null) return null;
            Tool tool = definition.CreateTool(canvas, null);
            // The argument order is Tool, Shift, Alt, Point, so Shift is index 1, Alt index 2 and
            // the point index 3.
            tool.ShiftModifier = x.Argument<bool>(1);
            Point point = x.Argument<Point>(3);
            // With Alt held the tool is given no element under the point; otherwise the diagram
            // looks up the element at the drop point.
            IConcreteDiagramElement overItem = x.Argument<bool>(2) ? null : x.Diagram.GetElementAt(point, true, true);
            return tool.GetDefaultCommand(point, overItem);
        },
              arguments: [new ArgumentDefinition("Tool", typeof(object)), new ArgumentDefinition("Shift", typeof(bool)), new ArgumentDefinition("Alt", typeof(bool)), new ArgumentDefinition("Point", typeof(Point))]);

    /// <summary>
    /// Arguments: a graphic (a drawing of the graphics library, a symbol) and the point it was
    /// dropped at. The graphic becomes a custom shape of its own size there.
    /// </summary>
    public static readonly CommandDefinition DropDrawing
        = new(Default, "DropDrawing", x => DropGraphic(x, x.Argument<CustomGraphics.Graphic>(0), x.Argument<Point>(1)),
              arguments: [new ArgumentDefinition("Graphic", typeof(CustomGraphics.Graphic)), new ArgumentDefinition("Point", typeof(Point))]);

    /// <summary>
    /// Arguments: a character, its font and the point to place it at. The character's outline
    /// becomes a custom shape there; an empty point puts it in the first free place of the view.
    /// </summary>
    public static readonly CommandDefinition DropSymbol
        = new(Default, "DropSymbol", x =>
        {
            // Both the character string and the font are required; the text path is laid out in a
            // 100 by 100 rectangle at the origin.
            if (string.IsNullOrEmpty(x.Argument<string>(0)) || x.Argument<Font>(1) == null) return null;
            var graphic = new CustomGraphics.Graphic();
            var path = DrawingUtils.GetTextPath(x.Argument<string>(0), x.Argument<Font>(1), new RectangleF(0, 0, 100, 100), true);
            // An empty outline gives no command, since there would be no shape to drop.
            if (path.PointCount == 0) return null;
            graphic.AddElements([new CustomGraphics.PathElement(path)]);
            // MainBounds is set to the path's rounded bounds, so DropGraphic takes the shape's
            // size from it rather than from GetBounds.
            graphic.MainBounds = Rectangle.Round(path.GetBounds());
            PointF point = x.Argument<PointF>(2);
            // PointF.IsEmpty is true only at (0, 0), so a drop at the exact origin is also moved
            // to a free position when a canvas exists. Without a canvas the point stays at (0, 0).
            if (point.IsEmpty && x.Processor.Canvas != null)
                point = x.Processor.Canvas.GetFreePosition(graphic.MainBounds.Size).Location;
            // Point.Round rounds each coordinate to the nearest integer; for example, (10.6, 3.2)
            // becomes (11, 3).
            return DropGraphic(x, graphic, Point.Round(point));
        },
              arguments: [new ArgumentDefinition("Character", typeof(string)), new ArgumentDefinition("Font", typeof(Font)), new ArgumentDefinition("Point", typeof(PointF))]);

    private static Command DropGraphic(CommandContext x, CustomGraphics.Graphic graphic, Point point)
    {
        if (graphic == null || x.Diagram == null) return null;
        // The size comes from MainBounds unless it is empty, and then from the graphic's computed
        // bounds. Only the size is used; the location is the drop point.
        Rectangle bounds = graphic.MainBounds.IsEmpty ? graphic.GetBounds() : graphic.MainBounds;
        // The shape gets the project's default name for CustomShape and holds the graphic. The
        // diagram element created from it is placed at point with that size.
        var shape = new DiagramItems.Drawing.CustomShape(x.Diagram.Project, x.Diagram.Project.GetDefaultName(typeof(DiagramItems.Drawing.CustomShape))) { CustomShape = graphic };
        return new CreateCommand(shape.CreateTypedDiagramElement(new RectangleF(point, bounds.Size)), x.Diagram);
    }

    /// <summary>
    /// Arguments X and Y go unchanged to a single MoveCommand for all selected elements.
    /// </summary>
    public static readonly CommandDefinition Move
        = new(Default, "Move", x => SelectedElementsCommand(x, elements => new MoveCommand(elements, x.Argument<float>(0), x.Argument<float>(1))),
              arguments: [new ArgumentDefinition("X", typeof(float)), new ArgumentDefinition("Y", typeof(float))]);

    /// <summary>
    /// SetX, SetY, SetWidth and SetHeight each replace one field of every selected element's bounds
    /// and keep the other three. For example, SetX 50 on bounds (10, 20, 30, 40) gives (50, 20, 30,
    /// 40).
    /// </summary>
    public static readonly CommandDefinition SetX
        = new(Default, "SetX", x => BoundsCommand(x, "SetX", b => new RectangleF(x.Argument<float>(0), b.Y, b.Width, b.Height)),
              arguments: [new ArgumentDefinition("X", typeof(float))]);

    public static readonly CommandDefinition SetY
        = new(Default, "SetY", x => BoundsCommand(x, "SetY", b => new RectangleF(b.X, x.Argument<float>(0), b.Width, b.Height)),
              arguments: [new ArgumentDefinition("Y", typeof(float))]);

    public static readonly CommandDefinition SetWidth
        = new(Default, "SetWidth", x => BoundsCommand(x, "SetWidth", b => new RectangleF(b.X, b.Y, x.Argument<float>(0), b.Height)),
              arguments: [new ArgumentDefinition("Width", typeof(float))]);

    public static readonly CommandDefinition SetHeight
        = new(Default, "SetHeight", x => BoundsCommand(x, "SetHeight", b => new RectangleF(b.X, b.Y, b.Width, x.Argument<float>(0))),
              arguments: [new ArgumentDefinition("Height", typeof(float))]);

    /// <summary>Grows the selected elements by the amount in width and height around their centres; a negative amount shrinks them.</summary>
    public static readonly CommandDefinition IncreaseSize
        = new(Default, "IncreaseSize", x => SelectedElementsCommand(x, elements => new ResizeCommand(elements, x.Argument<int>(0), x.Argument<int>(0))),
              arguments: [new ArgumentDefinition("Amount", typeof(int))]);

    /// <summary>
    /// Builds the same ResizeCommand as IncreaseSize, passing Amount unchanged as both the width
    /// and the height change.
    /// </summary>
    public static readonly CommandDefinition DecreaseSize
        = new(Default, "DecreaseSize", x => SelectedElementsCommand(x, elements => new ResizeCommand(elements, x.Argument<int>(0), x.Argument<int>(0))),
              arguments: [new ArgumentDefinition("Amount", typeof(int))]);

    /// <summary>
    /// Renames the context's element; returns null when there is none.
    /// </summary>
    public static readonly CommandDefinition SetName
        = new(Default, "SetName", x => x.Element == null ? null : new Commands.Renaming.ConcreteRenameCommand(x.Element, x.Argument<string>(0)),
              arguments: [new ArgumentDefinition("Name", typeof(string))]);

    /// <summary>
    /// Unlike SetName, this acts on the context's model element rather than its diagram element.
    /// </summary>
    public static readonly CommandDefinition SetID
        = new(Default, "SetID", x => x.ModelElement == null ? null : new SetCustomIDCommand(x.ModelElement, x.Argument<string>(0)),
              arguments: [new ArgumentDefinition("ID", typeof(string))]);

    /// <summary>The values of a properties editor, set on each selected model element.</summary>
    public static readonly CommandDefinition SetProperties
        = new(Default, "SetProperties", x => GetCombinedCommandForModelElements(x, element => new SetPropertiesCommand(element, x.Argument<PropertiesEditorResult>(0))),
              arguments: [new ArgumentDefinition("Properties", typeof(PropertiesEditorResult))]);

    /// <summary>The diagram-element values of a properties editor, set on each selected diagram element.</summary>
    public static readonly CommandDefinition SetDiagramElementProperties
        = new(Default, "SetDiagramElementProperties", x => GetCombinedCommandForElements(x, element => new SetDiagramElementPropertiesCommand(element, x.Argument<PropertiesEditorResult>(0))),
              arguments: [new ArgumentDefinition("Properties", typeof(PropertiesEditorResult))]);

    /// <summary>
    /// Argument 0 is the stereotype instance to change and argument 1 holds the editor's values;
    /// without an instance there is no command.
    /// </summary>
    public static readonly CommandDefinition SetStereotypeProperties
        = new(Default, "SetStereotypeProperties", x => x.Argument<DiagramItems.Common.StereotypeInstance>(0) == null ? null
                  : new SetStereotypePropertiesCommand(x.Argument<DiagramItems.Common.StereotypeInstance>(0), x.Argument<PropertiesEditorResult>(1)),
              arguments: [new ArgumentDefinition("StereotypeInstance", typeof(DiagramItems.Common.StereotypeInstance)), new ArgumentDefinition("Properties", typeof(PropertiesEditorResult))]);

    /// <summary>Inserts the selected element's own default element above or below it, connected to it.</summary>
    public static readonly CommandDefinition InsertDefaultElementUp
        = new(Default, "InsertDefaultElementUp", x => x.Element?.GetDefaultInsertUpAction(x.Processor.Canvas?.CommonToolSettings));

    /// <summary>
    /// Both insert definitions pass the canvas's common tool settings, or null when there is no
    /// canvas, to the element; with no element the result is null.
    /// </summary>
    public static readonly CommandDefinition InsertDefaultElementDown
        = new(Default, "InsertDefaultElementDown", x => x.Element?.GetDefaultInsertDownAction(x.Processor.Canvas?.CommonToolSettings));

    /// <summary>
    /// Arguments: the id of the allowed transition, the point it goes to and the element there
    /// (null for a new one); it starts at the dragged element, else at the selected one.
    /// </summary>
    public static readonly CommandDefinition CreateTransition
        = new(Default, "CreateTransition", x =>
        {
            // The transition is looked up by the id string in argument 0. An unknown id, a missing
            // source element or source diagram, or missing canvas settings all give null.
            MetaModel.AllowedTransition transition = MetaModel.AllowedTransitions.Instance.GetAllowedTransition(x.Argument<string>(0));
            // A dragged element takes precedence, so a transition started by dragging begins at it
            // even when the selection is different.
            IConcreteDiagramElement source = x.Processor.DraggedElements.FirstOrDefault() ?? x.Element;
            Diagramming.Tools.Settings.ICommonToolSettings settings = x.Processor.Canvas?.CommonToolSettings;
            if (transition == null || source?.ParentDiagram == null || settings == null) return null;
            // The generator works on the source's own diagram, not on x.Diagram, together with the
            // canvas's default visibility, line style and auto-path setting. The target is read
            // from argument 2 and the point from argument 1, the reverse of the order in the call.
            return new ElleRen.DiagramControl.TransitionGenerator(source.ParentDiagram, settings.DefaultElementProjectVisibility, settings.DefaultLineStyle, settings.ConnectorsAutoPath)
                .GetCreateTransitionCommand(transition, source, x.Argument<IConcreteDiagramElement>(2), x.Argument<Point?>(1));
        },
              arguments: [new ArgumentDefinition("Transition", typeof(string)), new ArgumentDefinition("Point", typeof(Point?), true), new ArgumentDefinition("Target", typeof(IConcreteDiagramElement), true)]);

    /// <summary>Places the selected elements in columns, one under another, beginning a new column where one grows too long.</summary>
    public static readonly CommandDefinition ApplyColumnLayout
        = new(Default, "ApplyColumnLayout", x => SelectedElementsCommand(x, elements => new Commands.Layout.LayoutCommand(elements, new Layouts.ColumnLayoutMaker())));

    /// <summary>
    /// Both presentation-style definitions set one PresentationStyle on the whole selection at
    /// once.
    /// </summary>
    public static readonly CommandDefinition SetStereotypePresentationStyle
        = new(Default, "SetStereotypePresentationStyle", x => SelectedElementsCommand(x, elements => new ChangePresentationStyleCommand(elements, PresentationStyle.Stereotype)));

    public static readonly CommandDefinition SetStereotypeIconPresentationStyle
        = new(Default, "SetStereotypeIconPresentationStyle", x => SelectedElementsCommand(x, elements => new ChangePresentationStyleCommand(elements, PresentationStyle.StereotypeIcon)));

    /// <summary>Moves each selected field that can move one place up among its element's fields.</summary>
    public static readonly CommandDefinition MoveUpFields
        = new(Default, "MoveUpFields", x => GetCombinedCommandForFields<Projecting.Fields.IMovableField>(x, field => ((Projecting.Fields.IMovableField)field).GetMoveUpCommand()));

    /// <summary>Moves each selected field that can move one place down among its element's fields.</summary>
    public static readonly CommandDefinition MoveDownFields
        = new(Default, "MoveDownFields", x => GetCombinedCommandForFields<Projecting.Fields.IMovableField>(x, field => ((Projecting.Fields.IMovableField)field).GetMoveDownCommand()));

    /// <summary>
    /// Factories are only called with a diagram present and a non-empty selection list, so they
    /// need not check either.
    /// </summary>
    private static Command SelectedElementsCommand(CommandContext context, Func<List<IConcreteDiagramElement>, Command> create)
    {
        List<IConcreteDiagramElement> elements = context.GetSelectedElements();
        return context.Diagram == null || elements.Count == 0 ? null : create(elements);
    }

    private static Command BoundsCommand(CommandContext context, string name, Func<RectangleF, RectangleF> bounds)
    {
        // Each element's new bounds are computed from its own current Bounds, so elements of
        // different sizes keep their own values in the fields that are not replaced.
        return SelectedElementsCommand(context, elements => new CombinedCommand(name, elements.Select(e => (Command)new SetBoundsCommand(e, bounds(e.Bounds))).ToList()));
    }

    #endregion

    #region Styles

    /// <summary>Gives the selected elements the style class of that name (none for null), dropping their own styles.</summary>
    public static readonly CommandDefinition ApplyStyleClass
        = new(Default, "ApplyStyleClass", x => x.GetSelectedElements().Count == 0 ? null
                  : new ApplyStyleClassCommand(x.Processor.GetSelectedModelElements(), x.Argument<string>(0)),
              arguments: [new ArgumentDefinition("StyleClass", typeof(string), true)]);

    /// <summary>
    /// Only the selected fields that implement IStyleable are restyled; if there are none, the
    /// result is null.
    /// </summary>
    public static readonly CommandDefinition ApplyStyleClassToFields
        = new(Default, "ApplyStyleClassToFields", x => StylesCommand("ApplyStyleClassToFields", x.GetSelectedFields(false).OfType<IStyleable>(), x.Argument<string>(0)),
              arguments: [new ArgumentDefinition("StyleClass", typeof(string), true)]);

    /// <summary>Takes the style classes and own styles from the selected elements, or from all of the diagram's when none is selected.</summary>
    public static readonly CommandDefinition RemoveAllElementStyles
        = new(Default, "RemoveAllElementStyles", x => StylesCommand("RemoveAllElementStyles", x.GetSelectedOrAllModelElementsFromDiagram(), null));

    /// <summary>
    /// Collects, for each selected model element (or every model element of the diagram when
    /// nothing is selected), the fields from GetFields(null) that are IStyleableField, and clears
    /// their style class through StylesCommand.
    /// </summary>
    public static readonly CommandDefinition RemoveAllFieldStyles
        = new(Default, "RemoveAllFieldStyles", x => StylesCommand("RemoveAllFieldStyles",
            x.GetSelectedOrAllModelElementsFromDiagram().SelectMany(e => e.GetFields(null).OfType<IStyleableField>()), null));

    /// <summary>
    /// Replaces the project's whole style set with the one in argument 0; returns null when there
    /// is no project.
    /// </summary>
    public static readonly CommandDefinition SetStyleSet
        = new(Default, "SetStyleSet", x => x.Project == null ? null : new SetStyleSetCommand(x.Project, x.Argument<StyleSet>(0)),
              arguments: [new ArgumentDefinition("StyleSet", typeof(StyleSet))]);

    /// <summary>
    /// The new default style is assigned on the working set, and StyleSetCommand then makes that
    /// set its owner.
    /// </summary>
    public static readonly CommandDefinition ChangeDefaultStyle
        = new(Default, "ChangeDefaultStyle", x => StyleSetCommand(x, set => set.DefaultStyle = x.Argument<ItemStyle>(0)),
              arguments: [new ArgumentDefinition("Style", typeof(ItemStyle))]);

    /// <summary>Puts the style in the project's style set under the style class of that name.</summary>
    public static readonly CommandDefinition ChangeStyle
        = new(Default, "ChangeStyle", x => StyleSetCommand(x, set => set.AddStyle(new StyleIdentifier(x.Argument<string>(0)), x.Argument<ItemStyle>(1))),
              arguments: [new ArgumentDefinition("StyleClass", typeof(string)), new ArgumentDefinition("Style", typeof(ItemStyle))]);

    /// <summary>
    /// Works like ChangeStyle, but takes a full StyleIdentifier instead of building one from a
    /// class name.
    /// </summary>
    public static readonly CommandDefinition ChangeStyleForIdentifier
        = new(Default, "ChangeStyleForIdentifier", x => StyleSetCommand(x, set => set.AddStyle(x.Argument<StyleIdentifier>(0), x.Argument<ItemStyle>(1))),
              arguments: [new ArgumentDefinition("Identifier", typeof(StyleIdentifier)), new ArgumentDefinition("Style", typeof(ItemStyle))]);

    /// <summary>
    /// Arguments: a style of the project's style set and its new name; the style stands under the
    /// new name in place of the old one (nothing is done when another style has that name).
    /// </summary>
    public static readonly CommandDefinition RenameStyle
        = new(Default, "RenameStyle", x =>
        {
            // Argument 0 is matched by reference against the set's values. When nothing matches,
            // or there is no project or style set, the chain yields a null identifier.
            ItemStyle style = x.Argument<ItemStyle>(0);
            string name = x.Argument<string>(1);
            StyleIdentifier id = x.Project?.StyleSet?.Styles.FirstOrDefault(s => s.Value == style).Key;
            // An empty name, or the same class name as before, gives no command.
            if (id == null || string.IsNullOrEmpty(name) || id.ClassName == name) return null;
            // The new identifier keeps the old one's Type when it has one, else its alias flag, so
            // only the name changes.
            StyleIdentifier newId = id.Type != null ? new StyleIdentifier(name, id.Type) : new StyleIdentifier(name, id.IsAlias);
            // An existing style under the new identifier blocks the rename instead of being
            // overwritten.
            if (x.Project.StyleSet.ContainsStyle(newId)) return null;
            // ReplaceStyle runs on the working set from StyleSetCommand, taking the style from
            // that set under the old identifier.
            return StyleSetCommand(x, set => set.ReplaceStyle(id, set.GetStyle(id), newId));
        },
              arguments: [new ArgumentDefinition("Style", typeof(ItemStyle)), new ArgumentDefinition("Name", typeof(string))]);

    private static Command StylesCommand(string name, IEnumerable<IStyleable> items, string styleClass)
    {
        // Every item gets a SetStyleCommand with the given class (null clears it) and null as the
        // third argument; no items gives null.
        List<Command> commands = items.Select(item => (Command)new SetStyleCommand(item, styleClass, null)).ToList();
        return commands.Count == 0 ? null : new CombinedCommand(name, commands);
    }

    /// <summary>A copy of the project's style set, changed by the edit, becomes the project's set.</summary>
    private static Command StyleSetCommand(CommandContext context, Action<StyleSet> edit)
    {
        // Without a project there is no command; a project without a style set starts from
        // CreateDefaultStyleSet.
        if (context.Project == null) return null;
        StyleSet copy = new StyleSet(context.Project.StyleSet ?? StyleSet.CreateDefaultStyleSet());
        // The edit is applied to the newly constructed set, not to context.Project.StyleSet
        // itself.
        edit(copy);
        // After the edit, the default style, which ChangeDefaultStyle may have just assigned, is
        // given this set as its owner.
        if (copy.DefaultStyle != null) copy.DefaultStyle.Owner = copy;
        return new SetStyleSetCommand(context.Project, copy);
    }

    #endregion

    #region Animations of a slide

    /// <summary>Arguments: the animation's index in the slide's order and the index it moves to.</summary>
    public static readonly CommandDefinition MoveAnimation
        = new(Default, "MoveAnimation", x => AnimationOrderCommand(x, x.Argument<int>(0), x.Argument<int>(1)),
              arguments: [new ArgumentDefinition("Index", typeof(int)), new ArgumentDefinition("NewIndex", typeof(int))]);

    /// <summary>
    /// Moving up targets index - 1; for example, index 0 gives -1, which AnimationOrderCommand
    /// rejects.
    /// </summary>
    public static readonly CommandDefinition MoveUpAnimation
        = new(Default, "MoveUpAnimation", x => AnimationOrderCommand(x, x.Argument<int>(0), x.Argument<int>(0) - 1),
              arguments: [new ArgumentDefinition("Index", typeof(int))]);

    /// <summary>
    /// Moving down targets index + 1; with three animations, index 2 gives 3, and so no command.
    /// </summary>
    public static readonly CommandDefinition MoveDownAnimation
        = new(Default, "MoveDownAnimation", x => AnimationOrderCommand(x, x.Argument<int>(0), x.Argument<int>(0) + 1),
              arguments: [new ArgumentDefinition("Index", typeof(int))]);

    /// <summary>
    /// Removal is a move to -1, built here directly because AnimationOrderCommand would reject that
    /// index. The index must lie between 0 and count - 1 of the slide's animations.
    /// </summary>
    public static readonly CommandDefinition RemoveAnimation
        = new(Default, "RemoveAnimation", x => x.Diagram is Slide slide && x.Argument<int>(0) >= 0 && x.Argument<int>(0) < slide.Animations.Count
                  ? new MoveAnimationCommand(slide, x.Argument<int>(0), -1) : null,
              arguments: [new ArgumentDefinition("Index", typeof(int))]);

    /// <summary>The Set commands change the animation that the processor's ContextObject holds.</summary>
    public static readonly CommandDefinition SetAnimationEffectType
        = new(Default, "SetAnimationEffectType", x => AnimationValueCommand(x, a => a.Type, (a, v) => a.Type = v, x.Argument<AnimationType>(0)),
              arguments: [new ArgumentDefinition("EffectType", typeof(AnimationType))]);

    /// <summary>
    /// Duration and the two waits are ints, passed through AnimationValueCommand exactly like the
    /// effect type.
    /// </summary>
    public static readonly CommandDefinition SetAnimationDuration
        = new(Default, "SetAnimationDuration", x => AnimationValueCommand(x, a => a.DurationInMS, (a, v) => a.DurationInMS = v, x.Argument<int>(0)),
              arguments: [new ArgumentDefinition("Duration", typeof(int))]);

    public static readonly CommandDefinition SetAnimationWaitBefore
        = new(Default, "SetAnimationWaitBefore", x => AnimationValueCommand(x, a => a.WaitBeforeInMS, (a, v) => a.WaitBeforeInMS = v, x.Argument<int>(0)),
              arguments: [new ArgumentDefinition("WaitBefore", typeof(int))]);

    public static readonly CommandDefinition SetAnimationWaitAfter
        = new(Default, "SetAnimationWaitAfter", x => AnimationValueCommand(x, a => a.WaitAfterInMS, (a, v) => a.WaitAfterInMS = v, x.Argument<int>(0)),
              arguments: [new ArgumentDefinition("WaitAfter", typeof(int))]);

    public static readonly CommandDefinition SetAnimationContinueOnClick
        = new(Default, "SetAnimationContinueOnClick", x => AnimationValueCommand(x, a => a.ContinueOnClick, (a, v) => a.ContinueOnClick = v, x.Argument<bool>(0)),
              arguments: [new ArgumentDefinition("ContinueOnClick", typeof(bool))]);

    private static Command AnimationOrderCommand(CommandContext context, int index, int newIndex)
    {
        // Only a Slide has animations here; any other diagram, or none, gives null.
        if (!(context.Diagram is Slide slide)) return null;
        int count = slide.Animations.Count;
        // Both indices must lie between 0 and count - 1 and must differ. For example, with 4
        // animations, moving 1 to 3 is accepted and moving 2 to 2 is not.
        return index < 0 || index >= count || newIndex < 0 || newIndex >= count || index == newIndex ? null : new MoveAnimationCommand(slide, index, newIndex);
    }

    private static Command AnimationValueCommand<T>(CommandContext context, Func<Animation, T> get, Action<Animation, T> set, T value)
    {
        // The getter and setter go to SetAnimationValueCommand together with the value; without an
        // Animation as the processor's ContextObject there is no command.
        return context.Processor.ContextObject is Animation animation ? new SetAnimationValueCommand<T>(animation, get, set, value) : null;
    }

    #endregion

    #region Selection, tools and aliases

    /// <summary>
    /// These definitions pass actionCreator instead of a command creator, so each builds a
    /// ContextAction; a null ContextSelection makes the action do nothing.
    /// </summary>
    public static readonly CommandDefinition ClearFieldSelection
        = new(Default, "ClearFieldSelection", actionCreator: x => new ContextAction(x, c => c.Processor.ContextSelection?.ClearFields()));

    public static readonly CommandDefinition SelectNextElement
        = new(Default, "SelectNextElement", actionCreator: x => new ContextAction(x, c => c.Processor.ContextSelection?.SelectNextElement()));

    public static readonly CommandDefinition SelectPreviousElement
        = new(Default, "SelectPreviousElement", actionCreator: x => new ContextAction(x, c => c.Processor.ContextSelection?.SelectPreviousElement()));

    /// <summary>The selection's own history: the selection before the last change, and back.</summary>
    public static readonly CommandDefinition PreviousSelection
        = new(Default, "PreviousSelection", actionCreator: x => new ContextAction(x, c => c.Processor.ContextSelection?.Undo()));

    public static readonly CommandDefinition NextSelection
        = new(Default, "NextSelection", actionCreator: x => new ContextAction(x, c => c.Processor.ContextSelection?.Redo()));

    /// <summary>Selects the container of the selected element.</summary>
    public static readonly CommandDefinition SelectParentContainer
        = new(Default, "SelectParentContainer", actionCreator: x => new ContextAction(x, c =>
        {
            // Only a container that is itself a diagram element gets selected; otherwise the
            // selection stays as it was.
            if (c.Element?.Container is IConcreteDiagramElement parent)
                c.Processor.ContextSelection.SelectElement(parent);
        }));

    /// <summary>Arguments: the tool, whether it stays active after its use, and its parameters.</summary>
    public static readonly CommandDefinition SetTool
        = new(Default, "SetTool", actionCreator: x => new ContextAction(x, c => c.Processor.SetActiveTool(c.Argument<ToolDefinition>(0), c.Argument<bool>(1), c.Argument<ToolParameters>(2))),
              arguments: [new ArgumentDefinition("Tool", typeof(ToolDefinition)), new ArgumentDefinition("Locked", typeof(bool), true), new ArgumentDefinition("Parameters", typeof(ToolParameters), true)]);

    /// <summary>
    /// Argument 0 may be null and goes to SetCurrentAliasGroupCommand as given; without a project
    /// there is no command.
    /// </summary>
    public static readonly CommandDefinition ChangeActiveAliasGroup
        = new(Default, "ChangeActiveAliasGroup", x => x.Project == null ? null : new SetCurrentAliasGroupCommand(x.Project, x.Argument<AliasGroup>(0)),
              arguments: [new ArgumentDefinition("AliasGroup", typeof(AliasGroup), true)]);

    /// <summary>An action that does its work on the context at once, leaving nothing to undo.</summary>
    protected sealed class ContextAction : ApplicationAction
    {
        /// <summary>
        /// The delegate given at construction, later run on the action's Context.
        /// </summary>
        private readonly Action<CommandContext> perform;

        public ContextAction(CommandContext context, Action<CommandContext> perform) : base(context)
        {
            this.perform = perform;
        }

        /// <summary>
        /// Runs the stored delegate with the base class's Context.
        /// </summary>
        protected override void PerformAction()
        {
            perform(Context);
        }
    }

    #endregion
}
