using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Moves each selected element of a shape one place down in the drawing order, past the previous element that is not selected; undo puts back the former order.
/// </summary>
public class BackOneCommand(Graphic shape, List<GraphicElement> elements) : OrderElementsCommand(shape, elements) {
    protected override void Reorder(List<GraphicElement> all, List<GraphicElement> selected) {
        for (var i = 1; i < all.Count; i++) {
            if (selected.Contains(all[i]) && !selected.Contains(all[i - 1]))
                (all[i], all[i - 1]) = (all[i - 1], all[i]);
        }
    }
}
