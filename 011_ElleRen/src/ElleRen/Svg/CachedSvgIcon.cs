using System;
using System.Drawing;

namespace ElleRen.Svg
{
    /// <summary>
    /// A rendered icon bitmap with the time it was last handed out, so the cache can drop the
    /// least recently used ones.
    /// </summary>
    public class CachedSvgIcon
    {
        public Bitmap Bitmap { get; set; }
        public DateTime LastUsage { get; set; } = DateTime.UtcNow;

        public CachedSvgIcon(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }
}
