using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Puts elements of a shape into one group, standing where the first of them stood in the drawing
/// order; undo puts the elements back in their places.
/// </summary>
public class GroupCommand(Graphic shape, List<GraphicElement> elements) : Command(shape) {
    private readonly List<GraphicElement> grouped = shape.Elements.Where(elements.Contains).ToList();
    private readonly List<int> indexes = new List<int>();
    private GraphicElementGroup group;

    public GraphicElementGroup CreatedElement => group;

    public override GarreTix.Common.Commands.Command Execute() {
        group = new GraphicElementGroup(grouped);
        Redo();
        return this;
    }

    public override void Undo() {
        shape.Elements.Remove(group);
        for (int i = 0; i < grouped.Count; i++)
            shape.Elements.Insert(System.Math.Min(indexes[i], shape.Elements.Count), grouped[i]);
    }

    public override void Redo() {
        if (grouped.Count == 0) return;
        indexes.Clear();
        indexes.AddRange(grouped.Select(x => shape.Elements.IndexOf(x)));
        int index = indexes[0];
        foreach (GraphicElement element in grouped)
            shape.Elements.Remove(element);
        shape.Elements.Insert(System.Math.Min(index, shape.Elements.Count), group);
    }
}
