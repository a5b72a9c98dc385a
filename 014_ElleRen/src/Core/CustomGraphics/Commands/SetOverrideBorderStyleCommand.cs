using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Makes elements of a shape keep their own outline over the style's; undo puts back the values
/// they had.
/// </summary>
public class SetOverrideBorderStyleCommand(Graphic shape, List<GraphicElement> elements, bool value) : SetElementsValueCommand<bool>(shape, elements, value) {
    protected override bool GetValue(GraphicElement element) => element.OverrideBorder;

    protected override void SetValue(GraphicElement element, bool value) => element.OverrideBorder = value;
}
