/*
 * Builds the ribbon gallery of paragraph styles. Each named style in the default text style set
 * becomes one gallery item, with an 80x40 preview bitmap of the style's name drawn in that style
 * and the style itself stored in the item's Tag. GetData compares the caller's version number with
 * CurrentDataVersion, which is derived from hash codes of the set and its styles. It rebuilds the
 * single cached group only when the two differ, disposing the old preview images first. The caller
 * keeps the version between calls, and GetData writes the current value back on every call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class ParagraphStyleDataProvider : IDynamicGalleryItemsProvider
    {
        private readonly RibbonGroup group;
        /// <summary>
        /// Holds the one gallery group built by the last rebuild. It stays null until GetData first
        /// sees a version mismatch while a style set exists, and its item images are disposed on
        /// the next rebuild.
        /// </summary>
        private List<RibbonGalleryGroup> cache;

        #region Properties

        /// <summary>
        /// Returns the main form of the application.
        /// </summary>
        public MainForm MainForm
        {
            get
            {
                // Yields null when the group or its ribbon bar is missing; otherwise the cast
                // requires the ribbon's parent form to be a MainForm.
                if (group != null && group.RibbonBar != null)
                    return (MainForm) group.RibbonBar.ParentForm;
                return null;
            }
        }

        /// <summary>
        /// Returns the current paragraph style set.
        /// </summary>
        private TextStyleSet StyleSet
        {
            get { return TextStyleSet.Default; }
        }

        #endregion Properties

        #region Constructors

        public ParagraphStyleDataProvider(RibbonGroup group)
        {
            this.group = group;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Draws the style's own name, formatted with that style, onto a white bitmap of the given
        /// size. Any exception yields null, so the gallery item is created without an image instead
        /// of failing the rebuild.
        /// </summary>
        private Image GetStyleImage(IFormattedTextStyle style, Size size)
        {
            try
            {
                var bitmap = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    graphics.Clear(Color.White);

                    var text = new FormattedText(style.Name);
                    text.SetStyle(0, text.Length, style);

                    Rectangle bounds = new Rectangle(0, 0, size.Width, size.Height);
                    // For an 80x40 bitmap, the inflate gives x = 5 and width 70, and tripling
                    // makes the layout width 210. Text laid out past the bitmap's right edge is
                    // simply clipped.
                    bounds.Inflate(-5, 0);
                    bounds.Width *= 3;

                    TextRenderer renderer = new TextRenderer();
                    renderer.Text = text;
                    renderer.DrawBounds = bounds;
                    renderer.Calculate();
                    var line = renderer.Rendering.RenderedLines.FirstOrDefault();
                    if (line != null)
                        renderer.Offset = new Point(0, (int) (bounds.Height - line.Bounds.Bottom));
                    renderer.Draw(graphics, bounds, true);
                }

                return bitmap;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region IDynamicGalleryItemsProvider Members

        public int CurrentDataVersion
        {
            get
            {
                if (StyleSet == null)
                    return 0;
                // The style hashes are summed as long so the addition cannot overflow. The total
                // is reduced modulo int.MaxValue before the cast, and unchecked keeps the cast
                // from throwing. A negative sum gives a negative remainder, which still works as a
                // version. Any change of count or hash codes usually changes the value, but
                // collisions are possible.
                return unchecked((int)(
                    (StyleSet.GetHashCode()
                        + StyleSet.Styles.Count
                        + StyleSet.Styles.Sum(x => (long)x.GetHashCode()))
                    % int.MaxValue));
            }
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion)
        {
            // Without a style set, the caller gets a fresh empty list and version 0, and the
            // existing cache is left untouched.
            if (StyleSet == null)
            {
                //Return empty list if no data.
                dataVersion = CurrentDataVersion;
                return new List<RibbonGalleryGroup>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                // Disposes every image of the previous items before dropping them, so anyone still
                // holding the old list sees disposed images.
                if (cache != null)
                {
                    cache.ForEach(
                        g => g.Items.ForEach(
                            x =>
                                {
                                    if (x.Image != null)
                                        x.Image.Dispose();
                                }));
                }
                cache = new List<RibbonGalleryGroup>();
                // Skips styles whose name is null, empty or whitespace. Every preview is rendered
                // at a fixed 80x40.
                List<IRibbonGalleryItem> items = StyleSet.Styles
                    .Where(style => !string.IsNullOrWhiteSpace(style.Name))
                    .Select(
                        style =>
                        new RibbonGalleryItem(style.Name, GetStyleImage(style, new Size(80, 40))) {Tag = style}).ToList
                        <IRibbonGalleryItem>();

                RibbonGalleryGroup group = new RibbonGalleryGroup();
                group.Items = items;
                cache.Add(group);
            }
            // Reports the version computed after the rebuild, so an unchanged set on the next call
            // skips straight to returning the cache.
            dataVersion = CurrentDataVersion;
            return cache;
        }

        #endregion
    }
}
