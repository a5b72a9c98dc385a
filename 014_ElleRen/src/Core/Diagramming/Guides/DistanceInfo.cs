/*
 * Describes a measured gap of a given DistanceType between two rectangles, each taken from a
 * diagram element or given directly, and computes the line segment that shows that gap. Values
 * compare by their pair, distance and type, and GetInfoLine places the segment from the pair's two
 * bounds.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Diagramming.Guides
{
  public class DistanceInfo
  {
    public ElementBoundsPair Pair
    {
      get { return pair; }
      set { pair = value; }
    }
    private ElementBoundsPair pair;

    public float Distance
    {
      get { return distance; }
      set { distance = value; }
    }
    private float distance;

    public DistanceType Type
    {
      get { return type; }
      set { type = value; }
    }
    private DistanceType type;

    /// <summary>
    /// Equals and GetHashCode ignore this flag, so two instances that differ only in it compare
    /// equal.
    /// </summary>
    public bool IsSnappedTo { get; set; } = false;

    /// <summary>
    /// Each of the four constructors lets either side be an element or a raw rectangle and stores
    /// the sides in an ElementBoundsPair; only the pair's construction differs between them.
    /// </summary>
    public DistanceInfo(
      IConcreteDiagramElement item1,
      IConcreteDiagramElement item2,
      DistanceType type,
      float distance)
    {
      pair = new ElementBoundsPair(item1, item2);
      this.type = type;
      this.distance = distance;
    }

    public DistanceInfo(
      RectangleF bounds1,
      IConcreteDiagramElement item2,
      DistanceType type,
      float distance)
    {
      pair = new ElementBoundsPair(bounds1, item2);
      this.type = type;
      this.distance = distance;
    }

    public DistanceInfo(
      IConcreteDiagramElement item1,
      RectangleF bounds2,
      DistanceType type,
      float distance)
    {
      pair = new ElementBoundsPair(item1, bounds2);
      this.type = type;
      this.distance = distance;
    }

    public DistanceInfo(
      RectangleF bounds1,
      RectangleF bounds2,
      DistanceType type,
      float distance)
    {
      pair = new ElementBoundsPair(bounds1, bounds2);
      this.type = type;
      this.distance = distance;
    }

    /// <summary>
    /// Hashes the same three fields that Equals compares, so equal instances get equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
      return pair.GetHashCode() + type.GetHashCode() + distance.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }

      var dobj = (DistanceInfo)obj;
      if (dobj.pair.Equals(pair) == false) return false;
      // Floats are compared exactly here, so distances that differ only by rounding make the
      // instances unequal.
      if (dobj.distance != distance) return false;
      if (dobj.type != type) return false;

      return true;
    }

    /// <summary>
    /// Picks a segment for the gap: the Horizontal case gives a horizontal segment, and every other
    /// type falls to the default case, which gives a vertical one.
    /// </summary>
    public Line GetInfoLine()
    {
      RectangleF b1;
      RectangleF b2;

      switch (type)
      {
        case DistanceType.Horizontal:
          {
            b1 = (RectangleF)pair.Bounds1;
            b2 = (RectangleF)pair.Bounds2;

            // When the first rectangle encloses the second, the segment joins their left edges at
            // the inner rectangle's vertical middle.
            if (b1.Contains(pair.Bounds2))
            {
              b2 = (RectangleF)pair.Bounds2;
              var boundsMidY = b2.Y + b2.Height / 2;

              b1 = (RectangleF)pair.Bounds1;
              b2 = (RectangleF)pair.Bounds2;
              return new Line(b1.X, boundsMidY, b2.X, boundsMidY);
            }

            b2 = (RectangleF)pair.Bounds2;
            // When the second rectangle encloses the first, the segment joins their right edges at
            // the inner rectangle's vertical middle.
            if (b2.Contains(pair.Bounds1))
            {
              b1 = (RectangleF)pair.Bounds1;
              var boundsMidY = b1.Y + b1.Height / 2;
              b1 = (RectangleF)pair.Bounds1;
              b2 = (RectangleF)pair.Bounds2;
              return new Line(b1.Right, boundsMidY, b2.Right, boundsMidY);
            }

            b1 = (RectangleF)pair.Bounds1;
            var dy1 = b1.Y + b1.Height / 2;
            b2 = (RectangleF)pair.Bounds2;
            // Clamps the first rectangle's middle Y into the second's span. Example: b1 Y=0, H=20
            // gives 10, and b2 Y=30, H=40 clamps it to 30.
            var dy2 = Math.Max(b2.Y, Math.Min(b2.Bottom, dy1));

            // If clamping moved the value, the middle Y of b2 is clamped into b1's span instead.
            // In the example, 50 clamped to 0..20 gives 20, which lies on both rectangles' edges.
            if (dy2 != dy1)
            {
              b1 = (RectangleF)pair.Bounds1;
              var y1a = b1.Y;
              var y1b = b1.Bottom;
              b2 = (RectangleF)pair.Bounds2;
              var y2a = b2.Y;
              var y2b = y2a + b2.Height / 2;
              dy2 = Math.Max(y1a, Math.Min(y1b, y2b));
            }

            b1 = (RectangleF)pair.Bounds1;
            b2 = (RectangleF)pair.Bounds2;
            // The segment runs from the first rectangle's right edge to the second's left edge at
            // the chosen height.
            return new Line(b1.Right, dy2, b2.X, dy2);
          }

        default:
          {
            b1 = (RectangleF)pair.Bounds1;
            b2 = (RectangleF)pair.Bounds2;

            if (b1.Contains(pair.Bounds2))
            {
              b2 = (RectangleF)pair.Bounds2;
              var boundsMidX = b2.X + b2.Width / 2;
              b1 = (RectangleF)pair.Bounds1;
              b2 = (RectangleF)pair.Bounds2;
              return new Line(boundsMidX, b1.Y, boundsMidX, b2.Y);
            }

            b2 = (RectangleF)pair.Bounds2;
            if (b2.Contains(pair.Bounds1))
            {
              b1 = (RectangleF)pair.Bounds1;
              var boundsMidX = b1.X + b1.Width / 2;
              b1 = (RectangleF)pair.Bounds1;
              b2 = (RectangleF)pair.Bounds2;
              return new Line(boundsMidX, b1.Bottom, boundsMidX, b2.Bottom);
            }

            b1 = (RectangleF)pair.Bounds1;
            var dx1 = b1.X + b1.Width / 2;
            b2 = (RectangleF)pair.Bounds2;
            // Clamping and the fallback below work like the horizontal case, with X and widths in
            // place of Y and heights.
            var dx2 = Math.Max(b2.X, Math.Min(b2.Right, dx1));
            if (dx2 != dx1)
            {
              b1 = (RectangleF)pair.Bounds1;
              var x1a = b1.X;
              var x1b = b1.Right;
              b2 = (RectangleF)pair.Bounds2;
              var x2a = b2.X;
              var x2b = x2a + b2.Width / 2;
              dx2 = Math.Max(x1a, Math.Min(x1b, x2b));
            }

            b1 = (RectangleF)pair.Bounds1;
            b2 = (RectangleF)pair.Bounds2;
            // The segment runs from the first rectangle's bottom edge to the second's top edge at
            // the chosen X.
            return new Line(dx2, b1.Bottom, dx2, b2.Y);
          }
      }
    }

  }
}
