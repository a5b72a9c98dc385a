using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using System.Linq;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.Xml;
using GarreTix;
using System;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteBuzzer : ConcreteLabeledElement<Buzzer>, ICircuitDiagramItem
{
    /// <summary>
    /// Diagram shape for a buzzer. It is the mirror of the bell: a half-disc bulging right of the
    /// right edge, with stubs on its curved side when no wire comes in.
    /// </summary>
    protected ConcreteBuzzer() { }
    
    public ConcreteBuzzer(Buzzer item)
        : base(item) { }
    
    public ConcreteBuzzer(Buzzer item, RectangleF bounds)
        : base(item, bounds) { }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 25, 50);
    }
    
    public override void SaveDetails(SimXmlWriter sxw)
    {
    }
    
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var box = this.Bounds;
        
        // Calculate the half-circle bounds (right semicircle)
        float radius = box.Height / 2;  // This is the radius, not diameter
        // The circle is centred on the right edge. At the default 25x50 it spans x from
        // box.Right-25 to box.Right+25.
        var semicirclePath = new RectangleF(box.Right - (box.Height / 2), box.Top, box.Height, box.Height);
        
        using (GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
        {
            path.StartFigure();
            // Starting at 90 and sweeping 180 traces the left half of the circle, from bottom to
            // top through its leftmost point.
            path.AddArc(semicirclePath, 90, 180);
            path.AddLine(new PointF(box.Right, box.Top), new PointF(box.Right, box.Bottom));
            path.CloseFigure();
            
            // Path bounds are used because the figure does not match Bounds.
            var pathBounds = path.GetBounds();
            drawer.DrawPathBackground(style, path, pathBounds);
            drawer.DrawPathBorder(style, path, pathBounds);
            
            if (!Relationships.Any(r => r.ToItem == this && r is ConcreteWire))
            {
                float stubLength = 10 * style.CapSize;

                // 1. Establish the fixed Y coordinates for the points on the right edge
                // These two lines are chords that must connect to the semicircle.
                float yTop = box.Top + box.Height / 3f;
                float yBottom = box.Top + (box.Height * 2f / 3f);

                // 2. Calculate the center of the Semicircle (N)
                // The center is at Y = Top + Radius, and X is the Right edge.
                float yCenter = box.Top + radius;
                float xEdge = box.Right;

                // 3. Calculate the Horizontal (X) offset needed for each level:
                // The point on the Semicircle's circumference at Level Y' is found by:
                // (x_circumference - x_center)^2 + (y_level - y_center)^2 = radius^2
                // We want RelativeYTop = yTop - yCenter and RelativeYBottom = yBottom - yCenter
                
                // yOffset_Top = height of the perpendicular line from center N to level yTop
                float relativeYTop = yTop - yCenter;
                // At height 50 the radius is 25 and the levels are at 16.67 and 33.33. Both
                // offsets are then about ±8.33, well inside the radius, so the square root stays
                // real.
                float relativeYBottom = yBottom - yCenter;
                
                // The horizontal distance (dx) from the edge is found using the Pythagorean theorem:
                // dx = sqrt(radius^2 - yOffset^2)
                float dxTop = (float)Math.Sqrt(Math.Pow(radius, 2) - Math.Pow(relativeYTop, 2));
                // With radius 25 and offset 8.33, dx = sqrt(625 - 69.4) ≈ 23.57. The stub then
                // meets the arc about 23.57 left of the right edge.
                float dxBottom = (float)Math.Sqrt(Math.Pow(radius, 2) - Math.Pow(relativeYBottom, 2));

                // 4. Establish the X coordinates of the tangent points
                float xTangentTop = xEdge - dxTop;
                float xTangentBottom = xEdge - dxBottom;

                // 5. Draw the stubs starting from the calculated points
                drawer.DrawLine(style, new PointF(xTangentTop - stubLength, yTop), new PointF(xTangentTop, yTop));
                drawer.DrawLine(style, new PointF(xTangentBottom - stubLength, yBottom), new PointF(xTangentBottom, yBottom));
            }
            
            DrawName(drawer, param);
        }
    }
    
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
    
    /// <summary>
    /// Hit-test outline. It must mirror the arc and line in DrawElement.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        var box = this.Bounds;

        var semicirclePath = new RectangleF(box.Right - (box.Height / 2), box.Top, box.Height, box.Height);

        GraphicsPath outlinePath = new GraphicsPath();
        outlinePath.StartFigure();
        outlinePath.AddArc(semicirclePath, 90, 180);
        outlinePath.AddLine(new PointF(box.Right, box.Top), new PointF(box.Right, box.Bottom));
        outlinePath.CloseFigure();
        
        return outlinePath;
    }
}
