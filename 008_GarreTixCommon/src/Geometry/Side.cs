namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// The sides of a rectangle, listed clockwise from the left; None for a point on no side.
    /// </summary>
    public enum Side
    {
        Left,
        Top,
        Right,
        Bottom,
        None
    }
}
