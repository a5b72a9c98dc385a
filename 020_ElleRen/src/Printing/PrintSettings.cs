/*
 * Holds the page layout values shared by concrete print settings: a count of sub-pages across and
 * down, plus the page and margin rectangles. Types that extend it add what they print; the class
 * itself does no calculation.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace ElleRen.Printing
{
    public abstract class PrintSettings
    {
        /// <summary>
        /// Both sub-page counts start at 1, and the setters accept any value, including zero or
        /// negatives.
        /// </summary>
        int subPagesX = 1;
        int subPagesY = 1;
        Rectangle pageBounds;
        Rectangle marginBounds;

        public int SubPagesX
        {
            get { return subPagesX; }
            set { subPagesX = value; }
        }

        public int SubPagesY
        {
            get
            {
                return subPagesY;
            }
            set
            {
                subPagesY = value;
            }
        }
        public Rectangle PageBounds
        {
            get { return pageBounds; }
            set { pageBounds = value; }
        }

        public Rectangle MarginBounds
        {
            get { return marginBounds; }
            set { marginBounds = value; }
        }
    }
}
