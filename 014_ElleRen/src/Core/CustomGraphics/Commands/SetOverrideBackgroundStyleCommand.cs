using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Makes elements of a shape keep their own fill over the style's; undo puts back the values they
/// had.
/// </summary>
public class SetOverrideBackgroundStyleCommand(Graphic shape, List<GraphicElement> elements, bool value) : SetElementsValueCommand<bool>(shape, elements, value) {
    protected override bool GetValue(GraphicElement element) => element.OverrideBackground;

    protected override void SetValue(GraphicElement element, bool value) => element.OverrideBackground = value;
}
