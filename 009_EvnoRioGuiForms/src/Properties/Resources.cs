namespace EvnoRio.Gui.Properties
{
    /// <summary>
    /// The images of the administration views. The first commit holds none of them, so each is a blank
    /// (transparent) placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank() => new Bitmap(16, 16);

        internal static Bitmap add => Blank();
        internal static Bitmap Delete => Blank();
        internal static Bitmap Edit => Blank();
        internal static Bitmap Folder => Blank();
        internal static Bitmap Lock64 => Blank();
        internal static Bitmap Project => Blank();
        internal static Bitmap Properties => Blank();
        internal static Bitmap Refresh => Blank();
        internal static Bitmap Undo => Blank();
        internal static Bitmap Up => Blank();
    }
}
