/*
 * Draws a UML fork/join bar as a solid rectangle filled with the style's border color. The bar is
 * drawn after any selection or hover outline and after the shadow. The item has no extra details
 * to save or load.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// This class represents a concrete UML fork/join.
	/// </summary>
	[Serializable]
	public class ConcreteUmlForkJoin: ConcreteEntity
	{
		protected ConcreteUmlForkJoin(): base()
		{
		}

		public ConcreteUmlForkJoin(UmlForkJoin umlForkJoin): base(umlForkJoin)
		{
		}

		public ConcreteUmlForkJoin(UmlForkJoin umlForkJoin, RectangleF bounds): base (umlForkJoin, bounds)
		{
		}

		/// <summary>
		/// Outlines come first and the fill last, so the filled bar is painted on top of the
		/// selection and hover rectangles.
		/// </summary>
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			// Draw selection/hover
			if(param.IsSelected)
			{
				drawer.DrawRectangle(drawer.SelectionPen, Bounds);
			}
			if(param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Bounds);
			}

			// Draw shadow
			drawer.DrawRectangleShadow(this, Style, bounds);

			// The fill uses BorderColor rather than a background brush, which draws the bar in a
			// single solid color.
			drawer.FillRectangle(new SolidBrush(Style.BorderColor), Bounds);
		}

		protected override void SaveDetails(XmlTextWriter xw)
		{
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

        protected override void LoadItemDetails(XElement elem)
        {
        }
	}
}
