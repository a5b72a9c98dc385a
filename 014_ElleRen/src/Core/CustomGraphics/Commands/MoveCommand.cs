using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Moves an element of a shape (or the selection's group) by an offset; undo moves it back.
/// </summary>
public class MoveCommand(GraphicElement element, PointF offset) : Command(element) {
    public override GarreTix.Common.Commands.Command Execute() {
        Redo();
        return this;
    }

    public override void Undo() {
        element.Move(-offset.X, -offset.Y);
    }

    public override void Redo() {
        element.Move(offset.X, offset.Y);
    }
}
