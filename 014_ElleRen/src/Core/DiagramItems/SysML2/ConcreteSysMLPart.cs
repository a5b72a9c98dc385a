/*
 * Draws SysML part usages as containers and lets a part definition be dropped onto one to set its
 * definition. The generic base holds compartment layout rectangles and line positions and draws a
 * composition icon when diagrams are associated. The concrete part adds drawing, layout and drop
 * handling. Layout stacks stereotypes, name, tagged values, a separator and compartments from the
 * inner top, then gives any nested action flow the remaining height under its own header. Drawing
 * reads the rectangles that layout leaves, so layout has to run first.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems.SysML2;

public abstract class ConcreteSysMLPart<T>
    : ConcreteSysMLUsageNode<T> where T: class, IModelElement
{
    #region Properties

    #region Layout

    protected float afterPortsLineY;
    protected float afterActionsLineY;
    protected float afterStatesLineY;
    protected float afterPartsLineY;

    protected RectangleF attributesHeaderBounds;
    protected RectangleF portsHeaderBounds;
    protected RectangleF actionsHeaderBounds;
    protected RectangleF statesHeaderBounds;
    protected RectangleF partsHeaderBounds;
    /// <summary>
    /// Null when no action flow is nested, in which case drawing skips the header.
    /// </summary>
    protected RectangleF? actionFlowHeaderBounds;

    #endregion

    #endregion

    #region Constructors

    protected ConcreteSysMLPart()
    {
    }

    protected ConcreteSysMLPart(T item)
        : base(item)
    {
    }

    protected ConcreteSysMLPart(T item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    #endregion

    /// <summary>
    /// Draws the rake in the top right corner of a part that a diagram of its own decomposes: a
    /// stem down to a bar with three prongs.
    /// </summary>
    protected void DrawCompositionIcon(DiagramDrawer drawer, DrawingParameters param, ItemStyle style)
    {
        // Nothing is drawn without a model element or without at least one associated diagram.
        if (ModelElement?.AssociatedDiagrams is not { Count: > 0 })
            return;
        var pen = param.GetStyle(style).BorderPen;
        // Example: Bounds.Right 200 and Bounds.Top 100 give right 194, top 106, left 182, middle
        // 188 and barY 111. The stem then runs at x 188 from y 106 to 116, the bar at y 111 spans
        // x 182 to 194, and the outer prongs drop from 111 to 116.
        float right = Bounds.Right - 6, top = Bounds.Top + 6, width = 12, height = 10;
        float left = right - width, middle = right - width / 2, barY = top + height / 2;
        drawer.DrawLine(pen, new PointF(middle, top), new PointF(middle, top + height));
        drawer.DrawLine(pen, new PointF(left, barY), new PointF(right, barY));
        drawer.DrawLine(pen, new PointF(left, barY), new PointF(left, top + height));
        drawer.DrawLine(pen, new PointF(right, barY), new PointF(right, top + height));
    }
}

public class ConcreteSysMLPart : ConcreteSysMLPart<SysMLPartUsage>
    , IConcreteElementWithSysMLFields
    , IStyleable
    , IChangeTrackable
{
    public override bool IsContainer => true;

    #region Constructors

    public ConcreteSysMLPart()
    {
    }

    public ConcreteSysMLPart(SysMLPartUsage item) : base(item)
    {
    }

    public ConcreteSysMLPart(SysMLPartUsage item, RectangleF bounds) : base(item, bounds)
    {
    }

    #endregion

    #region Drawing

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var bounds = Bounds;
        var style = Style;
        var usage = ModelElement;

        // Reference usages get the same outline with an extra [4, 4] pattern argument.
        if (usage != null && usage.IsReference)
            DrawRectangle(drawer, param, bounds, 20, false, [4, 4]);
        else
            DrawRectangle(drawer, param, bounds, 20, false);

        // Clips drawing to the element's screen rectangle grown by 2; the clip is reset at the end
        // of the method.
        drawer.Graphics.SetClip(DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height)), 2));

        DrawStereotypes(drawer, param);
        DrawSysMLName(drawer, param);
        DrawCompositionIcon(drawer, param, style);
        DrawSysMLFields(drawer, param, true);

        // The perform-actions header is drawn, centered, only when layout found a nested action
        // flow.
        if(actionFlowHeaderBounds != null)
        {
            drawer.DrawString(CompartmentDefinition.PerformActionsCompartment.Name, style.PartHeaderTextStyle, actionFlowHeaderBounds.Value, DiagramDrawer.CenterAlignmentFormat);
        }
        drawer.Graphics.ResetClip();
    }

    /// <summary>
    /// With fields present, only points below the bottom of the last field count as the main area;
    /// otherwise the base rule decides.
    /// </summary>
    protected override bool IsInContainerMainAreaInternal(PointF location)
    {
        if (Fields.Any())
            return Fields.Last().Bounds.Bottom < location.Y;
        else
            return base.IsInContainerMainAreaInternal(location);
    }

    #endregion

    #region Converting

    #region Layout

    /// <summary>
    /// Stacks content from the inner top: stereotypes, then the name clipped to the inner height,
    /// then tagged values. Next comes a separator band of border width plus vertical padding, with
    /// afterNameLineY at its middle, and then the compartments.
    /// </summary>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        var bounds = Bounds;
        var style = Style;

        var innerBounds = Style.GetInnerBounds(bounds);
        float y = innerBounds.Y;
        var startY = y;
        CalculateStereotypesLayout(drawer, innerBounds, ref y);
        var nameHeight = drawer.MeasureNameString(style, GetDisplayedName(), innerBounds.Width, false).Height;
        NameBounds = new RectangleF(innerBounds.Left, y, (int)innerBounds.Width + 1, Math.Min(nameHeight, innerBounds.Height));
        y += NameBounds.Height;
        startY = y;

        CalculateTaggedValues(drawer, innerBounds, ref y);

        startY = y;

        var nameLineHeight = style.GetBorderWidth() + style.Padding.Vertical;
        afterNameLineY = y + nameLineHeight / 2;
        y += nameLineHeight;

        CalculateCompartments(drawer, innerBounds, ref y);

        // Only the first nested action flow is placed; its Bounds are set directly to the full
        // inner width and all the height left under its header.
        var actionFlow = NestedElements.FirstOrDefault(x => x is ConcreteSysMLActionFlow);
        if (actionFlow != null)
        {
            actionFlowHeaderBounds = CalculateCompartmentHeaderBounds(drawer, style, CompartmentDefinition.PerformActionsCompartment.Name, innerBounds, ref y);
            var flowBounds = new RectangleF(innerBounds.X, y, innerBounds.Width, innerBounds.Bottom - y);
            actionFlow.Bounds = flowBounds;

        } else
            actionFlowHeaderBounds = null;

        startY = y;

        // When fields are hidden, content moves down by half the space left below it, and the
        // separator goes just under the name. Example: an inner bottom of 200 and content ending
        // at 80 give an offset of 60.
        if (!AreFieldsDisplayed)
        {
            var offsetY = Math.Max((innerBounds.Bottom - startY) / 2, 0);
            OffsetInnerParts(0, offsetY);
            afterNameLineY = NameBounds.Bottom + style.Padding.Bottom;
        }

        return new LayoutCalculationInfo(y);
    }

    #endregion

    /// <summary>
    /// Accepts by the model-element rule first, then falls back to the base rule for the concrete
    /// element.
    /// </summary>
    public override bool CanBeElementDroppedToThisElement(IConcreteDiagramElement? element, string? name = null, bool insideContainerArea = false, PointF position = default)
    {
        if (CanBeElementDroppedToThisElement(element?.ModelElement, name, insideContainerArea, position))
            return true;
        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    public override bool CanBeElementDroppedToThisElement(IModelElement? element, string? name = null, bool insideContainerArea = false, PointF position = default)
    {
        // A part definition is accepted when no name is given or the name is "Definition". A null
        // element named "Definition" is also accepted, but the drop then finds no definition and
        // passes to the base.
        if ((element is SysMLPartDefinition && (name == null || name == "Definition")) || (element == null && name == "Definition"))
            return true;
        return base.CanBeElementDroppedToThisElement(element, name, insideContainerArea, position);
    }

    public override DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string? name = null, bool insideContainerArea = false, PointF position = default)
    {
        if (CanBeElementDroppedToThisElement(element, name, insideContainerArea, position))
            return DropElementToThisElement(element.ModelElement, name, insideContainerArea, position);
        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }

    public override DropElementResult DropElementToThisElement(IModelElement? element, string? name = null, bool insideContainerArea = false, PointF position = default)
    {
        // This check ignores the caller's container-area flag and position.
        if(CanBeElementDroppedToThisElement(element, name, false, default))
        {
            // Can have name as null here, so check first
            var partDef = element as SysMLPartDefinition;
            if (partDef != null) {
                var usage = ModelElement;
                var oldDef = usage.Definition;
                // Replaces the usage's definition and returns the previous definition together
                // with the usage under the name "Definition".
                usage.Definition = partDef;
                return new DropElementResult("Definition", oldDef, usage);
            }
        }

        return base.DropElementToThisElement(element, name, insideContainerArea, position);
    }

    #endregion
}
