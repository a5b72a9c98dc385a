using System.Drawing;

namespace ElleRen.Core.DiagramRendering.Grips
{
    /// <summary>
    /// A grip of an element's own (a size or offset handle, a button area) together with the place
    /// on the diagram where it stands.
    /// </summary>
    public class PlacedItemGrip
    {
        /// <summary>Width and height of the handle drawn around a grip's point.</summary>
        public const float HandleSize = 8f;

        public PlacedItemGrip(ItemGrip grip, PointF location)
            : this(grip, new RectangleF(location.X - HandleSize / 2, location.Y - HandleSize / 2, HandleSize, HandleSize))
        {
        }

        public PlacedItemGrip(ItemGrip grip, RectangleF bounds)
        {
            Grip = grip;
            Bounds = bounds;
        }

        public ItemGrip Grip { get; }

        /// <summary>The area that reacts to the pointer.</summary>
        public RectangleF Bounds { get; }

        public PointF Location => new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2);
    }
}
