/*
 * Draws a circuit bell as a D shape: a half circle centred on the left edge of the bounds and
 * bulging right, closed by a vertical line down that edge. DrawElement fills and outlines this
 * shape, adds two lead stubs to the left when no wire ends at the bell, then draws the label.
 * GetElementOutlinePath rebuilds the same shape on its own, so the two must change together.
 */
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
public class ConcreteBell : ConcreteLabeledElement<Bell>, ICircuitDiagramItem
{
    protected ConcreteBell() { }
    
    public ConcreteBell(Bell item)
        : base(item) { }

    public ConcreteBell(Bell item, RectangleF bounds)
        : base(item, bounds) { }
    
    /// <summary>
    /// At 25 by 50 the width equals the radius Height/2, so the arc reaches exactly the right edge:
    /// at the origin it spans x 0 to 25.
    /// </summary>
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
        
        // Calculate the half-circle bounds (left semicircle)
        var diameter = box.Height;
        float radius = diameter / 2;
        // The square of side Height starts one radius left of box.Left, which centres the circle
        // on the left edge; the default box gives (-25, 0, 50, 50), centre (0, 25).
        var semicirclePath = new RectangleF(box.Left - radius, box.Top, diameter, diameter);
        
        using (GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
        {
            // First add the semicircle
            path.StartFigure();
            // GDI+ angles run clockwise from the positive x axis, so -90 plus a 180 sweep passes
            // through the rightmost point.
            path.AddArc(semicirclePath, -90, 180); // Arc from top to bottom
            
            // Then add the connecting line
            path.AddLine(new PointF(box.Left, box.Bottom), new PointF(box.Left, box.Top));
            path.CloseFigure();
            
            // Draw the path
            var pathBounds = path.GetBounds();
            drawer.DrawPathBackground(style, path, pathBounds);
            drawer.DrawPathBorder(style, path, pathBounds);
            
            // If unconnected, draw small stubs
            if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
            {
                // Stubs scale with CapSize and run leftward from box.Left at one third and two
                // thirds of the height, about y 16.7 and 33.3 for the default box.
                float stubLength = 10 * style.CapSize;

                float third = box.Top + box.Height / 3f;
                float twoThirds = box.Top + (box.Height * 2f / 3f);

                drawer.DrawLine(style, new PointF(box.Left, third), new PointF(box.Left - stubLength, third));
                drawer.DrawLine(style, new PointF(box.Left, twoThirds), new PointF(box.Left - stubLength, twoThirds));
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
    /// Each call returns a new path.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        var box = this.Bounds;
        
        // Calculate the half-circle bounds (left semicircle)
        var diameter = box.Height;
        float radius = diameter / 2;
        var semicirclePath = new RectangleF(box.Left - radius, box.Top, diameter, diameter);
        
        GraphicsPath outlinePath = new GraphicsPath();
        // First add the semicircle
        outlinePath.StartFigure();
        outlinePath.AddArc(semicirclePath, -90, 180); // Arc from top to bottom
        
        // Then add the connecting line
        outlinePath.AddLine(new PointF(box.Left, box.Bottom), new PointF(box.Left, box.Top));
        outlinePath.CloseFigure();
        
        return outlinePath;
    }
}
