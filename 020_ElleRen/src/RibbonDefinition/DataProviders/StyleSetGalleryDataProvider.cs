/*
 * Builds a gallery of every known style set, with a "<Default>" entry first. Each item shows a
 * preview of its set's default style. GetData rebuilds when the caller's version differs from
 * CurrentDataVersion, which adds AllStyleSets.Instance's hash code to its count's hash code.
 * Before rebuilding, it disposes the old preview images. Nothing here depends on a project, so the
 * gallery is filled even when none is open.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Ribbon;
using GarreTix.Ribbon.RibbonControl;
using GarreTix.Common.Drawing;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class StyleSetGalleryDataProvider : IDynamicGalleryItemsProvider
	{
		/// <summary>
		/// Stored by the constructor, but nothing shown in this class reads it.
		/// </summary>
		private readonly RibbonGroup group;

		private List<RibbonGalleryGroup> cache = null;

		public int CurrentDataVersion
		{
			get
			{
				return (AllStyleSets.Instance.GetHashCode() +
					   AllStyleSets.Instance.Count.GetHashCode());
			}
		}

		public StyleSetGalleryDataProvider(RibbonGroup group)
		{
			this.group = group;
		}

		public List<RibbonGalleryGroup> GetData(ref int dataVersion)
		{
			if (dataVersion != this.CurrentDataVersion)
			{
				if (this.cache != null)
				{
					this.cache.ForEach(g => g.Items.ForEach(x =>
					{
						if (x.Image != null) x.Image.Dispose();
					}));
				}

				cache = new List<RibbonGalleryGroup>();

				var styleSetNames = AllStyleSets.Instance.GetStyleSetsNames().ToList();
				// "<Default>" is placed at index 0 and used as its own tag. GetStyleSetImage maps
				// this exact string back to StyleSet.Default.
				styleSetNames.Insert(0, "<Default>");

				var items = styleSetNames.Select(x => new RibbonGalleryItem(x, this.GetStyleSetImage(x, new Size(80, 40))) { Tag = x } as IRibbonGalleryItem).ToList();

				var group = new RibbonGalleryGroup() { Items = items };

				cache.Add(group);
			}

			dataVersion = this.CurrentDataVersion;

			return this.cache;
		}

		/// <summary>
		/// Resolves a set name to its style set and renders that set's DefaultStyle in the same way
		/// as the single-style previews. Any exception, from the lookup or from drawing, returns
		/// null instead of an image.
		/// </summary>
		private Image GetStyleSetImage(string styleSetName, Size size)
		{
			try
			{
				StyleSet styleSet;

				if (styleSetName == "<Default>")
					styleSet = StyleSet.Default;
				else
					styleSet = AllStyleSets.Instance.GetStyleSet(styleSetName);

				ItemStyle style = styleSet.DefaultStyle;

				Bitmap bitmap = new Bitmap(size.Width, size.Height);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.Clear(Color.White);
					DiagramDrawer drawer = new DiagramDrawer(graphics, false);

					Rectangle rectangle = new Rectangle(0, 0, size.Width, size.Height);
					// The 5-pixel inset turns the 80x40 bitmap into a 70x30 rounded shape.
					rectangle.Inflate(-5, -5);

					GraphicsPath path = DrawingUtils.GetRoundRectPath(rectangle, 4);

					drawer.DrawPathShadow(style, path, rectangle);
					drawer.DrawPathBackground(style, path, rectangle);
					drawer.DrawPathBorder(style, path, rectangle);

					drawer.DrawString("Style", style.NameStyle, rectangle, DiagramDrawer.CenterAlignmentFormat);
				}

				return (Image)bitmap;
			}
			catch
			{
				return null;
			}
		}
	}
}
