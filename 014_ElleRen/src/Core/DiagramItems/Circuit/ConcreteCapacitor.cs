/*
 * Draws a capacitor as two full-height parallel plates centred in the bounds, with horizontal
 * leads from each side of the box to its plate at mid-height. Only lines are drawn, with no fill
 * or shadow, so the outline path is the whole bounding rectangle.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.Xml;
using GarreTix;
using System;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteCapacitor : ConcreteLabeledElement<Capacitor>, ICircuitDiagramItem
{
    protected ConcreteCapacitor() { }
    
    public ConcreteCapacitor(Capacitor item)
        : base(item) { }

    public ConcreteCapacitor(Capacitor item, RectangleF bounds)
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

        // Calculate the vertical midpoint of the horizontal connection
        float midY = box.Top + (box.Height / 2);

        // Calculate the position for the parallel plates (centered in the box)
        float plateWidth = box.Width * 0.15f;  // Gap between the plates
        // The gap between the plates is 15% of the width, centred on the middle. For 50 wide at
        // the origin the gap is 7.5, putting the plates at x 21.25 and 28.75.
        float leftPlateX = box.Left + (box.Width / 2) - (plateWidth / 2);
        float rightPlateX = box.Left + (box.Width / 2) + (plateWidth / 2);

        // Draw the connecting lines on left and right
        drawer.DrawLine(style,
            new PointF(box.Left, midY),
            new PointF(leftPlateX, midY));

        // Together the two leads and the gap span the full width, so wires meet the symbol at the
        // box edges.
        drawer.DrawLine(style,
            new PointF(rightPlateX, midY),
            new PointF(box.Right, midY));

        // Draw the parallel plates (capacitor symbol)
        drawer.DrawLine(style,
            new PointF(leftPlateX, box.Top),
            new PointF(leftPlateX, box.Bottom));

        // Both plates span the box's full height, top to bottom.
        drawer.DrawLine(style, 
            new PointF(rightPlateX, box.Top), 
            new PointF(rightPlateX, box.Bottom));

        DrawName(drawer, param);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }
    
    /// <summary>
    /// A plain rectangle, so the outline also covers the empty area around the drawn lines.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        GraphicsPath outlinePath = new GraphicsPath();
        outlinePath.AddRectangle(this.Bounds);
        return outlinePath;
    }
}
