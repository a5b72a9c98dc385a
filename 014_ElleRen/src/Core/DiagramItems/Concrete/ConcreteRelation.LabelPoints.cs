using System;
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.Concrete
{
  /// <summary>
  /// The points on the path, near each end, where the connector lines of the end labels
  /// (multiplicities, roles) meet the relation.
  /// </summary>
  public abstract partial class ConcreteRelation
  {
    /// <summary>How far from its end, along the path, an end label's point lies.</summary>
    private const float EndLabelPointDistance = 20;

    /// <summary>The point of the start labels' connectors.</summary>
    public PointF StartLabelPoint { get; private set; }

    /// <summary>The point of the end labels' connectors.</summary>
    public PointF EndLabelPoint { get; private set; }

    /// <summary>The point that the name and the relation texts are centred on: the middle of the path's middle segment.</summary>
    public PointF NamePosition
    {
      get
      {
        List<PointF> points = GetFlattenPoints();
        if (points.Count < 2) return PointF.Empty;
        int middle = (points.Count - 1) / 2;
        return new Line(points[middle], points[middle + 1]).GetMiddle();
      }
    }

    /// <summary>
    /// Places the end label points on the first and the last piece of the path, at most half
    /// way along a short piece.
    /// </summary>
    protected void CalculateEndLabelPoints()
    {
      StartLabelPoint = GetEndLabelPoint(GetStartLine());
      EndLabelPoint = GetEndLabelPoint(GetEndLine());
    }

    private static PointF GetEndLabelPoint(Line fromEnd)
    {
      return fromEnd.GetPointOfLineAbs(Math.Min(EndLabelPointDistance, (float)fromEnd.GetLength() / 2));
    }
  }
}
