namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// The sides of a rectangle, listed clockwise from the left.
    /// </summary>
    public enum Side
    {
        Left,
        Top,
        Right,
        Bottom
    }
}
