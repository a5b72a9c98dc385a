using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation
  {
    /// <summary>
    /// The path part of the hit test: the point lies within 5 units of the drawn path. Relations
    /// whose ContainsPointInternal also tests their labels end with this.
    /// </summary>
    protected bool ContainsPointOnRelationPath(Point point)
    {
      List<PointF> points = GetFlattenPoints();
      for (int i = 1; i < points.Count; i++)
      {
        if (DistanceToSegment(point, points[i - 1], points[i]) <= 5)
          return true;
      }
      return false;
    }
  }
}
