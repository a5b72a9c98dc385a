/*
 * Draws an N-channel depletion MOSFET symbol inside a circle that fills the element's bounds, with
 * every position taken as a fraction of the width and height. DrawElement draws a gate lead from
 * the left to a vertical gate line, one unbroken channel line just to its right, and three
 * horizontal links out to a right-hand bar. The two outer links continue past the circle as leads,
 * and a filled triangle sits on the middle link. GetElementOutlinePath returns the drawn ellipse,
 * and the persistence overrides have empty bodies.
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
public class ConcreteTransistorMosfetNChannelDep : ConcreteLabeledElement<TransistorMosfetNChannelDep>, ICircuitDiagramItem
{
	/// <summary>
	/// Parameterless constructor that creates an instance with no item; only derived classes or
	/// reflection can call it.
	/// </summary>
	protected ConcreteTransistorMosfetNChannelDep()
	{
	}

	public ConcreteTransistorMosfetNChannelDep(TransistorMosfetNChannelDep item)
		: base(item)
	{

	}

	public ConcreteTransistorMosfetNChannelDep(TransistorMosfetNChannelDep item, RectangleF bounds)
		: base(item, bounds)
	{

	}

	public override RectangleF GetDefaultBounds()
	{
		// The default is a 50 by 50 square at the origin, so the border starts as a circle of
		// diameter 50.
		return new RectangleF(0, 0, 50, 50);
	}

	public override void SaveDetails(SimXmlWriter sxw)
	{
	}

	protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
	{
		var style = param.GetStyle(this.Style);
		var b = this.Bounds;
		// The top and bottom leads and the gate lead extend capSize beyond the circle, which is 10
		// units when CapSize is 1.
		var capSize = 10 * style.CapSize;

		// For the default 50x50 bounds, channelX is about 16.7 and connectionX about 21.7, the
		// channel spans 12.5 to 37.5, connectionTop is 25 and bar is 37.5.
		var channelX = b.X + (b.Width / 3);
		var channelTop = b.Y + (b.Height / 4);
		var channelBottom = b.Y + (b.Height / 4) * 3;

		var connectionX = channelX + (b.Width / 10);
		var connectionTop = b.Y + (b.Height / 2);
		var bar = b.X + (b.Width / 4) * 3;

		// lineSize lets the channel line overshoot the top and bottom links. It is 2.5 units at
		// height 50, so the line runs from 10 to 40.
		var lineSize = b.Height / 20;

		// Left side of channel
		drawer.DrawLines(style, [
			new PointF(channelX, channelTop),
			new PointF(channelX, channelBottom),
			new PointF(b.X - capSize, channelBottom)
		]);

		// Extra line for depletion mode
		drawer.DrawLine(style, new PointF(connectionX, channelTop - lineSize),
			new PointF(connectionX, channelBottom + lineSize));

		// Top of channel
		drawer.DrawLines(style, [
			new PointF(connectionX, channelTop),
			new PointF(bar, channelTop), new PointF(bar, b.Y - capSize)
		]);

		// Bottom of channel
		drawer.DrawLines(style, [
			new PointF(connectionX, connectionTop),
			new PointF(bar, connectionTop), new PointF(bar, b.Bottom + capSize)
		]);

		// Middle connector center
		drawer.DrawLine(style, new PointF(connectionX, channelBottom), new PointF(bar, channelBottom));

		// The triangle lies on the middle link at connectionTop, between bar and connectionX. Its
		// size scales with height, about 0.42 times CapSize at height 50.
		RelationshipCaps.DrawFilledTriangle(drawer, param, style,
			new Line(new PointF(bar, connectionTop), new PointF(connectionX, connectionTop)),
			0, style.CapSize * (b.Height / 120), 25);

		// The border is an outline only, so drawing it last does not cover the lines inside.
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
