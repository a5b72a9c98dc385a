/*
 * Gives an element entry a fixed layout box at the origin, as wide as the default page format,
 * with height always 20.
 */
using System.Drawing;


namespace ElleRen.Core.Projecting.Documentation
{
        public class ElementItem:DocumentationItem
        {

            public override RectangleF CalculateBounds(Graphics g)
            {
                
                var maxWidth = Section.Owner.DefaultPageFormat.Width;
                return new RectangleF(0, 0, maxWidth, 20);
            }

        }
}
