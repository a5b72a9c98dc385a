namespace ElleRen.Exporting.Documentation
{
    /// <summary>
    /// Represents image export format.
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// PNG
        /// </summary>
        Png,

        /// <summary>
        /// JPG
        /// </summary>
        Jpg,

        /// <summary>
        /// SVG
        /// </summary>
        Svg
    }
}
