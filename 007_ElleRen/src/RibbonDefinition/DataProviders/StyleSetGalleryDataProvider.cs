/*
 * Builds a gallery with one preview per registered style set, plus a leading "<Default>" entry,
 * each drawn with that set's default style. GetData rebuilds the single cached group only when the
 * registry's version, derived from its hash and count, differs from the caller's. A DPI change
 * alone does not trigger a rebuild. Old preview bitmaps are disposed before the cache is replaced,
 * and no item is ever reported as active.
 */
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Drawing;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class StyleSetGalleryDataProvider : IDynamicGalleryItemsProvider
	{

		private readonly RibbonGroup group;
		private List<RibbonGalleryGroup> cache;

		public int CurrentDataVersion => ((int)((((long)AllStyleSets.Instance.GetHashCode() + AllStyleSets.Instance.Count.GetHashCode()) % int.MaxValue)));

		public StyleSetGalleryDataProvider(RibbonGroup group)
		{
			this.group = group;
		}

		public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
		{
			if (dataVersion != CurrentDataVersion)
			{
				cache?.ForEach(g => g.Items.ForEach(x => x.Image?.Dispose()));
				cache = [];
				List<string> styleSets = [.. AllStyleSets.Instance.GetStyleSetsNames()];
				// GetStyleSetImage maps this exact text to StyleSet.Default, and the Tag carries
				// the same string.
				styleSets.Insert(0, "<Default>");
				List<IRibbonGalleryItem> items = [.. styleSets.Select(x => new RibbonGalleryItem(x, GetStyleSetImage(x, new Size(80, 40), dpi)) { Tag = x })];
				RibbonGalleryGroup group = new RibbonGalleryGroup() { Items = items };
				cache.Add(group);
			}
			dataVersion = CurrentDataVersion;
			return cache;
		}

		private Image GetStyleSetImage(string styleSetName, Size size, int dpi)
		{
			try
			{
				// A failed lookup, or a null set whose DefaultStyle is then read, throws into the
				// catch below.
				StyleSet set = styleSetName == "<Default>" ? StyleSet.Default : AllStyleSets.Instance.GetStyleSet(styleSetName);
				var style = set.DefaultStyle;
				Bitmap bitmap = new Bitmap(size.Width, size.Height);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.White);
					using (DiagramDrawer drawer = new DiagramDrawer(g, false, dpi))
					{
						var rect = new Rectangle(0, 0, size.Width, size.Height);
						rect.Inflate(-5, -5);
						// The corner radius is 4 plus the style's rounding modifier, clamped at
						// zero; a modifier of -6 gives 0 (square corners) and +2 gives 6.
						GraphicsPath path = DrawingUtils.GetRoundRectPath(rect, Math.Max(0f, 4 + style.RoundingModifier));
						// Shadow, background, border and text are painted in this order, each over
						// the previous.
						drawer.DrawPathShadow(style, path, rect);
						drawer.DrawPathBackground(style, path, rect);
						drawer.DrawPathBorder(style, path, rect);
						drawer.DrawString("Style", style.NameStyle, rect, DiagramDrawer.CenterAlignmentFormat, null);
						return bitmap;
					}
				}
			}
			catch
			{
				// Any exception leaves the item without a preview rather than breaking the
				// gallery.
				return null;
			}
		}

		public IRibbonGalleryItem GetActiveItem()
		{
			return null;
		}
	}
}
