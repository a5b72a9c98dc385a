/*
 * Builds a gallery of style previews for the element classes in the active project's style set. It
 * reaches the project through the ribbon group's bar and its parent form cast to MainForm. A
 * project without its own style set falls back to StyleSet.Default. GetData compares the caller's
 * version with CurrentDataVersion. On a change it disposes the old preview images and rebuilds one
 * gallery group from the matching styles. Each preview is drawn by GetStyleImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Ribbon;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing.Procedures;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Common.Drawing;

namespace ElleRen.RibbonDefinition.DataProviders
{
	public class StyleDataProvider : IDynamicGalleryItemsProvider
	{
		private readonly RibbonGroup group;

		/// <summary>
		/// Returns null until the group is attached to a ribbon bar, and then every property built
		/// on it yields null or 0.
		/// </summary>
		public MainForm MainForm
		{
			get
			{
				if (group != null && group.RibbonBar != null)
					return (MainForm)group.RibbonBar.ParentForm;
				else
					return null;
			}
		}

		private Project Project
		{
			get
			{
				if (this.MainForm != null)
					return this.MainForm.Project;
				else
					return null;
			}
		}
		private StyleSet StyleSet
		{
			get
			{
				if (this.Project == null)
					return null;

				return this.Project.StyleSet ?? StyleSet.Default;
			}
		}

		/// <summary>
		/// Holds the last built groups, which own their preview images until the next rebuild
		/// disposes them.
		/// </summary>
		private List<RibbonGalleryGroup> cache = null;

		public int CurrentDataVersion
		{
			get
			{
				if (this.StyleSet == null)
					return 0;

				// The style hash codes are summed as long, and the total is reduced modulo
				// int.MaxValue before the cast. For example, a total of int.MaxValue + 5 gives 5.
				return (int)((this.StyleSet.GetHashCode() +
					   this.StyleSet.Styles.Count +
					   this.StyleSet.Styles.Sum(x => (long)x.GetHashCode())) % int.MaxValue);
			}
		}

		public StyleDataProvider(RibbonGroup group)
		{
			this.group = group;
		}

		public List<RibbonGalleryGroup> GetData(ref int dataVersion)
		{
			if (this.StyleSet == null)
			{
				dataVersion = this.CurrentDataVersion;
				return new List<RibbonGalleryGroup>();
			}

			if (dataVersion != this.CurrentDataVersion)
			{
				// The previous images are disposed before the list is replaced, because the
				// gallery items holding them are dropped.
				if (this.cache != null)
				{
					this.cache.ForEach(g => g.Items.ForEach(x =>
					{
						if (x.Image != null) x.Image.Dispose();
					}));
				}

				cache = new List<RibbonGalleryGroup>();

				// Only styles with a non-blank class name, category Element and no Type are kept.
				// Each item is tagged with its class name.
				var items = this.StyleSet.Styles.Where(x => !String.IsNullOrWhiteSpace(x.Key.ClassName) && x.Key.Category == ElementCategory.Element && x.Key.Type == null).Select(x => new RibbonGalleryItem(x.Value.Name, this.GetStyleImage(x.Value, new Size(80, 40))) { Tag = x.Key.ClassName } as IRibbonGalleryItem).ToList();

				var group = new RibbonGalleryGroup() { Items = items };

				cache.Add(group);
			}

			dataVersion = this.CurrentDataVersion;

			return this.cache;
		}

		/// <summary>
		/// Draws an 80x40 preview of the style's shadow, background, border and label on white. If
		/// anything throws, it returns null and the item has no image.
		/// </summary>
		private Image GetStyleImage(ItemStyle style, Size size)
		{
			try
			{
				Bitmap bitmap = new Bitmap(size.Width, size.Height);

				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.Clear(Color.White);
					DiagramDrawer drawer = new DiagramDrawer(graphics, false);

					Rectangle rectangle = new Rectangle(0, 0, size.Width, size.Height);
					// Shrinking by 5 on each side leaves a 5-pixel margin. An 80x40 bitmap gets a
					// 70x30 shape at (5,5).
					rectangle.Inflate(-5, -5);

					GraphicsPath path = DrawingUtils.GetRoundRectPath(rectangle, 4);

					drawer.DrawPathShadow(style, path, rectangle);
					drawer.DrawPathBackground(style, path, rectangle);
					drawer.DrawPathBorder(style, path, rectangle);

					// The label is always the literal "Style", drawn in the style's name font
					// settings.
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
