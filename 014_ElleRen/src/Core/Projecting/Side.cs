namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// Describes a side of a rectangle.
    /// </summary>
    public enum Side
    {
        /// <summary>
        /// The numeric values run clockwise from Left and are fixed explicitly.
        /// </summary>
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }
}
