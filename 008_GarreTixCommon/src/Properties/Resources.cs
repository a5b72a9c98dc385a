using System.Drawing;

namespace GarreTix.Common.Properties
{
    /// <summary>
    /// The images of this library. The first commit holds none of them, so each is a blank
    /// (transparent) placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank() => new Bitmap(8, 8);

        internal static Bitmap LeftShadow => Blank();
        internal static Bitmap RightShadow => Blank();
        internal static Bitmap TopShadow => Blank();
        internal static Bitmap BottomShadow => Blank();
        internal static Bitmap LeftBottomShadow => Blank();
        internal static Bitmap BottomRightShadow => Blank();
        internal static Bitmap LeftTopShadow => Blank();
        internal static Bitmap TopRightShadow => Blank();
    }
}
