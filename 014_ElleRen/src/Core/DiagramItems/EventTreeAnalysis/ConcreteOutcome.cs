/*
 * Draws an outcome as a container: a header box of height boxHeight across the top of Bounds, with
 * the area beneath it reserved for nested items. CalculateLayoutInternal sets boxBounds, which
 * DrawElement and IsInContainerMainAreaInternal read afterwards.
 */
using GarreTix.Common.Collections.Sorting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Filters;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
	[Serializable]
	public class ConcreteOutcome : ConcreteAlignableElement<Outcome>
	{
		protected ConcreteOutcome()
		{ }

		public ConcreteOutcome(Outcome item)
			: base(item)
		{ }

		public ConcreteOutcome(Outcome item, System.Drawing.RectangleF bounds)
			: base(item, bounds)
		{ }


		public override System.Drawing.RectangleF GetDefaultBounds()
		{
			// The tall default of 150 by 300 leaves room under the header box for nested outcome
			// options.
			return new System.Drawing.RectangleF(0, 0, 150, 300);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{ }

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var nameArea = Bounds;

			DrawRectangle(drawer, param, boxBounds);

			DrawName(drawer, param);
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			var bounds = this.Bounds;
			boxBounds = new System.Drawing.RectangleF(bounds.X, bounds.Y, bounds.Width, boxHeight);

			// The name is laid out centred within the header box only, not over the whole outcome.
			return CalculateStandardCenterLayout(drawer, boxBounds);
		}


		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{ }

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{ }

		public override System.Drawing.RectangleF GetContainerNestingArea()
		{
			var bounds = this.Bounds;
			// The area starts boxHeight below the top and is boxHeight shorter, so it sits
			// directly under the header box without overlapping it.
			return new System.Drawing.RectangleF(bounds.X, bounds.Y + boxHeight, bounds.Width, bounds.Height - boxHeight);
		}

		protected override bool IsInContainerMainAreaInternal(System.Drawing.PointF location)
		{
			// A point counts as the main area whenever it lies outside the header box.
			return !boxBounds.Contains(location);
		}
	}
}
