namespace ElleRen.Exporting.Documentation
{
    /// <summary>
    /// Represents page number types.
    /// </summary>
    public enum PageNumberType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Arabic
        /// </summary>
        Arabic,

        /// <summary>
        /// Roman
        /// </summary>
        Roman
    }
}
