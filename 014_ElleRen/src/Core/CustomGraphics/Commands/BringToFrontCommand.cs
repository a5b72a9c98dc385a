using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Draws the selected elements of a shape over all the others, in their order; undo puts back the former order.
/// </summary>
public class BringToFrontCommand(Graphic shape, List<GraphicElement> elements) : OrderElementsCommand(shape, elements) {
    protected override void Reorder(List<GraphicElement> all, List<GraphicElement> selected) {
        all.RemoveAll(selected.Contains);
        all.AddRange(selected);
    }
}
