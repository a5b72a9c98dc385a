/*
 * Draws a UML interface as a circle placed above its name and stereotypes. The circle is sized to
 * fit the space the text leaves in the bounds. The layout is recalculated before drawing, because
 * the circle size depends on the measured text bounds. The interface keeps a list of
 * required-interface ends connected to it. AdjustEndPointOf pulls a relation's end back from the
 * circle centre to its edge. The save and load hooks store no details of their own.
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
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable()]
	public class ConcreteUmlInterface: ConcreteEntity<UmlInterface> {
		/// <summary>
		/// Deserialization constructor!
		/// </summary>
		protected ConcreteUmlInterface() {
		}

		public ConcreteUmlInterface(UmlInterface umlInterface)
			: base(umlInterface) {
		}

		public ConcreteUmlInterface(UmlInterface umlInterface, RectangleF bounds)
			: base(umlInterface, bounds) {
		}

		private readonly System.Collections.Generic.List<ConcreteUmlRequiredInterfaceEnd> connectedRequiredInterfaces = new System.Collections.Generic.List<ConcreteUmlRequiredInterfaceEnd>();

		/// <summary>
		/// The required interface ends (sockets) plugged onto this interface; while it has any, the
		/// interface stays where it is when a provided-interface connector moves.
		/// </summary>
		public System.Collections.Generic.List<ConcreteUmlRequiredInterfaceEnd> ConnectedRequiredInterfaces {
			get { return connectedRequiredInterfaces; }
		}

		public void ConnectRequiredInterface(ConcreteUmlRequiredInterfaceEnd requiredInterface) {
			// Connecting the same end twice is ignored. Disconnecting an end that is not in the
			// list does nothing.
			if (!connectedRequiredInterfaces.Contains(requiredInterface))
				connectedRequiredInterfaces.Add(requiredInterface);
		}

		public void DisconnectRequiredInterface(ConcreteUmlRequiredInterfaceEnd requiredInterface) {
			connectedRequiredInterfaces.Remove(requiredInterface);
		}

		public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
			// The layout must be current before GetInterfaceCircleBounds reads NameBounds and
			// stereotypesBounds.
			if (LayoutInvalidated || cachedLayoutHash!=GetLayoutHash())
				CalculateLayout(drawer);

			RectangleF _circle=GetInterfaceCircleBounds();
			// When the text takes up all the height, the circle size is zero or negative and the
			// circle is skipped, leaving only the text.
			if (_circle.Width > 0 && _circle.Height > 0) {
				
				if(param.IsSelected)
					drawer.DrawEllipse(drawer.SelectionPen, _circle);
				if(param.IsHover)
					drawer.DrawEllipse(drawer.HoverPen, _circle);

				drawer.DrawEllipseShadow(Style, _circle);
				drawer.DrawEllipseBackground(Style, _circle);
				drawer.DrawEllipseBorder(Style, _circle);
			}

			DrawName(drawer, param);
			DrawStereotypes(drawer, param);			
		}

		/// <summary>
		/// Example: bounds 80x40, name height 15, no stereotypes. Then _height is 20 and _min is
		/// min(80, 20) = 20, which gives a 20x20 circle at X+30, Y+0: centred horizontally in the
		/// space above the text.
		/// </summary>
		public RectangleF GetInterfaceCircleBounds() {
			float _height=NameBounds.Height+5;
			foreach (RectangleF _rect in stereotypesBounds) {
				_height+=_rect.Height;
			}

			float _min=Math.Min(bounds.Width, bounds.Height-_height);
			RectangleF _circle=new RectangleF(
				bounds.X+(bounds.Width-_min)/2,
				bounds.Y+(bounds.Height-_height-_min)/2,
				_min,
				_min
			);
			return _circle;
		}

		/// <summary>
		/// Calculates the layout.
		/// </summary>
		protected override void CalculateLayout(DiagramDrawer drawer) {
			CalculateStandardBottomLayout(drawer);
		}

		public override void SaveDetails(SimXmlWriter xw) {
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem) {
		}

		/// <summary>
		/// Works on relation.ToItem, which must be a ConcreteUmlInterface, and needs at least two
		/// points. Example: a second-to-last point at (0,0), circle centre at (100,0) and circle
		/// height 20 give a line of length 100, so the end point is set at 90, which is (90,0).
		/// </summary>
		public void AdjustEndPointOf(ConcreteRelation relation) {
			ConcreteUmlInterface _intf=(ConcreteUmlInterface)relation.ToItem;
			RectangleF _circle=_intf.GetInterfaceCircleBounds();
			PointF _pp=DrawingUtils.GetCenterOfRectangle(_circle);
			Line _newLine=new Line(relation.AllPoints[relation.AllPoints.Count-2], _pp);
			relation.EndPoint=_newLine.GetPointOfLineAbs((float)(_newLine.GetLength()-_circle.Height/2));
		}
	}
}
