/*
 * Paint helpers for a diagram-editing user control. CreateDiagramDrawer copies the control's view,
 * selection, hover and highlight state into a new DiagramDrawer. The other helpers take that
 * drawer and draw overlays on it: ERD attribute highlights, drag-and-drop feedback, equal-size
 * markers while resizing, relationship end-lock hot spots, and the background. Most of them read
 * shared control state instead of taking arguments: HoverElement, GripLayer, Selection,
 * canvasProcessor and lastLocation. That state must be current before the paint that uses it.
 */
using System ;
using System.Collections.Generic ;
using System.Linq ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;
using GarreTix.Common.Commands ;
using GarreTix.Common.Drawing ;
using GarreTix.Common.Geometry ;
using GarreTix.Common.Gui.Scrollable ;
using GarreTix.Common.Gui.Resizing ;
using GarreTix.Localization ;
using ElleRen ;
using ElleRen.Core.CommandProcessing ;
using ElleRen.Core.DiagramItems ;
using ElleRen.Core.DiagramItems.Concrete ;
using ElleRen.Core.DiagramItems.Erd ;
using ElleRen.Core.DiagramItems.Fields ;
using ElleRen.Core.DiagramRendering ;
using ElleRen.Core.DiagramRendering.Grips ;
using ElleRen.Core.Diagramming ;
using ElleRen.Core.Diagramming.Tools.Base ;
using ElleRen.Core.Projecting ;
using ElleRen.Core.Projecting.Fields ;
using ElleRen.Core.Projecting.Settings ;
using ElleRen.DiagramControl ;
using Point = System.Drawing.Point ;
using Size = System.Drawing.Size ;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

