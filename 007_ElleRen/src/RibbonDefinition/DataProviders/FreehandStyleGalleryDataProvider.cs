/*
 * Feeds a ribbon gallery with one preview image per stroke style in the default stroke style
 * library. GetData puts all previews in a single gallery group and tags each item with its style.
 * It rebuilds only when the version computed from the style count and hash codes changes, and
 * disposes the previous preview images first because this provider creates them. No gallery item
 * is reported as active.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Images;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ShapeLibrary = GarreTix.Common.Drawing.ShapeLibrary;
using ElleRen.Core.DiagramRendering;




namespace ElleRen.RibbonDefinition.DataProviders
{
    public class FreehandStyleGalleryDataProvider : IDynamicGalleryItemsProvider
    {
	    /// <summary>
	    /// The owning form, or null when the group is not attached to a ribbon bar.
	    /// </summary>
	    public MainForm MainForm => group != null && group.RibbonBar != null ? (MainForm)group.RibbonBar.ParentForm : null;

		private IReadOnlyList<StrokeStyle> StrokeStyles => StrokeStyleLibrary.Default.Styles;
		public int CurrentDataVersion => StrokeStyles == null ? 0 : (int)((StrokeStyles.Count + StrokeStyles.Sum(x => (long)x.GetHashCode())) % int.MaxValue);

		private readonly RibbonGroup group;

	    private List<RibbonGalleryGroup> cache;

		public FreehandStyleGalleryDataProvider(RibbonGroup group)
		{
			this.group = group;
		}

		/// <summary>
		/// Draws a curve fitted to the preview rectangle, painting shadow, border and background in
		/// that order so later layers sit on top. The returned bitmap belongs to the caller.
		/// </summary>
		private Image GetStrokePreview(StrokeStyle style, Size size, int dpi)
	    {
		    var image = new Bitmap(size.Width, size.Height);
		    using var g = Graphics.FromImage(image);
		    var rect = new Rectangle(0, 0, size.Width, size.Height);
		    var stroke = ShapeLibrary.GetStroke(rect);
		    using var drawer = new DiagramDrawer(g, false, dpi);
		    using var path = new GraphicsPath();
		    path.AddCurve(stroke);
		    // Widening turns the curve into an outline as thick as the style's pen width, so the
		    // painting calls fill a band rather than a hairline.
		    path.Widen(new Pen(Color.Black, (float)style.PenWidth));
		    drawer.DrawPathShadow(style.Style, path, rect);
		    drawer.DrawPathBorder(style.Style, path, rect);
		    drawer.DrawPathBackground(style.Style, path, rect);
		    return image;
		}

		/// <summary>
		/// Gets a list of RibbonGalleryGroup items that represent the data to be displayed in a dynamic ribbon gallery.
		/// </summary>
		public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
		{
			if (StrokeStyles == null)
			{
				dataVersion = CurrentDataVersion;
				return new List<RibbonGalleryGroup>();
			}

			if (dataVersion != CurrentDataVersion)
			{
				// Old preview bitmaps are released before new ones replace them.
				cache?.ForEach(g => g.Items.ForEach(x => x.Image?.Dispose()));

				cache = new List<RibbonGalleryGroup>();
				var items = StrokeStyles.Select(stroke =>
					(IRibbonGalleryItem)new RibbonGalleryItem(stroke.Name, GetStrokePreview(stroke, new Size(80, 40), dpi)) { Tag = stroke }).ToList();
				// This local gallery group is distinct from the ribbon group field.
				var group = new RibbonGalleryGroup();
				group.Items = items;
				cache.Add(group);
			}

			dataVersion = CurrentDataVersion;
			return cache;
		}

		public IRibbonGalleryItem GetActiveItem()
		{
			return null;
		}
	}
}
