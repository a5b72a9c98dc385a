using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Projecting.Settings
{
    /// <summary>
    /// Snapping beside the grid: to snap lines (borders and centers of other elements), to the
    /// preferred sizes of the diagram and to the snap points of a connector's end element. Alt
    /// (DisableAnySnapping) turns all of it off, the grid too.
    /// </summary>
    public partial class GridSettings
    {
        public int Dpi { get; set; } = 96;
        public GridType GridType { get; set; }
        public bool SnapToBorders { get; set; }
        public bool SnapToCenter { get; set; }
        public bool SnapToPreferredSizes { get; set; }
        public bool SnapToPreferredDistance { get; set; }
        public bool SnapToBorderSnapPoints { get; set; }
        public bool DisableAnySnapping { get; set; }
        public List<int> PreferredWidths { get; set; } = new List<int>();
        public List<int> PreferredHeights { get; set; } = new List<int>();
        public List<SnapLine> SnapLines { get; set; } = new List<SnapLine>();
        public List<SnapPoint> SnapPoints { get; set; } = new List<SnapPoint>();

        /// <summary>True when the last size applied was a preferred width (or height).</summary>
        public bool AppliedPreferredWidth { get; private set; }
        public bool AppliedPreferredHeight { get; private set; }

        /// <summary>
        /// How near (in diagram units) an edge must come to a line, size or point to snap to it:
        /// the distance set (5 by default) at 96 dpi, more on denser screens.
        /// </summary>
        public int SnappingDistance
        {
            get { return Math.Max(1, (int)Math.Round(snappingDistance * Dpi / 96f)); }
            set { snappingDistance = value; }
        }

        private int snappingDistance = 5;

        private RectangleF? sessionBounds;

        /// <summary>
        /// Starts moving or resizing an element of the given bounds: its size tells a move (size
        /// kept) from a resize afterwards.
        /// </summary>
        public void BeginSnapSession(RectangleF bounds)
        {
            sessionBounds = bounds;
            ResetSnapSession();
        }

        public void ResetSnapSession()
        {
            AppliedPreferredWidth = false;
            AppliedPreferredHeight = false;
        }

        public void EndSnapSession()
        {
            sessionBounds = null;
            ResetSnapSession();
            SnapLines.Clear();
        }

        /// <summary>
        /// An edge or center that comes within the snapping distance of a snap line moves onto
        /// it; the size stays.
        /// </summary>
        private RectangleF ApplySnapLines(RectangleF bounds)
        {
            bounds.Offset(NearestOffset(bounds, SnapLineOrientation.Vertical), NearestOffset(bounds, SnapLineOrientation.Horizontal));
            return bounds;
        }

        /// <summary>
        /// A resized element takes the preferred width (height) of the diagram that is within the
        /// snapping distance of its own; the left and top edges stay.
        /// </summary>
        private RectangleF ApplyPreferredSize(RectangleF bounds)
        {
            AppliedPreferredWidth = false;
            AppliedPreferredHeight = false;
            if (!SnapToPreferredSizes) return bounds;
            bool resized = sessionBounds == null || sessionBounds.Value.Size != bounds.Size;
            if (!resized) return bounds;
            int? width = Nearest(PreferredWidths, bounds.Width);
            int? height = Nearest(PreferredHeights, bounds.Height);
            AppliedPreferredWidth = width.HasValue;
            AppliedPreferredHeight = height.HasValue;
            return new RectangleF(bounds.X, bounds.Y, width ?? bounds.Width, height ?? bounds.Height);
        }

        /// <summary>
        /// A connector's end point: a snap point within the snapping distance, else the grid.
        /// </summary>
        public PointF ApplyToEndPoint(PointF point)
        {
            if (DisableAnySnapping) return point;
            SnapPoint snapPoint = GetHoverSnapPoint(point);
            return snapPoint != null ? snapPoint.Location : Apply(point);
        }

        public Point ApplyToEndPoint(Point point)
        {
            return Point.Round(ApplyToEndPoint((PointF)point));
        }

        /// <summary>The snap point nearest to the location within the snapping distance; else null.</summary>
        public SnapPoint GetHoverSnapPoint(PointF location)
        {
            if (SnapPoints == null) return null;
            return SnapPoints
                .Select(p => new { Point = p, Distance = GarreTix.Common.Utils.MathUtils.GetPointDistance(p.Location, location) })
                .Where(x => x.Distance <= SnappingDistance * 2)
                .OrderBy(x => x.Distance)
                .Select(x => x.Point)
                .FirstOrDefault();
        }

        public bool IsOverSnapPoint(PointF location)
        {
            return GetHoverSnapPoint(location) != null;
        }

        private float NearestOffset(RectangleF bounds, SnapLineOrientation orientation)
        {
            float best = 0;
            float bestDistance = float.MaxValue;
            foreach (SnapLine line in SnapLines.Where(l => l.Orientation == orientation))
            {
                float? edge = GetAnchorValue(bounds, line.TargetAnchor);
                if (edge == null) continue;
                float offset = line.Position - edge.Value;
                if (Math.Abs(offset) <= SnappingDistance && Math.Abs(offset) < bestDistance)
                {
                    best = offset;
                    bestDistance = Math.Abs(offset);
                }
            }
            return best;
        }

        private static float? GetAnchorValue(RectangleF bounds, SnapAnchor anchor)
        {
            switch (anchor)
            {
                case SnapAnchor.Left: return bounds.Left;
                case SnapAnchor.Right: return bounds.Right;
                case SnapAnchor.Top: return bounds.Top;
                case SnapAnchor.Bottom: return bounds.Bottom;
                case SnapAnchor.CenterX: return bounds.X + bounds.Width / 2;
                case SnapAnchor.CenterY: return bounds.Y + bounds.Height / 2;
                default: return null;
            }
        }

        private int? Nearest(List<int> values, float value)
        {
            if (values == null || values.Count == 0) return null;
            int nearest = values.OrderBy(v => Math.Abs(v - value)).First();
            return Math.Abs(nearest - value) <= SnappingDistance ? nearest : (int?)null;
        }
    }
}
