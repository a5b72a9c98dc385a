using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Projecting.Documentation
{
    /// <summary>
    /// An item placed in a section of the project's documentation (text, heading, element,
    /// table, contents ...): its place in the section, its style, the room it takes and how it
    /// draws itself into the bounds that the renderer gives it.
    /// </summary>
    public abstract class DocumentationItem
    {
        public Section Section { get; set; }

        /// <summary>The item's position in its section's list.</summary>
        public int Index { get; set; }

        public FieldStyle Style { get; set; } = new FieldStyle();

        /// <summary>The room the item takes on the page, at the origin.</summary>
        public abstract RectangleF CalculateBounds(Graphics g);

        public void Draw(Graphics g, RectangleF itemBounds, int dpi)
        {
            DrawContent(g, itemBounds, dpi);
        }

        /// <summary>Items that only reserve room draw nothing.</summary>
        protected virtual void DrawContent(Graphics g, RectangleF itemBounds, int dpi) { }
    }
}
