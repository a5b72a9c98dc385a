/*
 * Reserves a 20-high box as wide as the default page format for an element table entry, without
 * measuring anything.
 */
using System.Drawing;


namespace ElleRen.Core.Projecting.Documentation
{
        public class ElementTableItem : DocumentationItem
        {

            public override RectangleF CalculateBounds(Graphics g)
            {

                var maxWidth = Section.Owner.DefaultPageFormat.Width;
                return new RectangleF(0, 0, maxWidth, 20);
            }

        }
}
