using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Represents a Preset Variable Resistor (Trimmer) in a circuit.
/// </summary>
[Serializable]
public class ConcretePresetVariableResistor : ConcreteLabeledElement<PresetVariableResistor>, ICircuitDiagramItem
{
    /// <summary>
    /// Default constructor used during deserialization.
    /// </summary>
    protected ConcretePresetVariableResistor() : base()
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents.
    /// </summary>
    /// <param name="item">The item represented.</param>
    public ConcretePresetVariableResistor(PresetVariableResistor item) : base(item)
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents, with bounds.
    /// </summary>
    /// <param name="item">The item represented.</param>
    /// <param name="bounds">The bounds.</param>
    public ConcretePresetVariableResistor(PresetVariableResistor item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Gets the default bounds.
    /// </summary>
    /// <returns>The default bounds.</returns>
    public override RectangleF GetDefaultBounds()
    {
        // Default 50x35 bounds, with the body centred vertically.
        return new RectangleF(0, 0, 50, 35);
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
        // Vertical center for the main body
        float midY = r.Top + r.Height / 2f;
        float barlength = (float)(10 * style.CapSize);

        if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // Line from the left to the center
            drawer.DrawLine(style, new PointF(r.Left - barlength, midY), new PointF(r.Left, midY));
        }

        if (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            // Line from the right to the center
            drawer.DrawLine(style, new PointF(r.Right, midY), new PointF(r.Right + barlength, midY));
        }

        // Main rectangle
        float rectHeight = Math.Max(2f, r.Height * 0.5f);
        var mainRect = new RectangleF(r.Left, midY - rectHeight / 2f, r.Width, rectHeight);

        drawer.DrawRectangleBackground(style, mainRect);
        drawer.DrawRectangleBorder(style, mainRect);

        // Diagonal line through the center
        var start = new PointF(mainRect.Left, r.Bottom); // Bottom-Left
        var end = new PointF(mainRect.Right, r.Top);    // Top-Right

        drawer.DrawLine(style, start, end);

        // Perpendicular line at the end of the diagonal
        float dx = end.X - start.X;
        float dy = end.Y - start.Y;
        float len = (float)Math.Sqrt(dx * dx + dy * dy);

        // A zero-length diagonal (zero width and height) would divide by zero, so the bar is
        // skipped.
        if (len > 0)
        {
            float nx = -dy / len;
            float ny = dx / len;
            float pLen = rectHeight * 0.4f;

            // The bar is centred on the diagonal's end and is 40% of the body height long: 7 units
            // for the default size.
            var pStart = new PointF(end.X + nx * pLen / 2, end.Y + ny * pLen / 2);
            var pEnd = new PointF(end.X - nx * pLen / 2, end.Y - ny * pLen / 2);
            drawer.DrawLine(style, pStart, pEnd);
        }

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
        // The hit area is only the body, so the diagonal's ends and the leads are not clickable.
        var r = Bounds;
        float midY = r.Top + r.Height / 2f;
        float rectHeight = Math.Max(2f, r.Height * 0.5f);
        var mainRect = new RectangleF(r.Left, midY - rectHeight / 2f, r.Width, rectHeight);

        var path = new GraphicsPath();
        path.AddRectangle(mainRect);
        return path;
    }
}
