/*
 * Draws a part usage as a sequence-diagram lifeline: a header box held in objectBounds, with a
 * dashed vertical line from the header's bottom down the centre of Bounds. CalculateLayoutInternal
 * sets objectBounds, and drawing, hit testing, border points and snap points all read it
 * afterwards. Lifelines joined by message relationships form a group. When one lifeline's bounds
 * change, the others take its Y, and after a user move or grip action they all take its bottom.
 * The shared isBeingAligned flag stops these group updates from starting again inside each other.
 * When the line is disabled, the element acts as a plain box whose header fills its whole height,
 * and the flag is saved as a "line-disabled" layout attribute.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Exceptions;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLLifeline : ConcreteEntity<SysMLPartUsage>, IConcreteSysMLLifelineNode
{
    #region Variables
    /// <summary>
    /// The starting value only. CalculateLayoutInternal overwrites it on every layout pass, with 60
    /// as the lower bound in the default presentation.
    /// </summary>
    private int headerHeight = 60;
    private bool isLineDisabled;
    /// <summary>
    /// Set on every lifeline in a group while that group is being aligned or resized. Flagged
    /// lifelines are left out of connection searches, and their own alignment returns at once.
    /// </summary>
    private bool isBeingAligned;
    /// <summary>
    /// The header rectangle. It stays empty until the first layout pass and is then used for
    /// drawing, hit testing, the visual area and the start of the main line.
    /// </summary>
    protected RectangleF objectBounds;
    private int headerOffset;
    private bool ommitConstraints;
    #endregion
    #region Properties
    [Comparable]
    public bool IsLineDisabled
    {
        get => isLineDisabled;
        set
        {
            // Locked instances and unchanged values are ignored. The layout is invalidated because
            // the flag decides whether the header fills the whole height.
            if (isLineDisabled != value && (!IsLockedInstance()))
            {
                isLineDisabled = value;
                OnPropertyChanged(value, nameof(IsLineDisabled));
                InvalidateLayout();
            }
        }
    }

    public override bool IsContainer => true;

    public bool IsBeingAligned
    {
        get => isBeingAligned; 
        internal set => isBeingAligned = value; 
    }

    /// <summary>
    /// Each read builds a new read-only snapshot of the relationships that are lifeline messages.
    /// It returns an empty list when Relationships is null.
    /// </summary>
    public IEnumerable<IConcreteSysMLLifelineMessage> AssociatedActions { get
        {
            if (Relationships == null)
                return new List<IConcreteSysMLLifelineMessage>().AsReadOnly();
            // Optimization: fetch once
            var items = Relationships.OfType<IConcreteSysMLLifelineMessage>().ToList();

            return items.AsReadOnly();
        } 
    }

    public override bool IsRotationSupported => false;
    public override bool AllowNearRelationshipEndsVertically => false;
    public override bool AllowNearRelationshipEndsHorizontally => true;

    [Comparable]
    public int HeaderHeight
    {
        get => headerHeight;
        set
        {
            if (headerHeight != value && !IsLockedInstance())
            {
                headerHeight = value;
                OnPropertyChanged(value, nameof(HeaderHeight));
            }
        }
    }

    public int HeaderOffset
    {
        get => headerOffset;
        set
        {
            if (headerOffset != value && !IsLockedInstance())
            {
                headerOffset = value;
                OnPropertyChanged(value, nameof(HeaderOffset));
            }
        }
    }

    /// <summary>
    /// Sits 80 units below the top of Bounds, which matches the fixed header height used outside
    /// the default presentation.
    /// </summary>
    public virtual float LifelineContentMinimumY => Bounds.Y + 80;

    #endregion
    #region Constructors
    protected ConcreteSysMLLifeline()
    {
    }

    public ConcreteSysMLLifeline(SysMLPartUsage item) : base(item)
    {
    }

    public ConcreteSysMLLifeline(SysMLPartUsage item, RectangleF bounds) : base(item, bounds)
    {
    }

    #endregion
    #region Methods
    override public void InitializeLists()
    {
        base.InitializeLists();
    }

    public void SetBounds(RectangleF bounds)
    {
        SetBoundsWithoutRecalculation(bounds, true);
    }

    protected override RectangleF GetVisualArea()
    {
        return objectBounds;
    }

    public override RectangleF GetDefaultBounds()
    {
        // Both choices are 140 wide at (50,50): a 60-high box without the line, or a 500-high
        // lifeline with it.
        return isLineDisabled ? new RectangleF(50, 50, 140, 60) : new RectangleF(50, 50, 140, 500);
    }

    public override void RemoveChildrenFromDiagram(Diagram diagram)
    {
        base.RemoveChildrenFromDiagram(diagram);
    }

    public override void AddChildrenToDiagram(Diagram diagram)
    {
        base.AddChildrenToDiagram(diagram);
    }

    public override void OnNestedElementRemoved(IConcreteDiagramElement item)
    {
        base.OnNestedElementRemoved(item);
    }

    public override void OnNestedElementAdded(IConcreteDiagramElement item)
    {
        base.OnNestedElementAdded(item);
    }

    public override void ApplyBoundsConstraints()
    {
        if (isLineDisabled)
            return;
        
        if(ommitConstraints)
            return;
    }

    /// <summary>
    /// Runs the base handling first. Then, unless the line is disabled, it pulls the connected
    /// lifelines to this one's Y.
    /// </summary>
    public override void OnBoundsChanged(RectangleF previousBounds)
    {
        base.OnBoundsChanged(previousBounds);
        if (isLineDisabled)
        {
            return;
        }
        AlignConnectedLifelines(previousBounds);
    }

    /// <summary>
    /// Collects the group that can be reached through messages, with this lifeline always first.
    /// Lifelines already flagged as being aligned are not collected.
    /// </summary>
    public List<ConcreteSysMLLifeline> GetAllConnectedLifelines()
    {
        List<ConcreteSysMLLifeline> result = [];
        AddConnectedLifelines(result);
        return result.Where(x => x != null).ToList();
    }

    private void AddConnectedLifelines(List<ConcreteSysMLLifeline> result)
    {
        // Gathers the endpoints of each message at both ends and keeps only lifelines that are not
        // mid-alignment. Example: with messages A→B and B→C, a call on A adds A and recurses into
        // B, and B adds C, giving [A, B, C].
        IEnumerable<ConcreteSysMLLifeline> lifelines = AssociatedActions.Select(a => a.FromItem).Union(AssociatedActions.Select(a => a.ToItem)).OfType<ConcreteSysMLLifeline>().Distinct().Where(x => !x.isBeingAligned);
        result.Add(this);

        // The inner Contains check catches lifelines that recursive calls added earlier in this
        // loop, so a cycle is not entered twice.
        foreach (ConcreteSysMLLifeline lifeline in lifelines.Except(result))
        {
            // Only process lifelines that aren't in result yet (prevents cycles)
            if (!result.Contains(lifeline))
            {
                lifeline.AddConnectedLifelines(result);
            }
        }
    }


    /// <summary>
    /// Marks the whole group, picks a target Y, moves every other member to that Y while keeping
    /// its X, and then clears the marks.
    /// </summary>
    private void AlignConnectedLifelines(RectangleF previousBounds)
    {
        if (isLineDisabled)
            return;

        if (IsBeingAligned)
            return;

        // Flagging the members first means that if moving them calls back into their bounds
        // handling, their own alignment returns early.
        var connectedLifelines = GetAllConnectedLifelines();
        foreach (var lifeline in connectedLifelines)
        {
            lifeline.isBeingAligned = true;
        }

        var parentLifelineOffsets = new Dictionary<ConcreteSysMLLifeline, float>();

        float? parentLifelineY = null;
        // GetAllConnectedLifelines puts this lifeline first, so the target is this lifeline's own
        // Y. Example: if this one moves to Y=120, a connected lifeline at (300,100) is moved to
        // (300,120).
        foreach (ConcreteSysMLLifeline lifeline in connectedLifelines)
        {
            // Set the first lifeline Y
            if (parentLifelineY == null)
                parentLifelineY = lifeline.Y; 
            else if (this == lifeline)
                parentLifelineY = this.Y; 
        }

        foreach (var lifeline in connectedLifelines.Where(x => !parentLifelineOffsets.ContainsKey(x)))
        {
            if (lifeline != this)
                lifeline.Location = new PointF(lifeline.Location.X, parentLifelineY!.Value);
        }
        // Clearing the flags lets later bounds changes align the group again.
        foreach (var lifeline in connectedLifelines)
        {
            lifeline.isBeingAligned = false;
        }
    }

    protected override int GetLayoutHash()
    {
        return base.GetLayoutHash();
    }

    /// <summary>
    /// With the line enabled, a point hits if it lies within 10 units horizontally of the centre
    /// line or inside the header. Example: with X=50 and Width=140 the line is at x=120, so x=128
    /// hits.
    /// </summary>
    protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
    {
        if (isLineDisabled)
        {
            return base.ContainsPointInternal(point, ignoreLabels);
        }
        float mainLineX = GetLifeLineX();
        if (Math.Abs(point.X - mainLineX) < 10)
            return true;
        return objectBounds.Contains(point);
    }

    protected override bool ContainsPointOnBackgroundInternal(Point point)
    {
        return Bounds.Contains(point);
    }

    /// <summary>
    /// Points below the header are moved off the centre line by the style margin. Positions
    /// strictly between 0.125 and 0.625 go to the right side, and all others go to the left. Points
    /// in the header, or any point before layout while objectBounds is empty, keep the base result.
    /// </summary>
    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
    {
        Point point = base.GetUnrotatedPointOnBorder(perimeterPosition);

        if (!objectBounds.IsEmpty && point.Y > objectBounds.Bottom)
        {
            // Point is at the lifeline
            if (perimeterPosition > 0.125 && perimeterPosition < 0.625)
            {
                point.X = (int)GetLifeLineX() + Style.Margin.Right;
                return point;
            }
            point.X = (int)GetLifeLineX() - Style.Margin.Left;
        }

        return point;
    }

    public Line GetMainLine()
    {
        float x = GetLifeLineX();
        // Runs from the header's bottom to the bottom of Bounds, so its length shrinks as the
        // header grows.
        return new Line(x, objectBounds.Bottom, x, Bounds.Bottom);
    }

    public float GetLifeLineX()
    {
        return Bounds.X + (Bounds.Width / 2);
    }

    public override bool CanBeMoved(float moveX, float moveY)
    {
        return base.CanBeMoved(moveX, moveY);
    }

    /// <summary>
    /// Places a snap point every 40 units from the top of the line, stopping before the bottom.
    /// Each point carries its index and its fraction along the line. Example: for Y1=110 and Y2=250
    /// the points are at 110, 150, 190 and 230, with fractions 0, 0.29, 0.57 and 0.86.
    /// </summary>
    public override List<SnapPoint> GetSnapPoints()
    {
        List<SnapPoint> result = [];
        Line line = GetMainLine();
        for (float i = line.Y1; i < line.Y2; i += 40)
        {
            result.Add(new SnapPoint(new PointF(line.X1, i), result.Count, (i - line.Y1) / (line.Y2 - line.Y1)));
        }
        return result;
    }

    /// <summary>
    /// Writes the attribute only when it is true. When loading, a missing attribute reads as false.
    /// </summary>
    public override bool SaveLayoutAttributes(XmlTextWriter xw)
    {
        if (isLineDisabled)
            xw.WriteAttributeString("line-disabled", XmlUtils.BooleanToString(isLineDisabled));
        return base.SaveLayoutAttributes(xw);
    }

    protected override void LoadLayoutData(XElement elem)
    {
        base.LoadLayoutData(elem);
        // Assigns the field directly, so there is no lock check, no change notification and no
        // layout invalidation.
        isLineDisabled = XmlUtils.GetBooleanValue(elem.Attribute("line-disabled"), false);
    }

    /// <summary>
    /// After the user resizes through a grip, the whole group takes this lifeline's bottom.
    /// </summary>
    protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
    {
        ItemGrip result = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        SynchronizeHeightForAllConnectedLifelines();
        return result;
    }

    protected override void UserMove(PointF startLocation, PointF endLocation, RectangleF savedBounds, RectangleF savedCoreBounds, GridSettings gridSettings, ChangeBoundsSettings settings)
    {
        base.UserMove(startLocation, endLocation, savedBounds, savedCoreBounds, gridSettings, settings);
        SynchronizeHeightForAllConnectedLifelines();
    }

    /// <summary>
    /// The same side rule as the other overload, but the header bottom here is the margin-bounds
    /// top plus HeaderHeight instead of objectBounds.
    /// </summary>
    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition, double absolutePosition)
    {
        Point point = base.GetUnrotatedPointOnBorder(perimeterPosition, absolutePosition);

        if (point.Y > GetMarginBounds().Y + HeaderHeight)
        {
            if (perimeterPosition > 0.125 && perimeterPosition < 0.625)
            {
                point.X = (int)GetLifeLineX() + Style.Margin.Right;
                return point;
            }
            point.X = (int)GetLifeLineX() - Style.Margin.Left;
        }

        return point;
    }

    /// <summary>
    /// Each group member whose bottom differs from this one's gets height y − Y + 10. Example: with
    /// this bottom at 600, a lifeline at Y=100 gets height 510 and its bottom lands at 610.
    /// Flagging the group first keeps these size changes from starting an alignment pass.
    /// </summary>
    private void SynchronizeHeightForAllConnectedLifelines()
    {
        float y = Bottom;
        List<ConcreteSysMLLifeline> connectedLifelines = GetAllConnectedLifelines();

        foreach (ConcreteSysMLLifeline lifeline in connectedLifelines)
        {
            lifeline.IsBeingAligned = true;
        }
        foreach (ConcreteSysMLLifeline lifeline in connectedLifelines)
        {
            if (lifeline.Bottom != y)
                lifeline.Size = new SizeF(lifeline.Size.Width, y - lifeline.Y + 10);
        }
        foreach (ConcreteSysMLLifeline lifeline in connectedLifelines)
        {
            lifeline.IsBeingAligned = false;
        }
    }

    /// <summary>
    /// Adds every connected lifeline, together with its nested elements and relationships, so that
    /// a change to one lifeline covers the whole group.
    /// </summary>
    public override HashSet<IConcreteDiagramElement> GetAllChangeAffectedItems(HashSet<IConcreteDiagramElement> evaluatedElements)
    {
        HashSet<IConcreteDiagramElement> result = base.GetAllChangeAffectedItems(evaluatedElements);

        List<ConcreteSysMLLifeline> connectedLifelines = GetAllConnectedLifelines();
        foreach (ConcreteSysMLLifeline lifeline in connectedLifelines)
        {
            if (!result.Contains(lifeline))
            {
                result.Add(lifeline);
                if (lifeline.NestedElements != null)
                    foreach (IConcreteDiagramElement element in lifeline.NestedElements)
                    {
                        if (!result.Contains(element))
                            result.Add(element);
                    }
                if (lifeline.Relationships != null)
                    foreach (ConcreteRelation element in lifeline.Relationships)
                    {
                        if (!result.Contains(element))
                            result.Add(element);
                    }

            }
        }


        return result;
    }

    public override bool IsPinnableHeaderVisible(RectangleF visibleArea)
    {
        // The pinnable header is shown only when the name is out of view in the given area.
        return !IsNameVisible(visibleArea);
    }

    public void ApplyRestrictions()
    {
    }

    public override RectangleF GetContainerNestingArea()
    {
        // Starts HeaderHeight below the top and keeps the full width and height of Bounds.
        return new RectangleF(Bounds.X, Bounds.Y + HeaderHeight, Bounds.Width, Bounds.Height);
    }

    #endregion
    #region Drawing
    public override void SaveDetails(SimXmlWriter xw)
    {
        
    }

    /// <summary>
    /// Draws in this order: the header rectangle, the stereotypes (unless the presentation is
    /// Stereotype), the name, the tagged values, and finally the dashed line.
    /// </summary>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);

        DrawRectangle(drawer, param, objectBounds, 20);
        if (PresentationStyle != PresentationStyle.Stereotype)
        {
            DrawStereotypes(drawer, param, false);
        }

        string name = GetDisplayedName();
        drawer.DrawString(name, style.NameStyle, NameBounds, new StringFormat() { Alignment = style.NameStyle.HorizontalAlignment, LineAlignment = style.NameStyle.VerticalAlignment });
        DrawTaggedValues(drawer, param);
        DrawElementNonStereotypedArea(drawer, param);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        
    }

    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer? drawer)
    {
        // In the default presentation, a disabled line makes the header the whole height.
        // Otherwise the header takes the measured text height, but at least 60: a measured 42
        // gives 60, and 75 gives 75. HeaderHeight is set through its setter, so it raises change
        // notification.
        if (PresentationStyle == PresentationStyle.Default)
        {
            if (IsLineDisabled)
            {
                HeaderHeight = (int)Height;
                objectBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, HeaderHeight);
                return CalculateStandardCenterLayout(drawer, objectBounds);
            }
            HeaderHeight = Math.Max((int)GetHeightOfStandardLayout(drawer, objectBounds), 60);
            objectBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, HeaderHeight);
            
            return CalculateStandardCenterLayout(drawer, objectBounds);
        }

        // Outside the default presentation, the header starts 80 high with the texts laid out at
        // the bottom. The header shape is then shrunk by the name, stereotype and tagged-value
        // heights, and centred.
        objectBounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, 80);

        LayoutCalculationInfo result = CalculateStandardBottomLayout(drawer, objectBounds);

        float reservedSpace = NameBounds.Height;
        if (PresentationStyle != PresentationStyle.Stereotype)
        {
            if (AreStereotypesDisplayed)
                reservedSpace += Fields.AsParallel().Where(x => x.Field is StereotypeField).Sum(x => x.Bounds.Height);
        }
        if (AreTaggedValuesDisplayed)
            reservedSpace += Fields.AsParallel().Where(x => x.Field is TaggedValueField).Sum(x => x.Bounds.Height);

        // The width is capped by the remaining height. Example: with Width 140 and a 20-high name,
        // size = min(60, 140) = 60, so a 60×60 box starts 40 in from the left.
        float size = Math.Min(objectBounds.Height - reservedSpace, Bounds.Width);
        objectBounds = new RectangleF(objectBounds.X + (objectBounds.Width - size) / 2, objectBounds.Y, size, objectBounds.Height - reservedSpace);
        
        return result;
    }

    /// <summary>
    /// Nothing is drawn when the line is disabled. The pen is disposed at the end of the method.
    /// </summary>
    protected void DrawElementNonStereotypedArea(DiagramDrawer drawer, DrawingParameters param)
    {
        if (IsLineDisabled)
            return;
        using Pen pen = new Pen(Style.Border.BorderColor, Style.Border.BorderWidth);
        pen.DashStyle = DashStyle.Custom;

        // A 10-on,10-off pattern, adjusted for the border width by FixDashPattern.
        pen.DashPattern = DrawingUtils.FixDashPattern(Style.Border.BorderWidth, [10, 10]);

        Line line = GetMainLine();
        drawer.DrawLine(pen, line.StartPoint, line.EndPoint);
    }



    /// <summary>
    /// Only point1's Y is used. The top of Bounds maps to 0.25 and the bottom to 0.5. Example: with
    /// Y=100 and Height=400, Y=300 gives 0.375.
    /// </summary>
    public override double GetPerimeterPosition(PointF point1, PointF point2, bool onlyStraightLine)
    {
        return 0.25 + ((point1.Y - Bounds.Y) / Bounds.Height * 0.25);
    }

    public override double GetPerimeterPosition(PointF point)
    {
        return 0.25 + ((point.Y - Bounds.Y) / Bounds.Height * 0.25);
    }
    #endregion
}
