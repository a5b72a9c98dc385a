/*
 * Draws an OR gate: short lead stubs on the left and right where no wire is attached, with the
 * curved body drawn by a shared helper between them. The hit-test outline is the plain bounds
 * rectangle. The save and load overrides are empty, so the gate stores no details of its own.
 */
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
/// Represents an OR gate in a circuit.
/// </summary>
[Serializable]
public class ConcreteOrGate : ConcreteLabeledElement<OrGate>, ICircuitDiagramItem
{
    protected ConcreteOrGate() : base() { }

    public ConcreteOrGate(OrGate item) : base(item) { }

    public ConcreteOrGate(OrGate item, RectangleF bounds) : base(item, bounds) { }

    public override RectangleF GetDefaultBounds() => new(0, 0, 50, 50);

    public override void SaveDetails(SimXmlWriter sxw) { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        var r = Bounds;
        float x = r.Left;
        float y = r.Top;
        // All vertical positions here scale with the height of the bounds. With the default 50×50
        // bounds at the origin, the output lead sits at y 25.
        float w = r.Height;
        float OY = y + w/2f;

        // The two input stubs appear only when no wire ends at this gate. For a 50-high gate at
        // top 0 they lie at y 16.5 and 33, each reaching 10 units to the left.
        if (Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            float iy1 = y + w*0.33f;
            float iy2 = y + w*0.66f;
            drawer.DrawLine(style, new PointF(x-10, iy1), new PointF(x, iy1));
            drawer.DrawLine(style, new PointF(x-10, iy2), new PointF(x, iy2));
        }

        DrawingHelper.DrawOrBody(drawer, param, style, r);

        // The output stub appears only when no wire starts here, so an attached wire is not
        // doubled by a stub.
        if (Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList().Count == 0)
        {
            drawer.DrawLine(style, new PointF(r.Right, OY), new PointF(r.Right+10, OY));
        }



        DrawName(drawer, param);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem) { }

    protected override GraphicsPath GetElementOutlinePath()
    {
        var path = new GraphicsPath();
        // The hit test covers the whole bounds rectangle, not the curved body shape.
        path.AddRectangle(Bounds);
        return path;
    }
}
