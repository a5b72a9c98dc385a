using System.Drawing;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Gives an element of a shape new bounds (typed in the shape editor); undo gives back the bounds
/// it had when the command ran.
/// </summary>
public class SetBoundsCommand(GraphicElement element, RectangleF bounds) : Command(element) {
    private RectangleF oldBounds;

    public override GarreTix.Common.Commands.Command Execute() {
        oldBounds = element.Bounds;
        element.Bounds = bounds;
        return this;
    }

    public override void Undo() {
        element.Bounds = oldBounds;
    }

    public override void Redo() {
        element.Bounds = bounds;
    }
}
