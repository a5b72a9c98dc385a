/*
 * Draws an outcome option as a box with its name in the top half and its probability in the bottom
 * half, without the separator line an option gets. CalculateLayoutInternal must run before
 * DrawElement, because the drawing reads NameBounds and probabilityBounds. When the item joins a
 * container, UpdateLocation can align it horizontally with that container.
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
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
	[Serializable]
	public class ConcreteOutcomeOption : ConcreteEntity<OutcomeOption>
	{
		/// <summary>
		/// Bottom half of Bounds that holds the probability text. It is set only during layout.
		/// </summary>
		private RectangleF probabilityBounds;


		public ConcreteOption InputOption
		{
			// The source of the first relationship ending here, cast to ConcreteOption. The result
			// is null when no relationship exists or the source is another kind of item.
			get { return Relationships.FirstOrDefault(x => x.ToItem == this)?.FromItem as ConcreteOption; }
		}


		protected ConcreteOutcomeOption()
		{ }

		public ConcreteOutcomeOption(OutcomeOption item)
			: base(item)
		{ }

		public ConcreteOutcomeOption(OutcomeOption item, RectangleF bounds)
			: base(item, bounds)
		{ }


		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 150, 50);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{ }


		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);
			var nameArea = Bounds;

			DrawName(drawer, param);

			drawer.DrawString(ModelElement.Probability.ToString(), style.TextStyle, probabilityBounds, null);
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			var bounds = this.Bounds;
			// Both strips take half the height, and the second starts at NameBounds.Bottom, so
			// together they cover Bounds exactly.
			NameBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
			probabilityBounds = new RectangleF(bounds.X, NameBounds.Bottom, bounds.Width, bounds.Height / 2);

			return new LayoutCalculationInfo();
		}


		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{ }

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{ }


		public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
		{
			base.OnContainerChanged(oldContainer);

			UpdateLocation();
		}

		private void UpdateLocation()
		{
			// Suspended layout on this item or its container leaves the position untouched.
			if (LayoutSuspended)
				return;

			if (Container != null && !Container.LayoutSuspended)
			{
				RectangleF containerNestingArea = Container.Bounds;
				RectangleF thisBounds = Bounds;

				// Overlap uses the container bounds widened by 5 on each side. A container at X
				// 100 with width 150 captures an item starting at X 254 but not one at X 256.
				if (thisBounds.X < containerNestingArea.Right + 5 && thisBounds.Right > containerNestingArea.X - 5)
				{
					// Only X and width change, so the option keeps its vertical place inside the
					// container.
					Bounds = new RectangleF(containerNestingArea.X, thisBounds.Y, containerNestingArea.Width, thisBounds.Height);
				}
			}
		}
	}
}
