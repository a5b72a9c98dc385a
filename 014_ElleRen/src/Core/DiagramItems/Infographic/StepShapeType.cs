/*
 * Shapes for step items, including left and right variants of triangles and up, down, left and
 * right variants of pentagons. Circle is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum StepShapeType
    {
        Circle,
        Ellipse,
        Rectangle,
        RoundedRectangle,
        TriangleLeft,
        TriangleRight,
        RightTriangleLeft,
        RightTriangleRight,
        Diamond,
        Pentagon,
        Hexagon,
        Octagon,
        Star,
        Parallelogram,
        PentagonRight,
        PentagonLeft,
        PentagonUp,
        PentagonDown
    }
}
