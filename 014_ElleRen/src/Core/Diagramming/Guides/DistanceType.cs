namespace ElleRen.Core.Diagramming.Guides
{
    /// <summary>
    /// Defines returned distance type.
    /// </summary>
    public enum DistanceType
    {
        /// <summary>
        /// Horizontal is zero, so a default value means Horizontal.
        /// </summary>
        Horizontal,

        Vertical
    }
}
