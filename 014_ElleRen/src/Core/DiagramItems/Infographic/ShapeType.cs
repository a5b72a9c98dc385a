/*
 * Shape kinds for infographic items. None (0) and Default (1) come before the concrete shapes, so
 * the type's default is None rather than Default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum ShapeType
    {
        None,
        Default,
        Rectangle,
        Ellipse,
        Square,
        Circle,
        Parallelogram,
        MaxRoundedRectangle,
        RoundedRectangle,
        RoundedSquare,
        UpTriangle,
        DownTriangle,
        LeftTriangle,
        RightTriangle,
        Diamond,
        Pentagon,
        Hexagon,
        HorizontalHexagon,
        Octagon,
        ChevronLeft,
        ChevronRight,
        ChevronUp,
        ChevronDown,
        ArrowHeadRectangleUp,
        ArrowHeadRectangleDown,
        ArrowHeadRectangleLeft,
        ArrowHeadRectangleRight,
        ArrowLeft,
        ArrowRight,
        ArrowUp,
        ArrowDown,
        Star5,
        Star6,
        Star7,
        BeveledRectangle,
        Frame,
        HalfFrame,
        CircleHollow,
        Wave,
        /// <summary>
        /// All values are implicit, so inserting a member anywhere above Custom (now 39) renumbers
        /// every member after it.
        /// </summary>
        Custom
    }
}
