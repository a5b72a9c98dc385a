/*
 * Builds a gallery of table-style previews. Styles from the context formatted text's own style set
 * come first, followed by the named styles of TableStyleSet.Default. Each preview is a 4 by 5 grid
 * drawn cell by cell with the style's per-cell backgrounds and borders. The version mixes the
 * document style set's hash with the default set's hash, style count and style hashes, so moving
 * to text with another style set triggers a rebuild. Each item's Tag holds the TableStyle object,
 * and GetActiveItem reports no selection.
 */
using GarreTix.Common.TextRendering.Objects;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.DataProviders
{

	public class TableStyleDataProvider : IDynamicGalleryItemsProvider
	{

		private readonly RibbonGroup group;
		private List<RibbonGalleryGroup> cache;

		public MainForm MainForm => group?.RibbonBar?.ParentForm as MainForm;

		private TableStyleSet StyleSet => TableStyleSet.Default;
		public int CurrentDataVersion
		{
			get
			{
				// The document set contributes 0 when there is no form, processor or formatted
				// text; the total is reduced modulo int.MaxValue.
				return StyleSet == null
					? 0
					: (int)(((MainForm?.ApplicationProcessor?.ContextFormattedText?.StyleSet?.GetHashCode() ?? 0) +
					  StyleSet.GetHashCode() + StyleSet.Styles.Count + StyleSet.Styles.Sum(x => (long)x.GetHashCode()))
					  % int.MaxValue);
			}
		}

		public TableStyleDataProvider(RibbonGroup group)
		{
			this.group = group;
		}

		public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
		{
			if (StyleSet == null)
			{
				dataVersion = CurrentDataVersion;
				return [];
			}

			if (dataVersion != CurrentDataVersion)
			{
				// Old preview bitmaps are disposed before the cache is replaced.
				cache?.ForEach(g => g.Items.ForEach(x => x.Image?.Dispose()));
				cache = [];
				List<IRibbonGalleryItem> items = [];
				TextStyleSet documentStyleSet = MainForm?.ApplicationProcessor?.ContextFormattedText?.StyleSet;
				if(documentStyleSet != null)
				{
					// Document styles are taken unfiltered, whereas default-set styles with blank
					// names are skipped below.
					foreach (TableStyle style in documentStyleSet.Styles.OfType<TableStyle>())
					{
						items.Add(CreateTableStyleRibbonItem(style, dpi));
					}
				}
				items.AddRange(StyleSet.Styles.Where(style => !string.IsNullOrWhiteSpace(style.Name)).Select(style => CreateTableStyleRibbonItem(style, dpi)));
				RibbonGalleryGroup group = new RibbonGalleryGroup() { Items = items };
				cache.Add(group);
			}
			dataVersion = CurrentDataVersion;
			return cache;
		}

		private IRibbonGalleryItem CreateTableStyleRibbonItem(TableStyle style, int dpi)
		{
			return new RibbonGalleryItem(style.Name, GetStyleImage(style, new Size(80, 40), dpi)) { Tag = style };
		}

		private Image GetStyleImage(TableStyle style, Size size, int dpi)
		{
			try
			{
				Bitmap bitmap = new Bitmap(size.Width, size.Height);
				using Graphics g = Graphics.FromImage(bitmap);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.Clear(Color.White);
				
				var rect = new Rectangle(0, 0, size.Width, size.Height);
				// Leaves a 70x30 drawing area at (5,5) inside the 80x40 bitmap.
				rect.Inflate(-5, -5);
				g.FillRectangle(new SolidBrush(style.BackgroundColor), rect);

				const int CellCountX = 4, CellCountY = 5;
				for (int cellY = 0; cellY < CellCountY; cellY++)
				{
					// Row tops are proportional; with a height of 30 and 5 rows, the rows start at
					// 5, 11, 17, 23 and 29, each 6 pixels tall.
					int top = (int)(rect.Y + (double)cellY / CellCountY * rect.Height);
					for (int cellX = 0; cellX < CellCountX; cellX++)
					{
						// The style receives the cell's position and the grid size.
						CellStyle cellStyle = style.GetCellStyle(cellX, cellY, CellCountX, CellCountY);
						int left = (int)(rect.X + (double)cellX / CellCountX * rect.Width);
						// Both edges use the same formula, so neighbouring cells share edges
						// without gaps; a width of 70 gives columns at 5–22, 22–40, 40–57 and
						// 57–75.
						int right = (int)(rect.X + (double)(cellX + 1) / CellCountX * rect.Width);
						Rectangle cellRect = new Rectangle(left, top, right - left, (int)((double)rect.Height / CellCountY));
						g.FillRectangle(new SolidBrush(cellStyle.BackgroundColor), cellRect);
						cellStyle.Borders?.DrawBorders(new GdiGraphics(g), cellRect);
					}
				}
				
				// The table's outer borders are drawn last, over the cell borders.
				style.Borders?.DrawBorders(new GdiGraphics(g), rect);
				return bitmap;
			}
			catch
			{
				// Any failure leaves the item without a preview.
				return null;
			}
		}

		public IRibbonGalleryItem GetActiveItem()
		{
			return null;
		}
	}
}
