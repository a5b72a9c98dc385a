/*
 * Draws a login placeholder: a rounded frame with shadow and background, a user icon from
 * ShapeLibrary centred inside it, and then the frame border. Auto-size keeps the current bounds,
 * no details are saved or loaded, and there is no default field.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;


namespace ElleRen.Core.DiagramItems.UserInterface
{
	[Serializable]
	public class ConcreteLogin : ConcreteUIObject
	{
		protected ConcreteLogin() : base() { }
		public ConcreteLogin(UILogin obj) : base(obj) { }
		public ConcreteLogin(UILogin obj, RectangleF bounds) : base(obj, bounds) { }
		public override RectangleF GetDefaultBounds() { return new RectangleF(0, 0, 40, 40); }
		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			var bounds = Bounds;

			var rounding = Math.Max(0, 0 + style.RoundingModifier);
			var borderPath = bounds.GetRoundRectPath(rounding);
			drawer.DrawPathShadow(style, borderPath, bounds);
			drawer.DrawPathBackground(style, borderPath, bounds);

			// The icon area is the padded bounds shrunk further by a fifth of the smaller side,
			// which is 8 for the default 40 by 40 bounds.
			var inner = bounds.DeflateRectangle(style.Padding, SizeF.Empty).InflateRectangle(-Math.Min(bounds.Width, bounds.Height) * 0.2f);
			var path = ShapeLibrary.GetUserIcon(inner, true);
			drawer.DrawPathBackground(style, path, inner);
			drawer.DrawPathBorder(style, path, inner);

			// The frame border comes after the icon, so it is drawn on top of anything the icon
			// overlaps.
			drawer.DrawPathBorder(style, borderPath, bounds);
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
