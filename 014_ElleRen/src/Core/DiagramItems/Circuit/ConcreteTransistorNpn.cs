/*
 * Draws an NPN bipolar transistor symbol inside a circle that fills the element's bounds, with
 * every coordinate taken as a fraction of the bounds. DrawElement draws a base lead from the left
 * to a vertical bar at mid height. From the bar's midpoint, two angled lines fan out to the right,
 * and each continues vertically past the circle. A filled triangle is placed on the lower angled
 * line, whose line is given from its right end back to the bar. GetElementOutlinePath returns the
 * same ellipse, and the persistence overrides have empty bodies.
 */
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

[Serializable]
public class ConcreteTransistorNpn : ConcreteLabeledElement<TransistorNpn>, ICircuitDiagramItem
{
	/// <summary>
	/// Parameterless constructor that creates an instance with no item; only derived classes or
	/// reflection can call it.
	/// </summary>
	protected ConcreteTransistorNpn()
	{
	}

	public ConcreteTransistorNpn(TransistorNpn item)
		: base(item)
	{
		
	}

	public ConcreteTransistorNpn(TransistorNpn item, RectangleF bounds)
		: base(item, bounds)
	{
		
	}

	public override RectangleF GetDefaultBounds()
	{
		// The default is a 50 by 50 square at the origin, so the border is a circle of diameter
		// 50.
		return new RectangleF(0, 0, 50, 50);
	}

	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		var style = param.GetStyle(this.Style);
		var b = this.Bounds;
		// The base, top and bottom leads reach capSize past the circle, 10 units when CapSize is
		// 1.
		var capSize = 10 * style.CapSize;

		// For the default 50x50 bounds, the bar sits at x 12.5 and spans 12.5 to 37.5 in height,
		// and the base line meets it at 25.
		var bar = b.X + (b.Width / 4);
		var barTop = b.Y + (b.Height / 4);
		var barBottom = b.Y + (b.Height / 4) * 3;

		// Emmiter arrow on the bar
		var emmiter = b.Y + (b.Height / 2);

		// Convergence points for the emmiter or non-emitter
		var top = b.Y + (b.Height / 6);
		// Both angled lines start at the bar's midpoint and end at these heights, about 8.3 and
		// 41.7 at default size, so they fan outward symmetrically.
		var bottom = b.Y + (b.Height / 6) * 5;
		// right is 37.5 at default width. Both angled lines end there and turn vertical toward the
		// leads.
		var right = b.X + (b.Width / 4) * 3;

		// Horizontal base line
		drawer.DrawLine(style, new PointF(b.Left - capSize, emmiter), new PointF(bar, emmiter));

		// Vertical bar
		drawer.DrawLine(style, new PointF(bar, barTop), new PointF(bar, barBottom));

		// The angled emitter
		drawer.DrawLine(style, new PointF(bar, emmiter), new PointF(right, top));

		// The pointed line 
		drawer.DrawLine(style, new PointF(right, top), new PointF(right, b.Y - capSize));

		// The angled collector
		drawer.DrawLine(style, new PointF(bar, emmiter), new PointF(right, bottom));

		// Draw the arrow head
		RelationshipCaps.DrawFilledTriangle(drawer, param, style,
			new Line(new PointF(right, bottom), new PointF(bar, emmiter)),
			0, style.CapSize * (b.Height / 120), 25);

		// Arrow end to the bottom
		drawer.DrawLine(style, new PointF(right, bottom), new PointF(right, b.Bottom + capSize));

		// The border is an outline only, so drawing it last leaves the inner lines visible.
		drawer.DrawEllipseBorder(style, b);
		DrawName(drawer, param, null);
	}

	public override void SetDetailsFromXElement([NotNull] SimXmlReader reader, [NotNull] XElement elem)
	{
	}

	public override void LoadItemDetails([NotNull] SimXmlReader reader, [NotNull] XElement elem)
	{
	}

    protected override GraphicsPath GetElementOutlinePath()
    {
        // A new path is built on every call, so the caller holds it and should dispose it.
        GraphicsPath result = new GraphicsPath();
        result.AddEllipse(Bounds);
        return result;
    }
}
