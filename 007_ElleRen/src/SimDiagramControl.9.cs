/*
 * Provides drag-over previews and double-click handling for the diagram canvas. Each drag-over
 * event clears the previous preview state, reuses the mouse-move handler to update hover tracking,
 * chooses a drop effect from the dragged payload's type, and draws preview rectangles, connectors
 * and snap lines through the canvas processor. The preview helpers follow a fixed order:
 * invalidate the old preview, reset it, add the new shapes, then invalidate again so both the old
 * and new areas are repainted. A double-click runs a grip action, removes a relation bend point,
 * or, depending on modifiers and settings, selects all elements of the same type, starts field
 * editing, opens a link or diagram, or shows the properties form.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Uml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.SmartHelpers;
using ElleRen.DiagramControl;
using ElleRen.DiagramControl.ContextToolbar;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.Properties;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.IO;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.StyledPanel;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Diagramming;
using GarreTix.Common.Gui.Resizing;
using Button = GarreTix.Controls.ExpanderToolbar.Button;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using DiagramEventArgs = ElleRen.Core.Projecting.DiagramEventArgs;

namespace ElleRen;

public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
{
    #region Canvas Event Handlers

    /// <summary>
    /// Runs for every drag-over event and rebuilds all drop-preview state from scratch, so the drop
    /// handler only sees values computed for the latest pointer position.
    /// </summary>
    private void Canvas_DragOver(object? sender, DragEventArgs e)
    {
        if (!allowedDragAndDrop) return;
        // Any inline field edit still in progress is ended first, because the hover element and
        // field are about to change under it.
        if (editedField != null) ConfirmEditing(false, false);

        // e.X and e.Y are screen coordinates: they are converted to canvas client coordinates and
        // then, through GetRealLocation, to the diagram coordinates that element bounds use.
        var clientLocation = canvas.PointToClient(new Point(e.X, e.Y));
        var realLocation = GetRealLocation(clientLocation.X, clientLocation.Y);

        // Sends a simulated button-less mouse move so hover tracking updates as it would for a
        // normal pointer move. The flag is set only for the length of that call, which lets
        // Canvas_MouseMove tell that a drag is in progress.
        draggingDuringMouseMove = true;
        Canvas_MouseMove(sender, new MouseEventArgs(MouseButtons.None, 0, clientLocation.X, clientLocation.Y, 0));
        draggingDuringMouseMove = false;

        TryAutoScroll(clientLocation, true);

        // The hot area under the pointer on the hovered element, or null when nothing is hovered.
        dropTargetArea = HoverElement?.GetHotArea(realLocation);

        // These defaults apply unless a branch below changes them: only the element-collection
        // branch sets a drop type, and only the toolbox and project-item paths set the two flags.
        dragDropType = ElementDropType.None;
        dragLocation = realLocation;
        dragActionCannotBeTargetToElement = false;
        hoverElementCanBeUsedAsContainerForDraggedElement = false;

        // File drops and Unicode text are accepted here. This check is separate from the chain
        // below, so a typed payload that is also present can still override the effect.
        if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
        {
            e.Effect = DragDropEffects.All;
        }
        else if (e.Data.GetDataPresent(DataFormats.UnicodeText, false))
        {
            e.Effect = DragDropEffects.All;
        }

        // A toolbox button is being dragged; what the preview looks like depends on which tool the
        // button creates.
        if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<Button>(e))
        {
            var button = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<Button>(e);
            DragToolboxItemOverCanvas(e, button, realLocation);

            e.Effect = DragDropEffects.All;
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<ProjectItemWrapper>(e))
        {
            // A single project item is previewed as one rectangle centred on the pointer, 200x100
            // unless the item is a concrete element. Example: pointer at (500,300) with the
            // default size gives (400,250,200,100) before grid snapping.
            e.Effect = DragDropEffects.All;

            var wrapper = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<ProjectItemWrapper>(e);

            InvalidateDragBounds();
            ResetDragBounds();

            var size = new SizeF(200, 100);

            if (wrapper.Item is IConcreteDiagramElement element)
            {
                size = new SizeF(element.Width, element.Height);
                // The flag is true when nothing is hovered or when the hovered element refuses
                // this element as a drop.
                dragActionCannotBeTargetToElement = !(HoverElement?.CanBeElementDroppedToThisElement(element, default, false, realLocation) ?? false);
                hoverElementCanBeUsedAsContainerForDraggedElement = HoverElement?.CanBeUsedAsContainerFor(element) ?? false;
            }

            var rect = new RectangleF(dragLocation.X - size.Width / 2, dragLocation.Y - size.Height / 2, size.Width, size.Height);

            // Grid snapping is applied to the location first and then to the size.
            rect = GridSettings.ApplyOnlyForLocation(rect);
            rect = GridSettings.ApplyOnlyForSize(rect);

            AddDragBounds(new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), false);
            InvalidateDragBounds();
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<List<ProjectItemWrapper>>(e))
        {
            e.Effect = DragDropEffects.All;
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<DesignPattern>(e))
        {
            e.Effect = DragDropEffects.All;
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<IEnumerable<IConcreteDiagramElement>>(e))
        {
            e.Effect = DragDropEffects.All;

            // KeyState bit 8 is Ctrl, which requests a copy, and bit 4 is Shift, which requests a
            // cut. Ctrl wins when both are held; with neither, the drop type stays None.
            if ((e.KeyState & 8) == 8)
            {
                dragDropType = ElementDropType.Copy;
            }
            else if ((e.KeyState & 4) == 4)
            {
                dragDropType = ElementDropType.Cut;
            }

            var elements = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<IEnumerable<IConcreteDiagramElement>>(e);

            DragOverWithElements(elements, realLocation);
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<Graphic>(e))
        {
            e.Effect = DragDropEffects.All;

            var shape = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<Graphic>(e);

            DragOverWithGraphic(shape, realLocation);
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<DiagramNavigableField>(e) ||
            GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<List<ConcreteField>>(e))
        {
            // For dragged fields, holding Ctrl copies and anything else moves.
            if ((e.KeyState & 8) == 8) e.Effect = DragDropEffects.Copy; else e.Effect = DragDropEffects.Move;

            // The old hover element is invalidated before it is replaced, so its highlight is
            // repainted away.
            if (HoverElement != null) InvalidateRealPos(Rectangle.Round(HoverElement.Bounds));

            // The hover element is recomputed directly here, with relations placed first when
            // relationsAlwaysOnTop is set.
            canvasProcessor.HoverElement = Diagram.GetElementAt(realLocation, relationsAlwaysOnTop, true);
            if (HoverElement != null)
            {
                canvasProcessor.HoverField = HoverElement.GetFieldAt(realLocation);

                if (HoverField != null)
                {
                    var navigableField = GarreTix.Common.Utils.DragAndDrop.GetDragDropData<DiagramNavigableField>(e);
                    // When the payload is a List<ConcreteField> rather than a navigable field,
                    // navigableField is null and null is passed to CanBeFieldAdded.
                    if (HoverElement.ModelElement.CanBeFieldAdded(navigableField?.ConcreteField?.Field as IEditableField))
                    {
                        // The drop position is chosen by comparing the pointer with the field's
                        // vertical midpoint. Example: a field at Y=100 with height 20 has its
                        // midpoint at 110, so a pointer at Y=105 gives DropTopBorderArea.
                        if (HoverField.Bounds.Y + HoverField.Bounds.Height / 2 > realLocation.Y) canvasProcessor.HoverFieldHoverType = FieldHoverType.DropTopBorderArea; else canvasProcessor.HoverFieldHoverType = FieldHoverType.DropBottomBorderArea;
                    }
                    else
                    {
                        canvasProcessor.HoverFieldHoverType = FieldHoverType.None;
                    }

                    InvalidateRealPos(Rectangle.Round(HoverElement.Bounds));
                }
            }
        }
        else if (GarreTix.Common.Utils.DragAndDrop.ContainsDragDropData<FormattedText>(e))
        {
            e.Effect = DragDropEffects.All;
        }

        // The dragged object is cleared at the end of every drag-over, whichever branch ran.
        AssociatedProcessor.DraggedObject = null;
    }

    /// <summary>
    /// Builds one of three previews for a toolbox drag: relation connectors, sequence-message
    /// connectors, or a sized element rectangle snapped to its surroundings.
    /// </summary>
    private void DragToolboxItemOverCanvas(DragEventArgs e, Button button, Point realLocation)
    {
        // A tool instance is created from the button's definition and bound to this canvas
        // processor.
        var tool = ((ToolDefinition)button.Tool).Tool(canvasProcessor);

        if (tool is RelationTool)
        {
            InvalidateDragBounds();
            ResetDragBounds();

            // When elements are selected and a different element is hovered, one straight
            // connector is drawn from the centre of each selected element to the hover element's
            // centre.
            if (Selection.Element != null && HoverElement != null && HoverElement != Selection.Element)
            {
                foreach (var element in Selection.Elements)
                {
                    var from = DrawingUtils.GetCenterOfRectangle(element.Bounds);
                    var to = DrawingUtils.GetCenterOfRectangle(HoverElement.Bounds);

                    AddDragConnector(new Polyline([from, to]), true, true);
                }
            }
            else
            {
                // A hovered element that is not a container holding nested non-border elements
                // gets a self-loop preview. Example: bounds (100,100,80,40) give the points
                // (140,100), (140,50), (50,50), (50,120), (100,120).
                if (HoverElement != null && !(HoverElement.IsContainer && HoverElement.NestedElements != null && HoverElement.HasNestedNonBorderElements))
                {
                    AddDragConnector(new Polyline(new[]
                    {
                        new PointF(HoverElement.Bounds.X + HoverElement.Bounds.Width / 2,
                        HoverElement.Bounds.Y),
                        new PointF(HoverElement.Bounds.X + HoverElement.Bounds.Width / 2,
                        HoverElement.Bounds.Y - 50),
                        new PointF(HoverElement.Bounds.X - 50,
                        HoverElement.Bounds.Y - 50),
                        new PointF(HoverElement.Bounds.X - 50,
                        HoverElement.Bounds.Y + HoverElement.Bounds.Height / 2),
                        new PointF(HoverElement.Bounds.X,
                        HoverElement.Bounds.Y + HoverElement.Bounds.Height / 2),


                    }), true, true);
                }
                else
                {
                    // Otherwise the placement helper proposes a pair of items to connect. If it
                    // finds none, a 100-unit diagonal through the pointer is shown and marked as
                    // not attached to elements.
                    var helper = new RelationPlacementHelper(Diagram);
                    var result = helper.GetPlacement(realLocation);

                    if (result != null && result.FromItem != null && result.ToItem != null)
                    {
                        var from = DrawingUtils.GetCenterOfRectangle(result.FromItem.Bounds);
                        var to = DrawingUtils.GetCenterOfRectangle(result.ToItem.Bounds);

                        AddDragConnector(new Polyline([from, to]), true, true);
                    }
                    else
                    {
                        var from = new PointF(realLocation.X - 50, realLocation.Y - 50);
                        var to = new PointF(realLocation.X + 50, realLocation.Y + 50);

                        AddDragConnector(new Polyline([from, to]), true, false);
                    }
                }
            }

            InvalidateDragBounds();
            CanvasProcessor.ShowDraggedBounds(false);
        }
        else if (tool is SequenceActionTool || tool.Definition == Core.Diagramming.Tools.Catalogs.UmlToolCatalog.FoundMessageTool || tool.Definition == Core.Diagramming.Tools.Catalogs.UmlToolCatalog.LostMessageTool)
        {
            InvalidateDragBounds();
            ResetDragBounds();

            // A found message is previewed without a source and a lost message without a target.
            var helper = new SequenceMessagesPlacementHelper(Diagram);
            helper.UndefinedSource = tool.Definition == Core.Diagramming.Tools.Catalogs.UmlToolCatalog.FoundMessageTool;
            helper.UndefinedTarget = tool.Definition == Core.Diagramming.Tools.Catalogs.UmlToolCatalog.LostMessageTool;

            var result = helper.GetPlacement(realLocation);

            if (result != null)
            {
                // With both ends found, the connector runs horizontally at the pointer's Y between
                // the centres of the two items.
                if (result.FromItem != null && result.ToItem != null)
                {
                    var from = DrawingUtils.GetCenterOfRectangle(result.FromItem.Bounds);
                    from.Y = realLocation.Y;
                    var to = DrawingUtils.GetCenterOfRectangle(result.ToItem.Bounds);
                    to.Y = realLocation.Y;

                    AddDragConnector(new Polyline([from, to]), true, true);
                }
                else if (result.FromItem != null)
                {
                    // With only a source found, the connector runs from the source's centre X to
                    // the pointer at the pointer's Y.
                    var from = DrawingUtils.GetCenterOfRectangle(result.FromItem.Bounds);
                    from.Y = realLocation.Y;
                    var to = from;
                    to.X = realLocation.X;
                    to = to with { Y = realLocation.Y };

                    AddDragConnector(new Polyline([from, to]), true, true);
                }
                else if (result.ToItem != null)
                {
                    var from = DrawingUtils.GetCenterOfRectangle(result.ToItem.Bounds);
                    from.Y = realLocation.Y;
                    var to = from;
                    to.X = realLocation.X;
                    to = to with { Y = realLocation.Y };

                    // The point order is reversed so that the line still ends at the target item.
                    AddDragConnector(new Polyline([to, from]), true, true);
                }
            }

            InvalidateDragBounds();
            CanvasProcessor.ShowDraggedBounds(false);
        }
        else
        {
            // Any other tool creates an element, so its preview is marked as not a drop onto
            // another element.
            dragActionCannotBeTargetToElement = true;

            // The canvas is assigned before GetDefaultSize and SnapBoundsToOtherElement are called
            // on the tool.
            tool.Canvas = canvasProcessor;

            var size = tool.GetDefaultSize();

            InvalidateDragBounds();
            ResetDragBounds();

            var rect = new RectangleF(realLocation.X - size.Width / 2, realLocation.Y - size.Height / 2, size.Width, size.Height);

            ElementAnchorStyles box = 0;

            // KeyState bit 32 is Alt; holding it skips snapping the preview to the hovered
            // element.
            if ((e.KeyState & 32) != 32)
            {
                rect = tool.SnapBoundsToOtherElement(HoverElement, rect, out box);
            }

            // With grid settings applied, AddDragBounds returns the adjusted rectangle, and snap
            // lines are computed from that result.
            rect = AddDragBounds(rect, true);
            ShowAutoSnapLinesFor(rect, false);

            InvalidateDragBounds();
        }
    }

    /// <summary>
    /// Marks every area the current preview covers as needing a repaint. It is called before a
    /// reset to erase the old preview and after adding shapes to draw the new one. SuppressUpdate
    /// is lifted for the duration and then restored to its earlier value.
    /// </summary>
    private void InvalidateDragBounds()
    {
        var prevSuppress = Canvas.SuppressUpdate;
        Canvas.SuppressUpdate = false;
        InvalidateAutoSnapLines();

        // Rectangles are inflated by 80 units and line bounds by 10 before invalidation, so the
        // repainted area extends beyond the shapes themselves.
        if (HoverElement != null) InvalidateRealPos(Rectangle.Round(HoverElement.Bounds.InflateRectangle(80)));

        foreach (var rect in canvasProcessor.DragBounds)
        {
            InvalidateRealPos(Rectangle.Round(rect.InflateRectangle(80)));
        }

        foreach (var line in canvasProcessor.DragLines)
        {
            InvalidateRealPos(Rectangle.Round(line.GetBounds().InflateRectangle(10)));
        }

        Canvas.SuppressUpdate = prevSuppress;
    }

    /// <summary>
    /// Previews a group of dragged elements, keeping their layout relative to one another and
    /// centring the group's combined bounds on the pointer.
    /// </summary>
    private void DragOverWithElements(IEnumerable<IConcreteDiagramElement> elements, PointF dragLocation)
    {
        InvalidateDragBounds();
        ResetDragBounds();

        var originalRect = DiagramMeasure.GetBounds(elements);

        var rect = new RectangleF(dragLocation.X - originalRect.Width / 2, dragLocation.Y - originalRect.Height / 2, originalRect.Width, originalRect.Height);

        rect = GridSettings.ApplyOnlyForLocation(rect);
        rect = GridSettings.ApplyOnlyForSize(rect);

        // Only the first element is checked for the container test; an empty sequence passes null.
        hoverElementCanBeUsedAsContainerForDraggedElement = HoverElement?.CanBeUsedAsContainerFor(elements.FirstOrDefault()) ?? false;

        foreach (var element in elements)
        {
            // Relations get no preview rectangle of their own.
            if (element is ConcreteRelation) continue;

            // Each element keeps its offset within the original group bounds, added to the snapped
            // origin of the new group rectangle.
            var relativeLocation = MathUtils.GetRelativeLocation(originalRect, element.Bounds);

            var rectNew = new RectangleF(rect.X + relativeLocation.X, rect.Y + relativeLocation.Y, element.Bounds.Width, element.Bounds.Height);
            AddDragBounds(rectNew, false);

            // A movement line from the old centre to the new one is drawn only for elements that
            // come from this diagram.
            if (element.ParentDiagram == Diagram)
            {
                CanvasProcessor.AddDragLine(new Polyline(new Line(element.Bounds.GetCenter(), rectNew.GetCenter())));
            }
        }

        // Snap lines are shown only when the pointer is not over a drop target; otherwise any
        // existing ones are cleared.
        if (!IsDraggedOverTarget()) ShowAutoSnapLinesFor(rect, false);
        else ClearAutoSnapLines();

        InvalidateDragBounds();
    }

    private void DragOverWithGraphic(Graphic shape, PointF dragLocation)
    {
        InvalidateDragBounds();
        ResetDragBounds();

        var size = shape.MainBounds;
        // The graphic's size is bounded by a 200x200 square, centred, before it is placed on the
        // pointer.
        size.Size = DrawingUtils.GetBoundsWithinBounds(size.Size, new Rectangle(0, 0, 200, 200), true, ContentAlignment.MiddleCenter).Size;

        var rect = new RectangleF(dragLocation.X - size.Width / 2, dragLocation.Y - size.Height / 2, size.Width, size.Height);

        rect = GridSettings.ApplyOnlyForLocation(rect);
        rect = GridSettings.ApplyOnlyForSize(rect);

        AddDragBounds(new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), false);

        if (!IsDraggedOverTarget()) ShowAutoSnapLinesFor(rect, false);
        else ClearAutoSnapLines();

        InvalidateDragBounds();
    }

    private RectangleF AddDragBounds(RectangleF bounds, bool applyGridSettings)
    {
        return CanvasProcessor.AddDragBounds(bounds, applyGridSettings);
    }

    /// <summary>
    /// Snaps each point in place with ApplyToEndPoint when grid settings are requested, registers
    /// the line with the processor, and returns the same instance it was given.
    /// </summary>
    private Polyline AddDragConnector(Polyline line, bool applyGridSettings, bool isAttachedToElements)
    {
        CanvasProcessor.ShowDraggedBounds(isAttachedToElements);

        if (applyGridSettings)
        {
            for (var i = 0; i < line.Points.Count; i++)
            {
                var point = line.Points[i];
                line.UpdatePoint(i, GridSettings.ApplyToEndPoint(point));
            }
        }

        CanvasProcessor.AddDragLine(line);

        return line;
    }

    private void ResetDragBounds()
    {
        CanvasProcessor.ResetDragBounds();
    }

    /// <summary>
    /// Snap lines are computed first and then invalidated, so the newly shown lines get painted.
    /// </summary>
    private void ShowAutoSnapLinesFor(RectangleF bounds, bool excludeSelectedElements)
    {
        CanvasProcessor.ShowAutoSnapLinesFor(bounds, excludeSelectedElements);
        InvalidateAutoSnapLines();
    }

    private void Canvas_MouseDoubleClick(object? sender, MouseEventArgs e)
    {
        // A double-click that lands while the context toolbar holds the mouse is ignored.
        if (contextToolbar != null && contextToolbar.IsMouseDown) return;

        OnDoubleClick(e);

        if (e.Button == MouseButtons.Left)
        {
            // The active item, snap lines and canvas paint are cleared before any action is
            // chosen.
            ClearActiveItem();
            ClearAutoSnapLines();
            canvas.Invalidate();

            // Nothing further happens if the active tool suppresses the context menu or if there
            // is no grip layer.
            if (ActiveTool?.SuppressContextMenu ?? false) return;
            if (GripLayer == null) return;

            var hoverGrip = GripLayer.HoverGrip;

            // The auto-size grips resize the active element to fit: in both dimensions, in width
            // only, or in height only.
            if (hoverGrip.Type == GripType.AutoSize)
            {
                canvasProcessor.AutoSizeActiveElement();
            }
            else if (hoverGrip.Type == GripType.AutoWidth)
            {
                canvasProcessor.AutoWidthActiveElement();
            }
            else if (hoverGrip.Type == GripType.AutoHeight)
            {
                canvasProcessor.AutoHeightActiveElement();
            }
            else
            {

                if (!canvasProcessor.LockedPositions && Selection.Element is ConcreteRelation relation && hoverGrip.Type == GripType.ResizeEndPoint)
                {
                    // Only interior bend points can be removed; the first and last control points
                    // are the relation's ends. pressedMouseButtons is cleared after the command
                    // runs.
                    if (hoverGrip.PointIndex != 0 && hoverGrip.PointIndex != relation.ControlPoints.Count - 1)
                    {
                        var removeCommand = new RemoveLinePointCommand(relation, hoverGrip.PointIndex);

                        Project.Execute(removeCommand);

                        InvalidateCanvas();
                        pressedMouseButtons = MouseButtons.None;
                    }
                }
                else
                {
                    // The grip command is looked up for the selected grip, whereas the checks
                    // above use the hover grip.
                    var command = Selection.Element?.GetGripCommand(CanvasProcessor, GripLayer.SelectedGrip, ItemGripAction.DoubleClicked);

                    if (command != null)
                    {
                        Project.Execute(command);
                    }
                    else
                    {
                        // Alt plus double-click selects every element whose type name matches the
                        // hovered element's.
                        if (AltPressed)
                        {
                            pressedMouseButtons = MouseButtons.None;
                            if (HoverElement != null) Selection.SelectAllOfSameType(HoverElement.TypeName);
                        }
                        else if ((Settings.Default.Renaming == RenamingKind.DoubleClick || Settings.Default.Renaming == RenamingKind.SecondClick) && HoverField != null)
                        {
                            StartFieldEditing();
                        }
                        else if (HoverElement?.ModelElement != null)
                        {
                            // Priority order: open the hyperlink, then the first nested diagram,
                            // then an associated diagram other than this one, and only then show
                            // the properties form.
                            if (!string.IsNullOrWhiteSpace(HoverElement.ModelElement.HyperLink)) RunLink(HoverElement.ModelElement);
                            else if (HasNestedDiagrams(HoverElement.ModelElement)) OnDiagramOpening(new DiagramEventArgs(HoverElement.ModelElement.NestedDiagrams.FirstOrDefault()));
                            else if (HasAssociatedDiagrams(HoverElement.ModelElement)) OnDiagramOpening(new DiagramEventArgs(GetAssociatedDiagram(HoverElement.ModelElement)));
                            else ShowPropertiesForm();
                        }
                    }

                }
            }
        }
    }

    private Diagram GetAssociatedDiagram(IModelElement modelElement)
    {
        // The cast requires the model element to implement IProjectItemWithLinks. First throws
        // when no other diagram exists, which is why the caller checks HasAssociatedDiagrams
        // first.
        return ((IProjectItemWithLinks)modelElement).AssociatedDiagrams.First(x => x != Diagram);
    }

    private bool HasAssociatedDiagrams(IModelElement modelElement)
    {
        return ((IProjectItemWithLinks)modelElement).AssociatedDiagrams.Any(x => x != Diagram);
    }

    private bool HasNestedDiagrams(IModelElement modelElement)
    {
        // A null element or null list yields false, since a lifted comparison with null is false.
        return modelElement?.NestedDiagrams?.Count > 0;
    }

    private void RunLink(IModelElement modelElement)
    {
        if (modelElement == null) return;

        // Any exception raised while opening the link is caught and reported in a localized
        // message box that shows the link text.
        try
        {
            NetCoreUtils.OpenUrlInBrowser(modelElement.HyperLink);
        }
        catch
        {
            Localizer.Instance.ShowLocalizedMessageBox("LinkNotAccessible", modelElement.HyperLink, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    #endregion Canvas Event Handlers
}
