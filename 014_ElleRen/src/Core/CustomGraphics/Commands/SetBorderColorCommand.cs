using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the line colour of elements of a shape; undo puts back the values they had.
/// </summary>
public class SetBorderColorCommand(Graphic shape, List<GraphicElement> elements, System.Drawing.Color value) : SetElementsValueCommand<System.Drawing.Color>(shape, elements, value) {
    protected override System.Drawing.Color GetValue(GraphicElement element) => element.LineColor;

    protected override void SetValue(GraphicElement element, System.Drawing.Color value) => element.LineColor = value;
}
