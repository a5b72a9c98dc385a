/*
 * Builds the ribbon gallery of node styles from the current project's style set and renders each
 * style as a small rounded-rectangle preview. GetData compares the caller's data version and DPI
 * with its own state and rebuilds the single cached gallery group only when either has changed,
 * disposing the old previews first. The project and style set are looked up through the ribbon
 * group's parent form on every access, so the gallery stays empty until the group is hosted on a
 * MainForm that has a project. GetActiveItem searches the cache that GetData built.
 */
using GarreTix.Ribbon.RibbonControl;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Diagrams;
using ItemStyle = ElleRen.Core.Projecting.ItemStyle;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagrams.UmlDiagrams;
using GarreTix.Common.Drawing;

namespace ElleRen.RibbonDefinition.DataProviders
{

	public class StyleDataProvider : IDynamicGalleryItemsProvider
	{

		private readonly RibbonGroup group;
		/// <summary>
		/// Last built gallery groups, reused while the version and DPI match; their images are
		/// disposed before the cache is replaced.
		/// </summary>
		private List<RibbonGalleryGroup> cache;

		/// <summary>
		/// DPI the cached previews were drawn for; a different DPI forces a rebuild even when the
		/// styles are unchanged.
		/// </summary>
		private int currentDpi;

		public MainForm MainForm => group?.RibbonBar?.ParentForm as MainForm;

		private Project Project => MainForm == null ? null : MainForm.Project;
		/// <summary>
		/// Falls back to StyleSet.Default when the project has no style set, but stays null when
		/// there is no form or project.
		/// </summary>
		private StyleSet StyleSet => Project == null ? null : Project.StyleSet ?? StyleSet.Default;
		/// <summary>
		/// The set's hash, the style count and every style's hash are summed as a long and reduced
		/// modulo int.MaxValue so the result fits an int; for example, a sum of int.MaxValue + 7
		/// gives 7.
		/// </summary>
		public int CurrentDataVersion => StyleSet == null ? 0 : ((int)(((StyleSet.GetHashCode() + StyleSet.Styles.Count + StyleSet.Styles.Sum(x => (long)x.GetHashCode())) % (long)int.MaxValue)));

		public StyleDataProvider(RibbonGroup group)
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

			if (dataVersion != CurrentDataVersion || currentDpi != dpi)
			{
				currentDpi = dpi;
				// Image can be null when a preview failed to render.
				cache?.ForEach(g => g.Items.ForEach(x => x.Image?.Dispose()));
				cache = [];
				// Only styles with a non-blank class name, in the node category and with no Type,
				// are listed.
				List<IRibbonGalleryItem> items = StyleSet.Styles.Where(x => !string.IsNullOrWhiteSpace(x.Key.ClassName) && x.Key.Category == ElementCategory.Node && x.Key.Type == null).Select(x => GetGalleryItemForStyle(x, dpi)).ToList();
				// The set's default style is inserted first, keyed by a new identifier built from
				// an empty string.
				items.Insert(0, GetGalleryItemForStyle(new KeyValuePair<StyleIdentifier, ItemStyle>(new StyleIdentifier("", false), StyleSet.DefaultStyle), dpi));
				RibbonGalleryGroup group = new RibbonGalleryGroup() { Items = items };
				cache.Add(group);
			}
			// The version is written back even when nothing was rebuilt, so the caller can hand it
			// in next time.
			dataVersion = CurrentDataVersion;
			return cache;
		}
		private IRibbonGalleryItem GetGalleryItemForStyle(KeyValuePair<StyleIdentifier, ItemStyle> item, int dpi)
		{
			// The Tag carries the key's class name, not the style object.
			return new RibbonGalleryItem(item.Value.Name, GetStyleImage(item.Value, new Size(80, 40), dpi)) { Tag = item.Key.ClassName };
		}

		private Image GetStyleImage(ItemStyle style, Size size, int dpi)
		{
			try
			{
				Bitmap bitmap = new Bitmap(size.Width, size.Height);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.Clear(Color.Transparent);
					using (DiagramDrawer drawer = new DiagramDrawer(g, false, dpi))
					{
						var rect = new Rectangle(0, 0, size.Width, size.Height);
						// Shrinks the 80x40 canvas to a 70x30 rectangle at (5,5), leaving a margin
						// around the shape.
						rect.Inflate(-5, -5);
						GraphicsPath path = DrawingUtils.GetRoundRectPath(rect, 4);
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
				// Any drawing failure gives an item with no image instead of failing the whole
				// gallery.
				return null;
			}
		}

		public IRibbonGalleryItem GetActiveItem()
		{
			ItemStyle activeStyle = MainForm?.ApplicationProcessor?.ContextSelection?.Element?.Style;
			// With the single cached group, this yields the first item whose string Tag equals the
			// active style's name, or null.
			return activeStyle == null ? null : cache.Select(x => x.Items.FirstOrDefault(b => b.Tag as string == activeStyle.Name)).FirstOrDefault();
		}
	}
}
