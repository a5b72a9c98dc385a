namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Records the points that the polygon tool adds to a closed outline of a shape after the command
/// has run; undo takes them away again and redo adds them back.
/// </summary>
public class AppendPointsToPathElementCommand(Graphic shape, PathElement element) : AppendPointsToPolylineElementCommand(shape, element) {
}
