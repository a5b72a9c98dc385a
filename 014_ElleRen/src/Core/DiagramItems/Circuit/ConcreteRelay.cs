/*
 * Draws a relay symbol scaled to Bounds. On the left is a coil rectangle, with vertical wire stubs
 * above and below it when no wire is attached. To its right is a changeover contact made of two
 * arrow-tipped leads, a pivoted wiper, three terminal circles and NO/COM/NC labels. Every size is
 * a fraction of the width or height, so the symbol stretches with Bounds. The XML hooks add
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
	public class ConcreteRelay : ConcreteLabeledElement<Relay>, ICircuitDiagramItem
	{
		protected ConcreteRelay()
		{
		}

		public ConcreteRelay(Relay item)
			: base(item)
		{
		}

		public ConcreteRelay(Relay item, RectangleF bounds)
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
			float w = bounds.Width;
			float h = bounds.Height;

			// For the default 50x50 bounds these give wireLen 2.5, coilW 12.5 and stubLen 6.
			float wireLen = w * 0.05f;
			float coilW = w * 0.25f;
			float stubLen = h * 0.12f;

			// Coil rectangle: left at bounds.Left + wireLen (wire ends at coil edge)
			RectangleF coilRect = new RectangleF(bounds.Left + wireLen, bounds.Top, coilW, h);
			drawer.DrawRectangleBackground(style, coilRect);
			drawer.DrawRectangleBorder(style, coilRect);

			// Wire stubs at the coil centerline
			var wireRelIn = Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList();
			var wireRelOut = Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList();
			float coilCenterX = coilRect.Left + coilW / 2f;
			if (wireRelIn.Count == 0)
				drawer.DrawLine(style, new PointF(coilCenterX, coilRect.Top - stubLen), new PointF(coilCenterX, coilRect.Top));
			if (wireRelOut.Count == 0)
				drawer.DrawLine(style, new PointF(coilCenterX, coilRect.Bottom), new PointF(coilCenterX, coilRect.Bottom + stubLen));

			// Switch on right
			float yNO = bounds.Top + h * 0.25f;
			float yCOM = bounds.Top + h * 0.4f;
			float yNC = bounds.Top + h * 0.5f;
			float yBottom = bounds.Top + h * 0.6f;
			float yNCBottom = bounds.Top + h * 0.75f;
			float xLeadEnd = w * 0.1f;
			float ballRadius = Math.Min(w, h) * 0.045f;
			float lineStartX = coilRect.Right + wireLen;
			float xCOM = lineStartX + xLeadEnd;
			// xCOM adds xLeadEnd and xEnd takes it back off, so xEnd equals lineStartX. At 50x50
			// that is 17.5, with xCOM at 22.5 and xRight at 26.5.
			float xEnd = xCOM - xLeadEnd;

			float xRight = xEnd + w * 0.18f;
			// The top lead turns down and ends in a filled triangle whose tip touches yCOM. The
			// lower lead mirrors it, pointing up to yBottom, so the two tips face each other.
			drawer.DrawLines(style, new[] { new PointF(xCOM, yNO), new PointF(xEnd, yNO), new PointF(xEnd, yCOM - ballRadius) });
			drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), new[] {
				new PointF(xEnd, yCOM),
				new PointF(xEnd - ballRadius, yCOM - ballRadius),
				new PointF(xEnd + ballRadius, yCOM - ballRadius)
			});
			drawer.DrawLines(style, new[] { new PointF(xCOM, yNCBottom), new PointF(xEnd, yNCBottom), new PointF(xEnd, yBottom + ballRadius) });
			drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), new[] {
				new PointF(xEnd, yBottom),
				new PointF(xEnd - ballRadius, yBottom + ballRadius),
				new PointF(xEnd + ballRadius, yBottom + ballRadius)
			});

			// Static poles
			float onBallR = Math.Min(w, h) * 0.035f;
			// The pivot sits 45% of the way from xEnd to xRight on the yNC row (21.55 in the
			// example). The wiper runs from it down to the lower arrow's tip.
			float pivotX = xEnd + (xRight - xEnd) * 0.45f;
			RectangleF pivotRect = new RectangleF(pivotX - onBallR, yNC - onBallR, 2 * onBallR, 2 * onBallR);
			drawer.DrawLine(style, new PointF(xEnd, yNO), new PointF(xRight, yNO));
			drawer.DrawLine(style, new PointF(pivotX, yNC), new PointF(xRight, yNC));
			drawer.DrawLine(style, new PointF(xEnd, yNCBottom), new PointF(xRight, yNCBottom));
			// Diagonal wiper line from the pivot
			drawer.DrawLine(style, new PointF(pivotX, yNC), new PointF(xEnd, yBottom));
			RectangleF boxNO = new RectangleF(xRight - onBallR, yNO - onBallR, 2 * onBallR, 2 * onBallR);
			RectangleF boxCOM = new RectangleF(xRight - onBallR, yNCBottom - onBallR, 2 * onBallR, 2 * onBallR);
			// All terminal circles sit at xRight. By position, boxNC is on the row labelled COM
			// and boxCOM is on the row labelled NC.
			RectangleF boxNC = new RectangleF(xRight - onBallR, yNC - onBallR, 2 * onBallR, 2 * onBallR);
			drawer.DrawEllipseBackground(style, boxNO); drawer.DrawEllipseBorder(style, boxNO);
			drawer.DrawEllipseBackground(style, boxCOM); drawer.DrawEllipseBorder(style, boxCOM);
			drawer.DrawEllipseBackground(style, boxNC); drawer.DrawEllipseBorder(style, boxNC);
			drawer.FillEllipse(style.Border.GetBrush(), pivotRect);

			// Labels
			float labelSpacingOut = w * 0.02f;
			// Each label is measured with MeasureNameString against the element's width. It is
			// then placed just right of xRight and centred vertically on its row.
			SizeF noSize = drawer.MeasureNameString(style, "NO", bounds.Width);
			SizeF comSize = drawer.MeasureNameString(style, "COM", bounds.Width);
			SizeF ncSize = drawer.MeasureNameString(style, "NC", bounds.Width);
			drawer.DrawString("NO", style.NameStyle, new RectangleF(xRight + labelSpacingOut, yNO - noSize.Height / 2f, noSize.Width, noSize.Height), null, 1f);
			drawer.DrawString("COM", style.NameStyle, new RectangleF(xRight + labelSpacingOut, yNC - comSize.Height / 2f, comSize.Width, comSize.Height), null, 1f);
			drawer.DrawString("NC", style.NameStyle, new RectangleF(xRight + labelSpacingOut, yNCBottom - ncSize.Height / 2f, ncSize.Width, ncSize.Height), null, 1f);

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
