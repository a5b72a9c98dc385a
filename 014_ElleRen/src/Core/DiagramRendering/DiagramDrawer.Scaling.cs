using System.Drawing;

namespace ElleRen.Core.DiagramRendering
{
	/// <summary>
	/// The zoom applied to pens and fonts, the bounds that mean "the whole diagram" and the drawer
	/// used only for measuring.
	/// </summary>
	public partial class DiagramDrawer
	{
		/// <summary>
		/// A draw area of this width and height stands for the whole diagram, whatever its size.
		/// </summary>
		public const int MaximalDimension = 10000000;

		/// <summary>
		/// The clip area, in diagram coordinates, that takes in every element.
		/// </summary>
		public static readonly Rectangle MaximalBounds = new Rectangle(-MaximalDimension / 2, -MaximalDimension / 2, MaximalDimension, MaximalDimension);

		/// <summary>
		/// Each use gets a drawer of its own on a 1 x 1 bitmap, which the caller may dispose.
		/// </summary>
		private static class MeasureDrawerSet
		{
			public static DiagramDrawer Value => new DiagramDrawer(false, 96);
		}

		/// <summary>
		/// Fonts are drawn at their size times the zoom; measurements stay in diagram units.
		/// </summary>
		private void UpdateScaling()
		{
			fontScale = zoom;
			fontMeasureScale = 1;
		}

		/// <summary>
		/// A copy of the pen whose width grows with the zoom; the caller disposes it.
		/// </summary>
		private Pen ApplyZoom(Pen pen)
		{
			Pen zoomed = (Pen)pen.Clone();
			zoomed.Width = pen.Width * zoom;
			return zoomed;
		}
	}
}
