/*
 * Draws a current source as an ellipse filling the bounds, with an upward arrow at its centre and
 * then the label. The shaft is a vertical line. The head is a three-point polyline built from the
 * shaft, headSize and ±45 degrees, stroked with the border's relationship cap pen. The outline
 * path is the same ellipse.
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
public class ConcreteCurrentSource : ConcreteLabeledElement<CurrentSource>, ICircuitDiagramItem
{
    protected ConcreteCurrentSource() { }
    
    public ConcreteCurrentSource(CurrentSource item) : base(item) { }
    
    public ConcreteCurrentSource(CurrentSource item, RectangleF bounds) : base(item, bounds) { }
    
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
        
        drawer.DrawEllipseBackground(style, box);
        drawer.DrawEllipseBorder(style, box);
       
        // Draw arrow - points in direction of current flow
        float centerX = box.X + box.Width / 2;
        float centerY = box.Y + box.Height / 2;
        
        // Only the width sets the length, so in a tall, narrow box the arrow does not grow with
        // the height. For 50 wide: 25 * 0.6 = 15, so the shaft runs y 32.5 to 17.5 at x 25.
        float arrowLength = box.Width / 2 * 0.6f; 
        PointF arrowBottom = new PointF(centerX, centerY + arrowLength / 2);
        PointF arrowTop = new PointF(centerX, centerY - arrowLength / 2);      
        
        // Draw the main arrow shaft (bottom to top)
        drawer.DrawLine(style, arrowBottom, arrowTop);
        
        // Draw the arrowhead at top - pointing up
        var direction = new Line(arrowTop, arrowBottom);
        // Truncated to an int: with CapSize 1, 15/2 = 7.5 becomes 7, so a CapSize giving less than
        // 1 makes a zero-length head.
        int headSize = (int)(arrowLength * style.CapSize / 2);
        
        // Create the head points - top-left, top, top-right
        PointF prime = DrawingUtils.MoveAndRotatePoint(direction, headSize, 45);
        // The head ends are computed from the tip-to-tail line at plus and minus 45 degrees, and
        // the tip sits between them in the polyline.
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
        // A new ellipse path covering the bounds; it matches the drawn circle.
        GraphicsPath outlinePath = new GraphicsPath();
        outlinePath.AddEllipse(this.Bounds);
        return outlinePath;
    }
}
