/*
 * Draws a push-to-break switch inside Bounds: two round contact caps on the centre line, a bar
 * just under them with a stem rising from its middle, and wire stubs on any side that has no
 * attached wire. All geometry is recomputed from Bounds and the resolved style on every draw. The
 * XML hooks add nothing, and the outline is Bounds itself.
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
	public class ConcretePushToBreakSwitch : ConcreteLabeledElement<PushToBreakSwitch>, ICircuitDiagramItem
	{
		protected ConcretePushToBreakSwitch()
		{
		}

		public ConcretePushToBreakSwitch(PushToBreakSwitch item)
			: base(item)
		{
		}

		public ConcretePushToBreakSwitch(PushToBreakSwitch item, RectangleF bounds)
			: base(item, bounds)
		{
			// Do nothing
		}

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 50, 50);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
			// Do nothing
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			RectangleF bounds = Bounds;
			// With CapSize 1 the cap is 12 across with radius 6, and each stub is also 12 long.
			float capSize = 12f * style.CapSize;
			float radius = capSize / 2;
			float wireLen = capSize;
			// Center line between left and right caps
			float midY = bounds.Top + bounds.Height / 2f;
			PointF center1 = new PointF(bounds.Left + radius, midY);
			PointF center2 = new PointF(bounds.Right - radius, midY);
			RectangleF cap1Rect = new RectangleF(center1.X - radius, center1.Y - radius, capSize, capSize);
			RectangleF cap2Rect = new RectangleF(center2.X - radius, center2.Y - radius, capSize, capSize);
			// Caps
			drawer.DrawEllipseBackground(style, cap1Rect);
			drawer.DrawEllipseBorder(style, cap1Rect);
			drawer.DrawEllipseBackground(style, cap2Rect);
			drawer.DrawEllipseBorder(style, cap2Rect);
			// Horizontal line at bottom of caps: from left cap's left to right cap's right
			float lineY = cap1Rect.Bottom + 1f * style.Border.BorderWidth - 1;
			drawer.DrawLine(style, new PointF(cap1Rect.X, lineY), new PointF(cap2Rect.Right, lineY));
			// Vertical line from center of that line up to top of bounds
			float centerX = bounds.Left + bounds.Width / 2f;
			// The stem rises one cap diameter but stops at bounds.Top; in that example it ends at
			// y 19.
			drawer.DrawLine(style, new PointF(centerX, lineY), new PointF(centerX, Math.Max(bounds.Top, lineY - radius * 2)));
			// Wire stubs
			var wireRelIn = Relationships.Where(r => r.ToItem == this && r is ConcreteWire).ToList();
			var wireRelOut = Relationships.Where(r => r.FromItem == this && r is ConcreteWire).ToList();
			if (wireRelIn.Count == 0)
				drawer.DrawLine(style, new PointF(center1.X - radius, midY), new PointF(center1.X - radius - wireLen, midY));
			if (wireRelOut.Count == 0)
				drawer.DrawLine(style, new PointF(center2.X + radius, midY), new PointF(center2.X + radius + wireLen, midY));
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
