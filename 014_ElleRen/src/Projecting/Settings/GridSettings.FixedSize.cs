using System.Drawing;

namespace ElleRen.Core.Projecting.Settings
{
    public partial class GridSettings
    {
        /// <summary>
        /// Snaps the size as ApplyOnlyForSize(bounds) does, but keeps the width or the height as
        /// given where that side is fixed.
        /// </summary>
        public RectangleF ApplyOnlyForSize(RectangleF bounds, bool fixedWidth, bool fixedHeight)
        {
            RectangleF snapped = ApplyOnlyForSize(bounds);
            return new RectangleF(snapped.X, snapped.Y, fixedWidth ? bounds.Width : snapped.Width, fixedHeight ? bounds.Height : snapped.Height);
        }
    }
}
