/*
 * Draws a P-channel JFET symbol inside a circle that fills the element's bounds. Every coordinate
 * is a fraction of the bounds, so the symbol scales with the element. DrawElement draws a vertical
 * channel, a gate lead entering from the left and two right-hand leads that run past the circle.
 * GetElementOutlinePath returns the same ellipse as the outline. The save and load overrides have
 * empty bodies, so this class stores no detail of its own.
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
public class ConcreteTransistorJfetPChannel : ConcreteLabeledElement<TransistorJfetPChannel>, ICircuitDiagramItem
{
	/// <summary>
	/// Parameterless constructor that creates an instance with no item; only derived classes or
	/// reflection can call it.
	/// </summary>
	protected ConcreteTransistorJfetPChannel()
	{
	}

	public ConcreteTransistorJfetPChannel(TransistorJfetPChannel item)
		: base(item)
	{

	}

	public ConcreteTransistorJfetPChannel(TransistorJfetPChannel item, RectangleF bounds)
		: base(item, bounds)
	{

	}

	public override RectangleF GetDefaultBounds()
	{
		// The default is a 50 by 50 square at the origin, so the border drawn by DrawElement is a
		// true circle of diameter 50.
		return new RectangleF(0, 0, 50, 50);
	}

	/// <summary>
	/// The body is empty, so this class writes nothing of its own to the project XML.
	/// </summary>
	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		var style = param.GetStyle(this.Style);
		var b = this.Bounds;
		// Leads reach capSize beyond the circle. With CapSize 1, they stick out 10 units above,
		// below and to the left.
		var capSize = 10 * style.CapSize;

		// For the default 50x50 bounds, arrowX is about 16.7, the channel spans 12.5 to 37.5, the
		// connections sit at 18.75 and 31.25, and bar is about 33.3.
		var arrowX = b.X + (b.Width / 3);
		var channelTop = b.Y + (b.Height / 4);
		var channelBottom = b.Y + (b.Height / 4) * 3;

		var connectionTop = b.Y + (b.Height / 8) * 3;
		var connectionBottom = b.Y + (b.Height / 8) * 5;
		var bar = b.X + (b.Width / 3) * 2;

		// Channel
		drawer.DrawLine(style, new PointF(arrowX, channelTop), new PointF(arrowX, channelBottom));

		// Top of channel
		drawer.DrawLines(style, [
			new PointF(b.X - capSize, connectionTop),
			new PointF(bar, connectionTop), new PointF(bar, b.Y - capSize)
		]);

		// Bottom of channel
		drawer.DrawLines(style, [
			new PointF(arrowX, connectionBottom),
			new PointF(bar, connectionBottom), new PointF(bar, b.Bottom + capSize)
		]);

		// The triangle sits on the gate lead, between the left edge and the channel at
		// connectionTop. Its size grows with height: at height 50 it is about 0.42 times CapSize.
		RelationshipCaps.DrawFilledTriangle(drawer, param, style,
			new Line(new PointF(b.X, connectionTop), new PointF(arrowX, connectionTop)),
			0, style.CapSize * (b.Height / 120), 25);

		drawer.DrawEllipseBorder(style, b);
		DrawName(drawer, param, null);
	}

	public override void SetDetailsFromXElement([NotNull] SimXmlReader reader, [NotNull] XElement elem)
	{
	}

	public override void LoadItemDetails([NotNull] SimXmlReader reader, [NotNull] XElement elem)
	{
	}

    /// <summary>
    /// Gives the same ellipse that DrawElement outlines, so the outline matches the drawn circle.
    /// </summary>
    protected override GraphicsPath GetElementOutlinePath()
    {
        // A new path is built on every call, so the caller holds it and should dispose it.
        GraphicsPath result = new GraphicsPath();
        result.AddEllipse(Bounds);
        return result;
    }
}
