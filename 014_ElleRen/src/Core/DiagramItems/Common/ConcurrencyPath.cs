using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Common
{
    /// <summary>
    /// A graphics path that is laid out on one thread and hit-tested on another: the path is
    /// replaced and tested under a lock.
    /// </summary>
    public class ConcurrencyPath
    {
        private readonly object sync = new object();
        private GraphicsPath path;

        public GraphicsPath Path
        {
            get { lock (sync) { return path; } }
            set { lock (sync) { path = value; } }
        }

        public bool IsVisible(PointF point)
        {
            lock (sync)
            {
                return path != null && path.IsVisible(point);
            }
        }
    }
}
