using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting.Settings;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CustomGraphics.Commands;

/// <summary>
/// Resizes or moves an element of a shape (or the selection's group) as a grip dragged from start
/// to end asks, always counted from the state in the memento, so that a drag may run it again at
/// each step; undo puts the memento's state back. A point grip moves that point of a polyline.
/// </summary>
public class ChangeBoundsCommand(GraphicElement element, ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento memento,
    GridSettings gridSettings) : Command(element) {
    public GridSettings GridSettings => gridSettings;

    public override GarreTix.Common.Commands.Command Execute() {
        Redo();
        return this;
    }

    public override void Undo() {
        element.RestoreLocationSize(memento);
    }

    public override void Redo() {
        float dx = endLocation.X - startLocation.X;
        float dy = endLocation.Y - startLocation.Y;
        if (grip.Type == GripType.DirectionPoint) {
            if (element is PolylineElement polyline && memento.Points != null && grip.PointIndex >= 0 && grip.PointIndex < memento.Points.Count) {
                List<PointF> points = new List<PointF>(memento.Points);
                points[grip.PointIndex] = new PointF(points[grip.PointIndex].X + dx, points[grip.PointIndex].Y + dy);
                polyline.SetPoints(points);
            }
            return;
        }
        element.RestoreLocationSize(memento);
        RectangleF b = memento.Bounds;
        switch (grip.Type) {
            case GripType.TopLeft: b = RectangleF.FromLTRB(b.Left + dx, b.Top + dy, b.Right, b.Bottom); break;
            case GripType.TopCenter: b = RectangleF.FromLTRB(b.Left, b.Top + dy, b.Right, b.Bottom); break;
            case GripType.TopRight: b = RectangleF.FromLTRB(b.Left, b.Top + dy, b.Right + dx, b.Bottom); break;
            case GripType.BottomLeft: b = RectangleF.FromLTRB(b.Left + dx, b.Top, b.Right, b.Bottom + dy); break;
            case GripType.BottomCenter: b = RectangleF.FromLTRB(b.Left, b.Top, b.Right, b.Bottom + dy); break;
            case GripType.BottomRight: b = RectangleF.FromLTRB(b.Left, b.Top, b.Right + dx, b.Bottom + dy); break;
            case GripType.LeftCenter: b = RectangleF.FromLTRB(b.Left + dx, b.Top, b.Right, b.Bottom); break;
            case GripType.RightCenter: b = RectangleF.FromLTRB(b.Left, b.Top, b.Right + dx, b.Bottom); break;
            case GripType.Move:
            case GripType.MiddleTop:
            case GripType.MiddleLeft:
            case GripType.MiddleRight:
            case GripType.MiddleBottom: b.Offset(dx, dy); break;
            default: return;
        }
        element.Bounds = b;
    }
}
