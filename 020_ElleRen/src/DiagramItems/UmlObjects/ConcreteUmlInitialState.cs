/*
 * Draws a UML initial state as a solid circle in the style's border colour, adding selection and
 * hover outlines and an optional flat shadow. Connection points lie on its circular outline. It
 * has no details of its own to save or load.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Utils;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlInitialState : ConcreteEntity
	{
		protected ConcreteUmlInitialState()
		{
		}

		public ConcreteUmlInitialState(UmlInitialState umlInitialState) :
			base(umlInitialState) { }
		public ConcreteUmlInitialState(UmlInitialState umlInitialState, RectangleF bounds) :
			base(umlInitialState, bounds) { }
        
        protected override RectangleF GetDefaultBounds()
        {
            // A new initial state defaults to a 25 by 25 square at the origin, which draws as a
            // circle 25 across.
            return new RectangleF(0, 0, 25, 25);
        }


		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
            if (param.IsSelected)
                drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));

			// The shadow is painted before the circle, using the bounds shifted by OffsetRectangle
			// with 5, so the circle covers most of it.
			if (Style.ShadowVisible && Style.ShadowType == ShadowType.Flat)
				drawer.FillEllipse(Style.ShadowBrush,
					DrawingUtils.OffsetRectangle(Rectangle.Truncate(Bounds),5));
			drawer.FillEllipse(new SolidBrush(Style.BorderColor), Rectangle.Round(Bounds));
        }


        #region Persistance
        protected override void SaveDetails(XmlTextWriter xw) { }
        
        protected override void SetDetailsFromXElement(XElement elem) {}

        protected override void LoadItemDetails(XElement elem) {}
        #endregion


        #region Overridden Entity Members
        /// <summary>
        /// Converts the perimeter position to an angle and takes the point at that angle on a
        /// circle of radius half the width, centred on the bounds. Height is ignored, so a 25-wide
        /// shape always gives radius 12.5.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            PointF centre = DrawingUtils.GetCenterOfRectangle(this.bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            PointF point = DrawingUtils.GetPointOnCircle(centre, bounds.Width / 2, angle);
            return Point.Round(point);
        }
        #endregion Overridden Entity Members
    }
}
