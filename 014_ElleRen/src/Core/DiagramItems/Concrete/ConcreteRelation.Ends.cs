using GarreTix.Common.Drawing;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concrete
{
  /// <summary>
  /// The ends of a relation: the connected elements, the end points and their perimeter positions
  /// (0-1 clockwise from the top left corner, a quarter per side), the control points and the line
  /// style that UpdateAllPoints turns into the drawn path.
  /// </summary>
  public abstract partial class ConcreteRelation
  {
    /// <summary>
    /// The sides that the rectangular routing tells apart. Left to Bottom have the values of
    /// ElleRen.Core.Projecting.Side, which GetPointSide maps to.
    /// </summary>
    public enum Side { Left = 0, Top = 1, Right = 2, Bottom = 3, TopLeft, TopRight, BottomLeft, BottomRight }

    #region Fields

    private readonly object pointsLock = new object();
    private List<PointF> controlPoints = new List<PointF> { PointF.Empty, PointF.Empty };
    private List<PointF> allPoints = new List<PointF>();
    private List<Tuple<int, int>> mappingToControlPoints = new List<Tuple<int, int>>();
    private PolyBezierCurve polyBezierCurve;
    private List<PointF> flattenPoints = new List<PointF>();
    private LineStyle lineStyle = LineStyle.Straight;
    protected PointF startPoint;
    protected PointF endPoint;
    private double startPerimeterPosition;
    private double endPerimeterPosition;
    private IConcreteDiagramElement fromElement;
    private IConcreteDiagramElement toElement;
    private bool? showLabels;
    private bool showTexts = true;
    private string fromItemId;
    private string toItemId;

    #endregion

    protected ConcreteRelation()
    {
    }

    protected ConcreteRelation(IModelElement item)
      : base(item)
    {
    }

    #region Ends

    /// <summary>The bounds of the start element that the rectangular routing goes around; null without one.</summary>
    private EndArea fromItem => fromElement == null ? null : new EndArea(fromElement.Bounds);

    private EndArea toItem => toElement == null ? null : new EndArea(toElement.Bounds);

    private sealed class EndArea
    {
      private readonly RectangleF bounds;

      public EndArea(RectangleF bounds)
      {
        this.bounds = bounds;
      }

      public float X => bounds.X;
      public float Y => bounds.Y;
      public float Right => bounds.Right;
      public float Bottom => bounds.Bottom;
    }

    /// <summary>
    /// The element at the start. Setting it moves this relation from the old element's
    /// relationships to the new one's, and makes the new element's model element the start of the
    /// relation's model element.
    /// </summary>
    public IConcreteDiagramElement FromItem
    {
      get { return fromElement; }
      set
      {
        if (fromElement == value) return;
        if (fromElement != null && fromElement != toElement) fromElement.RemoveRelationship(this);
        fromElement = value;
        fromElement?.AddRelationship(this);
        if (ModelElement is IAbstractRelation model && model.FromItem != value?.ModelElement)
          model.FromItem = value?.ModelElement;
        OnFromItemChanged();
      }
    }

    public IConcreteDiagramElement ToItem
    {
      get { return toElement; }
      set
      {
        if (toElement == value) return;
        if (toElement != null && toElement != fromElement) toElement.RemoveRelationship(this);
        toElement = value;
        toElement?.AddRelationship(this);
        if (ModelElement is IAbstractRelation model && model.ToItem != value?.ModelElement)
          model.ToItem = value?.ModelElement;
        OnToItemChanged();
      }
    }

    /// <summary>Takes the relation off its ends' relationships as it leaves a diagram, and puts it back as it joins one; its ends stay set.</summary>
    public void SetJoined(bool joined)
    {
      foreach (IConcreteDiagramElement end in new[] { fromElement, toElement })
        if (joined) end?.AddRelationship(this);
        else end?.RemoveRelationship(this);
    }

    protected virtual void OnFromItemChanged()
    {
      InvalidateLayout();
    }

    protected virtual void OnToItemChanged()
    {
      InvalidateLayout();
    }

    public virtual bool CanBeSetFromItem(IConcreteDiagramElement element)
    {
      return element != null;
    }

    public virtual bool CanBeSetToItem(IConcreteDiagramElement element)
    {
      return element != null;
    }

    public PointF StartPoint
    {
      get { return startPoint; }
      set
      {
        if (DisableStartChange) return;
        startPoint = value;
        controlPoints[0] = value;
        OnStartPointChanged();
        UpdatePath();
      }
    }

    public PointF EndPoint
    {
      get { return endPoint; }
      set
      {
        if (DisableEndChange) return;
        endPoint = value;
        controlPoints[controlPoints.Count - 1] = value;
        OnEndPointChanged();
        UpdatePath();
      }
    }

    protected virtual void OnStartPointChanged()
    {
    }

    protected virtual void OnEndPointChanged()
    {
    }

    public void SetStartAndEndPoint(PointF startPosition, PointF endPosition)
    {
      SetEndPointsWithoutEvents(startPosition, endPosition);
      OnStartPointChanged();
      OnEndPointChanged();
      UpdatePath();
    }

    /// <summary>Writes both ends without raising OnStartPointChanged and OnEndPointChanged.</summary>
    protected void SetEndPointsWithoutEvents(PointF startPosition, PointF endPosition)
    {
      startPoint = startPosition;
      endPoint = endPosition;
      controlPoints[0] = startPosition;
      controlPoints[controlPoints.Count - 1] = endPosition;
      UpdatePath();
    }

    /// <summary>The start point as an adjustment: the path follows it, the start side stays.</summary>
    protected void SetStartPointAsAdjustment(PointF point)
    {
      startPoint = point;
      controlPoints[0] = point;
    }

    protected void SetEndPointAsAdjustment(PointF point)
    {
      endPoint = point;
      controlPoints[controlPoints.Count - 1] = point;
    }

    /// <summary>The start's position on the start element's perimeter (0-1 clockwise, top side from 0).</summary>
    public virtual double StartPerimeterPosition
    {
      get { return startPerimeterPosition; }
      set { startPerimeterPosition = value; }
    }

    public virtual double EndPerimeterPosition
    {
      get { return endPerimeterPosition; }
      set { endPerimeterPosition = value; }
    }

    public bool DisableStartChange { get; set; }

    public bool DisableEndChange { get; set; }

    /// <summary>Works out the perimeter positions from the end points and puts the ends on the borders.</summary>
    public void UpdatePoints(bool updatePerimeterPositions = false)
    {
      PointF towardStart = controlPoints.Count > 2 ? controlPoints[1] : endPoint;
      PointF towardEnd = controlPoints.Count > 2 ? controlPoints[controlPoints.Count - 2] : startPoint;
      if (fromElement != null)
      {
        if (updatePerimeterPositions)
        {
          startPerimeterPosition = fromElement.GetPerimeterPosition(startPoint, towardStart);
          StartAbsoluteLocalPosition = startPoint.Y - fromElement.Bounds.Y;
        }
        startPoint = fromElement.GetPointOnBorder(StartPerimeterPosition);
        if (StartPointAbsoluteLock)
          startPoint = new PointF(startPoint.X, fromElement.Bounds.Y + StartAbsoluteLocalPosition);
      }
      if (toElement != null)
      {
        if (updatePerimeterPositions)
        {
          endPerimeterPosition = toElement.GetPerimeterPosition(endPoint, towardEnd);
          EndAbsoluteLocalPosition = endPoint.Y - toElement.Bounds.Y;
        }
        endPoint = toElement.GetPointOnBorder(EndPerimeterPosition);
        if (EndPointAbsoluteLock)
          endPoint = new PointF(endPoint.X, toElement.Bounds.Y + EndAbsoluteLocalPosition);
      }
      controlPoints[0] = startPoint;
      controlPoints[controlPoints.Count - 1] = endPoint;
      UpdatePath();
      OnAfterPointsUpdate();
    }

    protected virtual void OnAfterPointsUpdate()
    {
    }

    /// <summary>Puts the ends on the connected elements' borders, facing each other.</summary>
    protected internal void InitializePointsOfRelationLine()
    {
      if (fromElement != null && toElement != null)
      {
        PointF fromCenter = fromElement.Bounds.GetCenter();
        PointF toCenter = toElement.Bounds.GetCenter();
        startPerimeterPosition = fromElement.GetPerimeterPosition(fromCenter, toCenter);
        endPerimeterPosition = toElement.GetPerimeterPosition(toCenter, fromCenter);
      }
      UpdatePoints();
    }


    /// <summary>
    /// The elements that move together with targetElement because of this relation; none unless a
    /// relation ties its ends firmly.
    /// </summary>
    public virtual List<FirmlyConnectedElementInfo> GetFirmlyConnectedElementsTo(IConcreteDiagramElement targetElement)
    {
      return new List<FirmlyConnectedElementInfo>();
    }

    #endregion

    #region Path

    /// <summary>Start point, bends and end point, as the user set them.</summary>
    public ReadOnlyCollection<PointF> ControlPoints => controlPoints.AsReadOnly();

    /// <summary>Every point of the drawn path, from StartPoint to EndPoint.</summary>
    public List<PointF> AllPoints
    {
      get
      {
        lock (pointsLock)
          return new List<PointF>(allPoints);
      }
    }

    public LineStyle LineStyle
    {
      get { return lineStyle; }
      set
      {
        lineStyle = value;
        UpdatePath();
      }
    }

    public virtual bool AllowChangeControlPoints => true;

    /// <summary>Whether the user may add bend points to the line.</summary>
    public virtual bool AllowAddNewPoints => true;

    /// <summary>A loop on the top of the relation's own start item, as the relation tool draws one.</summary>
    public void CalculateSelfRelation()
    {
      CalculateSelfRelation(FromItem, ElleRen.Core.Projecting.Side.Top, 0, 40);
    }

    /// <summary>
    /// Lays the relation out as a loop on one side of the item: it leaves the side a third along
    /// from perimeterPosition, stands length off the border and comes back two thirds along.
    /// </summary>
    public void CalculateSelfRelation(IConcreteDiagramElement item, ElleRen.Core.Projecting.Side side, float perimeterPosition, int length)
    {
      double start = perimeterPosition + 1 / 12.0;
      double end = perimeterPosition + 2 / 12.0;
      StartPerimeterPosition = start;
      EndPerimeterPosition = end;
      SetLinePoints(new List<PointF> { item.GetPointOnBorder(start), item.GetPerpendicularPoint(start, length), item.GetPerpendicularPoint(end, length), item.GetPointOnBorder(end) });
    }

    /// <summary>Replaces the control points, start and end included.</summary>
    public void SetLinePoints(List<PointF> points)
    {
      controlPoints = new List<PointF>(points);
      if (controlPoints.Count < 2)
        controlPoints = new List<PointF> { startPoint, endPoint };
      startPoint = controlPoints[0];
      endPoint = controlPoints[controlPoints.Count - 1];
      UpdatePath();
    }

    /// <summary>Moves every control point, start and end included, through the matrix.</summary>
    public void TransformAllPoints(System.Drawing.Drawing2D.Matrix matrix)
    {
      PointF[] points = controlPoints.ToArray();
      matrix.TransformPoints(points);
      SetLinePoints(points.ToList());
    }

    /// <summary>Inserts a bend at index (1 puts it right after the start).</summary>
    public void AddLinePoint(int index, PointF point)
    {
      controlPoints.Insert(Math.Max(1, Math.Min(index, controlPoints.Count - 1)), point);
      UpdatePath();
    }

    /// <summary>Removes a bend; the start and end stay.</summary>
    public void RemoveLinePoint(int index)
    {
      if (index <= 0 || index >= controlPoints.Count - 1) return;
      controlPoints.RemoveAt(index);
      UpdatePath();
    }

    /// <summary>Turns the line round: the start becomes the end, with its element, point, perimeter position and locks.</summary>
    public virtual void Reverse()
    {
      (fromElement, toElement) = (toElement, fromElement);
      controlPoints.Reverse();
      startPoint = controlPoints[0];
      endPoint = controlPoints[controlPoints.Count - 1];
      (startPerimeterPosition, endPerimeterPosition) = (endPerimeterPosition, startPerimeterPosition);
      (LockedStartPoint, LockedEndPoint) = (LockedEndPoint, LockedStartPoint);
      (StartPointAbsoluteLock, EndPointAbsoluteLock) = (EndPointAbsoluteLock, StartPointAbsoluteLock);
      (StartAbsoluteLocalPosition, EndAbsoluteLocalPosition) = (EndAbsoluteLocalPosition, StartAbsoluteLocalPosition);
      OnFromItemChanged();
      OnToItemChanged();
      UpdatePath();
    }

    /// <summary>A locked start keeps the side of its element that it was put on.</summary>
    public virtual bool LockedStartPoint { get; set; }

    public virtual bool LockedEndPoint { get; set; }

    /// <summary>Whether the start may take another side of its element as the elements move (relations whose ends stay put say no).</summary>
    public virtual bool StartPointAutoSide { get; set; } = true;

    public virtual bool EndPointAutoSide { get; set; } = true;

    /// <summary>A start locked absolutely keeps its height below the top of its element.</summary>
    public virtual bool StartPointAbsoluteLock { get; set; }

    public virtual bool EndPointAbsoluteLock { get; set; }

    /// <summary>The start's height below the top of its element, kept while StartPointAbsoluteLock is set.</summary>
    public float StartAbsoluteLocalPosition { get; set; }

    public float EndAbsoluteLocalPosition { get; set; }

    /// <summary>The ends are tied to fields of their elements and keep their places.</summary>
    public bool LockedToFields { get; set; }

    /// <summary>The Uid of the source element's field that the relation starts at; null for the element itself.</summary>
    public string FromFieldID { get; set; }

    /// <summary>The Uid of the target element's field that the relation ends at; null for the element itself.</summary>
    public string ToFieldID { get; set; }

    public ElleRen.Core.Projecting.Fields.IElementField FromField
    {
      get { return FromFieldID == null ? null : FromItem?.ModelElement?.GetFieldById(FromFieldID); }
      set { FromFieldID = value?.Uid; }
    }

    public ElleRen.Core.Projecting.Fields.IElementField ToField
    {
      get { return ToFieldID == null ? null : ToItem?.ModelElement?.GetFieldById(ToFieldID); }
      set { ToFieldID = value?.Uid; }
    }

    public AutoPathType AutoPath { get; set; }

    /// <summary>
    /// Works out the start's perimeter position: a locked start keeps its side, seen from the
    /// start toward the next point; otherwise the start faces the next bend, or the end element's
    /// centre (the free end point) when there is no bend. A self relation starts at 0.05.
    /// With keepPoint, the start keeps the point it was given, as a locked one does.
    /// </summary>
    public void CalculatePerimeterStartPosition(bool keepPoint = false)
    {
      if (fromElement == null) return;
      if (LockedStartPoint || keepPoint)
        startPerimeterPosition = fromElement.GetPerimeterPosition(startPoint, controlPoints[1], false);
      else if (fromElement == toElement)
        startPerimeterPosition = 0.05;
      else
      {
        PointF toward = controlPoints.Count == 2 ? (toElement != null ? toElement.Bounds.GetCenter() : endPoint) : controlPoints[1];
        startPerimeterPosition = fromElement.GetPerimeterPosition(fromElement.Bounds.GetCenter(), toward, true);
      }
      startPerimeterPosition = AdjustStartPerimeterPosition(startPerimeterPosition);
      StartPoint = fromElement.GetPointOnBorder(StartPerimeterPosition);
    }

    /// <summary>As CalculatePerimeterStartPosition, for the end; a self relation ends at 0.8.</summary>
    public void CalculatePerimeterEndPosition(bool keepPoint = false)
    {
      if (toElement == null) return;
      if (LockedEndPoint || keepPoint)
        endPerimeterPosition = toElement.GetPerimeterPosition(endPoint, controlPoints[controlPoints.Count - 2], false);
      else if (fromElement == toElement)
        endPerimeterPosition = 0.8;
      else
      {
        PointF toward = controlPoints.Count == 2 ? (fromElement != null ? fromElement.Bounds.GetCenter() : startPoint) : controlPoints[controlPoints.Count - 2];
        endPerimeterPosition = toElement.GetPerimeterPosition(toElement.Bounds.GetCenter(), toward, true);
      }
      endPerimeterPosition = AdjustEndPerimeterPosition(endPerimeterPosition);
      EndPoint = toElement.GetPointOnBorder(EndPerimeterPosition);
    }

    /// <summary>A relation kind that leaves or enters its elements at fixed sides changes the worked-out start position here.</summary>
    protected virtual double AdjustStartPerimeterPosition(double value)
    {
      return value;
    }

    protected virtual double AdjustEndPerimeterPosition(double value)
    {
      return value;
    }

    /// <summary>Lays the drawn path out again from the control points and takes the bounds from it.</summary>
    private void UpdatePath()
    {
      UpdateAllPoints();
      UpdateBounds();
    }

    /// <summary>The bounds of the drawn path.</summary>
    protected virtual void UpdateBounds()
    {
      List<PointF> points = GetFlattenPoints();
      if (points.Count == 0) return;
      float left = points.Min(x => x.X), top = points.Min(x => x.Y);
      SetBoundsWithoutRecalculation(new RectangleF(left, top, points.Max(x => x.X) - left, points.Max(x => x.Y) - top));
    }

    /// <summary>A point hits the relation within 5 units of its drawn path.</summary>
    protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
    {
      return ContainsPointOnRelationPath(point);
    }

    /// <summary>Whether the point lies within 5 units of the drawn path, labels left out.</summary>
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

    private static double DistanceToSegment(PointF point, PointF a, PointF b)
    {
      double dx = b.X - a.X, dy = b.Y - a.Y;
      double lengthSquared = dx * dx + dy * dy;
      double t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / lengthSquared));
      double px = a.X + t * dx - point.X, py = a.Y + t * dy - point.Y;
      return Math.Sqrt(px * px + py * py);
    }

    /// <summary>The side of a perimeter position (see ConcreteDiagramElement.GetPointSide).</summary>
    public static new Side GetPointSide(double perimeterPosition)
    {
      return (Side)ConcreteDiagramElement.GetPointSide(perimeterPosition);
    }

    /// <summary>The start after UpdatePoints: on the start element's border where there is one.</summary>
    protected PointF GetFinalRecalculatedStartPointPosition()
    {
      return fromElement != null ? (PointF)fromElement.GetPointOnBorder(StartPerimeterPosition) : startPoint;
    }

    protected PointF GetFinalRecalculatedEndPointPosition()
    {
      return toElement != null ? (PointF)toElement.GetPointOnBorder(EndPerimeterPosition) : endPoint;
    }

    /// <summary>The first segment of the control points, from the start.</summary>
    protected Line GetStartSideLine()
    {
      return new Line(controlPoints[0], controlPoints[1]);
    }

    /// <summary>The last segment of the control points, ending at the end.</summary>
    protected Line GetEndSideLine()
    {
      return new Line(controlPoints[controlPoints.Count - 2], controlPoints[controlPoints.Count - 1]);
    }

    private static LineDirection GetDirection(Line line)
    {
      float dx = line.X2 - line.X1;
      float dy = line.Y2 - line.Y1;
      if (Math.Abs(dx) >= Math.Abs(dy))
        return dx < 0 ? LineDirection.Left : LineDirection.Right;
      return dy < 0 ? LineDirection.Up : LineDirection.Down;
    }

    /// <summary>Adds a path point that stands for the control point at controlPointIndex (-1 for a detour point).</summary>
    private static void AddCalculatedPoint(List<PointF> points, List<Tuple<int, int>> tuples, PointF point, PointF target, int controlPointIndex)
    {
      points.Add(point);
      if (controlPointIndex >= 0 && Math.Abs(point.X - target.X) <= 1 && Math.Abs(point.Y - target.Y) <= 1)
        tuples.Add(new Tuple<int, int>(points.Count - 1, controlPointIndex));
    }

    /// <summary>
    /// The path ran vertically into a point it must leave horizontally: the last point moves to
    /// the target's height, so that the line reaches the target with a horizontal segment.
    /// </summary>
    private static void CorrectPreviousConflictedPointsVertical(List<PointF> points, List<Tuple<int, int>> tuples, PointF target, int controlPointIndex)
    {
      if (points.Count > 1)
        points[points.Count - 1] = new PointF(points[points.Count - 1].X, target.Y);
      AddCalculatedPoint(points, tuples, target, target, controlPointIndex);
    }

    private static void CorrectPreviousConflictedPointsHorizontal(List<PointF> points, List<Tuple<int, int>> tuples, PointF target, int controlPointIndex)
    {
      if (points.Count > 1)
        points[points.Count - 1] = new PointF(target.X, points[points.Count - 1].Y);
      AddCalculatedPoint(points, tuples, target, target, controlPointIndex);
    }

    /// <summary>Drops repeated points and the middle point of three on one straight line, keeping the mapping in step.</summary>
    private static void SimplifyPoints(List<PointF> points, List<Tuple<int, int>> tuples)
    {
      for (int i = points.Count - 2; i > 0; i--)
      {
        PointF a = points[i - 1], b = points[i], c = points[i + 1];
        bool same = Math.Abs(a.X - b.X) < 1 && Math.Abs(a.Y - b.Y) < 1;
        bool straight = (Math.Abs(a.X - b.X) < 1 && Math.Abs(b.X - c.X) < 1) || (Math.Abs(a.Y - b.Y) < 1 && Math.Abs(b.Y - c.Y) < 1);
        if (!same && !straight) continue;
        points.RemoveAt(i);
        for (int t = tuples.Count - 1; t >= 0; t--)
        {
          if (tuples[t].Item1 == i) tuples.RemoveAt(t);
          else if (tuples[t].Item1 > i) tuples[t] = new Tuple<int, int>(tuples[t].Item1 - 1, tuples[t].Item2);
        }
      }
    }

    #endregion

    #region Labels

    public ElementLabel NameLabel { get; set; }

    /// <summary>A relation's name stands at the middle of its line.</summary>
    public override void InitializeLabels()
    {
      base.InitializeLabels();
      NameLabel = new ElementLabel(this, LabelAnchorType.ToMiddlePoint);
    }

    /// <summary>Null follows the style.</summary>
    public bool? ShowLabels
    {
      get { return showLabels; }
      set
      {
        showLabels = value;
        InvalidateLayout();
      }
    }

    public bool AreLabelsDisplayed => showLabels ?? true;

    public bool AreRelationTextsDisplayed => showTexts;

    /// <summary>Whether the relation's texts (GetRelationText) are drawn.</summary>
    public bool ShowTexts
    {
      get { return showTexts; }
      set
      {
        showTexts = value;
        InvalidateLayout();
      }
    }

    /// <summary>The text drawn beside the line; none unless a relation kind has one.</summary>
    public virtual string GetRelationText()
    {
      return string.Empty;
    }

    #endregion

    #region Drawing

    /// <summary>The drawn path as straight pieces: the flattened curve for the curved styles.</summary>
    public List<PointF> GetFlattenPoints()
    {
      lock (pointsLock)
      {
        bool curved = lineStyle == LineStyle.Curve || lineStyle == LineStyle.Smooth || lineStyle == LineStyle.Circle;
        return new List<PointF>(curved && flattenPoints.Count > 1 ? flattenPoints : allPoints);
      }
    }

    /// <summary>The first piece of the drawn path, from the start (where a start cap goes) along the path: the caps measure from the line's first point.</summary>
    protected Line GetStartLine()
    {
      List<PointF> points = GetFlattenPoints();
      return points.Count > 1 ? new Line(points[0], points[1]) : new Line(startPoint, startPoint);
    }

    /// <summary>The last piece of the drawn path, from the end (where an arrow head goes) back along the path.</summary>
    protected Line GetEndLine()
    {
      List<PointF> points = GetFlattenPoints();
      return points.Count > 1 ? new Line(points[points.Count - 1], points[points.Count - 2]) : new Line(endPoint, endPoint);
    }

    protected void DrawRelationLine(DiagramDrawer drawer, DrawingParameters param)
    {
      DrawRelationLine(drawer, param, Style.BorderPen);
    }

    protected void DrawRelationLine(DiagramDrawer drawer, DrawingParameters param, Pen pen)
    {
      List<PointF> points = GetFlattenPoints();
      if (points.Count > 1)
        drawer.DrawLines(pen, points);
    }

    /// <summary>The name and relationText, centred above the middle of the path while ShowTexts is on.</summary>
    protected virtual void DrawRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string relationText)
    {
      DrawRelationshipTexts(drawer, param, relationText, true);
    }

    /// <summary>The name and a text of the relation kind's own (a transition's trigger and effect, say), for kinds whose GetRelationText is empty.</summary>
    protected void DrawCustomRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string text)
    {
      DrawRelationshipTexts(drawer, param, text, true);
    }

    internal virtual void DrawRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string relationText = "", bool includeName = true)
    {
      if (!ShowTexts) return;
      string text = string.Join(" ", new[] { includeName ? GetDisplayedName() : null, relationText }.Where(x => !string.IsNullOrEmpty(x)));
      List<PointF> points = GetFlattenPoints();
      if (text.Length == 0 || points.Count < 2) return;
      int middle = (points.Count - 1) / 2;
      PointF center = new Line(points[middle], points[middle + 1]).GetMiddle();
      using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
        drawer.DrawString(text, Style.TextStyle, new RectangleF(center.X - 100, center.Y - 42, 200, 40), format);
    }

    #endregion

    #region Saving

    /// <summary>Writes the ends (the elements' iids and perimeter positions), the line style, the control points, the ends' locks and the routing.</summary>
    public override bool SaveLayoutAttributes(XmlTextWriter xw)
    {
      bool result = base.SaveLayoutAttributes(xw);
      if (fromElement != null)
        xw.WriteAttributeString("from", fromElement.Iid);
      if (toElement != null)
        xw.WriteAttributeString("to", toElement.Iid);
      if (FromFieldID != null)
        xw.WriteAttributeString("from-field", FromFieldID);
      if (ToFieldID != null)
        xw.WriteAttributeString("to-field", ToFieldID);
      xw.WriteAttributeString("start-position", startPerimeterPosition.ToString("R", CultureInfo.InvariantCulture));
      xw.WriteAttributeString("end-position", endPerimeterPosition.ToString("R", CultureInfo.InvariantCulture));
      xw.WriteAttributeString("line-style", lineStyle.ToString());
      xw.WriteAttributeString("points", string.Join(";", controlPoints.Select(x => x.X.ToString("R", CultureInfo.InvariantCulture) + " " + x.Y.ToString("R", CultureInfo.InvariantCulture))));
      if (LockedStartPoint)
        xw.WriteAttributeString("lock-start-point", "true");
      if (LockedEndPoint)
        xw.WriteAttributeString("lock-end-point", "true");
      if (StartPointAbsoluteLock)
        xw.WriteAttributeString("start-absolute-position", StartAbsoluteLocalPosition.ToString("R", CultureInfo.InvariantCulture));
      if (EndPointAbsoluteLock)
        xw.WriteAttributeString("end-absolute-position", EndAbsoluteLocalPosition.ToString("R", CultureInfo.InvariantCulture));
      if (LockedToFields)
        xw.WriteAttributeString("locked-to-fields", "true");
      if (AutoPath != AutoPathType.None)
        xw.WriteAttributeString("auto-path", AutoPath.ToString());
      return result;
    }

    /// <summary>Reads what SaveLayoutAttributes wrote; the ends are bound by BindToEntities or UpdateAfterDeserialization.</summary>
    protected override void LoadLayoutData(XElement elem)
    {
      base.LoadLayoutData(elem);
      fromItemId = (string)elem.Attribute("from");
      toItemId = (string)elem.Attribute("to");
      FromFieldID = (string)elem.Attribute("from-field");
      ToFieldID = (string)elem.Attribute("to-field");
      startPerimeterPosition = double.Parse((string)elem.Attribute("start-position") ?? "0", CultureInfo.InvariantCulture);
      endPerimeterPosition = double.Parse((string)elem.Attribute("end-position") ?? "0", CultureInfo.InvariantCulture);
      if (Enum.TryParse((string)elem.Attribute("line-style"), out LineStyle style))
        lineStyle = style;
      // the locks and the routing are written only where they are on; a relation keeps its own otherwise
      if ((bool?)elem.Attribute("lock-start-point") == true)
        LockedStartPoint = true;
      if ((bool?)elem.Attribute("lock-end-point") == true)
        LockedEndPoint = true;
      if (elem.Attribute("start-absolute-position") is XAttribute startAbsolute)
      {
        StartPointAbsoluteLock = true;
        StartAbsoluteLocalPosition = (float)startAbsolute;
      }
      if (elem.Attribute("end-absolute-position") is XAttribute endAbsolute)
      {
        EndPointAbsoluteLock = true;
        EndAbsoluteLocalPosition = (float)endAbsolute;
      }
      if ((bool?)elem.Attribute("locked-to-fields") == true)
        LockedToFields = true;
      if (Enum.TryParse((string)elem.Attribute("auto-path"), out AutoPathType autoPath))
        AutoPath = autoPath;
      string points = (string)elem.Attribute("points");
      if (!string.IsNullOrEmpty(points))
        SetLinePoints(points.Split(';').Select(x => x.Split(' ')).Select(x => new PointF(float.Parse(x[0], CultureInfo.InvariantCulture), float.Parse(x[1], CultureInfo.InvariantCulture))).ToList());
    }

    /// <summary>Finds the end elements that the loaded iids name in the diagram; false when one is missing.</summary>
    public virtual bool BindToEntities(Diagram diagram)
    {
      if (fromItemId != null)
        FromItem = diagram.GetItemByIid(fromItemId);
      if (toItemId != null)
        ToItem = diagram.GetItemByIid(toItemId);
      UpdatePoints();
      return fromElement != null && toElement != null;
    }

    /// <summary>Binds the ends among the elements read with this relation.</summary>
    public override void UpdateAfterDeserialization(IReadOnlyList<IConcreteDiagramElement> elements, Project project, bool reuseExistingModel, IReadOnlyDictionary<IModelElement, string> originalIds)
    {
      base.UpdateAfterDeserialization(elements, project, reuseExistingModel, originalIds);
      if (fromItemId != null)
        FromItem = elements.FirstOrDefault(x => x.Iid == fromItemId) ?? FromItem;
      if (toItemId != null)
        ToItem = elements.FirstOrDefault(x => x.Iid == toItemId) ?? ToItem;
      UpdatePoints();
    }

    #endregion
  }
}
