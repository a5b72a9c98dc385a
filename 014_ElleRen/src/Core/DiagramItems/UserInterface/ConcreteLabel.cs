/*
 * Renders a plain text element: drawing consists only of the element's Name written into
 * NameBounds through the base caption helper, and new instances default to 150 by 20. It keeps no
 * extra details, so saving and both loading overrides do nothing.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;


namespace ElleRen.Core.DiagramItems.UserInterface
{
	[Serializable]
	public class ConcreteLabel : ConcreteUIObject
	{
		protected ConcreteLabel() : base() { }
		public ConcreteLabel(UILabel obj) : base(obj) { }
		public ConcreteLabel(UILabel obj, RectangleF bounds) : base(obj, bounds) { }
		public override RectangleF GetDefaultBounds() { return new RectangleF(0, 0, 150, 20); }
		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
		{
			DrawNameCaption(drawer, param, Name, NameBounds);
		}

		public override void SaveDetails(SimXmlWriter sxw) { }
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{

		}
		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{

		}
	}
}
