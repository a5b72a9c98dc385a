/*
 * Rebuilds the drawn path of a relation from its control points and stores it, together with a
 * list that maps drawn points to control points, in allPoints and mappingToControlPoints. The line
 * style picks the method: Curve and Smooth styles build Bezier segments, Circle builds an arc
 * through three points, and Rectangular and RoundedRectangular styles route an orthogonal path.
 * Any other case draws a polyline through the control points. The work runs under pointsLock on
 * local copies, and both fields are replaced together at the end. The Curve, Smooth and
 * three-point Circle branches also refresh polyBezierCurve and flattenPoints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Drawing;
using GarreTix.Localization;
using ElleRen.Core.Applications.Targeting;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Presentation;
using ElleRen.Core.Projecting.Printing;
using ElleRen.Core.Projecting.Undo;
using ElleRen.Core.Projecting.Naming;
using ElleRen.Core.Projecting.Xml;
using ElleRen.Core.Projecting.Svg;
using ElleRen.Core.Synchronization.Xml;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Physics;
using ElleRen.Core.ViewService.DiagramProviding;
using ElleRen.Synchro.Synchronization;
using GarreTix;
using GarreTix.Common.Utils;
using ElleRen.Core.Synchronization;
using System.Xml.Linq;
using SkiaSharp;
using ElleRen.Resources.Properties;
using GarreTix.Controls;

namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation : ConcreteDiagramElement, IBindableFromDiagram, INameResizable, IPathElement,
    IElementWithOptionalLabels
  {
    #region Methods

    /// <summary>
    /// Recomputes allPoints and mappingToControlPoints from controlPoints, startPoint, endPoint,
    /// lineStyle and the connected items, and for Bezier-based styles also polyBezierCurve and
    /// flattenPoints.
    /// </summary>
    protected void UpdateAllPoints()
    {
      // While layout is suspended the method returns at once and leaves the stored path and
      // mapping as they are.
      if (LayoutSuspended) return;
      // The whole rebuild runs under pointsLock, so two calls of this method cannot interleave
      // their reads of controlPoints with their writes of the path fields.
      lock (pointsLock)
      {
        // Both lists start as copies of the current path and mapping, so a branch that builds
        // nothing new leaves the old points in place.
        List<PointF> points = new List<PointF>(allPoints);
        List<Tuple<int, int>> tuples = new List<Tuple<int, int>>(mappingToControlPoints);
        // Curve style needs at least two control points; it passes them through a cardinal spline
        // with tension 1f, converts that to Bezier points and clears the mapping.
        if (controlPoints.Count > 1 && lineStyle == LineStyle.Curve)
        {
          tuples.Clear();
          points =
            BezierCurve.ConvertCardinalSplineToBezier(controlPoints, 1f).ToList();
          // The flattened copy of the curve is stored next to the Bezier form.
          polyBezierCurve = new PolyBezierCurve(points);
          flattenPoints = polyBezierCurve.Flatten();
        }
        else if (controlPoints.Count > 1 && lineStyle == LineStyle.Smooth)
        {
          tuples.Clear();
          // The start and end side lines are passed in, so the shape at each end depends on which
          // sides of the items the line leaves and enters.
          points = BezierCurve.GetSmoothLine(controlPoints, GetStartSideLine(), GetEndSideLine());
          polyBezierCurve = new PolyBezierCurve(points);
          flattenPoints = polyBezierCurve.Flatten();
        }
        else if (lineStyle == LineStyle.Circle)
        {
          // With two or fewer control points the Circle style stores one cubic segment whose
          // handles sit on its own ends (start, start, end, end), which draws a straight line.
          if (controlPoints.Count <= 2)
          {
            tuples.Clear();
            points.Clear();
            points.Add(startPoint);
            points.Add(startPoint);
            points.Add(endPoint);
            points.Add(endPoint);
          }
          else
          {
            tuples.Clear();
            // The bounds of each connected item go to the arc builder; an unconnected end passes
            // RectangleF.Empty.
            RectangleF startArea = (FromItem != null) ? FromItem.Bounds : RectangleF.Empty;
            RectangleF endArea = (ToItem != null) ? ToItem.Bounds : RectangleF.Empty;
            // The arc runs from startPoint to endPoint through controlPoints[1].
            PolyBezierCurve curve = BezierCurve.GetArcFromThreePoints(startPoint, endPoint, controlPoints[1], startArea, endArea);
            // If no arc comes back, points still holds the copy of the previous path while the
            // mapping has already been cleared.
            if (curve != null)
            {
              points = curve.Points.ToList();
              polyBezierCurve = new PolyBezierCurve(points);
              flattenPoints = polyBezierCurve.Flatten();
            }
          }
        }
        else if (controlPoints.Count > 1 && (lineStyle == LineStyle.Rectangular || lineStyle == LineStyle.RoundedRectangular))
        {
          // Offset used for every generated stub and detour point in orthogonal routing.
          int distance = 50;
          PointF startP = GetFinalRecalculatedStartPointPosition();
          PointF endP = GetFinalRecalculatedEndPointPosition();
          // Perimeter positions come from the connected items when present; a free end uses the
          // stored perimeter position.
          double ps = (FromItem != null) ? FromItem.GetPerimeterPosition(startP) : startPerimeterPosition;
          double pe = (ToItem != null) ? ToItem.GetPerimeterPosition(endP) : endPerimeterPosition;
          // A side may come back as a corner; the corner cases are resolved further down.
          Side side = GetPointSide(ps);
          Side lastSide = GetPointSide(pe);
          PointF nextStartPoint = controlPoints[1];
          PointF preEndPoint = controlPoints[controlPoints.Count - 2];
          // With only the two end control points, the start and end sides are chosen before
          // routing.
          if (ControlPoints.Count == 2)
          {
            // For a fully free line the main axis is the one with the larger distance. For
            // example, start (0,0) and end (30,100) give 30 < 100, so the line is vertical; start
            // is above end, so it leaves Bottom and enters Top.
            if (fromItem == null && toItem == null)
            {
              if (Math.Abs(startPoint.X - endPoint.X) < Math.Abs(startPoint.Y - endPoint.Y))
              {
                if (startPoint.Y > endPoint.Y)
                {
                  side = Side.Top;
                  lastSide = Side.Bottom;
                }
                else
                {
                  side = Side.Bottom;
                  lastSide = Side.Top;
                }
              }
              else
              {
                if (startPoint.X > endPoint.X)
                {
                  side = Side.Left;
                  lastSide = Side.Right;
                }
                else
                {
                  side = Side.Right;
                  lastSide = Side.Left;
                }
              }
            }
            else if (side == Side.TopRight && lastSide == Side.Right)
            {
              side = Side.Left;
            }
            else if (side == Side.TopLeft && lastSide == Side.Left)
            {
              side = Side.Right;
            }
            else if (side == Side.BottomRight && lastSide == Side.Right)
            {
              side = Side.Left;
            }
            else if (side == Side.BottomLeft && lastSide == Side.Left)
            {
              side = Side.Right;
            }
          }

          // A start corner becomes one of its two sides by comparing X with the next control
          // point. For BottomRight with startPoint.X = 10 and next X = 40 the side is Bottom; with
          // next X = 5 it is Left.
          if (side == Side.BottomRight)
          {
            if (startPoint.X <= nextStartPoint.X)
              side = Side.Bottom;
            else
              side = Side.Left;
          }
          else if (side == Side.BottomLeft)
          {
            if (startPoint.X >= nextStartPoint.X)
              side = Side.Bottom;
            else
              side = Side.Right;
          }
          else if (side == Side.TopRight)
          {
            if (startPoint.X <= nextStartPoint.X)
              side = Side.Top;
            else
              side = Side.Left;
          }
          else if (side == Side.TopLeft)
          {
            if (startPoint.X >= nextStartPoint.X)
              side = Side.Top;
            else
              side = Side.Right;
          }
          //lastSide
          if (lastSide == Side.BottomRight)
          {
            if (endPoint.X <= preEndPoint.X)
              lastSide = Side.Bottom;
            else
              lastSide = Side.Left;
          }
          else if (lastSide == Side.BottomLeft)
          {
            if (endPoint.X >= preEndPoint.X)
              lastSide = Side.Bottom;
            else
              lastSide = Side.Right;
          }
          else if (lastSide == Side.TopRight)
          {
            if (endPoint.X <= preEndPoint.X)
              lastSide = Side.Top;
            else
              lastSide = Side.Left;
          }
          else if (lastSide == Side.TopLeft)
          {
            if (endPoint.X >= preEndPoint.X)
              lastSide = Side.Top;
            else
              lastSide = Side.Right;
          }

          // These record whether the final side faces horizontally or vertically; they choose the
          // correction applied after simplification.
          bool isLeftSideLast = (lastSide == Side.Left || lastSide == Side.Right);
          bool isTopSideLast = (lastSide == Side.Top || lastSide == Side.Bottom);
          points.Clear();
          tuples.Clear();
          // The four flags say which directions the next generated segment may take. At first only
          // the start side's direction is allowed.
          bool isLeft = false;
          bool isRight = false;
          bool isTop = false;
          bool isBottom = false;
          LineDirection direction = LineDirection.Left;
          switch (side)
          {
            case Side.Left:
              direction = LineDirection.Left;
              isLeft = true;
              break;
            case Side.Right:
              direction = LineDirection.Right;
              isRight = true;
              break;
            case Side.Top:
              direction = LineDirection.Up;
              isTop = true;
              break;
            case Side.Bottom:
              direction = LineDirection.Down;
              isBottom = true;
              break;
          }
          // internalPoints is the list of targets to route through. indexes keeps, for each
          // target, the control point it came from, and -1 marks a target that was generated.
          List<PointF> internalPoints = new List<PointF>(controlPoints);
          List<int> indexes = new List<int>(internalPoints.Count);
          for (int i = 0; i < internalPoints.Count; i++)
          {
            indexes.Add(i);
          }
          PointF preEnd = controlPoints[controlPoints.Count - 2];
          // Each flag is false when the end does not lie at least distance beyond the point before
          // it on that side. For example, lastSide Right, preEnd.X = 100 and endPoint.X = 80 give
          // 80 > 50, so correctLeft is false.
          bool correctLeft = (lastSide == Side.Right || lastSide == Side.BottomLeft || lastSide == Side.TopLeft) ? !(endPoint.X > preEnd.X - distance) : true;
          bool correctRight = (lastSide == Side.Left || lastSide == Side.BottomRight || lastSide == Side.TopRight) ? !(endPoint.X < preEnd.X + distance) : true;
          bool correctTop = (lastSide == Side.Top || lastSide == Side.TopLeft || lastSide == Side.TopRight) ? !(endPoint.Y < preEnd.Y + distance) : true;
          bool correctBottom = (lastSide == Side.Bottom || lastSide == Side.BottomLeft || lastSide == Side.BottomRight) ? !(endPoint.Y > preEnd.Y - distance) : true;

          // Without bend points, a stub is added distance away from the start side and from the
          // end side, and a detour is added where the path would otherwise run back across an
          // item.
          if (controlPoints.Count == 2)
          {
            if (side == Side.Top)
            {
              // Stub point distance above the start, placed right after it.
              indexes.Insert(1, -1);
              internalPoints.Insert(1, new PointF(startPoint.X, startPoint.Y - distance));
              // When the end lies below a start that leaves from the top, an extra corner at stub
              // height beside the source item's left or right edge takes the path around the item.
              if (fromItem != null && endPoint.Y > startPoint.Y && ((fromItem.Right > endPoint.X && lastSide == Side.Right) || (fromItem.X < endPoint.X && lastSide == Side.Left || lastSide == Side.Bottom || lastSide == Side.Top)))
              {
                if (endPoint.X < startPoint.X)
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(fromItem.X - distance, startPoint.Y - distance));
                }
                else
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(fromItem.Right + distance, startPoint.Y - distance));
                }
              }
            }
            else if (side == Side.Bottom)
            {
              // Stub distance below the start; the detour case applies when the end lies above.
              indexes.Insert(1, -1);
              internalPoints.Insert(1, new PointF(startPoint.X, startPoint.Y + distance));
              if (fromItem != null && endPoint.Y < startPoint.Y && ((fromItem.Right > endPoint.X && lastSide == Side.Right) || (fromItem.X < endPoint.X && lastSide == Side.Left || lastSide == Side.Bottom || lastSide == Side.Top)))
              {
                if (endPoint.X < startPoint.X)
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(fromItem.X - distance, startPoint.Y + distance));
                }
                else
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(fromItem.Right + distance, startPoint.Y + distance));
                }
              }
            }
            else if (side == Side.Left)
            {
              // Stub distance left of the start; the detour runs along the source item's top or
              // bottom edge.
              indexes.Insert(1, -1);
              internalPoints.Insert(1, new PointF(startPoint.X - distance, startPoint.Y));
              if (fromItem != null && endPoint.X > startPoint.X && ((fromItem.Bottom > endPoint.Y && lastSide == Side.Bottom) || (fromItem.Y < endPoint.Y && lastSide == Side.Top)))
              {
                if (endPoint.Y < startPoint.Y)
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(startPoint.X - distance, fromItem.Y - distance));
                }
                else
                {
                  indexes.Insert(2, -1);
                  internalPoints.Insert(2, new PointF(startPoint.X - distance, fromItem.Bottom + distance));
                }
              }
            }
            else if (side == Side.Right)
            {
              // Stub distance right of the start.
              indexes.Insert(1, -1);
              internalPoints.Insert(1, new PointF(startPoint.X + distance, startPoint.Y));
              if (fromItem != null && endPoint.X < startPoint.X && endPoint.X > startPoint.X)
              {
                if ((fromItem.Bottom > endPoint.Y && lastSide == Side.Bottom) || (fromItem.Y < endPoint.Y && lastSide == Side.Top))
                {
                  if (endPoint.Y < startPoint.Y)
                  {
                    indexes.Insert(2, -1);
                    internalPoints.Insert(2, new PointF(startPoint.X + distance, fromItem.Y - distance));
                  }
                  else
                  {
                    indexes.Insert(2, -1);
                    internalPoints.Insert(2, new PointF(startPoint.X + distance, fromItem.Bottom + distance));
                  }
                }
              }
            }

            // End stubs are inserted near the end of the lists so that they come before endPoint.
            // Detours use the target item's edges.
            if (lastSide == Side.Top)
            {
              indexes.Insert(indexes.Count - 2, -1);
              internalPoints.Insert(indexes.Count - 2, new PointF(endPoint.X, endPoint.Y - distance));
              if (toItem != null && endPoint.Y < startPoint.Y && endPoint.Y > startPoint.Y && ((toItem.Right > startPoint.X && side == Side.Right) || (toItem.X < startPoint.X && side == Side.Left || side == Side.Bottom || side == Side.Top)))
              {
                if (endPoint.X > startPoint.X)
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(toItem.X - distance, endPoint.Y - distance));
                }
                else
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(toItem.Right + distance, endPoint.Y - distance));
                }
              }
            }
            else if (lastSide == Side.Bottom)
            {
              // Stub distance below the end.
              indexes.Insert(indexes.Count - 2, -1);
              internalPoints.Insert(indexes.Count - 2, new PointF(endPoint.X, endPoint.Y + distance));
              if (toItem != null && endPoint.Y > startPoint.Y && ((toItem.Right > startPoint.X && side == Side.Right) || (toItem.X < startPoint.X && side == Side.Left || side == Side.Bottom || side == Side.Top)))
              {
                if (toItem.Right > startPoint.X)
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(toItem.X - distance, endPoint.Y + distance));
                }
                else
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(toItem.Right + distance, endPoint.Y + distance));
                }
              }
            }
            else if (lastSide == Side.Left)
            {
              // Stub distance left of the end.
              indexes.Insert(indexes.Count - 2, -1);
              internalPoints.Insert(indexes.Count - 2, new PointF(endPoint.X - distance, endPoint.Y));
              if (toItem != null && endPoint.X < startPoint.X && ((toItem.Bottom > startPoint.Y && side == Side.Bottom) || (toItem.Y < startPoint.Y && side == Side.Top)))
              {
                if (endPoint.Y > startPoint.Y)
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(endPoint.X - distance, toItem.Y - distance));
                }
                else
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(endPoint.X - distance, toItem.Bottom + distance));
                }
              }
            }
            else if (lastSide == Side.Right)
            {
              // Stub distance right of the end.
              indexes.Insert(indexes.Count - 2, -1);
              internalPoints.Insert(indexes.Count - 2, new PointF(endPoint.X + distance, endPoint.Y));
              if (toItem != null && endPoint.X < startPoint.X && ((toItem.Bottom > startPoint.Y && side == Side.Top) || (toItem.Y < startPoint.Y && side == Side.Bottom)))
              {
                if (endPoint.Y > startPoint.Y)
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(endPoint.X + distance, toItem.Y - distance));
                }
                else
                {
                  indexes.Insert(indexes.Count - 3, -1);
                  internalPoints.Insert(indexes.Count - 3, new PointF(endPoint.X + distance, toItem.Bottom + distance));
                }
              }
            }
          }
          else
          {
            //Correcting additional position end-points
            if (correctLeft == false)
            {
              // With bend points, at most one extra point is added just before the end. It is
              // placed distance out from the end on the side it enters, and the goto skips the
              // remaining checks once one point has been placed.
              if (lastSide == Side.Right || ((lastSide == Side.BottomLeft && correctBottom == false) || (lastSide == Side.TopLeft && correctTop == false)))
              {
                indexes.Insert(internalPoints.Count - 1, -1);
                internalPoints.Insert(internalPoints.Count - 1, new PointF(endPoint.X + distance, endPoint.Y));
                goto addStartPoints;
              }
            }
            // Mirror case: the end enters from the left but lies too close to, or past, the point
            // before it.
            if (correctRight == false)
            {
              if (lastSide == Side.Left || ((lastSide == Side.BottomRight && correctBottom == false) || (lastSide == Side.TopRight && correctTop == false)))
              {
                indexes.Insert(internalPoints.Count - 1, -1);
                internalPoints.Insert(internalPoints.Count - 1, new PointF(endPoint.X - distance, endPoint.Y));
                goto addStartPoints;
              }
            }
            // Extra point distance above the end.
            if (correctTop == false)
            {
              if (lastSide == Side.Top || ((lastSide == Side.TopLeft && correctLeft == false) || (lastSide == Side.TopRight && correctRight == false)))
              {
                indexes.Insert(internalPoints.Count - 1, -1);
                internalPoints.Insert(internalPoints.Count - 1, new PointF(endPoint.X, endPoint.Y - distance));
                goto addStartPoints;
              }
            }
            // Extra point distance below the end.
            if (correctBottom == false)
            {
              if (lastSide == Side.Bottom || ((lastSide == Side.BottomLeft && correctLeft == false) || (lastSide == Side.BottomRight && correctRight == false)))
              {
                indexes.Insert(internalPoints.Count - 1, -1);
                internalPoints.Insert(internalPoints.Count - 1, new PointF(endPoint.X, endPoint.Y + distance));
                goto addStartPoints;
              }
            }
          }
          //Add points
        addStartPoints:
          PointF previous = startPoint;

          // Routing walks the targets from startPoint and emits only axis-aligned points. lastLine
          // starts as the start side line, and isVertical stores its IsHorizontal result.
          Line lastLine = GetStartSideLine();
          bool isVertical = lastLine.IsHorizontal();

          points.Add(previous);
          // The start point is emitted with the pair (0,0), tying it to control point 0.
          tuples.Add(new Tuple<int, int>(0, 0));

          // Ensures that at most one corner point is inserted before the final target.
          bool isInsertLast = false;

          for (int i = 1; i < internalPoints.Count; i++)
          {
            PointF current = internalPoints[i];
            bool isLast = i == internalPoints.Count - 1;

            //Add last case points
            if (isInsertLast == false && isLast && Math.Abs(current.X - previous.X) > 1 && Math.Abs(current.Y - previous.Y) > 1)
            {
              PointF[] pointsToInsert = new PointF[] { 
                    new PointF(previous.X, internalPoints[internalPoints.Count-1].Y), 
                    new PointF(internalPoints[internalPoints.Count-1].X, previous.Y), 
                    new PointF((previous.X + internalPoints[internalPoints.Count-1].X) / 2, (previous.Y + internalPoints[internalPoints.Count-1].Y) /2)
                  };
              // Candidates on the end side's row or column, or on the last segment, are dropped.
              // For example, with previous (0,0), end (100,60) and lastSide Top, the corner (0,60)
              // goes because its Y equals the end's.
              if (lastSide == Side.Bottom || lastSide == Side.Top)
              {
                pointsToInsert = pointsToInsert.Where(x => x.Y != endPoint.Y && !lastLine.IsPointOnLine(x)).ToArray();
              }
              else if (lastSide == Side.Left || lastSide == Side.Right)
              {
                pointsToInsert = pointsToInsert.Where(x => x.X != endPoint.X && !lastLine.IsPointOnLine(x)).ToArray();
              }

              // Candidates on the start's row or column are dropped as well.
              if (side == Side.Bottom || side == Side.Top)
              {
                pointsToInsert = pointsToInsert.Where(x => x.Y != startPoint.Y).ToArray();
              }
              else if (side == Side.Left || side == Side.Right)
              {
                pointsToInsert = pointsToInsert.Where(x => x.X != startPoint.X).ToArray();
              }

              if (pointsToInsert.Length > 0)
              {
                // The first surviving candidate goes in before the end, with the end's control
                // index, and becomes the current target; the end itself is reached on the next
                // iteration.
                indexes.Insert(indexes.Count - 1, indexes.Last());
                internalPoints.Insert(internalPoints.Count - 1, pointsToInsert.First());
                isLast = false;
                isInsertLast = true;
                current = internalPoints[i];
              }
            }

            bool isCorrect = true;
            // Points are added toward the target until both deltas are within 1 unit. The loop
            // also stops when no rule fires in a pass, which keeps it from spinning.
            while ((Math.Abs(current.X - previous.X) > 1 || Math.Abs(current.Y - previous.Y) > 1) && isCorrect == true)
            {
              bool logLeft = false;
              bool logRight = false;
              bool verBottom = false;
              bool verTop = false;


              isCorrect = false;
              // A delta counts as a move only when it is at least 1 unit, so sub-unit differences
              // are ignored.
              if (current.Y - previous.Y >= 1) verBottom = true;
              else if (current.Y - previous.Y <= -1) verTop = true;

              if (current.X - previous.X >= 1) logRight = true;
              else if (current.X - previous.X <= -1) logLeft = true;

              // The first four rules keep going in the current direction. On the first or last
              // target, a hop under 10 units overshoots by 40 so that the stub stays visible. For
              // example, previous.X = 100 and current.X = 95 give a point at X = 55.
              if (direction == LineDirection.Left && logLeft && isLeft)
              {
                if (Math.Abs(current.X - previous.X) < 10 && (i == 1 || i == internalPoints.Count - 1) && isInsertLast == false)
                  AddCalculatedPoint(points, tuples, new PointF(current.X - 40, previous.Y), current, indexes[i]);
                else
                  AddCalculatedPoint(points, tuples, new PointF(current.X, previous.Y), current, indexes[i]);

                // After a horizontal move, either vertical turn is allowed, but reversing is not.
                isLeft = true;
                isRight = false;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (direction == LineDirection.Right && logRight && isRight)
              {
                if (Math.Abs(current.X - previous.X) < 10 && (i == 1 || i == internalPoints.Count - 1) && isInsertLast == false)
                  AddCalculatedPoint(points, tuples, new PointF(current.X + 40, previous.Y), current, indexes[i]);
                else
                  AddCalculatedPoint(points, tuples, new PointF(current.X, previous.Y), current, indexes[i]);

                isLeft = false;
                isRight = true;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (direction == LineDirection.Down && verBottom && isBottom)
              {
                if (Math.Abs(current.Y - previous.Y) < 10 && (i == 1 || i == internalPoints.Count - 1) && isInsertLast == false)
                  AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y + 40), current, indexes[i]);
                else
                  AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y), current, indexes[i]);

                // After a vertical move, either horizontal turn is allowed, but reversing is not.
                isLeft = true;
                isRight = true;
                isBottom = true;
                isTop = false;
                isCorrect = true;
              }
              else if (direction == LineDirection.Up && verTop && isTop)
              {
                if (Math.Abs(current.Y - previous.Y) < 10 && (i == 1 || i == internalPoints.Count - 1) && isInsertLast == false)
                  AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y - 40), current, indexes[i]);
                else
                  AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y), current, indexes[i]);

                isLeft = true;
                isRight = true;
                isBottom = false;
                isTop = true;
                isCorrect = true;
              }
              else if (logLeft && isLeft)
              {
                AddCalculatedPoint(points, tuples, new PointF(current.X, previous.Y), current, indexes[i]);
                isLeft = true;
                isRight = false;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (logRight && isRight)
              {
                AddCalculatedPoint(points, tuples, new PointF(current.X, previous.Y), current, indexes[i]);
                isLeft = false;
                isRight = true;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (verBottom && isBottom)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y), current, indexes[i]);
                isLeft = true;
                isRight = true;
                isBottom = true;
                isTop = false;
                isCorrect = true;
              }
              else if (verTop && isTop)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X, current.Y), current, indexes[i]);
                isLeft = true;
                isRight = true;
                isBottom = false;
                isTop = true;
                isCorrect = true;
              }
              else if (logLeft == false && isLeft == true && isRight == false && isBottom == false && isTop == false)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X - distance, previous.Y), current, indexes[i]);
                isLeft = true;
                isRight = false;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (logRight == false && isLeft == false && isRight == true && isBottom == false && isTop == false)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X + distance, previous.Y), current, indexes[i]);
                isLeft = false;
                isRight = true;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (verBottom == false && isLeft == false && isRight == false && isBottom == true && isTop == false)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X, previous.Y + distance), current, indexes[i]);
                isLeft = true;
                isRight = true;
                isBottom = true;
                isTop = false;
                isCorrect = true;
              }
              else if (verTop == false && isLeft == false && isRight == false && isBottom == false && isTop == true)
              {
                AddCalculatedPoint(points, tuples, new PointF(previous.X, previous.Y - distance), current, indexes[i]);
                isLeft = true;
                isRight = true;
                isBottom = false;
                isTop = true;
                isCorrect = true;
              }
              else if (logLeft && isLeft == false)
              {
                CorrectPreviousConflictedPointsVertical(points, tuples, current, indexes[i]);

                isLeft = true;
                isRight = false;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (logRight && isRight == false)
              {
                CorrectPreviousConflictedPointsVertical(points, tuples, current, indexes[i]);

                isLeft = false;
                isRight = true;
                isBottom = true;
                isTop = true;
                isCorrect = true;
              }
              else if (verBottom && isBottom == false)
              {
                CorrectPreviousConflictedPointsHorizontal(points, tuples, current, indexes[i]);

                isLeft = true;
                isRight = true;
                isBottom = true;
                isTop = false;
                isCorrect = true;
              }
              else if (verTop && isTop == false)
              {
                CorrectPreviousConflictedPointsHorizontal(points, tuples, current, indexes[i]);

                isLeft = true;
                isRight = true;
                isBottom = false;
                isTop = true;
                isCorrect = true;
              }
              // Each pass measures from the last emitted point.
              previous = points.Last();
            }
            previous = points[points.Count - 1];

            // The last emitted segment sets the direction and orientation used when routing toward
            // the next target.
            if (points.Count > 1)
            {
              lastLine = new Line(points[points.Count - 2], points[points.Count - 1]);
              direction = GetDirection(lastLine);
              isVertical = lastLine.IsHorizontal();
            }
          }
          // Points and mapping are simplified together, so they stay aligned.
          SimplifyPoints(points, tuples);

          // The final step depends on the orientation of the last segment and the axis of the end
          // side; it passes the last control point and its index to the matching corrector.
          if (isVertical == true && isTopSideLast == true)
          {
            CorrectPreviousConflictedPointsVertical(points, tuples, controlPoints.Last(), controlPoints.Count - 1);
          }
          else if (isVertical == false && isLeftSideLast == true)
          {
            CorrectPreviousConflictedPointsHorizontal(points, tuples, controlPoints.Last(), controlPoints.Count - 1);
          }
        }
        else
        {
          // Any other style, or fewer than two control points, is drawn as a polyline through the
          // control points with an empty mapping.
          tuples.Clear();
          points = new List<PointF>(controlPoints);
        }
        // Both fields are replaced together while the lock is still held.
        allPoints = points;
        mappingToControlPoints = tuples;
      }
    }
    #endregion
  }
}
