using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Adds an element that a drawing tool made on top of a shape's elements; undo takes it out again.
/// </summary>
public class AppendElementCommand(Graphic shape, GraphicElement element) : Command(shape) {
    public GraphicElement Element => element;

    public override GarreTix.Common.Commands.Command Execute() {
        shape.Elements.Add(element);
        return this;
    }

    public override void Undo() {
        shape.Elements.Remove(element);
    }

    public override void Redo() {
        shape.Elements.Add(element);
    }
}
