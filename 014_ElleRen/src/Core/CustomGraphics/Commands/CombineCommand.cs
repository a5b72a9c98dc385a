using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Combines elements of a shape into one closed outline of all their paths, with the look of the
/// first, at the place of the first in the drawing order; undo gives back the elements.
/// </summary>
public class CombineCommand(Graphic shape, List<GraphicElement> elements) : Command(shape) {
    private readonly List<GraphicElement> elements = [..elements];
    private Dictionary<GraphicElement, int> oldIndexes;
    private PathElement createdElement;

    public PathElement CreatedElement => createdElement;

    public override GarreTix.Common.Commands.Command Execute() {
        if (elements.Count == 0) return this;
        using (var path = new GraphicsPath()) {
            foreach (GraphicElement element in elements)
                using (var elementPath = element.CreatePath())
                    path.AddPath(elementPath, false);
            createdElement = new PathElement(path);
        }
        ConvertToPathCommand.CopyLook(elements[0], createdElement);
        oldIndexes = elements.ToDictionary(x => x, x => shape.Elements.IndexOf(x));
        Redo();
        return this;
    }

    public override void Undo() {
        if (createdElement == null) return;
        shape.Elements.Remove(createdElement);
        foreach (var (element, index) in oldIndexes.Where(x => x.Value >= 0).OrderBy(x => x.Value))
            shape.Elements.Insert(System.Math.Min(index, shape.Elements.Count), element);
    }

    public override void Redo() {
        if (createdElement == null) return;
        int index = oldIndexes.Values.Where(x => x >= 0).DefaultIfEmpty(shape.Elements.Count).Min();
        foreach (GraphicElement element in elements)
            shape.Elements.Remove(element);
        shape.Elements.Insert(System.Math.Min(index, shape.Elements.Count), createdElement);
    }
}
