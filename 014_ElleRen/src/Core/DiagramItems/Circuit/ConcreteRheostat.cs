/*
 * Draws a rheostat as a resistor bar centred in Bounds with a diagonal arrowed wiper crossing it,
 * plus wire stubs on any end without an attached wire. GetElementOutlinePath repeats the bar
 * geometry from DrawElement so the outline matches the bar, which means changing one calculation
 * requires changing both. The XML hooks add nothing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit
{
	[Serializable]
	public class ConcreteRheostat : ConcreteLabeledElement<Rheostat>, ICircuitDiagramItem
	{
		protected ConcreteRheostat()
		{
		}

		public ConcreteRheostat(Rheostat item)
			: base(item)
		{
		}

		public ConcreteRheostat(Rheostat item, RectangleF bounds)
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
			ItemStyle style = param.GetStyle(Style);
			RectangleF bounds = Bounds;
			float midY = bounds.Top + bounds.Height / 2f;
			float left = bounds.Left;
			float right = bounds.Right;
			float totalWidth = bounds.Width;
			// Stubs are 10 long per unit of CapSize and lie outside Bounds.
			float wireLen = (float)(10f * style.CapSize);

			// Wires
			if (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
			{
				float stubY = midY;
				drawer.DrawLine(style, new PointF(left - wireLen, stubY), new PointF(left, stubY));
			}
			if (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
			{
				float stubY = midY;
				drawer.DrawLine(style, new PointF(right, stubY), new PointF(right + wireLen, stubY));
			}

			// Line (rectangle) in the middle of the shape, height proportional to shape height
			float lineHeight = Math.Max(2, bounds.Height * 0.5f);
			RectangleF lineRect = new RectangleF(left, midY - lineHeight / 2f, totalWidth, lineHeight);
			drawer.DrawRectangleBackground(style, lineRect);
			drawer.DrawRectangleBorder(style, lineRect);

			// Wiper: arrow from bottom-left to top-right, tips outside the rectangle, height proportional
			float arrowOut = (bounds.Height - lineHeight) / 2f * 0.8f;
			PointF lineStart = new PointF(lineRect.Left, lineRect.Bottom + arrowOut); // Bottom-left, below
			PointF lineEnd = new PointF(lineRect.Right, lineRect.Top - arrowOut); // Top-right, above
			drawer.DrawLine(style, lineStart, lineEnd);
			// Arrow cap at top-right, size proportional
			float capLength = lineHeight * 0.35f;
			float capHalfWidth = lineHeight * 0.2f;
			// The cap dimensions are truncated to int here, so in the example 4.375 and 2.5 become
			// 4 and 2.
			PointF[] cap = DrawingUtils.CreateArrowCap(lineStart, lineEnd, (int)capLength, (int)capHalfWidth);
			drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), cap);
			drawer.DrawPolygon(style.Border.RelationshipCapPen, cap);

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
			// Use the same midY logic as in DrawElement, so outline matches visible shape
			RectangleF bounds = Bounds;
			float midY = bounds.Top + bounds.Height / 2f;
			float lineHeight = Math.Max(2, bounds.Height * 0.5f);
			// Only the bar is in the outline, so the wiper tips and the stubs fall outside it.
			RectangleF lineRect = new RectangleF(bounds.Left, midY - lineHeight / 2f, bounds.Width, lineHeight);
			var path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddRectangle(lineRect);
			return path;
		}
	}
}
