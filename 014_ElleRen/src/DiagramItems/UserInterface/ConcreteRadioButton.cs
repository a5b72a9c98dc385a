using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UserInterface {
	[Serializable()]
	public class ConcreteRadioButton: ConcreteUIObject {
		protected ConcreteRadioButton() {
		}

		public ConcreteRadioButton(UIObject obj): base(obj) {
		}

		public ConcreteRadioButton(UIObject obj, RectangleF bounds): base(obj, bounds) {
		}

		public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
			// A 15 by 15 circle, centred vertically at the left edge.
			RectangleF _circle=new RectangleF(Bounds.X, Bounds.Y+(Bounds.Height-15)/2, 15, 15);
			drawer.FillEllipse(new SolidBrush(Style.BackgroundColor), _circle);
			drawer.DrawEllipse(Style.BorderPen, _circle);
			// The dot is the circle shrunk by 4 on each side, leaving 7 by 7.
			drawer.FillEllipse(new SolidBrush(Style.BorderColor), DrawingUtils.InflateRectangle(_circle, -4));
			
			// Text starts 20 to the right, past the 15-wide circle plus a 5 gap.
			RectangleF _textBounds=new RectangleF(Bounds.X+20, Bounds.Y, Bounds.Width-20, Bounds.Height);
			StringFormat _sf=new StringFormat();
			_sf.Alignment=StringAlignment.Near;
			_sf.LineAlignment=StringAlignment.Center;

			drawer.DrawString(Name, Style.TextFont, Style.TextBrush, _textBounds, _sf);
		}

		/// <summary>
		/// No extra state beyond the base item is stored.
		/// </summary>
		protected override void SaveDetails(XmlTextWriter xw) {
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		protected override void LoadItemDetails(XElement elem) {
		}
	}
}
