using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Deletes points of a line of a shape (the given indexes); undo gives back the points it had.
/// </summary>
public class DeletePolylinePointsCommand(Graphic shape, PolylineElement element, List<int> pointIndices) : Command(shape) {
    private List<PointF> oldPoints;
    private List<PointF> newPoints;

    public PolylineElement Element => element;

    public override GarreTix.Common.Commands.Command Execute() {
        oldPoints = element.Points.ToList();
        HashSet<int> deleted = new HashSet<int>(pointIndices);
        newPoints = oldPoints.Where((point, index) => !deleted.Contains(index)).ToList();
        Redo();
        return this;
    }

    public override void Undo() {
        element.SetPoints(oldPoints);
    }

    public override void Redo() {
        element.SetPoints(newPoints);
    }
}
