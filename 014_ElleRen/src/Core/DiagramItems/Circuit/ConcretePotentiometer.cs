using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Represents a Potentiometer in a circuit.
/// </summary>
[Serializable]
public class ConcretePotentiometer : ConcreteLabeledElement<Potentiometer>, ICircuitDiagramItem
{
    /// <summary>
    /// Default constructor used during deserialization.
    /// </summary>
    protected ConcretePotentiometer() : base()
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents.
    /// </summary>
    /// <param name="item">The item represented.</param>
    public ConcretePotentiometer(Potentiometer item) : base(item)
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents, with bounds.
    /// </summary>
    /// <param name="item">The item represented.</param>
    /// <param name="bounds">The bounds.</param>
    public ConcretePotentiometer(Potentiometer item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Gets the default bounds.
    /// </summary>
    /// <returns>The default bounds.</returns>
    public override RectangleF GetDefaultBounds()
    {
        // Default 50x40 bounds: the resistor takes the lower half and the wiper arrow the upper
        // half.
        return new RectangleF(0, 0, 50, 40);
    }

    /// <summary>
    /// Saves the item.
    /// </summary>
    /// <param name="sxw">The xml writer to save with.</param>
    public override void SaveDetails(SimXmlWriter sxw)
    {
        // No details to save
    }

    /// <summary>
    /// Draws the element.
    /// </summary>
    /// <param name="drawer">The drawer.</param>
    /// <param name="param">The drawing param.</param>
    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;
        // Leads sit at three quarters of the height, the middle of the resistor body in the lower
        // half: y 30 for the default 40.
        float centerY = r.Bottom - r.Height / 4f;
        float barlength = (float)(10 * style.CapSize);

        if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // Line from the left to the center
            float y = centerY;
            drawer.DrawLine(style, new PointF(r.Left - barlength, y), new PointF(r.Left, y));
        }

        if (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // Line from the right to the center
            float y = centerY;
            drawer.DrawLine(style, new PointF(r.Right, y), new PointF(r.Right + barlength, y));
        }

        // the "resistor" itself
        float resistorHeight = Math.Max(2f, r.Height * 0.5f);
        // The body is aligned with the bottom of the bounds, so the wiper has the space above it.
        float midY = r.Bottom - resistorHeight;
        var resistorLine = new RectangleF(r.X, midY, r.Width, resistorHeight);
        drawer.DrawRectangleBackground(style, resistorLine);
        drawer.DrawRectangleBorder(style, resistorLine);

        // the variable
        float minY = r.Top;
        float maxY = resistorLine.Top;
        // The wiper runs down the horizontal centre from the top edge to the body's top edge.
        float hx = r.Left + r.Width / 2f;
        var start = new PointF(hx, minY);
        var end = new PointF(hx, maxY);
        drawer.DrawLine(style, start, end);

        // The arrow cap sizes are rounded down to whole units; for 50x40 the body height 20 gives
        // 7 and the width 50 gives 10.
        var points = DrawingUtils.CreateArrowCap(start, end, (int)(resistorHeight * 0.35f), (int)(resistorLine.Width * 0.2f));

        // The head is filled with the border colour, then outlined, so it shows as solid.
        drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), points);
        drawer.DrawPolygon(style.Border.RelationshipCapPen, points);

        DrawName(drawer, param);
    }

    /// <summary>
    /// Sets the item's details from an XElement.
    /// </summary>
    /// <param name="reader">The project file reader.</param>
    /// <param name="elem">The XElement to retrieve details from.</param>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        // No specific details
    }

    /// <summary>
    /// Loads the item's data from the project file using its SimID.
    /// </summary>
    /// <param name="reader">The project file reader.</param>
    /// <param name="elem">The item's root element.</param>
    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
        // No specific details
    }

    /// <summary>
    /// Gets the GraphicsPath for this element for use in collision detection.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        // Hit testing covers the whole bounds, wiper included.
        var r = Bounds;
        var path = new GraphicsPath();
        path.AddRectangle(r);
        return path;
    }
}
