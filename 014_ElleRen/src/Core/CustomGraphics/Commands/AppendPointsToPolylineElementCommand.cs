using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Records the points that a drawing tool adds to a line of a shape after the command has run;
/// undo takes them away again and redo adds them back.
/// </summary>
public class AppendPointsToPolylineElementCommand(Graphic shape, PolylineElement element) : Command(shape) {
    private int count;
    private List<PointF> appendedPoints;

    public PolylineElement Element => element;

    public override GarreTix.Common.Commands.Command Execute() {
        count = element.Points.Count;
        return this;
    }

    public override void Undo() {
        List<PointF> points = element.Points.ToList();
        appendedPoints = points.Skip(count).ToList();
        element.SetPoints(points.Take(count));
    }

    public override void Redo() {
        element.SetPoints(element.Points.Concat(appendedPoints ?? new List<PointF>()));
    }
}
