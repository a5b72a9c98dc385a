using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Takes an element out of a shape; undo puts it back at its place in the drawing order.
/// </summary>
public class DeleteCommand(Graphic shape, GraphicElement element) : Command(shape) {
    private int index = -1;

    public GraphicElement Element => element;

    public override GarreTix.Common.Commands.Command Execute() {
        index = shape.Elements.IndexOf(element);
        shape.Elements.Remove(element);
        return this;
    }

    public override void Undo() {
        if (index >= 0) shape.Elements.Insert(System.Math.Min(index, shape.Elements.Count), element);
    }

    public override void Redo() {
        shape.Elements.Remove(element);
    }
}
