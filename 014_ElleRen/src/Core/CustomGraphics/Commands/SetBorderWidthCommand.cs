using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets the line width of elements of a shape; undo puts back the values they had.
/// </summary>
public class SetBorderWidthCommand(Graphic shape, List<GraphicElement> elements, float value) : SetElementsValueCommand<float>(shape, elements, value) {
    protected override float GetValue(GraphicElement element) => element.LineWidth;

    protected override void SetValue(GraphicElement element, float value) => element.LineWidth = value;
}
