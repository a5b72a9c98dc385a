using System.Drawing;

namespace ElleRen.Core.Projecting.Documentation
{
    /// <summary>
    /// A diagram placed on a documentation page; the diagram is chosen after the item is placed.
    /// </summary>
    public class DiagramItem : DocumentationItem
    {
        public Diagram Diagram { get; set; }

        public DiagramItem(Diagram diagram)
        {
            Diagram = diagram;
        }

        /// <summary>
        /// The diagram's used area, shrunk to the page width; a strip of the page width while no
        /// diagram is chosen.
        /// </summary>
        public override RectangleF CalculateBounds(Graphics g)
        {
            var maxWidth = Section.Owner.DefaultPageFormat.Width;
            if (Diagram == null)
                return new RectangleF(0, 0, maxWidth, 20);
            Rectangle used = Diagram.GetUsedBounds();
            float scale = used.Width > maxWidth ? maxWidth / used.Width : 1f;
            return new RectangleF(0, 0, used.Width * scale, used.Height * scale);
        }
    }
}
