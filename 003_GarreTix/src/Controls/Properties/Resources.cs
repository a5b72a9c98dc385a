namespace GarreTix.Controls.Properties
{
    /// <summary>
    /// The pictures of the GarreTix controls, which the first commit does not hold: blank
    /// placeholders of icon size.
    /// </summary>
    internal static class Resources
    {
        internal static Image CloseWhite => new Bitmap(16, 16);

        internal static Image FindWhite => new Bitmap(16, 16);
    }
}
