/*
 * Draws a message relation as a line with a filled arrowhead at its end point, and keeps both ends
 * locked horizontally level when either end is attached to a lifeline node. The lock properties
 * report true and ignore writes, and adding new bend points is turned off, so the connector stays
 * a straight two-point line. Drawing runs the base line first, then the head, then any text. Grip
 * handling lets the base move the dragged end first, then copies its Y to the other end.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Geometry.Curves;
using GarreTix.Common.Geometry.Paths;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.DiagramRendering.Grips.Dragging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Xml.Linq;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.ProjectXml;
using ElleRen.Core;
using ElleRen.Core.Extensions;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLMessage : ConcreteRelation<SysMLMessage>, IConcreteSysMLLifelineMessage
{
    #region Overrides
    /// <summary>
    /// Setters are empty, so a lock can never be turned off from outside; every read returns true.
    /// </summary>
    public override bool LockedStartPoint
    {
        get => true;
        set { }
    }

    public override bool LockedEndPoint
    {
        get => true;
        set { }
    }

    public override bool StartPointAbsoluteLock
    {
        get => true;
        set { }
    }
    public override bool EndPointAbsoluteLock
    {
        get => true;
        set { }
    }
    public override bool AllowAddNewPoints => false;
    #endregion

    #region Constructors
    public ConcreteSysMLMessage() : base()
    {
    }

    public ConcreteSysMLMessage(SysMLMessage item) : base(item)
    {
    }
    #endregion

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);

        DrawRelationLine(drawer, param);

        // Draw the point at the end
        Line line = GetEndLine();
        // Arrowhead corners come from the end segment: two points at 20 * CapSize with angles -25
        // and 25, and one at 10 * CapSize with angle 0. With CapSize 1.3 the int casts give 26, 26
        // and 13.
        PointF endPointPerp1 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), -25);
        PointF endPointPerp2 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), 25);
        PointF endPointParallel = DrawingUtils.MoveAndRotatePoint(line, (int)(10 * style.CapSize), 0);
        // EndPoint appears first and last so the outline closes back at the tip.
        PointF[] points = new[] { EndPoint, endPointPerp1, endPointParallel, endPointPerp2, EndPoint };
        RectangleF bounds = DrawingUtils.GetBoundsOfPoints(points);

        drawer.DrawPolygonBackground(style, points, bounds);
        drawer.DrawPolygonCapBorder(style, points, bounds);

        string transitionText = GetTransitionText();
        DrawCustomRelationshipTexts(drawer, param, transitionText);
    }

    private string GetTransitionText()
    {
        StringBuilder sb = new StringBuilder();
        return sb.ToString();
    }

    protected override ItemGrip DoInternalGripAction(ItemGrip grip,
        PointF startLocation,
        PointF endLocation,
        LocationSizeMemento savedLSState,
        GridSettings gridSettings,
        ChangeBoundsSettings settings)
    {
        // The base applies the grip move first; the code below only corrects the end that was not
        // dragged.
        ItemGrip res = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
        // Ensure that if we attach to a lifeline node, that it attaches horizontally only
        if (FromItem is IConcreteSysMLLifelineNode || ToItem is IConcreteSysMLLifelineNode)
        {
            // When the start is dragged, the end takes the start's Y so the message stays
            // horizontal.
            if (grip.Type == GripType.StartPointMove)
            {
                EndPoint = new PointF(EndPoint.X, StartPoint.Y);
                if (ToItem != null)
                {
                    // Stores the end's offset from the top of the target, e.g. StartPoint.Y 150
                    // and ToItem.Bounds.Y 100 give 50.
                    EndAbsoluteLocalPosition = StartPoint.Y - ToItem.Bounds.Y;
                    return res;
                }
            }
            else if (grip.Type == GripType.EndPointMove)
            {
                StartPoint = new PointF(StartPoint.X, EndPoint.Y);
                if (FromItem != null)
                {
                    // Same rule in reverse: the start takes the end's Y, and its offset is kept
                    // relative to the top of the source item.
                    StartAbsoluteLocalPosition = EndPoint.Y - FromItem.Bounds.Y;
                }
            }
        }
        return res;
    }
}
