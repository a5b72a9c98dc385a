/*
 * Adapts a System.Drawing.Graphics to IGraphics so that renderers written against the interface
 * can draw through GDI+. The constructor stores the Graphics once, and every later property and
 * method reads or writes that same object. State set through one call (transform, clip, smoothing,
 * page unit) therefore stays in effect for all later calls. Any other code holding the same
 * Graphics also sees it. Nothing here disposes the Graphics, so whoever created it keeps it and
 * must keep it alive while this wrapper is in use.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace GarreTix.Common.Drawing
{
    /// <summary>
    /// IGraphics over a System.Drawing.Graphics, handing every call to it.
    /// </summary>
    public class GdiGraphics : IGraphics
    {
        /// <summary>
        /// The argument is stored as given with no null check, so a null Graphics only fails later,
        /// at the first property or drawing call.
        /// </summary>
        public GdiGraphics(System.Drawing.Graphics graphics)
        {
            Graphics = graphics;
        }

        /// <summary>
        /// The wrapped surface, exposed so that callers needing a Graphics member that IGraphics
        /// lacks can reach it directly; changes made there also show through this wrapper.
        /// </summary>
        public System.Drawing.Graphics Graphics { get; }

        /// <summary>
        /// Same object as Graphics under a shorter name; both getters return the one stored
        /// reference.
        /// </summary>
        public System.Drawing.Graphics G => Graphics;

        /// <summary>
        /// Rounds the vertical resolution with Math.Round, whose default rounds halves to even:
        /// 143.7 gives 144, and 96.5 gives 96. Only DpiY is read, so a device with different
        /// horizontal and vertical resolutions reports its vertical one.
        /// </summary>
        public int DeviceDpi => (int)Math.Round(Graphics.DpiY);

        public SmoothingMode SmoothingMode
        {
            get { return Graphics.SmoothingMode; }
            set { Graphics.SmoothingMode = value; }
        }

        /// <summary>
        /// GDI+ builds a new Region on each read of Clip, so the caller owns the returned object
        /// and disposes it.
        /// </summary>
        public Region Clip
        {
            get { return Graphics.Clip; }
            set { Graphics.Clip = value; }
        }

        /// <summary>
        /// Reading Transform yields a copy of the current matrix, and changing that Matrix alters
        /// nothing until it is assigned back, so adjust the transform by reading it, modifying it
        /// and setting it again.
        /// </summary>
        public Matrix Transform
        {
            get { return Graphics.Transform; }
            set { Graphics.Transform = value; }
        }

        public CompositingQuality CompositingQuality
        {
            get { return Graphics.CompositingQuality; }
            set { Graphics.CompositingQuality = value; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return Graphics.InterpolationMode; }
            set { Graphics.InterpolationMode = value; }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get { return Graphics.PixelOffsetMode; }
            set { Graphics.PixelOffsetMode = value; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return Graphics.TextRenderingHint; }
            set { Graphics.TextRenderingHint = value; }
        }

        public CompositingMode CompositingMode
        {
            get { return Graphics.CompositingMode; }
            set { Graphics.CompositingMode = value; }
        }

        /// <summary>
        /// Changes the unit that every later coordinate and size is read in; with
        /// GraphicsUnit.Inch, a height of 1 covers DpiY device pixels, for example 96 on a 96 dpi
        /// screen.
        /// </summary>
        public GraphicsUnit PageUnit
        {
            get { return Graphics.PageUnit; }
            set { Graphics.PageUnit = value; }
        }

        /// <summary>
        /// The value is passed straight through, and GDI+ accepts only 0 to 12.
        /// </summary>
        public int TextContrast
        {
            get { return Graphics.TextContrast; }
            set { Graphics.TextContrast = value; }
        }


        /// <summary>
        /// The exact vertical resolution as a float, unlike DeviceDpi, which rounds it; use this
        /// one when a fraction of a pixel matters in unit conversions.
        /// </summary>
        public float DpiY
        {
            get { return Graphics.DpiY; }
        }



        /// <summary>
        /// Every member from here on forwards its arguments unchanged to the Graphics method with
        /// the same name and overload. Coordinates are therefore in the current PageUnit and pass
        /// through the current Transform and Clip.
        /// </summary>
        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
        public void FillRectangle(Brush brush, RectangleF rect) { Graphics.FillRectangle(brush, rect); }
        public void FillRectangle(Brush brush, float x, float y, float width, float height) { Graphics.FillRectangle(brush, x, y, width, height); }
        public void FillRectangle(Brush brush, int x, int y, int width, int height) { Graphics.FillRectangle(brush, x, y, width, height); }
        public void DrawRectangle(Pen pen, Rectangle rect) { Graphics.DrawRectangle(pen, rect); }
        public void DrawRectangle(Pen pen, float x, float y, float width, float height) { Graphics.DrawRectangle(pen, x, y, width, height); }
        public void DrawRectangle(Pen pen, int x, int y, int width, int height) { Graphics.DrawRectangle(pen, x, y, width, height); }
        public void FillEllipse(Brush brush, Rectangle rect) { Graphics.FillEllipse(brush, rect); }
        public void FillEllipse(Brush brush, RectangleF rect) { Graphics.FillEllipse(brush, rect); }
        public void FillEllipse(Brush brush, float x, float y, float width, float height) { Graphics.FillEllipse(brush, x, y, width, height); }
        public void FillEllipse(Brush brush, int x, int y, int width, int height) { Graphics.FillEllipse(brush, x, y, width, height); }
        public void DrawEllipse(Pen pen, Rectangle rect) { Graphics.DrawEllipse(pen, rect); }
        public void DrawEllipse(Pen pen, RectangleF rect) { Graphics.DrawEllipse(pen, rect); }
        public void DrawEllipse(Pen pen, float x, float y, float width, float height) { Graphics.DrawEllipse(pen, x, y, width, height); }
        public void DrawEllipse(Pen pen, int x, int y, int width, int height) { Graphics.DrawEllipse(pen, x, y, width, height); }
        public void DrawLine(Pen pen, Point pt1, Point pt2) { Graphics.DrawLine(pen, pt1, pt2); }
        public void DrawLine(Pen pen, PointF pt1, PointF pt2) { Graphics.DrawLine(pen, pt1, pt2); }
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { Graphics.DrawLine(pen, x1, y1, x2, y2); }
        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2) { Graphics.DrawLine(pen, x1, y1, x2, y2); }
        public void DrawLines(Pen pen, Point[] points) { Graphics.DrawLines(pen, points); }
        public void DrawLines(Pen pen, PointF[] points) { Graphics.DrawLines(pen, points); }
        public void DrawPolygon(Pen pen, Point[] points) { Graphics.DrawPolygon(pen, points); }
        public void DrawPolygon(Pen pen, PointF[] points) { Graphics.DrawPolygon(pen, points); }
        public void FillPolygon(Brush brush, Point[] points) { Graphics.FillPolygon(brush, points); }
        public void FillPolygon(Brush brush, PointF[] points) { Graphics.FillPolygon(brush, points); }
        public void DrawCurve(Pen pen, Point[] points) { Graphics.DrawCurve(pen, points); }
        public void DrawCurve(Pen pen, PointF[] points) { Graphics.DrawCurve(pen, points); }
        /// <summary>
        /// Tension controls how far the curve bends away from straight segments; the two-argument
        /// overloads leave it at the GDI+ default of 0.5.
        /// </summary>
        public void DrawCurve(Pen pen, PointF[] points, float tension) { Graphics.DrawCurve(pen, points, tension); }
        public void FillClosedCurve(Brush brush, Point[] points) { Graphics.FillClosedCurve(brush, points); }
        public void FillClosedCurve(Brush brush, PointF[] points) { Graphics.FillClosedCurve(brush, points); }
        public void DrawArc(Pen pen, Rectangle rect, float startAngle, float sweepAngle) { Graphics.DrawArc(pen, rect, startAngle, sweepAngle); }
        public void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle) { Graphics.DrawArc(pen, rect, startAngle, sweepAngle); }
        public void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle) { Graphics.DrawArc(pen, x, y, width, height, startAngle, sweepAngle); }
        public void DrawPath(Pen pen, GraphicsPath path) { Graphics.DrawPath(pen, path); }
        public void FillPath(Brush brush, GraphicsPath path) { Graphics.FillPath(brush, path); }
        /// <summary>
        /// The overloads taking only a position draw the image at its physical size, so its own
        /// resolution scales it: a 200-pixel-wide image at 72 dpi covers about 267 pixels on a 96
        /// dpi surface.
        /// </summary>
        public void DrawImage(Image image, Point point) { Graphics.DrawImage(image, point); }
        public void DrawImage(Image image, PointF point) { Graphics.DrawImage(image, point); }
        public void DrawImage(Image image, int x, int y) { Graphics.DrawImage(image, x, y); }
        public void DrawImage(Image image, float x, float y) { Graphics.DrawImage(image, x, y); }
        public void DrawImage(Image image, Rectangle rect) { Graphics.DrawImage(image, rect); }
        public void DrawImage(Image image, RectangleF rect) { Graphics.DrawImage(image, rect); }
        public void DrawImage(Image image, int x, int y, int width, int height) { Graphics.DrawImage(image, x, y, width, height); }
        public void DrawImage(Image image, float x, float y, float width, float height) { Graphics.DrawImage(image, x, y, width, height); }
        /// <summary>
        /// The source rectangle or the srcX to srcHeight values pick part of the image in srcUnit,
        /// which is stretched to fill destRect; the ImageAttributes overloads can also recolour it
        /// while drawing.
        /// </summary>
        public void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, GraphicsUnit srcUnit) { Graphics.DrawImage(image, destRect, srcRect, srcUnit); }
        public void DrawImage(Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit) { Graphics.DrawImage(image, destRect, srcRect, srcUnit); }
        public void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr) { Graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, srcUnit, imageAttr); }
        public void DrawImage(Image image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr) { Graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, srcUnit, imageAttr); }
        public void DrawString(string s, Font font, Brush brush, float x, float y) { Graphics.DrawString(s, font, brush, x, y); }
        public void DrawString(string s, Font font, Brush brush, PointF point) { Graphics.DrawString(s, font, brush, point); }
        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle) { Graphics.DrawString(s, font, brush, layoutRectangle); }
        public void DrawString(string s, Font font, Brush brush, float x, float y, StringFormat format) { Graphics.DrawString(s, font, brush, x, y, format); }
        public void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format) { Graphics.DrawString(s, font, brush, point, format); }
        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format) { Graphics.DrawString(s, font, brush, layoutRectangle, format); }
        /// <summary>
        /// Gives the text's size in the current PageUnit. The width and layoutArea overloads wrap
        /// lines at that width, so a longer text comes out taller rather than wider.
        /// </summary>
        public SizeF MeasureString(string text, Font font) { return Graphics.MeasureString(text, font); }
        public SizeF MeasureString(string text, Font font, int width) { return Graphics.MeasureString(text, font, width); }
        public SizeF MeasureString(string text, Font font, SizeF layoutArea) { return Graphics.MeasureString(text, font, layoutArea); }
        public SizeF MeasureString(string text, Font font, int width, StringFormat format) { return Graphics.MeasureString(text, font, width, format); }
        public SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat stringFormat) { return Graphics.MeasureString(text, font, layoutArea, stringFormat); }
        public SizeF MeasureString(string text, Font font, PointF origin, StringFormat stringFormat) { return Graphics.MeasureString(text, font, origin, stringFormat); }
        /// <summary>
        /// Returns one Region for each character range set on the StringFormat through
        /// SetMeasurableCharacterRanges, in layout coordinates; with no ranges set, the array is
        /// empty.
        /// </summary>
        public Region[] MeasureCharacterRanges(string text, Font font, RectangleF layoutRect, StringFormat stringFormat) { return Graphics.MeasureCharacterRanges(text, font, layoutRect, stringFormat); }
        /// <summary>
        /// The overloads without a CombineMode replace the current clip. Those with one combine it
        /// with the existing clip, so Intersect narrows it to the overlap.
        /// </summary>
        public void SetClip(Rectangle rect) { Graphics.SetClip(rect); }
        public void SetClip(RectangleF rect) { Graphics.SetClip(rect); }
        public void SetClip(GraphicsPath path) { Graphics.SetClip(path); }
        public void SetClip(Region region, CombineMode combineMode) { Graphics.SetClip(region, combineMode); }
        public void SetClip(Rectangle rect, CombineMode combineMode) { Graphics.SetClip(rect, combineMode); }
        public void SetClip(RectangleF rect, CombineMode combineMode) { Graphics.SetClip(rect, combineMode); }
        public void SetClip(GraphicsPath path, CombineMode combineMode) { Graphics.SetClip(path, combineMode); }
        public void ResetClip() { Graphics.ResetClip(); }
        /// <summary>
        /// Without a MatrixOrder, the new step is prepended and acts before the existing transform.
        /// After ScaleTransform(2, 2), TranslateTransform(10, 0) moves drawing 20 device pixels,
        /// while passing MatrixOrder.Append moves it 10.
        /// </summary>
        public void TranslateTransform(float dx, float dy) { Graphics.TranslateTransform(dx, dy); }
        public void TranslateTransform(float dx, float dy, MatrixOrder order) { Graphics.TranslateTransform(dx, dy, order); }
        public void ScaleTransform(float sx, float sy) { Graphics.ScaleTransform(sx, sy); }
        public void ScaleTransform(float sx, float sy, MatrixOrder order) { Graphics.ScaleTransform(sx, sy, order); }
        public void ResetTransform() { Graphics.ResetTransform(); }
        /// <summary>
        /// Save returns a token for the current transform, clip and quality settings. Restore with
        /// that token brings them back and also discards every state saved after it, so restoring
        /// an outer state skips any inner ones still open.
        /// </summary>
        public GraphicsState Save() { return Graphics.Save(); }
        public void Restore(GraphicsState gstate) { Graphics.Restore(gstate); }
    }
}
