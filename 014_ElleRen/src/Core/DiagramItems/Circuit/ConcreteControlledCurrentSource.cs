/*
 * Draws a controlled current source as a rounded diamond with an upward arrow at its centre, then
 * the label. The diamond's path is disposed before the arrow is drawn, because the arrow is plain
 * lines. The shaft length comes from the smaller side of the bounds, and the head is built from
 * the shaft and the style's CapSize. The outline is an unrounded diamond.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using static System.Math;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteControlledCurrentSource : ConcreteLabeledElement<ControlledCurrentSource>, ICircuitDiagramItem
{
    protected ConcreteControlledCurrentSource() { }
    
    public ConcreteControlledCurrentSource(ControlledCurrentSource item) 
        : base(item) { }

    public ConcreteControlledCurrentSource(ControlledCurrentSource item, RectangleF bounds)
        : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 50, 50);
    }

    public override void SaveDetails(SimXmlWriter sxw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var box = this.Bounds;

        using (GraphicsPath rhombus = ShapeLibrary.GetRoundedDiamond(box, style.RoundingModifier))
        {
            drawer.DrawPathShadow(style, rhombus, box);
            drawer.DrawPathBackground(style, rhombus, box);
            drawer.DrawPathBorder(style, rhombus, box);
        }
        
        // draw arrow - points in direction of current flow
        float centerX = box.X + box.Width / 2;
        float centerY = box.Y + box.Height / 2;
        
        // Using the smaller side keeps the arrow inside narrow boxes. For 50 by 50: 50/2 * 0.6 =
        // 15, so the shaft runs from y 32.5 up to 17.5 at x 25.
        float arrowLength = (float)Min(box.Width, box.Height) / 2 * 0.6f;
        PointF arrowBottom = new PointF(centerX, centerY + arrowLength / 2); 
        PointF arrowTop = new PointF(centerX, centerY - arrowLength / 2);    
        
        // Draw the main arrow shaft (bottom to top)
        drawer.DrawLine(style, arrowBottom, arrowTop);
        
        // Draw the arrowhead at top - pointing up
        var direction = new Line(arrowTop, arrowBottom);
        // headSize is truncated to an int: with arrowLength 15 and CapSize 1 it is (int)7.5 = 7.
        int headSize = (int)(arrowLength * style.CapSize / 2);
        
        // Create the head points - top-left, top, top-right
        PointF prime = DrawingUtils.MoveAndRotatePoint(direction, headSize, 45);
        // The tip-to-tail line, headSize and ±45 degrees produce the two head ends. The polyline
        // runs end, tip, end and is stroked with the border's relationship cap pen, not the style
        // pen.
        PointF sec = DrawingUtils.MoveAndRotatePoint(direction, headSize, -45);
        PointF[] headPoints = { prime, arrowTop, sec };
        
        // Draw the head lines - this creates the arrowhead
        drawer.DrawLines(style.Border.RelationshipCapPen, headPoints);
        
        DrawName(drawer, param);
    }
    
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
    
    protected override GraphicsPath GetElementOutlinePath()
    {
        // Rounding 0 gives sharp corners here, unlike the drawn diamond; the result is cloned
        // before it is returned.
        return ShapeLibrary.GetRoundedDiamond(Bounds, 0).Clone() as GraphicsPath;
    }
}
