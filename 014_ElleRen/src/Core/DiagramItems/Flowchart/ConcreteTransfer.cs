/*
 * Draws a flowchart item as a right-pointing arrow, with sharp or rounded corners depending on the
 * style's RoundingModifier, and centres its name with the standard layout. Sizing, layout and the
 * hit-testing outline come from ConcreteEntity hooks overridden here. The item keeps no extra XML
 * details, so its save and load overrides are empty.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Flowchart
{
	[Serializable]
	public class ConcreteTransfer : ConcreteEntity<Transfer>
	{
		protected ConcreteTransfer()
			: base()
		{
		}

		public ConcreteTransfer(Transfer item)
			: base(item)
		{
		}

		public ConcreteTransfer(Transfer item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		public override RectangleF GetDefaultBounds()
		{
			// New items start at the origin, 110 wide and 100 high.
			return new RectangleF(0, 0, 110, 100);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			RectangleF rect = Bounds;

			// A zero or negative RoundingModifier uses the polygon routines, and any positive
			// value switches to a rounded GraphicsPath. In both branches the shadow is drawn first
			// and the border last, so each layer paints over the one before it.
			if (Style.RoundingModifier <= 0)
			{
				var path = ShapeLibrary.GetRightArrowPoints(rect);
				drawer.DrawPolygonShadow(Style, path, rect);
				drawer.DrawPolygonBackground(Style, path, rect);
				drawer.DrawPolygonBorder(Style, path, rect);
			}
			else
			{
				GraphicsPath path = ShapeLibrary.GetRoundedRightArrowPoints(rect, Style.RoundingModifier);
				drawer.DrawPathShadow(Style, path, rect);
				drawer.DrawPathBackground(Style, path, rect);
				drawer.DrawPathBorder(Style, path, rect);
			}

			DrawName(drawer, param);
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			return CalculateStandardCenterLayout(drawer);
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
			// The outline is always the sharp arrow polygon, even when the drawn shape is rounded.
			return DrawingUtils.PolygonToPath(ShapeLibrary.GetRightArrowPoints(Bounds));
		}
	}
}
