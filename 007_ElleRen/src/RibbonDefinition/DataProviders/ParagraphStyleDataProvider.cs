/*
 * Supplies the ribbon's paragraph style gallery from the current formatted text's style set, or
 * the default set when none is reachable. GetData rebuilds its single cached group, with one
 * rendered preview per named non-table style, only when CurrentDataVersion or the DPI differs from
 * what the caller last saw. GetActiveItem then looks up the selected paragraph's style in that
 * cache.
 */
using GarreTix.Ribbon.RibbonControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class ParagraphStyleDataProvider : IDynamicGalleryItemsProvider
    {
        private readonly RibbonGroup group;

        private List<RibbonGalleryGroup> cache = null;
        private int currentDpi;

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

        private TextStyleSet StyleSet => this.MainForm?.ApplicationProcessor?.ContextFormattedText?.StyleSet ?? TextStyleSet.Default;

        /// <summary>
        /// Adds the set's hash, its style count and the sum of all style hashes, reduced modulo
        /// Int32.MaxValue, so replacing the set or changing its styles normally changes the number.
        /// </summary>
        public int CurrentDataVersion => StyleSet == null ? 0 : (int)((StyleSet.GetHashCode() + StyleSet.Styles.Count + StyleSet.Styles.Sum(x => (long)x.GetHashCode())) % Int32.MaxValue);

        public ParagraphStyleDataProvider(RibbonGroup group)
        {
            this.group = group;
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion, int dpi)
        {
            if (StyleSet == null)
            {
                dataVersion = CurrentDataVersion;
                return new List<RibbonGalleryGroup>();
            }

            if (dataVersion != CurrentDataVersion || dpi != currentDpi)
            {
                currentDpi = dpi;

                // Each old preview owns a bitmap, so it is disposed before the list is replaced;
                // null previews from failed renders are skipped.
                cache?.ForEach(g => g.Items.ForEach(x => { x.Image?.Dispose(); }));

                cache = new List<RibbonGalleryGroup>();
                // Styles with blank names and table styles are left out; each item carries its
                // style in Tag, which GetActiveItem reads back.
                var items = StyleSet.Styles.Where(style => !string.IsNullOrWhiteSpace(style.Name) && !(style is TableStyle)).Select(style => new RibbonGalleryItem(style.Name, GetStyleImage(style, new Size(80, 40), dpi)) { Tag = style }).ToList<IRibbonGalleryItem>();
                RibbonGalleryGroup group = new RibbonGalleryGroup();
                group.Items = items;
                cache.Add(group);
            }

            dataVersion = CurrentDataVersion;
            return cache;
        }

        private Image GetStyleImage(IFormattedTextStyle style, Size size, int dpi)
        {
            try
            {
                var bmp = new Bitmap(size.Width, size.Height);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);

                    FormattedText text = new FormattedText(style.Name);
                    text.SetStyle(0, text.Length, style);
                    Rectangle bounds = new Rectangle(0, 0, size.Width, size.Height);

                    // On an 80 px thumbnail this gives x=5 and width 70; tripling to 210 gives the
                    // layout more room than the bitmap, and anything past its right edge is cut
                    // off.
                    bounds.Inflate(-5, 0);

                    bounds.Width *= 3;

                    var renderer = new TextRenderer(dpi, g.DpiY);
                    renderer.Text = text;
                    renderer.DrawBounds = bounds;
                    renderer.Calculate();

                    var line = renderer.Rendering.RenderedLines.FirstOrDefault();
                    if (line != null)
                    {
                        // Moves the text down so the first line's bottom meets the box bottom: a
                        // line ending at 22 px in a 40 px box gets an offset of 18.
                        renderer.Offset = new Point(0, (int)(bounds.Height - line.BoundsPx.Bottom));
                    }

                    renderer.Draw(g, bounds, true);
                }

                return bmp;
            }
            catch
            {
                // A rendering failure yields a null image, and the item is then shown without a
                // preview.
                return null;
            }
        }

        public IRibbonGalleryItem GetActiveItem()
        {
            var activeStyle = MainForm?.ApplicationProcessor?.ContextTextEditor?.GetSelectedParagraph()?.Definition?.Style;
            if (activeStyle != null)
            {
                // Matches by style name against the cache that GetData filled; only the first
                // group is searched, the only one GetData creates, and null results when no item
                // has that name.
                return cache.Select(x => x.Items.FirstOrDefault(b => ((IFormattedTextStyle)b.Tag).Name == activeStyle.Name)).FirstOrDefault();
            }

            return null;
        }
    }
}
