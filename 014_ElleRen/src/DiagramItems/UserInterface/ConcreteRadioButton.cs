/*
 * Draws a radio button mock-up. A 15x15 circle sits vertically centred at the left edge, filled
 * with the background colour and outlined with the border pen, with an inner dot in the border
 * colour. The element's name is drawn to the right, left-aligned and vertically centred. It stores
 * no save or load details of its own.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface {
	[Serializable()]
	public class ConcreteRadioButton: ConcreteUIObject {
		protected ConcreteRadioButton() {
		}

		public ConcreteRadioButton(ModelElement obj): base(obj) {
		}

		public ConcreteRadioButton(ModelElement obj, RectangleF bounds): base(obj, bounds) {
		}

		protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) {
			// For a bounds height of 25, the circle's top is at Y+5, which centres the 15-unit
			// circle.
			RectangleF _circle=new RectangleF(Bounds.X, Bounds.Y+(Bounds.Height-15)/2, 15, 15);
			drawer.FillEllipse(new SolidBrush(Style.BackgroundColor), _circle);
			drawer.DrawEllipse(Style.BorderPen, _circle);
			// Shrinking by 4 on each side leaves a 7x7 dot, which is always drawn, so the button
			// always looks selected.
			drawer.FillEllipse(new SolidBrush(Style.Border.BorderColor), DrawingUtils.InflateRectangle(_circle, -4));
			
			// Text starts 20 units right of the left edge, leaving a 5-unit gap after the circle.
			RectangleF _textBounds=new RectangleF(Bounds.X+20, Bounds.Y, Bounds.Width-20, Bounds.Height);
			StringFormat _sf=new StringFormat();
			_sf.Alignment=StringAlignment.Near;
			_sf.LineAlignment=StringAlignment.Center;

			drawer.DrawString(Name, Style.TextFont, Style.TextStyle.Brush, _textBounds, _sf);
		}

		public override void SaveDetails(SimXmlWriter xw) {
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem) {
		}
	}
}
