/*
 * Draws a DC voltage source as an ellipse filling the bounds. Horizontal leads run from each side
 * edge to the inscribed square of side min(width, height), a plus mark sits a quarter of the way
 * down and a minus mark three quarters down. The label is drawn last. The outline path is the same
 * ellipse as a new path.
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
public class ConcreteDCVoltageSource : ConcreteLabeledElement<DCVoltageSource>, ICircuitDiagramItem
{
    protected ConcreteDCVoltageSource() { }
    
    public ConcreteDCVoltageSource(DCVoltageSource item) : base(item) { }
    
    public ConcreteDCVoltageSource(DCVoltageSource item, RectangleF bounds) : base(item, bounds) { }
    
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
       
        // Calculate the geometric center of the ellipse
        float centerX = box.X + box.Width / 2;
        float centerY = box.Y + box.Height / 2;
        
        // Maximum distance from center to edge in any direction
        float maxDist = (float)Min(box.Width, box.Height) / 2;
        // The leads run from these edge midpoints to centreX ± maxDist. A square box makes them
        // zero length; at 80 by 50 they cover x 0 to 15 and 65 to 80.
        PointF leftEdge = new PointF(box.Left, centerY);
        PointF rightEdge = new PointF(box.Right, centerY);
        
        drawer.DrawLine(style, leftEdge, new PointF(centerX - maxDist, centerY));
        drawer.DrawLine(style, new PointF(centerX + maxDist, centerY), rightEdge);

        // Upper DC symbol
        float upperSymbolY = box.Y + box.Height * 0.25f;
        // Half of maxDist, 12.5 for the default box, so the plus at (25, 12.5) spans x 18.75 to
        // 31.25 and y 6.25 to 18.75.
        float symbolSize = maxDist * 0.5f;
        
        drawer.DrawLine(style, 
            new PointF(centerX - symbolSize/2, upperSymbolY),
            new PointF(centerX + symbolSize/2, upperSymbolY));
        drawer.DrawLine(style, 
            new PointF(centerX, upperSymbolY - symbolSize/2),
            new PointF(centerX, upperSymbolY + symbolSize/2));
            
        // Lower DC symbol
        float lowerSymbolY = box.Y + box.Height * 0.75f;
        float lowerSymbolSize = symbolSize;
        
        // The minus bar matches the plus bar's width and sits at y 37.5 for the default box.
        drawer.DrawLine(style, 
            new PointF(centerX - lowerSymbolSize/2, lowerSymbolY),
            new PointF(centerX + lowerSymbolSize/2, lowerSymbolY));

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
        // The outline covers the whole ellipse, including the area inside the symbol.
        GraphicsPath outlinePath = new GraphicsPath();
        outlinePath.AddEllipse(this.Bounds);
        return outlinePath;
    }
}
