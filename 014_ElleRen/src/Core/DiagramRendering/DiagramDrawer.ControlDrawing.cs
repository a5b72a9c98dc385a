using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>
    /// What the diagram control and the dialogs draw through the drawer besides the items: guide
    /// lines and their labels, drop-target highlights, sample texts, and items drawn otherwise.
    /// </summary>
    public partial class DiagramDrawer
    {
        public void DrawLine(Pen pen, Line line)
        {
            DrawLine(pen, line.StartPoint, line.EndPoint);
        }

        /// <summary>The text centred on the point (diagram units).</summary>
        public void DrawCenteredString(string text, Font font, Brush brush, PointF center)
        {
            SizeF size = Graphics.MeasureString(text, font);
            DrawString(text, font, brush, new RectangleF(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width + 1, size.Height + 1));
        }

        /// <summary>The text written rightward from the point (diagram units).</summary>
        public void DrawLeftToRightString(string text, Font font, Brush brush, PointF point)
        {
            SizeF size = Graphics.MeasureString(text, font);
            DrawString(text, font, brush, new RectangleF(point.X, point.Y, size.Width + 1, size.Height + 1));
        }

        /// <summary>The highlight of an element or area that a dragged item would drop into.</summary>
        public void DrawTargetSelection(Brush brush, RectangleF bounds)
        {
            FillRectangle(brush, bounds);
        }

        /// <summary>The text in the style's font, in the given brush (the style's own when null).</summary>
        public void DrawString(string text, TextStyle style, RectangleF bounds, StringFormat format, Brush brush)
        {
            DrawString(text, style.Font, brush ?? style.Brush, bounds, format);
        }

        /// <summary>Draws each of the items with the modification (hidden, another style ...) from the next drawing on.</summary>
        public void AddDrawingModification(IEnumerable<IConcreteDiagramElement> items, DrawingModification modification)
        {
            foreach (IConcreteDiagramElement item in items)
                drawingModifications[item] = modification;
        }
    }
}
