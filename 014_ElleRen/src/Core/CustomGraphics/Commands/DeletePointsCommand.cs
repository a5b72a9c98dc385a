using System.Collections.Generic;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Deletes points of a closed outline of a shape; the outline becomes the polygon of the points
/// left. Undo gives back the points, and the curve types, it had.
/// </summary>
public class DeletePointsCommand(Graphic shape, PathElement element, List<int> pointIndices) : DeletePolylinePointsCommand(shape, element, pointIndices) {
    private byte[] oldPointTypes;

    public override GarreTix.Common.Commands.Command Execute() {
        oldPointTypes = element.PointTypes;
        return base.Execute();
    }

    public override void Undo() {
        base.Undo();
        element.PointTypes = oldPointTypes;
    }

    public override void Redo() {
        base.Redo();
        element.PointTypes = null;
    }
}
