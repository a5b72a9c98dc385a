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
/// Represents a NOT gate (inverter) in a circuit diagram.
/// </summary>
[Serializable]
public class ConcreteNotGate : ConcreteLabeledElement<NotGate>, ICircuitDiagramItem
{
    /// <summary>
    /// Default constructor used during deserialization.
    /// </summary>
    protected ConcreteNotGate() : base()
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents.
    /// </summary>
    /// <param name="item">The NOT gate item.</param>
    public ConcreteNotGate(NotGate item) : base(item)
    {
    }

    /// <summary>
    /// Constructor taking the item this class represents, with bounds.
    /// </summary>
    /// <param name="item">The NOT gate item.</param>
    /// <param name="bounds">The bounds.</param>
    public ConcreteNotGate(NotGate item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// Gets the default bounds.
    /// </summary>
    /// <returns>The default bounds.</returns>
    public override RectangleF GetDefaultBounds()
    {
        // Default 50x50 square; the body height drives the negation circle size, which is a fifth
        // of the height.
        return new RectangleF(0, 0, 50, 50);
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
        // Diameter of the negation circle, 20% of the height: 10 units for the default 50x50
        // bounds.
        float cap = r.Height * 0.2f;
        float centerY = r.Top + r.Height / 2f;

        // Input wire
        if (!Relationships.Any(x => x.ToItem == this && x is ConcreteWire))
        {
            drawer.DrawLine(style, new PointF(r.Left - 10, centerY), new PointF(r.Left, centerY));
        }

        // Triangle body pointing right
        var vertices = new[]
        {
            new PointF(r.Left, r.Top),
            new PointF(r.Left, r.Bottom),
            new PointF(r.Right - cap, centerY)
        };

        // The path is disposed when the method returns, so it must not be kept by the drawer.
        using var path = new GraphicsPath();
        path.AddPolygon(vertices);
        // Shadow, then background, then border, so each layer paints over the one before it.
        drawer.DrawPathShadow(style, path, r);
        drawer.DrawPathBackground(style, path, r);
        drawer.DrawPathBorder(style, path, r);

        // Negation "o"
        var circleRect = new RectangleF(r.Right - cap, centerY - cap / 2, cap, cap);
        drawer.DrawEllipseBackground(style, circleRect);
        drawer.DrawEllipseBorder(style, circleRect);

        // Output wire
        if (!Relationships.Any(x => x.FromItem == this && x is ConcreteWire))
        {
            drawer.DrawLine(style, new PointF(circleRect.Right, centerY), new PointF(circleRect.Right + 10, centerY));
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
        var r = Bounds;
        var path = new GraphicsPath();
        // The hit outline runs the triangle to the full right edge, so it covers the negation
        // circle roughly but not exactly.
        path.AddPolygon(new[]
        {
            new PointF(r.Left, r.Top),
            new PointF(r.Left, r.Bottom),
            new PointF(r.Right, r.Top + r.Height / 2f)
        });
        return path;
    }
}
