/*
 * Draws a signal receipt as a rectangle with a V-shaped notch cut into its right side, with
 * stereotypes and name laid out centred. New elements default to 100x50. Its save and load hooks
 * store no details of their own.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;
using ElleRen.Visualisation.Export;

namespace ElleRen.DiagramItems.UmlObjects {

    /// <summary>
    /// Represents concrete signal receipt.
    /// </summary>
	[System.Serializable()] 
	public class ConcreteUmlSignalReceipt: ConcreteEntity {
	
		protected ConcreteUmlSignalReceipt(): base(){
		}

        public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt)
			: base(umlSignalReceipt) {
		}

        public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt, RectangleF bounds)
			: base(umlSignalReceipt, bounds) {
		}

		protected override RectangleF GetDefaultBounds() {
			return new RectangleF(0, 0, 100, 50);
		}

		public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
			// The layout is recomputed only when it is invalidated or the layout hash has changed
			// since it was last cached.
			if(LayoutInvalidated || cachedLayoutHash!=GetLayoutHash())
				CalculateLayout(drawer);

			GraphicsPath _gp=new GraphicsPath();

			_gp.StartFigure();
			// The outline runs top-left, top-right, in to the notch tip, bottom-right,
			// bottom-left. For bounds (0,0,100,50) the tip is at (75,25), half the height in from
			// the right edge.
			_gp.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
			_gp.AddLine(Bounds.Right, Bounds.Y, Bounds.Right-Bounds.Height/2, Bounds.Y+Bounds.Height/2);
			_gp.AddLine(Bounds.Right-Bounds.Height/2, Bounds.Y+Bounds.Height/2, Bounds.Right, Bounds.Bottom);
			_gp.AddLine(Bounds.Right, Bounds.Bottom, Bounds.Left, Bounds.Bottom);
			_gp.AddLine(Bounds.Left, Bounds.Bottom, Bounds.Left, Bounds.Top);
			_gp.CloseFigure();
			
			// Selection and hover outlines follow the same notched path and are drawn beneath the
			// shadow, fill and border.
			if(param.IsSelected)
				drawer.DrawPath(drawer.SelectionPen, _gp);
			if(param.IsHover)
				drawer.DrawPath(drawer.HoverPen, _gp);

			drawer.DrawPathShadow(this, Style, _gp, bounds);
			drawer.DrawPathBackground(Style, _gp, bounds);
			drawer.DrawPathBorder(Style, _gp, bounds);
			
			// Stereotypes are drawn before the name, so the name is painted over them if they
			// overlap.
			DrawStereotypes(drawer, param);
			
			DrawName(drawer, param);
		}

		/// <summary>
		/// Calculates the layout.
		/// </summary>
		private void CalculateLayout(DiagramDrawer drawer) {
			// CalculateLayout is called only from Draw, and only when the layout is stale.
			CalculateStandardCenterLayout(drawer);
		}
		#region save load

		protected override void SaveDetails(XmlTextWriter xw) {
		}

		protected override void SetDetailsFromXElement(XElement elem) {
		}

		protected override void LoadItemDetails(XElement elem) {
		}

		#endregion

	}
}
