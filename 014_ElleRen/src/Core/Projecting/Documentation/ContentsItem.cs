/*
 * Sizes a contents entry as a fixed 20-high strip spanning the width of the owning documentation's
 * default page format.
 */
using System.Drawing;


namespace ElleRen.Core.Projecting.Documentation
{
        public class ContentsItem:DocumentationItem
        {

            public override RectangleF CalculateBounds(Graphics g)
            {
                
                var maxWidth = Section.Owner.DefaultPageFormat.Width;
                return new RectangleF(0, 0, maxWidth, 20);
            }

        }
}
