using System.Drawing;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>The size that an element would take to show all its content.</summary>
    public class AutoSizeInfo
    {
        public AutoSizeInfo(RectangleF bounds)
        {
            Bounds = bounds;
        }

        public RectangleF Bounds { get; }
    }
}
