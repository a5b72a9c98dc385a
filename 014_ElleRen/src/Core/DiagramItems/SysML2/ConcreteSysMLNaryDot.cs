/*
 * Draws an n-ary connection point as a small filled circle with its name, in the border color, and
 * keeps its bounds square. Border points, the outline path and the fill all follow the same
 * circle, so connectors meet its round edge. It stores no extra details, and rotation is disabled.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips.Dragging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Scripting;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLNaryDot : ConcreteLabeledElement<SysMLNaryDot>
{
    #region Constructors
    protected ConcreteSysMLNaryDot() : base()
    {
    }
    public ConcreteSysMLNaryDot(SysMLNaryDot element) : base(element)
    {
    }
    public ConcreteSysMLNaryDot(SysMLNaryDot element, RectangleF bounds) : base(element, bounds)
    {
    }
    #endregion

    public override bool IsRotationSupported => false;

    public override RectangleF GetDefaultBounds()
    {
        // New dots default to 10 by 10 at the origin.
        return new RectangleF(0, 0, 10, 10);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        // The fill uses the border color rather than a background color, so the dot is solid.
        drawer.FillEllipse(new SolidBrush(style.Border.BorderColor), Rectangle.Round(bounds));
        DrawName(drawer, param);
    }
    #region Persistence/Loading/Saving
    /// <summary>
    /// No extra details are written or read in any of the three persistence methods.
    /// </summary>
    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
    #endregion

    protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
    {
        // The circle is centered on the margin bounds, and its radius is half the width. The
        // perimeter position is turned into an angle, and the result is rounded to whole pixels.
        PointF center = DrawingUtils.GetCenterOfRectangle(GetMarginBounds());
        float angle = GetAngleFromPerimeterPosition(perimeterPosition);
        return Point.Round(DrawingUtils.GetPointOnCircle(center, Width / 2, angle));
    }

    public override void ApplyBoundsConstraints()
    {
        RectangleF curBounds = Bounds;
        // Despite the name, this is the smaller side, so the dot shrinks to a square, e.g. 30 by
        // 20 becomes 20 by 20, keeping its top-left corner.
        float maxSide = Math.Min(curBounds.Width, curBounds.Height);
        SetBoundsWithoutRecalculation(new RectangleF(curBounds.Location, new SizeF(maxSide, maxSide)), true);
    }
    protected override GraphicsPath GetElementOutlinePath()
    {
        GraphicsPath gp = new GraphicsPath();
        // Hit-testing and outline follow the same ellipse as the drawing.
        gp.AddEllipse(Bounds);
        return gp;
    }
}
