using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Puts a group's elements back into the shape in its place; undo groups them again.
/// </summary>
public class UngroupCommand(Graphic shape, GraphicElementGroup group) : Command(shape) {
    private int index = -1;

    public override GarreTix.Common.Commands.Command Execute() {
        Redo();
        return this;
    }

    public override void Undo() {
        if (index < 0) return;
        foreach (GraphicElement element in group.Elements)
            shape.Elements.Remove(element);
        shape.Elements.Insert(System.Math.Min(index, shape.Elements.Count), group);
    }

    public override void Redo() {
        index = shape.Elements.IndexOf(group);
        if (index < 0) return;
        shape.Elements.RemoveAt(index);
        shape.Elements.InsertRange(index, group.Elements);
    }
}
