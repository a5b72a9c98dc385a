using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Sets whether an element of a shape takes the height of its text; undo puts back the value it had.
/// </summary>
public class SetAutoHeightCommand(GraphicElement element, bool value) : SetElementsValueCommand<bool>(null, new List<GraphicElement> { element }, value) {
    protected override bool GetValue(GraphicElement element) => element.AutoHeight;

    protected override void SetValue(GraphicElement element, bool value) => element.AutoHeight = value;
}
