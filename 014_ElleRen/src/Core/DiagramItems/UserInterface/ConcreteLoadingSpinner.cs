/*
 * Draws a static loading-spinner icon: ten dots spaced evenly on a circle around the centre, each
 * larger than the one before, gathered into one path that gets shadow, background and border.
 * Auto-size keeps the current bounds, nothing extra is saved or loaded, and there is no default
 * field.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;


namespace ElleRen.Core.DiagramItems.UserInterface
{
	[Serializable]
	public class ConcreteLoadingSpinner : ConcreteUIObject
	{
		protected ConcreteLoadingSpinner() : base() { }
		public ConcreteLoadingSpinner(UILoadingSpinner obj) : base(obj) { }
		public ConcreteLoadingSpinner(UILoadingSpinner obj, RectangleF bounds) : base(obj, bounds) { }
		public override RectangleF GetDefaultBounds() { return new RectangleF(0, 0, 40, 40); }
		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			var bounds = Bounds;
			var center = bounds.GetCenterOfRectangle();

			// The radius leaves a 10-pixel margin; the default 40 by 40 gives 20 - 10 = 10, and
			// dotSize becomes min(10 * CapSize, 2.5).
			var distFromCenter = Math.Min(bounds.Width, bounds.Height) / 2 - 10;
			var dotSize = Math.Min(10 * style.CapSize, distFromCenter / 4);

			var path = new GraphicsPath();
			for (int i = 0; i < 10; i++)
			{
				// Angles step by 36 degrees: 0, 36, and so on up to 324.
				var ang = i / 10f * 360;
				var p = center.RotatePoint(ang, distFromCenter);

				// Dot size scales with i / 10, so the first dot has size 0 and the last is 0.9 of
				// dotSize.
				var tSize = dotSize * (i / 10f);
				var tRect = DrawingUtils.GetCircleBounds(p, tSize);
				path.AddEllipse(tRect);
			}

			drawer.DrawPathShadow(style, path, bounds);
			drawer.DrawPathBackground(style, path, bounds);
			drawer.DrawPathBorder(style, path, bounds);
		}

		public override void SaveDetails(SimXmlWriter sxw) { }

		public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
		{
			return Bounds;
		}
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{

		}

		public override Projecting.DiagramNavigableField GetDefaultField()
		{
			return null;
		}
	}
}
