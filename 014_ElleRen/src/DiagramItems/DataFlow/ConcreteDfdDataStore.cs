using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.DataFlow
{
	/// <summary>
	/// Represents a concrete DFD data store.
	/// </summary>
	[Serializable]
	public class ConcreteDfdDataStore : ConcreteEntity<DfdDataStore>
	{
		#region Konstruktori

		/// <summary>
		/// Initializes a new <see cref="ConcreteDfdDataStore"/>.
		/// </summary>
		protected ConcreteDfdDataStore()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteDfdDataStore"/> with the specified parameters.
		/// </summary>
		public ConcreteDfdDataStore(DfdDataStore item)
			: base(item)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteDfdDataStore"/> with the specified parameters,
		/// setting the bounds to the specified rectangle.
		/// </summary>
		public ConcreteDfdDataStore(DfdDataStore item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		#endregion

		#region Layout Calculation
		public override void SaveDetails(SimXmlWriter xw)
		{
		}

		/// <summary>
		/// A data store is drawn as its name between two horizontal lines; there is no side border,
		/// shadow or fill.
		/// </summary>
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}

			if (param.IsSelected)
			{
				drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
			}

			if (param.IsHover)
			{
				drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
			}

			// The lines are drawn after the name so they stay visible over any name background.
			DrawName(drawer, param);
			drawer.DrawLine(Style.BorderPen, Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Top);
			drawer.DrawLine(Style.BorderPen, Bounds.Left, Bounds.Bottom, Bounds.Right, Bounds.Bottom);
		}

		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			CalculateStandardCenterLayout(drawer);
		}
		#endregion

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}
	}
}
