using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base class of the SysML v2 nodes (packages, type nodes); the model element holds the details,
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
    /// Draws the name compartment: for a usage or a definition its name with its default alias and,
    /// for a usage, the definitions that type it; for other elements the displayed name.
    /// </summary>
    protected void DrawSysMLName(DiagramDrawer drawer, DrawingParameters param)
    {
        if (!IsNameDisplayed)
            return;
        var alias = ModelElement?.DefaultAliasName;
        var text = ModelElement switch
        {
            ISysMLUsage usage => usage.GetNameCompartmentDefinition(alias),
            ISysMLDefinition definition => definition.GetNameCompartmentDefinition(alias),
            _ => GetDisplayedName(),
        };
        drawer.DrawString(text, param.GetStyle(Style).NameStyle, NameBounds);
    }
}
