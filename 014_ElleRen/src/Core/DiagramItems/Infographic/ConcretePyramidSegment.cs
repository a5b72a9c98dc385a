/*
 * Draws one triangle of a pyramid built from nested triangular tiles. Layout picks an upward or
 * downward triangle inside the element's own bounds. The choice comes from the element's position
 * among the container's ConcretePyramidSegment children in OrderIndex order. Drawing fills and
 * outlines that triangle, then draws the tagged values, stereotypes and name.
 */
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.ModelProjecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.XmlSchema.Clsses;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Infographic
{
	[Serializable()]
	public class ConcretePyramidSegment : ConcreteEntity<PyramidSegment>
	{
		#region Fields
		/// <summary>
		/// Triangle points from the last layout, or null when there is no container with nested
		/// elements.
		/// </summary>
		private PointF[] pyramidPoints;
		#endregion

		#region Constructor
		public ConcretePyramidSegment()
			: base()
		{ }

		public ConcretePyramidSegment(PyramidSegment item)
			: base(item)
		{ }

		public ConcretePyramidSegment(PyramidSegment item, RectangleF bounds)
			: base(item, bounds)
		{ }
		#endregion

		#region Initialization Methods
		public override void InitializeLabels()
		{
			base.InitializeLabels();			
		}
		#endregion

		#region Drawing Methods
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// Shadow, background and border are drawn only once layout has produced a triangle;
			// the texts are drawn either way.
			ItemStyle style = param.GetStyle(this.Style);
			RectangleF innerBounds = this.Bounds;

			if (pyramidPoints != null)
			{
				drawer.DrawPolygonShadow(style, pyramidPoints, innerBounds);
				drawer.DrawPolygonBackground(style, pyramidPoints, innerBounds);
				drawer.DrawPolygonBorder(style, pyramidPoints, innerBounds);
			}

			DrawTaggedValues(drawer, param, false);
			DrawStereotypes(drawer, param, false);
			DrawName(drawer, param);
		}

		protected override float CalculateNameBounds(DiagramDrawer drawer, RectangleF innerBounds, ref float y)
		{
			return base.CalculateNameBounds(drawer, innerBounds, ref y);
		}
		#endregion

		#region Layout Methods
		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			LayoutCalculationInfo result = CalculateStandardCenterLayout(drawer);
			if (Container != null && Container.NestedElements.Count > 0)
			{
				List<ConcretePyramidSegment> segments = Container.NestedElements.OrderBy(x => x.OrderIndex).OfType<ConcretePyramidSegment>().ToList();
				int index = segments.IndexOf(this);
				RectangleF innerBounds = this.Bounds;
				// Row r of the tiling holds indices r² to r²+2r, which makes 2r+1 triangles that
				// alternate up and down, starting with up. Example: index 5 gives root 2 and
				// remainder 1, so the triangle points down; index 4 gives remainder 0, so it
				// points up.
				int squareRoot = (int)Math.Sqrt(index);
				if ((index - (squareRoot * squareRoot)) % 2 == 0)
				{
					pyramidPoints = ShapeLibrary.GetUpTriangleShapePoints(innerBounds);
				}
				else
				{
					pyramidPoints = ShapeLibrary.GetDownTriangleShapePoints(innerBounds);
				}
				return result;
			}
			// Cleared so that, without a container, no triangle from an earlier layout is drawn.
			pyramidPoints = null;
			return result;
		}
		#endregion

		#region Persistence Methods
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{ }

		public override void SaveDetails(SimXmlWriter xw)
		{ }
		#endregion
	}
}
