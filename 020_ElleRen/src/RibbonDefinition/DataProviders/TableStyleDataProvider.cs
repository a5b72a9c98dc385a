/*
 * Builds the ribbon gallery of table styles. Each named style in the default table style set
 * becomes one gallery item, with the style kept in the item's Tag and an 80x40 preview that draws
 * a miniature 5-row, 4-column table. The preview is drawn in order: the table background, then
 * each cell's background and borders as chosen by the style for that position, then the table
 * borders on top. CurrentDataVersion hashes the set and its styles. GetData rebuilds the single
 * cached group only when the caller's version differs, disposing old preview images first, and
 * always writes the current version back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition.DataProviders
{
    public class TableStyleDataProvider : IDynamicGalleryItemsProvider
    {
        private readonly RibbonGroup group;
        /// <summary>
        /// Holds the one gallery group built by the last rebuild. It stays null until the first
        /// rebuild, and its images are owned here and disposed on the next rebuild.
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
        /// Returns the current table style set.
        /// </summary>
        private TableStyleSet StyleSet
        {
            get { return TableStyleSet.Default; }
        }

        #endregion Properties

        #region Constructors

        public TableStyleDataProvider(RibbonGroup group)
        {
            this.group = group;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Renders a sample table in the given style onto a white bitmap. Any exception yields
        /// null, so the item is created without an image.
        /// </summary>
        private Image GetStyleImage(TableStyle style, Size size)
        {
            try
            {
                var bitmap = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    graphics.Clear(Color.White);

                    var bounds = new Rectangle(0, 0, size.Width, size.Height);
                    // Leaves a 5-pixel white margin on every side. For 80x40, the table occupies
                    // 70x30 starting at (5, 5).
                    bounds.Inflate(-5, -5);
                    // Fills the whole table area first, so the cells below are painted over this
                    // background.
                    graphics.FillRectangle(new SolidBrush(style.BackgroundColor), bounds);

                    var rowCount = 5;
                    var columnCount = 4;
                    for (int row = 0; row < rowCount; row++)
                    {
                        // Row tops are computed from fractions of the height. For a height of 30
                        // and 5 rows, the tops are 5, 11, 17, 23 and 29.
                        int top = (int) (bounds.Y + ((double) row)/rowCount*bounds.Height);

                        for (int column = 0; column < columnCount; column++)
                        {
                            // Passes the cell position and the table dimensions, so the style can
                            // return a different cell style depending on where the cell lies.
                            var cellStyle = style.GetCellStyle(column, row, columnCount, rowCount);
                            // Left and right edges are computed separately from column and column
                            // + 1, so neighbouring cells share an edge after truncation. For a
                            // width of 70, the edges are 5, 22, 40, 57 and 75, giving widths 17,
                            // 18, 17 and 18.
                            int left = (int) (bounds.X + ((double) column)/columnCount*bounds.Width);
                            int right = (int) (bounds.X + ((double) (column + 1))/columnCount*bounds.Width);
                            // Every row gets the truncated height bounds.Height / rowCount, which
                            // is 6 for a height of 30. Because the tops are truncated separately,
                            // rows can overlap or leave a pixel gap when the height does not
                            // divide evenly.
                            var rectangle = new Rectangle(left, top, right - left, (int)(((double)bounds.Height) / rowCount));

                            //  Draw cell background.
                            graphics.FillRectangle(new SolidBrush(cellStyle.BackgroundColor), rectangle);

                            //  Draw cell borders.
                            if (cellStyle.Borders != null)
                                cellStyle.Borders.DrawBorders(new GdiGraphics(graphics), rectangle);
                        }
                    }

                    //  Draw table borders.
                    if (style.Borders != null)
                        style.Borders.DrawBorders(new GdiGraphics(graphics), bounds);
                }

                // The caller owns the returned bitmap. It is disposed only through the cache on a
                // later rebuild.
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
                // from throwing. The result may be negative, and different sets can produce the
                // same value.
                return unchecked((int)(
                    (StyleSet.GetHashCode()
                        + StyleSet.Styles.Count
                        + StyleSet.Styles.Sum(x => (long)x.GetHashCode()))
                    % int.MaxValue));
            }
        }

        public List<RibbonGalleryGroup> GetData(ref int dataVersion)
        {
            // Without a style set, the caller gets a fresh empty list and version 0, and the cache
            // is not touched.
            if (StyleSet == null)
            {
                //Return empty list if no data.
                dataVersion = CurrentDataVersion;
                return new List<RibbonGalleryGroup>();
            }
            if (dataVersion != CurrentDataVersion)
            {
                // Disposes the preview images of the old items before they are discarded.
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
                // Skips styles with a null, empty or whitespace name. Every preview is drawn at a
                // fixed 80x40.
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
            // Stores the post-rebuild version in the caller's variable, so an unchanged set
            // returns the same cached list next time.
            dataVersion = CurrentDataVersion;
            return cache;
        }

        #endregion
    }
}
