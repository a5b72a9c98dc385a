/*
 * Draws one horizontal band of a pyramid infographic. During layout it derives a polygon from its
 * container's bounds and from its own vertical offset and height inside them. It picks an inverted
 * or an upright outline from the container's Pyramid model element. Drawing fills and outlines
 * that polygon, then draws the tagged values, stereotypes and name, so layout must run before
 * drawing for the band to appear.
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
	public class ConcretePyramidLevel : ConcreteEntity<PyramidLevel>
	{
		#region Fields
		/// <summary>
		/// Polygon set by CalculateLayoutInternal; it is null when there is no container with
		/// nested elements, and then only the texts are drawn.
		/// </summary>
		private PointF[] pyramidPoints;
		#endregion

		#region Constructor
		public ConcretePyramidLevel()
			: base()
		{ }

		public ConcretePyramidLevel(PyramidLevel item)
			: base(item)
		{ }

		public ConcretePyramidLevel(PyramidLevel item, RectangleF bounds)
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
			ItemStyle style = param.GetStyle(this.Style);
			RectangleF innerBounds = this.Bounds;

			// Shadow, background and then border are drawn in that order, so the border sits on
			// top.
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
			// The standard centered layout is returned in every case; the branch below only
			// updates pyramidPoints.
			LayoutCalculationInfo result = CalculateStandardCenterLayout(drawer);
			if (Container != null && Container.NestedElements.Count > 0)
			{
				List<ConcretePyramidLevel> segments = Container.NestedElements.OrderBy(x => x.OrderIndex).OfType<ConcretePyramidLevel>().ToList();
				int index = segments.IndexOf(this);
				RectangleF innerBounds = Bounds;

				if (Container.ModelElement is Pyramid pyramidElement && pyramidElement.IsInverted)
				{
					// The band is placed by its top relative to the container's top. Example: a
					// container at Y 100 and a band at Y 160 with height 40 give offset 60 and
					// height 40 within the full pyramid shape.
					pyramidPoints = ShapeLibrary.GetInvertedPyramidSegment(Container.Bounds, innerBounds.Y - Container.Bounds.Y, innerBounds.Height);
				}
				else
				{
					pyramidPoints = ShapeLibrary.GetPyramidSegment(Container.Bounds, innerBounds.Y - Container.Bounds.Y, innerBounds.Height);
				}
				return result;
			}
			// Cleared so that, without a container, no polygon from an earlier layout is drawn.
			this.pyramidPoints = null;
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
