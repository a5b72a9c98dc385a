using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts;

/// <summary>
/// Base of the layout algorithms: callers hand the elements in, and the subclass places them in
/// Layout through the protected elements list. Connectors are handed in too, for the algorithms
/// that route them.
/// </summary>
public abstract class LayoutMaker
{
    protected List<IConcreteDiagramElement> elements;

    /// <summary>
    /// The diagram laid out, for the layouts that route its connectors; null when only elements
    /// were handed in.
    /// </summary>
    protected Diagram diagram;

    protected LayoutMaker(LineStyle lineStyle = LineStyle.Default)
    {
        LineStyle = lineStyle;
    }

    /// <summary>
    /// Line style given to the connectors that the layout routes.
    /// </summary>
    public LineStyle LineStyle { get; }

    /// <summary>
    /// Area the elements are placed in; empty for the diagram's own origin.
    /// </summary>
    public RectangleF TargetArea { get; set; }

    protected abstract void Layout();

    public void ApplyLayout(List<IConcreteDiagramElement> elements)
    {
        // Copied, so Layout can reorder or filter without touching the caller's list.
        this.elements = new List<IConcreteDiagramElement>(elements);
        Layout();
    }

    public void ApplyLayout(Diagram diagram)
    {
        this.diagram = diagram;
        ApplyLayout(diagram.AllElements.ToList());
    }

    /// <summary>
    /// The undoable command laying out the selected elements, or all elements of the diagram when
    /// none is selected, in targetArea.
    /// </summary>
    public Command GetLayoutCommand(Diagram diagram, ISelectionController contextSelection, RectangleF targetArea)
    {
        TargetArea = targetArea;
        this.diagram = diagram;
        List<IConcreteDiagramElement> items = contextSelection != null && !contextSelection.IsEmpty()
            ? contextSelection.Elements.ToList()
            : diagram.AllElements.ToList();
        return new LayoutCommand(items, this);
    }
}
