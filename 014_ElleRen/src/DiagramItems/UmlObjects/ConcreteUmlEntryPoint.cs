/*
 * Draws an entry point as an ellipse filling its bounds, with rounded-rectangle outlines for
 * selection and hover. It maps a perimeter position to a point on a circle so connections can
 * attach to it. Its save and load hooks are empty, so it stores nothing beyond what the base class
 * handles.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;
using ElleRen.Visualisation;
using ElleRen.Visualisation.Export;

namespace ElleRen.DiagramItems.UmlObjects {

    /// <summary>
    /// Represents concrete entry point.
    /// </summary>
	[Serializable()]
    internal class ConcreteUmlEntryPoint : ConcreteBorderElement {
		/// <summary>
		/// Deserialization constructor!
		/// </summary>
		protected ConcreteUmlEntryPoint() {
		}

		public ConcreteUmlEntryPoint(UmlEntryPoint entryPoint)
			: base(entryPoint) {
		}

        public ConcreteUmlEntryPoint(UmlEntryPoint entryPoint, RectangleF bounds)
			: base(entryPoint, bounds) {
		}

		protected override void SaveDetails(XmlTextWriter xw) {
		}

        /// <summary>
        /// The outlines are drawn first, then the shadow, background and border, so the border ends
        /// up on top.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
				if(param.IsSelected) {
					drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
				}
				if(param.IsHover) {
					drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);
				}

				drawer.DrawEllipseShadow(this, Style, bounds);
				drawer.DrawEllipseBackground(Style, bounds);
				drawer.DrawEllipseBorder(Style, bounds);
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		protected override void LoadItemDetails(XElement elem) {
		}

		/// <summary>
		/// The radius is half the width. For a 20x20 box at (0,0), points lie on the circle of
		/// radius 10 around (10,10). For non-square bounds the point follows that circle, not the
		/// drawn ellipse, and it is rounded to whole pixels.
		/// </summary>
		public override Point GetPointOnBorder(double perimeterPosition) {
			PointF _center=DrawingUtils.GetCenterOfRectangle(bounds);
			float _angle=GetAngleFromPerimeterPosition(perimeterPosition);

			return Point.Round(DrawingUtils.GetPointOnCircle(_center, bounds.Width/2, _angle));
		}
	}
}
