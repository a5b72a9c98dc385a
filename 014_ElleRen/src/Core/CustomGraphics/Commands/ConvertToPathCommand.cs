using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Replaces an element of a shape by a closed outline of the same path and look, at its place in
/// the drawing order; undo puts the element back.
/// </summary>
public class ConvertToPathCommand(Graphic shape, GraphicElement element) : Command(shape) {
    private PathElement createdElement;
    private int index = -1;

    public PathElement CreatedElement => createdElement;

    public override GarreTix.Common.Commands.Command Execute() {
        using (var path = element.CreatePath())
            createdElement = new PathElement(path);
        CopyLook(element, createdElement);
        Redo();
        return this;
    }

    public override void Undo() {
        int at = shape.Elements.IndexOf(createdElement);
        shape.Elements.Remove(createdElement);
        if (at >= 0) shape.Elements.Insert(at, element);
    }

    public override void Redo() {
        index = shape.Elements.IndexOf(element);
        if (index < 0) return;
        shape.Elements[index] = createdElement;
    }

    /// <summary>The colours, line and style settings of one element given to another.</summary>
    internal static void CopyLook(GraphicElement from, GraphicElement to) {
        to.FillColor = from.FillColor;
        to.LineColor = from.LineColor;
        to.LineWidth = from.LineWidth;
        to.Transparency = from.Transparency;
        to.StyleSelector = from.StyleSelector;
        to.UseSystemStyle = from.UseSystemStyle;
        to.OverrideBorder = from.OverrideBorder;
        to.OverrideBackground = from.OverrideBackground;
    }
}
