namespace ElleRen.Core.Diagramming.Tools.Base
{
    /// <summary>
    /// Specifies forced relation drawing mode.
    /// </summary>
    public enum RelationToolMode
    {
        /// <summary>
        /// No forced mode.
        /// </summary>
        Automatic,

        /// <summary>
        /// Forced element to element mode.
        /// </summary>
        ElementToElement,

        /// <summary>
        /// Forced path drawing mode.
        /// </summary>
        PathDefining
    }
}
