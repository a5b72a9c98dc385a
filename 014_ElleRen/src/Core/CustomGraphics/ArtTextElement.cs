/*
 * Makes the closed outline of the text in the element's font and stretches it over the normalized
 * bounds, scaling width and height separately.
 */
using System.Drawing.Drawing2D;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>A text of a graphic drawn as a shape: its letters' outlines stretched over the bounds, filled and outlined.</summary>
    public class ArtTextElement : TextElement
    {
        protected override string XmlName
        {
            get { return "art-text"; }
        }

        protected override bool IsClosed
        {
            get { return true; }
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            if (string.IsNullOrEmpty(Text)) return path;
            path.AddString(Text, Font.FontFamily, (int)Font.Style, Font.Size, PointF.Empty, StringFormat.GenericTypographic);
            RectangleF textBounds = path.GetBounds();
            RectangleF bounds = NormalizedBounds;
            // Text with no extent, such as only spaces, is left unscaled, which avoids dividing by
            // zero.
            if (textBounds.Width <= 0 || textBounds.Height <= 0) return path;
            using (Matrix matrix = new Matrix())
            {
                // Matrix calls prepend, so points are moved to the origin first, then scaled, then
                // placed; text bounds at x 10, width 50, into bounds at x 100, width 200, send x
                // 60 to 300.
                matrix.Translate(bounds.X, bounds.Y);
                matrix.Scale(bounds.Width / textBounds.Width, bounds.Height / textBounds.Height);
                matrix.Translate(-textBounds.X, -textBounds.Y);
                path.Transform(matrix);
            }
            return path;
        }
    }
}
