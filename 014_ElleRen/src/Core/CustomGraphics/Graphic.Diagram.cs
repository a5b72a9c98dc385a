using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>The graphic drawn on diagrams and made from diagram elements.</summary>
    public partial class Graphic
    {
        /// <summary>
        /// Draws the graphic on a diagram, its main bounds stretched onto the bounds (diagram
        /// coordinates). With useStyleColors the elements take the colours of the style (the
        /// element's own style when none is given); fill draws the elements' areas only, not their
        /// outlines.
        /// </summary>
        public void Draw(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds, ConcreteDiagramElement item, bool useStyleColors, bool fill = false, ItemStyle style = null)
        {
            Rectangle source = MainBounds.IsEmpty ? GetBounds() : MainBounds;
            if (source.Width == 0 || source.Height == 0) return;
            Rectangle target = drawer.RectangleToScreen(bounds);
            float scaleX = (float)target.Width / source.Width;
            float scaleY = (float)target.Height / source.Height;
            using (Matrix transform = new Matrix(scaleX, 0, 0, scaleY, target.X - source.X * scaleX, target.Y - source.Y * scaleY))
                Draw(drawer.Graphics, transform, useStyleColors ? style ?? item?.Style : null, fill);
        }

        /// <summary>A graphic of the outline of a diagram element, placed at the origin, for the graphics library.</summary>
        public static Graphic CreateFromDrawingItem(IConcreteDiagramElement item)
        {
            Graphic graphic = new Graphic();
            using (GraphicsPath path = item.GetOutlinePath())
            {
                PathElement element = new PathElement(path);
                ItemStyle style = (item as ConcreteDiagramElement)?.Style;
                if (style != null)
                {
                    element.FillColor = style.BackgroundColor;
                    element.LineColor = style.Border.BorderColor;
                }
                graphic.elements.Add(element);
            }
            graphic.MoveTo(0, 0);
            return graphic;
        }
    }
}
