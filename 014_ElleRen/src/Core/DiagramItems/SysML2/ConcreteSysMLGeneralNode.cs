using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 nodes (packages, type nodes): draws and lays out the name and the
/// compartments of SysML fields; the model element holds the details,
/// so the node itself writes none.
/// </summary>
public abstract class ConcreteSysMLGeneralNode<T> : ConcreteEntity<T> where T : class, IModelElement
{
    protected ConcreteSysMLGeneralNode()
    {
    }

    protected ConcreteSysMLGeneralNode(T item) : base(item)
    {
    }

    protected ConcreteSysMLGeneralNode(T item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Whether the SysML fields are shown; null follows the default, which shows them.
    /// </summary>
    public bool? ShowSysMLFields { get; set; }

    public bool AreSysMLFieldsDisplayed => ShowSysMLFields ?? true;

    /// <summary>
    /// The model element's SysML fields while they are displayed, else none.
    /// </summary>
    public IList<SysMLField> GetAllDisplayedFields()
    {
        return AreSysMLFieldsDisplayed && ModelElement is IElementWithSysMLFields element ? element.SysMLFields : [];
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    /// <summary>
    /// The compartment headers that CalculateCompartments laid out: the name and its rectangle.
    /// </summary>
    private readonly List<(string Name, RectangleF Bounds)> compartmentHeaders = [];

    /// <summary>
    /// Lays out the displayed SysML fields from y down, grouped by compartment in the order of
    /// their first field; each compartment but the general one gets a header with its name.
    /// </summary>
    protected void CalculateCompartments(DiagramDrawer drawer, RectangleF innerBounds, ref float y)
    {
        compartmentHeaders.Clear();
        var style = Style;
        foreach (var compartment in GetAllDisplayedFields().GroupBy(x => x.Kind))
        {
            if (compartment.Key is not (SysMLCompartmentKind.Unspecified or SysMLCompartmentKind.General))
            {
                var name = CompartmentDefinition.For(compartment.Key).Name;
                compartmentHeaders.Add((name, CalculateCompartmentHeaderBounds(drawer, style, name, innerBounds, ref y)));
            }
            foreach (var field in compartment)
            {
                var height = drawer.MeasureOtherString(style, field.GetFieldDisplayString(), innerBounds.Width).Height;
                var concreteField = ConfirmField(field);
                concreteField.Bounds = concreteField.TextBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, height);
                y += height;
            }
        }
    }

    /// <summary>
    /// The rectangle of a compartment header at y, the width of the inner bounds; y moves below it.
    /// </summary>
    protected RectangleF CalculateCompartmentHeaderBounds(DiagramDrawer drawer, ItemStyle style, string name, RectangleF innerBounds, ref float y)
    {
        var height = drawer.MeasureOtherString(style, name, innerBounds.Width).Height + style.Padding.Vertical;
        var bounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, height);
        y += height;
        return bounds;
    }

    /// <summary>
    /// Draws the SysML fields where CalculateCompartments put them; with headers, each compartment
    /// gets a line across the shape and its name above its fields.
    /// </summary>
    protected void DrawSysMLFields(DiagramDrawer drawer, DrawingParameters param, bool drawHeaders)
    {
        var style = param.GetStyle(Style);
        if (drawHeaders)
        {
            foreach (var (name, bounds) in compartmentHeaders)
            {
                drawer.DrawLine(style.BorderPen, new PointF(Bounds.Left, bounds.Top), new PointF(Bounds.Right, bounds.Top));
                drawer.DrawString(name, style.PartHeaderTextStyle, bounds);
            }
        }
        foreach (var field in Fields.Where(x => x.Field is SysMLField))
            drawer.DrawString(((SysMLField)field.Field).GetFieldDisplayString(), style.TextStyle, field.TextBounds);
    }

    /// <summary>
    /// The text of the name compartment: for a usage or a definition its name with its default
    /// alias and, for a usage, the definitions that type it; for other elements the displayed name.
    /// </summary>
    protected string GetSysMLNameText()
    {
        var alias = ModelElement?.DefaultAliasName;
        return ModelElement switch
        {
            ISysMLUsage usage => usage.GetNameCompartmentDefinition(alias),
            ISysMLDefinition definition => definition.GetNameCompartmentDefinition(alias),
            _ => GetDisplayedName(),
        };
    }

    /// <summary>
    /// The alias that the element is shown with: its name in the project's current alias group,
    /// else its default alias name; null when it has none.
    /// </summary>
    protected string? GetCurrentAlias()
    {
        var alias = ModelElement?.NameAliases.GetValue(ModelElement.CurrentAliasGroup);
        if (string.IsNullOrEmpty(alias) || ModelElement.CurrentAliasGroup == null)
            alias = ModelElement?.DefaultAliasName;
        return string.IsNullOrEmpty(alias) ? null : alias;
    }

    /// <summary>
    /// Draws the rectangle as DrawRectangle does, with its border dashed in the given pattern (the
    /// outline of a reference usage).
    /// </summary>
    protected void DrawRectangle(DiagramDrawer drawer, DrawingParameters param, RectangleF area, float roundWidth, bool drawShadow, float[] dashPattern)
    {
        ItemStyle style = param.GetStyle(Style);
        using GraphicsPath path = roundWidth > 0 ? DrawingUtils.GetRoundRectPath(area, roundWidth) : new GraphicsPath();
        if (roundWidth <= 0)
            path.AddRectangle(area);
        if (drawShadow)
            drawer.DrawPathShadow(style, path, area);
        drawer.DrawPathBackground(style, path, area);
        using Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth) { DashStyle = DashStyle.Custom };
        pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, dashPattern);
        drawer.DrawPath(pen, path);
    }

    protected void DrawSysMLName(DiagramDrawer drawer, DrawingParameters param)
    {
        if (IsNameDisplayed)
            drawer.DrawString(GetSysMLNameText(), param.GetStyle(Style).NameStyle, NameBounds);
    }

    /// <summary>
    /// Draws a usage with rounded corners and a definition or another node with square ones, as the
    /// SysML v2 notation does; below the stereotypes and the name, a line, then the compartments.
    /// </summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawRectangle(drawer, param, Bounds, ModelElement is ISysMLUsage ? 20 : 0, false);
        DrawStereotypes(drawer, param, false);
        DrawSysMLName(drawer, param);
        if (GetAllDisplayedFields().Count > 0)
            drawer.DrawLine(param.GetStyle(Style).BorderPen, new PointF(Bounds.Left, afterNameLineY), new PointF(Bounds.Right, afterNameLineY));
        DrawSysMLFields(drawer, param, true);
    }

    /// <summary>
    /// Stacks the stereotypes, the name, the tagged values, a gap for the line and the
    /// compartments from the top of the inner bounds; the final y is the height needed.
    /// </summary>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        var style = Style;
        var inner = style.GetInnerBounds(Bounds);
        var y = inner.Y;
        CalculateStereotypesLayout(drawer, inner, ref y);
        var nameSize = drawer.MeasureNameString(style, GetSysMLNameText(), inner.Width);
        NameBounds = new RectangleF(inner.Left, y, (int)inner.Width + 1, Math.Min(nameSize.Height, inner.Height));
        y += NameBounds.Height;
        CalculateTaggedValues(drawer, inner, ref y);
        var gap = style.GetBorderWidth() + style.Padding.Vertical;
        afterNameLineY = y + gap / 2;
        y += gap;
        CalculateCompartments(drawer, inner, ref y);
        return new LayoutCalculationInfo(y);
    }
}
