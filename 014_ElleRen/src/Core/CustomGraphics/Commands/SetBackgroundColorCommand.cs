using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the fill colour of elements of a shape; undo puts back the values they had.
/// </summary>
public class SetBackgroundColorCommand(Graphic shape, List<GraphicElement> elements, System.Drawing.Color value) : SetElementsValueCommand<System.Drawing.Color>(shape, elements, value) {
    protected override System.Drawing.Color GetValue(GraphicElement element) => element.FillColor;

    protected override void SetValue(GraphicElement element, System.Drawing.Color value) => element.FillColor = value;
}