using ElleRen.DiagramControl;
namespace ElleRen
{
public partial class SimDiagramControl : UserControl
    , ILocalizable
    , IGlobalScrollable
    , IZoomable
    , IClipboardEditor
    , IContextEditor
    , IDiagramEditor
{
      
    /// <summary>
    /// For each relationship, finds the attributes on both of its ends that take part in its
    /// attribute pairs, then draws those fields highlighted. All fields are gathered first and
    /// drawn in one pass at the end. A field that appears in several relationships is added, and
    /// drawn, once for each of them.
    /// </summary>
    void HighlightErdRelationships(DiagramDrawer drawer, List<ConcreteRelation> relationships) {

            List<DiagramNavigableField> fieldsToHighlight = new List<DiagramNavigableField>();

            foreach (ConcreteRelation concreteRelationObj in relationships)
            {
                // The null-conditional skips null list entries. The 'as' skips relations whose
                // model element is not an ERD relationship, so non-ERD links in the list are
                // ignored.
                IErdRelationship relationship = concreteRelationObj?.ModelElement as IErdRelationship;

                if (relationship != null && relationship.AttributePairs != null)
                {
                    // Distinct only removes repeats within this relationship. It is a lookup set
                    // for the Contains filters below.
                    List<ErdEntityAttribute> fromAttributes = relationship.AttributePairs
                        .Select(x => x.FromAttribute)
                        .Distinct()
                        .ToList();
                    List<ErdEntityAttribute> toAttributes = relationship.AttributePairs
                        .Select(x => x.ToAttribute)
                        .Distinct()
                        .ToList();

                    {
                        // The model entity must be an ErdEntity and the concrete end must exist,
                        // because fields are looked up on the concrete item by model attribute.
                        var withBlock = relationship.FromItem as ErdEntity;
                        if (withBlock != null && concreteRelationObj.FromItem != null)
                        {

                            // Filtering the entity's own Attributes list, rather than the pair
                            // list, keeps the entity's attribute order. It also drops pair
                            // attributes that no longer belong to the entity.
                            List<ErdEntityAttribute> fromRelevantAttributes = withBlock.Attributes.Where(x => fromAttributes.Contains(x)).ToList();
                            foreach (ErdEntityAttribute a in fromRelevantAttributes)
                            {
                                // GetField can return null, for example when the field is not
                                // shown on this diagram item, so each result is checked before it
                                // is added.
                                DiagramNavigableField field = concreteRelationObj.FromItem.GetField(a);
                                if (field != null)
                                {
                                    fieldsToHighlight.Add(field);
                                }
                            }
                        }
                    }

                    {
                        var withBlock1 = relationship.ToItem as ErdEntity;

                        if (withBlock1 != null && concreteRelationObj.ToItem != null)
                        {

                            List<ErdEntityAttribute> toRelevantAttributes = withBlock1.Attributes.Where(x => toAttributes.Contains(x)).ToList();
                            foreach (ErdEntityAttribute a in toRelevantAttributes)
                            {
                                DiagramNavigableField field = concreteRelationObj.ToItem.GetField(a);
                                if (field != null)
                                {
                                    fieldsToHighlight.Add(field);
                                }
                            }
                        }
                    }
                }
            }

            // Highlights are drawn only after every relationship has been scanned.
            foreach (DiagramNavigableField field in fieldsToHighlight)
                drawer.DrawHighlightedField(field.ConcreteField);


        }
    /// <summary>
    /// Highlights every ERD relationship that uses the given field's attribute on either side, plus
    /// the matching attributes on the entity at the other end. The field's Field must be an
    /// ErdEntityAttribute, because the cast below throws otherwise.
    /// </summary>
    void HighlightFieldRelationship(DiagramDrawer drawer, ConcreteField field) {

            // Find all erd relationships of the selected field
            IConcreteDiagramElement concreteElement = field.Owner?.Specification;

            ErdEntityAttribute attribute = (ErdEntityAttribute)field.Field;

            // Keeps a relationship if any of its attribute pairs has this attribute as its From or
            // To side.
            List<ConcreteRelation> relationships = concreteElement.Relationships
                .Where(x => x.ModelElement is IErdRelationship &&
                    ((IErdRelationship)x.ModelElement).AttributePairs.Any(
                        y => y.FromAttribute == attribute || y.ToAttribute == attribute)).ToList();

            // Find the related attributes
            List<DiagramNavigableField> fieldsToHighlight = new List<DiagramNavigableField>();
            foreach (ConcreteRelation concreteRelationObj in relationships)
            {
                var withBlock = concreteRelationObj.ModelElement as IErdRelationship;
                if (withBlock != null)
                {

                    List<ErdEntityAttribute> oneSideAttributes = new List<ErdEntityAttribute>();
                    // If the attribute is on the From side of any pair, the other side is the To
                    // side. Otherwise the attribute must be on the To side, so the From side is
                    // used. All pairs are taken, not just the ones containing the attribute. With
                    // pairs (A→X) and (B→Y) and A selected, both X and Y are highlighted.
                    if (withBlock.AttributePairs.Any(x => x.FromAttribute == attribute))
                    {
                        // Distinct is applied to the pairs, not the attributes, so the list can
                        // hold repeats. The later Contains filter makes repeats harmless.
                        oneSideAttributes = withBlock.AttributePairs
                            .Distinct()
                            .Select(x => x.ToAttribute)
                            .ToList();
                    }
                    else
                    {
                        oneSideAttributes = withBlock.AttributePairs
                            .Distinct()
                            .Select(x => x.FromAttribute)
                            .ToList();
                    }

                    // The related entity is whichever end is not the element that owns the
                    // selected field, and it must be a ConcreteErdEntity. In a self-relationship
                    // both ends are the same element, and the From test wins, so the To item is
                    // used.
                    ConcreteErdEntity relatedEntity = null;
                    { if (concreteRelationObj.FromItem == concreteElement && concreteRelationObj.ToItem as ConcreteErdEntity != null)
                        {
                            relatedEntity = (ConcreteErdEntity)concreteRelationObj.ToItem;
                        }
                        else if (concreteRelationObj.ToItem == concreteElement && concreteRelationObj.FromItem as ConcreteErdEntity != null)
                        {
                            relatedEntity = (ConcreteErdEntity)concreteRelationObj.FromItem;
                        } }                     if (relatedEntity != null)
                    {

                        // As in HighlightErdRelationships, filtering the entity's own attribute
                        // list keeps its order and skips attributes it no longer has.
                        List<ErdEntityAttribute> relevantAttributes = relatedEntity.ModelElement.Attributes.Where(x => oneSideAttributes.Contains(x)).ToList();
                        foreach (ErdEntityAttribute a in relevantAttributes)
                        {
                            DiagramNavigableField related = relatedEntity.GetField(a);
                            if (related != null)
                            {
                                fieldsToHighlight.Add(related);
                            }
                        }
                    }
                }
            }

            // Relationship highlights are drawn before the field highlights, so the fields end up
            // on top.
            foreach (ConcreteRelation relationship in relationships)
                drawer.DrawObjectHighlight(relationship);

            foreach (DiagramNavigableField field2 in fieldsToHighlight)
                drawer.DrawHighlightedField(field2.ConcreteField);



        }
    /// <summary>
    /// Builds a drawer for one paint call from the event's Graphics and the control's current
    /// settings. Every property is assigned here, so the result reflects the state at the moment of
    /// the paint.
    /// </summary>
    DiagramDrawer CreateDiagramDrawer(PaintEventArgs e) {
            // With adaptive rendering quality, use draft quality
            // during interactive rendering
            RenderingQuality usedRenderingQuality;
            // Example: with renderingQuality set to high and adaptive quality on, an interactive
            // repaint (such as during a drag) draws in Draft. The next non-interactive repaint
            // returns to the configured quality.
            if (interactiveRendering && Properties.Settings.Default.AdaptiveRenderingQuality && renderingQuality != RenderingQuality.Draft)
                usedRenderingQuality = RenderingQuality.Draft;
            else
                usedRenderingQuality = renderingQuality;

            DiagramDrawer drawer = new DiagramDrawer(e.Graphics
                                        , Diagram
                                        , true
                                        , usedRenderingQuality
                                        , antiAliasing
                                        , this.DeviceDpi);
            drawer.TextContrast = textContrast;
            drawer.TextRenderingHint = textRenderingHint;
            drawer.DefaultSplitOnNaturalBreaks = Properties.Settings.Default.NaturalLineBreaks;
            if (drawingStrategy != null)
                drawer.Strategy = drawingStrategy;
            // Wraps the current selection in a new DiagramSelection object for the drawer.
            drawer.Selection = new DiagramSelection(Selection.CurrentSelection);
            drawer.SelectedElement = Selection.Element;
            drawer.DrawArea = DrawArea;
            drawer.Zoom = Zoom;
            drawer.HoverElement = HoverElement;
            drawer.HoverGrip = GripLayer.HoverGrip;
            drawer.HoverField = HoverField;
            drawer.HoverFieldHoverType = canvasProcessor.HoverFieldHoverType;
            drawer.DiagramCachedVersion = diagramCachedVersion;
            drawer.DiagramThumbnailsCache = diagramThumbnailCache;
            drawer.ShowAssociatedDiagrams = showAssociatedDiagrams;
            drawer.ShowMultipleUsageOfElement = showMultipleUsageOfElement;
            drawer.ShowCreatorsAndParticipants = showCreatorsAndParticipants;
            drawer.RelationshipRenderingOrder = relationsAlwaysOnTop;
            drawer.DrawHopOnRelationshipIntersection = DrawHopOnRelationshipIntersection;
            drawer.HighlightTrackedChanges = highlightTrackedChanges;
            drawer.AllowSimplifiedRendering = allowOverviewZoom;
            // Drawing modifications are copied entry by entry into the drawer's own collection.
            if (drawingModifications != null)
            {
                if (drawingModifications.Count > 0)
                {
                    foreach (var item in drawingModifications)
                        drawer.DrawingModifications.Add(item.Key, item.Value);
                }
            }
            drawer.HighlightEnabled = highlightEnabled;
            // Highlight targets are set only when highlighting is on. Text position and length are
            // set only when a specific part is highlighted, so without a part the drawer keeps its
            // defaults.
            if (highlightEnabled)
            {
                drawer.HighlightElement = highlightedElement;

                if (highlightedPart != null)
                {
                    {
                        var withBlock = drawer;
                        withBlock.HighlightPartType = highlightedPart.Type;
                        withBlock.HighlightPart = highlightedPart.PartObject;
                        withBlock.HighlightTextPosition = highlightedTextPosition;
                        withBlock.HighlightTextLength = highlightedTextLength;
                    }
                }
            }
            return drawer;
        }
    /// <summary>
    /// Draws drag feedback, and does so only while the canvas processor says dragged bounds are
    /// visible. When the drag is over a target, it marks the target: a drop area, a relationship
    /// outline with a snap square, or the hovered element's box. Otherwise it draws the dragged
    /// outlines and connector lines.
    /// </summary>
    void DrawDragBounds(DiagramDrawer drawer) {
            if (canvasProcessor.AreDraggedBoundsVisible)
            {
                // Compositing is switched to HighSpeed for the overlay and restored at the end, so
                // later drawing on the same Graphics keeps its original quality.
                CompositingQuality originalCompositingQuality = drawer.Graphics.CompositingQuality;
                drawer.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                if (IsDraggedOverTarget())
                {
                    if (dropTargetArea != null)
                    {
                        RectangleF bounds = dropTargetArea.Bounds;
                        // The grip's Tag is used as a label only when it is a string. Any other
                        // tag, or a missing area or grip, gives an empty label and no text.
                        string gripText = (dropTargetArea?.Grip?.Tag as string) ?? "";

                        drawer.DrawRectangle(drawer.SelectionUnderPen, bounds);

                        if (!string.IsNullOrEmpty(gripText))
                        {
                            // When there is a label, the area is first filled opaque white so the
                            // translucent selection brush and the centred text stand out from
                            // whatever lies underneath.
                            drawer.FillRectangle(Brushes.White, bounds);
                        }

                        drawer.FillRectangle(drawer.SelectionBrush, bounds);
                        drawer.DrawRectangle(drawer.SelectionOverPen, bounds);

                        drawer.DrawTargetSelection(drawer.SelectionBrush, bounds);

                        if (!string.IsNullOrEmpty(gripText))
                        {
                            drawer.DrawString(gripText, dragFont, drawer.DragBrush, bounds, false, new StringFormat()
                            {
                                Alignment = StringAlignment.Center,
                                LineAlignment = StringAlignment.Center
                            });
                        }
                    }
                    else if (HoverElement is ConcreteRelation)
                    {
                        // When hovering a relationship, the target is its outline path. A square
                        // 10 units wide is drawn at the border point nearest the last mouse
                        // location, showing where the drop attaches.
                        var withBlock = (ConcreteRelation)HoverElement;
                        GraphicsPath targetPath = withBlock.GetOutlinePath();
                        drawer.DrawPath(drawer.SelectionUnderPen, targetPath);
                        drawer.DrawPath(drawer.SelectionOverPen, targetPath);
                        double position = withBlock.GetPerimeterPosition(lastLocation);
                        Rectangle snapRect = GarreTix.Common.Drawing.DrawingUtils.GetSquareBounds(withBlock.GetPointOnBorder(position), 10);
                        drawer.DrawTargetSelection(drawer.SelectionBrush, snapRect);
                    }
                    else
                    {
                        RectangleF bounds = HoverElement.Bounds;
                        drawer.DrawRectangle(drawer.SelectionUnderPen, bounds);
                        drawer.FillRectangle(drawer.SelectionBrush, bounds);
                        drawer.DrawRectangle(drawer.SelectionOverPen, bounds);
                        drawer.DrawTargetSelection(drawer.SelectionBrush, bounds);
                    }
                }
                else
                {
                    // No target: each dragged element's bounds are drawn. For copy drops, a text
                    // tells an independent copy from a copy that shares the model element.
                    foreach (RectangleF dragBound in CanvasProcessor.DragBounds)
                    {
                        RectangleF bounds = dragBound;

                        drawer.DrawRectangle(drawer.SelectionUnderPen, bounds);
                        drawer.FillRectangle(drawer.SelectionBrush, bounds);
                        drawer.DrawRectangle(drawer.SelectionOverPen, bounds);

                        if (dragDropType == DiagramControl.ElementDropType.CopyIndependent)
                        {
                            drawer.DrawString(independentCopyText, dragFont, drawer.DragBrush, bounds);
                        }
                        else if (dragDropType == DiagramControl.ElementDropType.CopyShared)
                        {
                            drawer.DrawString(sharedModelCopyText, dragFont, drawer.DragBrush, bounds);
                        }
                    }

                    // Each dragged line is drawn twice, with two different pens, giving a two-tone
                    // line.
                    foreach (Polyline line in CanvasProcessor.DragLines)
                    {
                        drawer.DrawLines(drawer.SelectionOverPen, line.Points);
                        drawer.DrawLines(drawer.SelectionOverPen2, line.Points);
                    }
                }
                drawer.Graphics.CompositingQuality = originalCompositingQuality;
            }
        }
    /// <summary>
    /// The drag counts as over a target only when all of these hold. There is a hovered element.
    /// Either that element cannot contain the dragged items, or nothing with bounds is being
    /// dragged. The current drag action can target an element. A dragged line is not already
    /// attached to elements.
    /// </summary>
    bool IsDraggedOverTarget() {
            return HoverElement != null && (!hoverElementCanBeUsedAsContainerForDraggedElement || CanvasProcessor.DragBounds.Count == 0) && !dragActionCannotBeTargetToElement && !CanvasProcessor.IsDraggedLineAttachedToElements;
        }
    /// <summary>
    /// While an element is being resized with the left button (a selected grip that is not a moving
    /// grip), marks every drawn element whose width or height exactly equals the selection's. This
    /// shows which preferred sizes the resize matches.
    /// </summary>
    void DrawSizeSnap(DiagramDrawer drawer) {
            if (GridSettings.SnapToPreferredSizes && GripLayer.SelectedGrip != null && !ElleRen.Core.DiagramRendering.Grips.ItemGrip.IsMovingGrip(GripLayer.SelectedGrip.Type))
            {
                // Relationships are excluded because they have no box-like size to compare. The
                // null test keeps the Bounds reads below from failing.
                if (pressedMouseButtons == MouseButtons.Left & !(Selection.Element is ConcreteRelation) & Selection.Element != null)
                {
                    var withBlock = new Pen(Color.DodgerBlue, 1f);
                    withBlock.StartCap = LineCap.Custom;
                    withBlock.EndCap = LineCap.Custom;
                    // Both ends share one 4×4 arrow cap, so size lines have arrowheads at both
                    // ends.
                    withBlock.CustomStartCap = withBlock.CustomEndCap = new AdjustableArrowCap(4f, 4f);
                    Pen sizeLinePen = withBlock;
                    // All three pens are disposed when the loop ends.
                    using (sizeLinePen)
                        using (Pen selectionUnderPen = new Pen(Color.DodgerBlue, 1f))
                            using (Pen underLinePen = new Pen(Color.White, 3f))
                                foreach (IConcreteDiagramElement concreteElement in drawer.DrawnObjects)
                                {
                                    // The selection is compared with itself only when a preferred
                                    // width has been applied. So it gets its own marker only in
                                    // that case, while other elements are marked on an exact float
                                    // match.
                                    if ((concreteElement != Selection.Element || GridSettings.AppliedPreferredWidth) && concreteElement.Bounds.Width == Selection.Element.Bounds.Width)
                                    {
                                        DiagramControlDrawingUtils.DrawHorizontalSize(drawer, sizeLinePen, selectionUnderPen, underLinePen, concreteElement);
                                    }
                                    if ((concreteElement != Selection.Element || GridSettings.AppliedPreferredHeight) && concreteElement.Bounds.Height == Selection.Element.Bounds.Height)
                                    {
                                        DiagramControlDrawingUtils.DrawVerticalSize(drawer, sizeLinePen, selectionUnderPen, underLinePen, concreteElement);
                                    }
                                }
                }
            }
        }
    /// <summary>
    /// While a relationship end is being placed, draws where it would lock on the element under the
    /// cursor. The three possible targets are a field, the element's center, or a point on its
    /// border.
    /// </summary>
    void DrawHotAreas(DiagramDrawer drawer) {
            // The live cursor position is converted from screen to canvas client coordinates, then
            // to diagram coordinates, so it can be compared with element bounds.
            PointF mouseLocation = drawer.PointFromScreen(canvas.PointToClient(Cursor.Position));

            // Applies when the relation tool is active, or when an existing relationship's first
            // or last point grip is being dragged. The && binds tighter than ||, so the grip
            // checks belong only to the second case.
            if (ActiveTool is RelationTool || ActiveElement is ConcreteRelation && GripLayer.SelectedGrip != null && (GripLayer.SelectedGrip.Type == GripType.RelationshipFirstPoint || GripLayer.SelectedGrip.Type == GripType.RelationshipLastPoint))
            {
                // The end element is found from lastLocation, not the live cursor. The boolean
                // after the relation says whether the first point is being moved.
                IConcreteDiagramElement endElement = canvasProcessor.GetEndElementForConnector(Point.Round(lastLocation), ActiveElement as ConcreteRelation, false, GripLayer.SelectedGrip != null && GripLayer.SelectedGrip.Type == GripType.RelationshipFirstPoint, true);

                if (endElement != null)
                {

                    // The center lock point is the center of the bounds shrunk by 50 on each side.
                    RectangleF innerBounds = GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(endElement.Bounds, -50f);
                    PointF fieldCenter = GarreTix.Common.Drawing.DrawingUtils.GetCenterOfRectangle(innerBounds);

                    // Field locking is offered only through the relation tool, only for elements
                    // showing fields, and only with Shift and Alt both released. Dragging an
                    // existing grip never enters this branch.
                    if (ActiveTool is RelationTool && ((RelationTool)ActiveTool).AllowLockToFields && endElement.Fields.Any() && endElement.AreFieldsDisplayed && (!(ShiftPressed || AltPressed)))
                    {
                        RectangleF smallestBounds = RelationTool.GetSmallestCenterLockBounds(endElement);
                        // A translucent white 3-pixel border is drawn under the blue 1-pixel one,
                        // so the lock box stays visible on any fill.
                        using (var centerLockBoundsPen = new Pen(Color.FromArgb(128, Color.White), 3f)) {
                            drawer.DrawRectangle(centerLockBoundsPen, smallestBounds);
                            drawer.DrawRectangle(Pens.DodgerBlue, smallestBounds);
                            // Inside the smallest center-lock box, the end locks to the element's
                            // center. Outside it, the hovered field, if any, is shown as the lock
                            // target.
                            if (smallestBounds.Contains(mouseLocation))
                            {
                                using (SolidBrush bg = new SolidBrush(Color.FromArgb(128, Color.White)))
                                {
                                    drawer.FillRectangle(bg, smallestBounds);
                                    DiagramControlDrawingUtils.DrawEndLockPoint(drawer, Point.Round(fieldCenter));
                                }
                            }
                            else if (HoverField != null)
                            {
                                DiagramControlDrawingUtils.DrawEndLockField(drawer, Rectangle.Round(HoverField.Bounds));
                            }
                        } }                     else if (RelationTool.CanBeAutoLockedToBorder(endElement))
                    {
                        // Outside the border-lock position with no modifier, the end locks to the
                        // center. With Shift or Alt held, it goes to the border even when not in
                        // lock position.
                        if (!RelationTool.IsInLockToBorderPosition(endElement, Point.Round(mouseLocation)) && (!(ShiftPressed || AltPressed)))
                        {
                            DiagramControlDrawingUtils.DrawEndLockPoint(drawer, Point.Round(fieldCenter));
                        }
                        else
                        {
                            // The mouse point is grid-snapped first, then projected to a perimeter
                            // position and back to a border point, so the marker sits exactly on
                            // the outline.
                            var position = endElement.GetPerimeterPosition(GridSettings.ApplyToEndPoint(mouseLocation));
                            Point borderPoint = Point.Round(endElement.GetPointOnBorder(position));

                            DiagramControlDrawingUtils.DrawEndLockPoint(drawer, Point.Round(borderPoint));
                        }
                    }
                    else
                    {
                        DiagramControlDrawingUtils.DrawEndLockPoint(drawer, Point.Round(fieldCenter));
                    }
                }
            }
        }
    /// <summary>
    /// With diagram borders shown or paper hidden, the control's own background settings are used.
    /// Otherwise the diagram's own background type and colors are used.
    /// </summary>
    void DrawBackground(Graphics g, Rectangle bounds) {
            if (showDiagramBorders || !showPaper)
            {
                DiagramControlDrawingUtils.DrawDiagramBackground(new GdiGraphics(g), backgroundType, BackgroundColor1, backgroundColor2, bounds);
            }
            else
            {
                DiagramControlDrawingUtils.DrawDiagramBackground(new GdiGraphics(g), Diagram.BackgroundType, Diagram.BackgroundColor1, Diagram.BackgroundColor2, bounds);
            }
        }
}
}
