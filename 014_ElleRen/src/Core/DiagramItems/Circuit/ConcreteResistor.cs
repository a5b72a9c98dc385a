/*
 * Draws a resistor as a zigzag that spans the full width of Bounds along its centre line. Fixed
 * 10-unit wire stubs are added outside each end that has no attached wire. The XML hooks add
 * nothing, and the outline is Bounds itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit
{
	[Serializable]
	public class ConcreteResistor : ConcreteLabeledElement<Resistor>, ICircuitDiagramItem
	{
		protected ConcreteResistor()
		{
		}

		public ConcreteResistor(Resistor item)
			: base(item)
		{
		}

		public ConcreteResistor(Resistor item, RectangleF bounds)
			: base(item, bounds)
		{
			// Do nothing
		}

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 50, 25);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
			// Do nothing
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			RectangleF bounds = Bounds;
			float midY = bounds.Top + bounds.Height / 2f;
			// Wires
			var wireRelIn = Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList();
			var wireRelOut = Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList();
			// Stub length is a fixed 10 and does not scale with the style or with Bounds.
			if (wireRelIn.Count == 0)
				drawer.DrawLine(style, new PointF(bounds.Left - 10, midY), new PointF(bounds.Left, midY));
			if (wireRelOut.Count == 0)
				drawer.DrawLine(style, new PointF(bounds.Right, midY), new PointF(bounds.Right + 10, midY));
			// Zigzag
			PointF left = new PointF(bounds.Left, midY);
			PointF right = new PointF(bounds.Right, midY);
			float dx = right.X - left.X;
			int segments = 4;
			// Eight steps of dx/8 cover the width exactly; for the default 50x25 bounds the step
			// is 6.25 and the amplitude is 10.
			float step = dx / (segments * 2);
			float amplitude = bounds.Height * 0.4f;
			PointF prev = left;
			bool up = true;
			for (int i = 0; i < segments * 2; i++)
			{
				// Each point moves relative to the previous one, so y alternates between midY −
				// amplitude and midY. At midY 12.5 the points go 2.5, 12.5, 2.5 and so on, and the
				// last one lands back on midY at bounds.Right.
				PointF next = new PointF(prev.X + step, up ? prev.Y - amplitude : prev.Y + amplitude);
				drawer.DrawLine(style, prev, next);
				prev = next;
				up = !up;
			}
			drawer.DrawLine(style, prev, right);
			DrawName(drawer, param);
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
			// Do nothing
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
			// Do nothing
		}

		protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
		{
			var path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddRectangle(Bounds);
			return path;
		}
	}
}
