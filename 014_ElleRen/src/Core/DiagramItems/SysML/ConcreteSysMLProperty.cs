/*
 * Draws a SysML property as a box. It refreshes its layout when needed, draws selection and hover
 * outlines, then the rectangle's shadow, background and border, and finally the stereotypes, name
 * and tagged values. Layout uses the standard centered layout, and new instances default to a
 * 120×40 box. Its save and load overrides persist nothing of their own.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Supporting;
using ElleRen.ProjectXml;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML
{
	/// <summary>
	/// ConcreteSysMLProperty
	/// </summary>
	[Serializable]
	public class ConcreteSysMLProperty : ConcreteEntity<SysMLProperty>
	{
		/// <summary>
		/// Empty constructor for cloning purposes.
		/// </summary>
		protected ConcreteSysMLProperty() { }

		public ConcreteSysMLProperty(SysMLProperty element) : base(element) {
		
			}
		public ConcreteSysMLProperty(SysMLProperty element, RectangleF bounds) : base(element, bounds) {
		}

		public override RectangleF GetDefaultBounds()
		{
			// Default size is 120 wide and 40 high, placed at the origin.
			return new RectangleF(0, 0, 120, 40);
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// Layout is recomputed when it was marked invalid or when the stored hash no longer
			// matches the current one.
			if (this.LayoutInvalidated || this.cachedLayoutHash != this.GetLayoutHash())
				this.CalculateLayout(drawer);

			if (param.IsSelected)
			{
				// The outlines use Bounds rounded to whole pixels, while the box itself is drawn
				// from the float bounds.
				drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(this.Bounds));
			}
			if (param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(this.Bounds));
			}

			// Shadow, background and border are painted in that order, each over the previous one;
			// the text parts come after, so they appear on top of the background.
			drawer.DrawRectangleShadow(this.Style, this.bounds);
			drawer.DrawRectangleBackground(this.Style, this.bounds);
			drawer.DrawRectangleBorder(this.Style, this.bounds);

			this.DrawStereotypes(drawer, param);
			this.DrawName(drawer, param);
			this.DrawTaggedValues(drawer, param);
			
		}

		#region SaveDetails(SimXmlWriter sxw)

		public override void SaveDetails(SimXmlWriter sxw)
		{

		}

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		#endregion

		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			// Delegates to the shared centered layout; DrawElement calls this whenever the layout
			// check fails.
			this.CalculateStandardCenterLayout(drawer);
		}
	}
}
