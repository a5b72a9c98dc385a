/*
 * Draws an entity symbol, a circle resting on a horizontal line, in the part of the bounds above
 * the name and stereotypes. GetDrawingBounds gives the same shape area to both drawing and the hit
 * outline. The layout places the name at the bottom edge and the stereotypes above it. The
 * persistence overrides read and write nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Uml
{
	/// <summary>
	/// This class is the concrete implementation of the abstract class UmlEntityElement
	/// </summary>
	[Serializable]
	public class ConcreteUmlEntityElement : ConcreteEntity<UmlEntityElement>
	{
		/// <summary>
		/// The default constructor. For use by Serializers. 
		/// Do not use to create this class in code.
		/// </summary>
		protected ConcreteUmlEntityElement()
			: base()
		{
		}

		/// <summary>
		/// Used by Drag and Drop and the Toolbox to create this item in the diagram.
		/// </summary>
		/// <param name="item">The UML Entity defined in the project file</param>
        public ConcreteUmlEntityElement(UmlEntityElement item)
			: base(item)
		{

		}

		public ConcreteUmlEntityElement(UmlEntityElement item, RectangleF bounds)
			: base(item, bounds)
		{

		}

		public override RectangleF GetDefaultBounds()
		{
			// New items are 100 wide and 80 high.
			return new RectangleF(0, 0, 100, 80);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		/// <summary>
		/// Draws element using specified parameters
		/// </summary>
		/// <param name="drawer">Highlevel drawing object</param>
		/// <param name="param">Parameters for drawing this element</param>
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);
			var bounds = GetDrawingBounds();

            // The ellipse and the bottom line are separate figures in one path, so both get a
            // border but neither joins the other.
            GraphicsPath path = new GraphicsPath();
            RectangleF ellipseRect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            path.StartFigure();
            path.AddEllipse(ellipseRect);
            path.CloseFigure();
            path.StartFigure();
            path.AddLine(bounds.X, bounds.Bottom, bounds.Right, bounds.Bottom);
            path.CloseFigure();

			// Only the ellipse is filled; the border path strokes both the circle and the base
			// line.
			drawer.DrawEllipseBackground(style, ellipseRect);
			drawer.DrawPathBorder(style, path, bounds);

			DrawName(drawer, param);
			DrawStereotypes(drawer, param, false);
		}

		private RectangleF GetDrawingBounds()
		{
			var bounds = Bounds;
            // The space reserved for text is the name height plus the heights of all stereotype
            // fields.
            float additionalHeight = NameBounds.Height + Fields.AsParallel().Where(x=>x.Field is StereotypeField).Sum(@field => @field.Bounds.Height);
			// Asks for a 1:1 rectangle within the area left above the text. Example: 100x80 bounds
			// with a 16-high name and no stereotypes leave a 100x64 area.
			return MathUtils.GetRectangleWithRatio(new SizeF(1, 1), new RectangleF(
			                                                         	bounds.X,
			                                                         	bounds.Y,
			                                                         	bounds.Width,
                                                                        bounds.Height - additionalHeight));
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
            // Uses the same bounds as DrawElement, so hit testing matches the drawn circle and
            // line.
            var bounds = GetDrawingBounds();

            GraphicsPath path = new GraphicsPath();
            RectangleF ellipseRect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            path.StartFigure();
            path.AddEllipse(ellipseRect);
            path.CloseFigure();
            path.StartFigure();
            path.AddLine(bounds.X, bounds.Bottom, bounds.Right, bounds.Bottom);
            path.CloseFigure();

		    return path;
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			var bounds = Bounds;

			// The layout works upward from the bottom edge.
			float yPos = bounds.Bottom;

			// The name is measured with wrapping to the element's width, so a long name takes more
			// height and shrinks the circle area.
			var nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), bounds.Width);
			float nameHeight = nameSize.Height;

			yPos -= nameHeight;

			RectangleF nameItemBounds = new RectangleF(bounds.Left, yPos, bounds.Width, nameHeight);
			NameBounds = nameItemBounds;
			
			// Stereotypes are laid out starting at the top of the name, with -1 passed to the
			// helper. The yPos it leaves is what gets returned.
			CalculateStereotypesLayout(drawer, bounds, ref yPos, -1);

			// Records the layout hash and clears the invalidation flag once the positions are set.
			cachedLayoutHash = GetLayoutHash();
			LayoutInvalidated = false;
			return new LayoutCalculationInfo(yPos);
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}
	}
}
