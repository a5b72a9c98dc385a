/*
 * Draws a controlled DC voltage source as a rounded diamond with a plus mark a quarter of the way
 * down and a minus mark three quarters down. Horizontal leads run from each side edge to the
 * inscribed square of side min(width, height). The symbol is sized from half that side, and the
 * label is drawn last. The outline is the same rounded diamond.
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
using static System.Math;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteControlledDCVoltageSource : ConcreteLabeledElement<ControlledDCVoltageSource>, ICircuitDiagramItem
{
    protected ConcreteControlledDCVoltageSource() { }
    
    public ConcreteControlledDCVoltageSource(ControlledDCVoltageSource item) 
        : base(item) { }

    public ConcreteControlledDCVoltageSource(ControlledDCVoltageSource item, RectangleF bounds)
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

        using (GraphicsPath diamond = ShapeLibrary.GetRoundedDiamond(box, style.RoundingModifier))
        {
            drawer.DrawPathShadow(style, diamond, box);
            drawer.DrawPathBackground(style, diamond, box);
            drawer.DrawPathBorder(style, diamond, box);
        }

        // Calculate the geometric center of the diamond
        float centerX = box.X + box.Width / 2;
        float centerY = box.Y + box.Height / 2;
        
        // Maximum distance from center to edge in any direction
        float maxDist = (float)Min(box.Width, box.Height) / 2;
        
        // Draw connecting lines to the corners of the diamond
        PointF topCorner = new PointF(box.X, centerY); 
        // topCorner holds the left-edge midpoint and leftCorner the right-edge midpoint.
        PointF leftCorner = new PointF(box.Right, centerY);   
        
        // Draw connecting lines from corners to symbol
        drawer.DrawLine(style, topCorner, new PointF(centerX - maxDist, centerY));
        // The leads reach from the side edges to centreX ± maxDist. For a square box both have
        // zero length. At 80 by 50, maxDist is 25 and centreX is 40, so the leads run x 0 to 15
        // and 65 to 80.
        drawer.DrawLine(style, new PointF(centerX + maxDist, centerY), leftCorner);

        // Draw the controlled voltage symbol
        // Upper DC symbol (positive)
        float upperSymbolY = box.Y + box.Height * 0.25f;
        // Half of maxDist: 12.5 for the default box, so the plus spans x 18.75 to 31.25 and y 6.25
        // to 18.75 around (25, 12.5).
        float symbolSize = maxDist * 0.5f;
        
        drawer.DrawLine(style, 
            new PointF(centerX - symbolSize/2, upperSymbolY),
            new PointF(centerX + symbolSize/2, upperSymbolY));
        drawer.DrawLine(style, 
            new PointF(centerX, upperSymbolY - symbolSize/2),
            new PointF(centerX, upperSymbolY + symbolSize/2));
            
        // Lower DC symbol (negative)
        float lowerSymbolY = box.Y + box.Height * 0.75f;
        // The minus bar is the same width as the plus, at y 37.5 for the default box.
        float lowerSymbolSize = symbolSize;
        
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
        // Uses the element's Style rounding to match the diamond that is drawn.
        return ShapeLibrary.GetRoundedDiamond(Bounds, Style.RoundingModifier);
    }
}
