/*
 * Draws an event-tree option as a box whose top half shows the name above a separator line and
 * whose bottom half shows the probability. CalculateLayoutInternal sets NameBounds and
 * probabilityBounds, which DrawElement and GetFieldAtNormalized then read, so layout has to run
 * first. Moving the item into a container can snap it to the container's width.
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
	public class ConcreteOption : ConcreteEntity<Option>
	{
		/// <summary>
		/// Bottom half of Bounds that holds the probability text. Only CalculateLayoutInternal sets
		/// it, and it stays empty until that runs.
		/// </summary>
		private RectangleF probabilityBounds;


		public ConcreteOption InputOption
		{
			// Returns the source of the first relationship that ends at this item, as an option.
			// It is null when no such relationship exists or its source is another type.
			get { return Relationships.FirstOrDefault(x => x.ToItem == this)?.FromItem as ConcreteOption; }
		}


		protected ConcreteOption()
		{ }

		public ConcreteOption(Option item)
			: base(item)
		{ }

		public ConcreteOption(Option item, RectangleF bounds)
			: base(item, bounds)
		{ }


		public override RectangleF GetDefaultBounds()
		{
			// A height of 50 gives the name and the probability 25 each under the halving layout.
			return new RectangleF(0, 0, 150, 50);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{ }


		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(Style);
			var nameArea = Bounds;

			drawer.DrawLine(style, new PointF(NameBounds.X, NameBounds.Bottom), new PointF(NameBounds.Right, NameBounds.Bottom));

			DrawName(drawer, param);

			drawer.DrawString(ModelElement.Probability.ToString(), style.TextStyle, probabilityBounds, null);
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			var bounds = this.Bounds;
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

		/// <summary>
		/// Acts only when neither this item nor its container has layout suspended. The overlap
		/// test widens the container by 5 on each side. With a container at X 100 and width 150, an
		/// item at X 240 gets X 100 and width 150, while one at X 260 stays put. Y and height are
		/// kept.
		/// </summary>
		private void UpdateLocation()
		{
			if (LayoutSuspended)
				return;

			if (Container != null && !Container.LayoutSuspended)
			{
				RectangleF containerNestingArea = Container.Bounds;
				RectangleF thisBounds = Bounds;

				if (thisBounds.X < containerNestingArea.Right + 5 && thisBounds.Right > containerNestingArea.X - 5)
				{
					Bounds = new RectangleF(containerNestingArea.X, thisBounds.Y, containerNestingArea.Width, thisBounds.Height);
				}
			}
		}

		protected override DiagramNavigableField GetFieldAtNormalized(Point location)
		{
			// "Probability" is the field name that Option.SetField checks, so an edit started here
			// is parsed and stored through the Probability setter.
			if (probabilityBounds.Contains(location))
				return new DiagramNavigableField(this, null, "Probability", ModelElement.Probability.ToString(), Rectangle.Round(probabilityBounds)) { MultilineText = false };

			return base.GetFieldAtNormalized(location);
		}
	}
}
