/*
 * Draws a SysML succession as a dashed line with an open arrowhead and keeps it horizontal when it
 * joins a lifeline. Both end points report as locked and absolutely locked, their setters ignore
 * writes, and no bend points can be added. After the base class handles a grip drag, a move of
 * either end, when either item is a lifeline node, copies that end's Y to the other end. The other
 * end's stored offset from its item's top edge is then updated, so both ends stay at one height.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLSuccession : ConcreteRelation<SysMLSuccessionAsUsage>, IConcreteSysMLLifelineMessage
{
    /// <summary>
    /// Each lock property always returns true and drops assignments, so layout code that tries to
    /// unlock an end has no effect.
    /// </summary>
    public override bool LockedStartPoint
    {
        get
        {
            return true;
        }
        set
        {
        }
    }
    public override bool LockedEndPoint
    {
        get
        {
            return true;
        }
        set
        {
        }
    }
    public override bool StartPointAbsoluteLock
    {
        get
        {
            return true;
        }
        set
        {
            // do nothing
        }
    }
    public override bool EndPointAbsoluteLock
    {
        get
        {
            return true;
        }
        set
        {
            // do nothing
        }
    }
    /// <summary>
    /// No extra points, so the line stays one straight segment between its two ends.
    /// </summary>
    public override bool AllowAddNewPoints => false;

    public ConcreteSysMLSuccession()
    {
    }

    public ConcreteSysMLSuccession(SysMLSuccessionAsUsage item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);

        using (var dashPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
        {
            dashPen.DashStyle = DashStyle.Custom;
            // FixDashPattern receives the border width and the base pattern 5 on, 4 off.
            dashPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, [5, 4]);
            DrawRelationLine(drawer, param, dashPen);
        }
        // A succession that ends on an n-ary dot gets no arrowhead; it is drawn as a plain dashed
        // line into the dot.
        if (ToItem is not ConcreteSysMLNaryDot)
        {
            var endLine = GetEndLine();
            // The two barb ends lie 20 × CapSize back along the end segment at -18 and 18 degrees,
            // and the polyline runs barb, tip, barb.
            var p1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -18);
            var p2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 18);
            drawer.DrawLines(style.Border.RelationshipCapPen, [p1, EndPoint, p2]);
        }
        DrawRelationshipTexts(drawer, param);
    }

    protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, Projecting.Settings.GridSettings gridSettings, ChangeBoundsSettings settings)
    {
        // The base call moves the dragged end first; the code below only aligns the other end
        // afterwards.
        var result = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        if (FromItem is IConcreteSysMLLifelineNode || ToItem is IConcreteSysMLLifelineNode)
        {
            if (grip.Type == GripType.StartPointMove)
            {
                // Example: start dragged to Y 150 with ToItem's top at 100 moves EndPoint to Y 150
                // and sets EndAbsoluteLocalPosition to 50.
                EndPoint = new PointF(EndPoint.X, StartPoint.Y);
                if (ToItem != null)
                {
                    // The offset is taken from the target item's top edge, so it places the end on
                    // the item again after the item moves.
                    EndAbsoluteLocalPosition = StartPoint.Y - ToItem.Bounds.Y;
                }
            }
            else if (grip.Type == GripType.EndPointMove)
            {
                // Mirror case: the start point takes the end's Y, and its offset on FromItem is
                // measured from that item's top.
                StartPoint = new PointF(StartPoint.X, EndPoint.Y);
                if (FromItem != null)
                {
                    StartAbsoluteLocalPosition = EndPoint.Y - FromItem.Bounds.Y;
                }
            }
        }

        return result;
    }
}
