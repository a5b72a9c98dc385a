/*
 * Defines the drawing operations and surface state that renderers use, so the same rendering code
 * can run on GdiGraphics or on another implementation. Its members mirror System.Drawing.Graphics
 * signature for signature, which lets an implementation forward each call directly. Callers see
 * state such as Transform, Clip and PageUnit persist between calls until it is changed, or until
 * Restore brings back a state taken with Save.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// A drawing surface with the members of System.Drawing.Graphics that the renderers call, so that
    /// a drawing can go to the screen, a bitmap or another target (GdiGraphics: Windows GDI+).
    /// </summary>
    public interface IGraphics
    {
        /// <summary>
        /// The dots per inch of the device, rounded: what DpiY gives for a screen.
        /// </summary>
        int DeviceDpi { get; }
        /// <summary>
        /// Quality and mode properties are surface state: a value applies to every later call until
        /// it is set again. A renderer that changes one for a single shape has to put it back
        /// afterwards, for example through Save and Restore.
        /// </summary>
        SmoothingMode SmoothingMode { get; set; }
        Region Clip { get; set; }
        Matrix Transform { get; set; }
        CompositingQuality CompositingQuality { get; set; }
        InterpolationMode InterpolationMode { get; set; }
        PixelOffsetMode PixelOffsetMode { get; set; }
        TextRenderingHint TextRenderingHint { get; set; }
        CompositingMode CompositingMode { get; set; }
        /// <summary>
        /// Coordinates and sizes passed to every drawing and measuring member below are read in
        /// this unit and then mapped through Transform.
        /// </summary>
        GraphicsUnit PageUnit { get; set; }
        int TextContrast { get; set; }
        /// <summary>
        /// Unrounded vertical resolution; DeviceDpi is the same value rounded to an integer.
        /// </summary>
        float DpiY { get; }

        /// <summary>
        /// The int and float overloads cover the same shapes; the float ones keep sub-pixel
        /// positions, which scaling transforms would otherwise lose to rounding at the caller.
        /// </summary>
        void FillRectangle(Brush brush, Rectangle rect);
        void FillRectangle(Brush brush, RectangleF rect);
        void FillRectangle(Brush brush, float x, float y, float width, float height);
        void FillRectangle(Brush brush, int x, int y, int width, int height);
        void DrawRectangle(Pen pen, Rectangle rect);
        void DrawRectangle(Pen pen, float x, float y, float width, float height);
        void DrawRectangle(Pen pen, int x, int y, int width, int height);
        void FillEllipse(Brush brush, Rectangle rect);
        void FillEllipse(Brush brush, RectangleF rect);
        void FillEllipse(Brush brush, float x, float y, float width, float height);
        void FillEllipse(Brush brush, int x, int y, int width, int height);
        void DrawEllipse(Pen pen, Rectangle rect);
        void DrawEllipse(Pen pen, RectangleF rect);
        void DrawEllipse(Pen pen, float x, float y, float width, float height);
        void DrawEllipse(Pen pen, int x, int y, int width, int height);
        void DrawLine(Pen pen, Point pt1, Point pt2);
        void DrawLine(Pen pen, PointF pt1, PointF pt2);
        void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
        void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
        /// <summary>
        /// DrawLines joins consecutive points into an open path, while DrawPolygon below also joins
        /// the last point back to the first.
        /// </summary>
        void DrawLines(Pen pen, Point[] points);
        void DrawLines(Pen pen, PointF[] points);
        void DrawPolygon(Pen pen, Point[] points);
        void DrawPolygon(Pen pen, PointF[] points);
        void FillPolygon(Brush brush, Point[] points);
        void FillPolygon(Brush brush, PointF[] points);
        /// <summary>
        /// The curve passes through every given point, unlike a Bezier, whose control points the
        /// curve only approaches.
        /// </summary>
        void DrawCurve(Pen pen, Point[] points);
        void DrawCurve(Pen pen, PointF[] points);
        void DrawCurve(Pen pen, PointF[] points, float tension);
        void FillClosedCurve(Brush brush, Point[] points);
        void FillClosedCurve(Brush brush, PointF[] points);
        void DrawArc(Pen pen, Rectangle rect, float startAngle, float sweepAngle);
        void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle);
        void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawPath(Pen pen, GraphicsPath path);
        void FillPath(Brush brush, GraphicsPath path);
        /// <summary>
        /// The position-only overloads size the image by its own resolution; the rectangle
        /// overloads stretch it to the given rectangle.
        /// </summary>
        void DrawImage(Image image, Point point);
        void DrawImage(Image image, PointF point);
        void DrawImage(Image image, int x, int y);
        void DrawImage(Image image, float x, float y);
        void DrawImage(Image image, Rectangle rect);
        void DrawImage(Image image, RectangleF rect);
        void DrawImage(Image image, int x, int y, int width, int height);
        void DrawImage(Image image, float x, float y, float width, float height);
        void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, GraphicsUnit srcUnit);
        void DrawImage(Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit);
        void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr);
        void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr);
        /// <summary>
        /// The point overloads place the text's top-left corner at the point without wrapping; the
        /// rectangle overloads wrap and clip the text inside the rectangle.
        /// </summary>
        void DrawString(string s, Font font, Brush brush, float x, float y);
        void DrawString(string s, Font font, Brush brush, PointF point);
        void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle);
        void DrawString(string s, Font font, Brush brush, float x, float y, StringFormat format);
        void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format);
        void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format);
        SizeF MeasureString(string text, Font font);
        SizeF MeasureString(string text, Font font, int width);
        SizeF MeasureString(string text, Font font, SizeF layoutArea);
        SizeF MeasureString(string text, Font font, int width, StringFormat format);
        SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat stringFormat);
        SizeF MeasureString(string text, Font font, PointF origin, StringFormat stringFormat);
        /// <summary>
        /// Ranges must be set on the StringFormat beforehand, and each returned Region covers one
        /// range.
        /// </summary>
        Region[] MeasureCharacterRanges(string text, Font font, RectangleF layoutRect, StringFormat stringFormat);
        /// <summary>
        /// Clip areas are given in current coordinates, so the Transform in effect when the clip is
        /// set decides where it lands.
        /// </summary>
        void SetClip(Rectangle rect);
        void SetClip(RectangleF rect);
        void SetClip(GraphicsPath path);
        void SetClip(Region region, CombineMode combineMode);
        void SetClip(Rectangle rect, CombineMode combineMode);
        void SetClip(RectangleF rect, CombineMode combineMode);
        void SetClip(GraphicsPath path, CombineMode combineMode);
        void ResetClip();
        /// <summary>
        /// Each call composes with the existing Transform rather than replacing it; ResetTransform
        /// returns to the identity.
        /// </summary>
        void TranslateTransform(float dx, float dy);
        void TranslateTransform(float dx, float dy, MatrixOrder order);
        void ScaleTransform(float sx, float sy);
        void ScaleTransform(float sx, float sy, MatrixOrder order);
        void ResetTransform();
        /// <summary>
        /// The returned GraphicsState is only meaningful to Restore on the same surface it came
        /// from.
        /// </summary>
        GraphicsState Save();
        void Restore(GraphicsState gstate);
    }
}
