using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Changes the drawing order of elements of a shape (later elements are drawn over earlier ones);
/// the order is read before and after the change, and undo puts back the former one.
/// </summary>
public abstract class OrderElementsCommand(Graphic shape, List<GraphicElement> elements) : Command(shape) {
    private readonly List<GraphicElement> elements = [..elements];
    private List<GraphicElement> oldOrder;
    private List<GraphicElement> newOrder;

    /// <summary>Puts the selected elements to their new places in the list of all of them.</summary>
    protected abstract void Reorder(List<GraphicElement> all, List<GraphicElement> selected);

    public override GarreTix.Common.Commands.Command Execute() {
        oldOrder = [..shape.Elements];
        var order = new List<GraphicElement>(oldOrder);
        Reorder(order, oldOrder.Where(elements.Contains).ToList());
        newOrder = order;
        Redo();
        return this;
    }

    public override void Undo() => SetOrder(oldOrder);

    public override void Redo() => SetOrder(newOrder);

    private void SetOrder(List<GraphicElement> order) {
        shape.Elements.Clear();
        shape.Elements.AddRange(order);
    }
}
