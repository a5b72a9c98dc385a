/*
 * Draws a UML signal-receipt node: a box whose right side is notched inward into a V, with
 * selection and hover outlines, shadow, fill, border, stereotypes and name. Layout is recalculated
 * only when invalidated or when the layout hash differs from the cached one. It adds no XML beyond
 * what the base entity saves and loads.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	using System;
  using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Xml;
	using System.Xml.Linq;
	using Commands;
	using Commands.Mementos;
  using DiagramItems.Concrete;
  using DiagramTools;
  using Projecting;
  using Projecting.Settings;
	using ProjectXml;
	using Visualisation;
  using Utils;
	
	[Serializable]
	public class ConcreteUmlSignalReceipt : ConcreteEntity
	{
		protected ConcreteUmlSignalReceipt()
		{
		}

    public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt) : base(umlSignalReceipt)
    {
    }

    public ConcreteUmlSignalReceipt(UmlSignalReceipt umlSignalReceipt, RectangleF bounds) : base(umlSignalReceipt, bounds)
    {
    }

    /// <summary>
    /// A 100 by 50 box, giving a notch 25 pixels deep.
    /// </summary>
    protected override RectangleF GetDefaultBounds()
    {
      return new RectangleF(0, 0, 100, 50);
    }

		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			if (LayoutInvalidated || cachedLayoutHash != this.GetLayoutHash())
			{
				CalculateLayout(drawer);
			}
			// Outline: along the top, in to the notch apex half the height left of the right edge
			// at mid-height, out to the bottom-right, then along bottom and left; a 100 by 50 box
			// at the origin has its apex at (75, 25).
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(Bounds.X, Bounds.Y, Bounds.Right, Bounds.Y);
			path.AddLine(Bounds.Right, Bounds.Y, Bounds.Right - Bounds.Height / 2, Bounds.Y + Bounds.Height / 2);
			path.AddLine(Bounds.Right - Bounds.Height / 2, Bounds.Y + Bounds.Height / 2, Bounds.Right, Bounds.Bottom);
			path.AddLine(Bounds.Right, Bounds.Bottom, Bounds.Left, Bounds.Bottom);
			path.AddLine(Bounds.Left, Bounds.Bottom, Bounds.Left, Bounds.Top);
			path.CloseFigure();

			// Selection and hover outlines come first, so the shadow, fill and border are painted
			// after them.
			if (param.IsSelected)
			{
				drawer.DrawPath(drawer.SelectionPen, path);
			}
			if (param.IsHover)
			{
				drawer.DrawPath(drawer.HoverPen, path);
			}
			drawer.DrawPathShadow(this, Style, path, this.bounds);
			drawer.DrawPathBackground(Style, path, this.bounds);
			drawer.DrawPathBorder(Style, path, this.bounds);

			DrawStereotypes(drawer, param);
			DrawName(drawer, param);
		}

    private void CalculateLayout(DiagramDrawer drawer)
    {
      CalculateStandardCenterLayout(drawer);
    }

		/// <summary>
		/// No type-specific data; saving and loading rely on the base entity.
		/// </summary>
		protected override void SaveDetails(XmlTextWriter xw)
  	{
  	}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

		protected override void LoadItemDetails(XElement elem)
  	{
  	}
	}
}
