/*
 * Holds the paging choices and the page and margin rectangles that a print job uses, as a base for
 * concrete settings classes. Values start at auto paging, with empty pages included and one
 * sub-page across and down. The copy constructor carries over all six fields, and FixMargins later
 * shrinks the margin rectangle to the page's shape.
 */
using GarreTix;
using System.Drawing;

namespace ElleRen.Printing
{
    /// <summary>
    /// A class containing all of the information that the
    /// user has set for the print settings options, and that we need to 
    /// actually print.
    /// </summary>
    public abstract class PrintSettings
    {
        private PrintPagingMode pagingMode = PrintPagingMode.Auto;
        private bool includeEmptyPages = true;
        private int subPagesX = 1;
        private int subPagesY = 1;

        public PrintPagingMode PagingMode
        {
            get { return pagingMode; }
            set { pagingMode = value; }
        }

        public bool IncludeEmptyPages
        {
            get { return includeEmptyPages; }
            set { includeEmptyPages = value; }
        }

        public int SubPagesX
        {
            get { return subPagesX; }
            set { subPagesX = value; }
        }

        public int SubPagesY
        {
            get { return subPagesY; }
            set { subPagesY = value; }
        }

        private Rectangle pageBounds;

        public Rectangle PageBounds
        {
            get { return pageBounds; }
            set { pageBounds = value; }
        }

        private Rectangle marginBounds;

        public Rectangle MarginBounds
        {
            get { return marginBounds; }
            set { marginBounds = value; }
        }
        public PrintSettings()
        {

        }
        public PrintSettings(PrintSettings settings)
        {
            marginBounds = settings.marginBounds;
            pageBounds = settings.pageBounds;
            pagingMode = settings.pagingMode;
            subPagesX = settings.subPagesX;
            subPagesY = settings.subPagesY;
            includeEmptyPages = settings.includeEmptyPages;
        }

        /// <summary>
        /// Shrinks one side of MarginBounds so that its width-to-height ratio matches PageBounds,
        /// keeping its X and Y. For example, a page of 850 by 1100 (ratio about 0.773) with margins
        /// of 750 by 1000 (ratio 0.75) takes the first branch: height becomes (int)(750 / 0.773) =
        /// 970, so the margins become 750 by 970.
        /// </summary>
        public void FixMargins()
        {
            var bounds = MarginBounds;
            float pageRatio = (float)PageBounds.Width / (float)PageBounds.Height;
            float boundRatio = (float)bounds.Width / (float)bounds.Height;

            if (pageRatio > boundRatio)
            {
                bounds.Height = (int)(bounds.Width / pageRatio);
            }
            else
            {
                bounds.Width = (int)(bounds.Height * pageRatio);
            }
            MarginBounds = bounds;
        }
    }
}
