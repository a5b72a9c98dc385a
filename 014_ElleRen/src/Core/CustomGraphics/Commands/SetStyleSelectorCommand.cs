using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the style selector of elements of a shape (the group of the element's style that draws them); undo puts back the values they had.
/// </summary>
public class SetStyleSelectorCommand(Graphic shape, List<GraphicElement> elements, string value) : SetElementsValueCommand<string>(shape, elements, value) {
    protected override string GetValue(GraphicElement element) => element.StyleSelector;

    protected override void SetValue(GraphicElement element, string value) => element.StyleSelector = value;
}
