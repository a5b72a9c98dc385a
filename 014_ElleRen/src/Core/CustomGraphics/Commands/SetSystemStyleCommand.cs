using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Makes elements of a shape draw in the colours of the style they are drawn with (or in their own
/// colours); undo puts back the values they had.
/// </summary>
public class SetSystemStyleCommand(Graphic shape, List<GraphicElement> elements, bool value) : SetElementsValueCommand<bool>(shape, elements, value) {
    protected override bool GetValue(GraphicElement element) => element.UseSystemStyle;

    protected override void SetValue(GraphicElement element, bool value) => element.UseSystemStyle = value;
}
