/*
 * Draws a UML port as a rectangle. As a border element, its position is kept centered on its
 * container's edge. Selection and hover are shown as rounded outlines, with 10 passed to
 * DrawRoundRectangle, followed by the shadow, background and border of the plain bounds. The port
 * saves and loads no extra details.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// This class represents a concrete UML port.
	/// </summary>
	[Serializable]
	class ConcreteUmlPort: ConcreteBorderElement
	{
		protected ConcreteUmlPort(): base()
		{
		}

		public ConcreteUmlPort(UmlPort umlPort): base(umlPort)
		{
		}

		public ConcreteUmlPort(UmlPort umlPort, RectangleF bounds): base (umlPort, bounds)
		{
		}

		protected override void SaveDetails(XmlTextWriter xw)
		{
		}

        /// <summary>
        /// Shadow, background and border use the bounds field, while the outlines use Bounds. All
        /// four steps draw the same rectangle that SetCorrectPosition keeps on the container edge.
        /// </summary>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
			// Draw selection/hover
			if(param.IsSelected)
			{
				drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
			}
			if(param.IsHover)
			{
				drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);
			}

			// Draw shadow
			drawer.DrawRectangleShadow(this, Style, bounds);

			// Draw background and border
			drawer.DrawRectangleBackground(Style, bounds);
			drawer.DrawRectangleBorder(Style, bounds);
        }

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

        protected override void LoadItemDetails(XElement elem)
        {
        }
	}
}
