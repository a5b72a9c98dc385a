/*
 * Shows a UML value pin as a small rectangle, 20×20 by default, attached outside the border of the
 * element that owns it, with its name shown. The displayed name comes from the model element's pin
 * string, and no item-specific details are written to or read from XML. ApplyBoundsConstraints
 * keeps the pin 20 thick across the side it sits on.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Uml
{
	[Serializable]
	public class ConcreteUmlValuePin : ConcreteBorderNamedElement<UmlValuePin>
	{
		/// <summary>
		/// Empty constructor for deserialization.
		/// </summary>
		protected ConcreteUmlValuePin()
		{
			// Every constructor sets the same alignment and name visibility, so a pin starts
			// outside the border with its name visible however it is created.
			BorderElementAlignment = BorderElementAlignment.Outside;
			ShowName = true;
		}

		public ConcreteUmlValuePin(UmlValuePin item)
			: base(item)
		{
			BorderElementAlignment = BorderElementAlignment.Outside;
			ShowName = true;
		}

		public ConcreteUmlValuePin(UmlValuePin item, RectangleF bounds)
			: base(item, bounds)
		{
			BorderElementAlignment = BorderElementAlignment.Outside;
			ShowName = true;
		}

		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 20, 20);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			RectangleF bounds = this.Bounds;

			DrawRectangle(drawer, param, bounds);

			DrawName(drawer, param);
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		public override void ApplyBoundsConstraints()
		{
			// Value pins keep a thickness of 20 across their border side; the other side is at least 20.

			RectangleF bounds = this.Bounds;
			// On top and bottom sides the pin is wide and 20 high. If it is exactly 20 wide but
			// not 20 high, as a 20×60 pin moved from a left or right side would be, its height
			// becomes the new width, giving 60×20.
			if (BorderSide == BorderElementPosition.Top || BorderSide == BorderElementPosition.Bottom)
			{
				if (bounds.Width == 20 && bounds.Height != 20)
					SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Height, 20), 20)));
				else
					SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Width, 20), 20)));
			}
			else
			{
				// Mirror case for left and right sides: a 60×20 pin becomes 20×60; otherwise the
				// width is 20 and the height at least 20.
				if (bounds.Width != 20 && bounds.Height == 20)
					SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Width, 20))));
				else
					SetBoundsWithoutRecalculation(new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Height, 20))));
			}
		}

		public override string GetDisplayedName()
		{
			return ModelElement.GetPinString();
		}
	}
}
