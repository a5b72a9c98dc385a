/*
 * Draws a buffer as a right-pointing triangle whose tip lies at mid-height on the right edge. When
 * no wire enters, a 10-unit input stub is drawn left of the box; when no wire leaves, a 10-unit
 * output stub is drawn right of the tip. Wire ends are found by checking ConcreteWire
 * relationships for this item as ToItem or FromItem. GetElementOutlinePath returns the same
 * triangle as a new path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteBuffer : ConcreteLabeledElement<Buffer>, ICircuitDiagramItem
{
    protected ConcreteBuffer() { }

    public ConcreteBuffer(Buffer item)
        : base(item) { }

    public ConcreteBuffer(Buffer item, RectangleF bounds)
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
        
        // midY sets the tip height and the height of both stubs: 25 for the default 50 by 50 box
        // at the origin.
        float midY = box.Top + (box.Height / 2);

        // Draw connecting stub if no incoming wire is attached
        if (!Relationships.Any(x => x.ToItem == this && x is ConcreteWire))
        {
            // Stub length is a fixed 10, not scaled by CapSize. The default box gives (-10, 25) to
            // (0, 25), ending where the triangle's left side begins.
            drawer.DrawLine(style, 
                new PointF(box.Left - 10, midY), 
                new PointF(box.Left, midY));
        }

        // Create the triangle points - right-pointing
        PointF[] points = new PointF[]
        {
            new PointF(box.Left, box.Top),      // Top-left
            new PointF(box.Left, box.Bottom),   // Bottom-left
            new PointF(box.Right, midY)         // Right vertex (tip)
        };
            
        using (GraphicsPath path = new GraphicsPath())
        {
            path.AddPolygon(points);
            
            // Draw the shape
            drawer.DrawPathShadow(style, path, box);
            // Shadow, then fill, then border, so each layer covers the one before.
            drawer.DrawPathBackground(style, path, box);
            drawer.DrawPathBorder(style, path, box);

            // Draw connecting stub if no outgoing wire is attached
            if (!Relationships.Any(x => x.FromItem == this && x is ConcreteWire))
            {
                // Starts at the tip (50, 25) for the default box and ends at (60, 25). It is drawn
                // after the shape so the fill cannot hide it.
                drawer.DrawLine(style, 
                    new PointF(box.Right, midY), 
                    new PointF(box.Right + 10, midY));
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
    /// Box.Top + Height/2 gives the same tip as midY in DrawElement.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        // Create a GraphicsPath for a triangle pointing right
        GraphicsPath outlinePath = new GraphicsPath();
        var box = this.Bounds;
        
        // Create a triangle pointing RIGHT
        outlinePath.AddPolygon(new PointF[]
        {
            new PointF(box.Left, box.Top),      // Top-left
            new PointF(box.Left, box.Bottom),   // Bottom-left
            new PointF(box.Right, box.Top + box.Height / 2)  // Right middle (tip)
        });
        
        return outlinePath;
    }
}
