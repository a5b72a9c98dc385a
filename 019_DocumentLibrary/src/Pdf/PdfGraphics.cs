using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;

namespace DocumentLibrary.Pdf
{
    /// <summary>
    /// Draws System.Drawing images, shapes, paths and text onto a PDF page through PDFsharp's
    /// XGraphics. Brushes other than solid ones paint with their first colour.
    /// </summary>
    public class PdfGraphics : IDisposable
    {
        private readonly XGraphics graphics;

        public PdfGraphics(XGraphics graphics)
        {
            this.graphics = graphics;
        }

        public void ScaleTransform(float scaleX, float scaleY)
        {
            graphics.ScaleTransform(scaleX, scaleY);
        }

        public void DrawImage(Image image, RectangleF bounds)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                using (XImage pdfImage = XImage.FromStream(stream))
                    graphics.DrawImage(pdfImage, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }

        public void DrawRectangle(Pen pen, Rectangle rectangle)
        {
            graphics.DrawRectangle(new XPen(ToColor(pen.Color), pen.Width), rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public void FillPath(Brush brush, GraphicsPath path)
        {
            graphics.DrawPath(ToBrush(brush), ToPath(path));
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF bounds)
        {
            var style = (font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (font.Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            graphics.DrawString(text, new XFont(font.Name, font.SizeInPoints, style), ToBrush(brush),
                new XRect(bounds.X, bounds.Y, bounds.Width, bounds.Height), XStringFormats.TopLeft);
        }

        private static XColor ToColor(Color color)
        {
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        private static XBrush ToBrush(Brush brush)
        {
            switch (brush)
            {
                case SolidBrush solid: return new XSolidBrush(ToColor(solid.Color));
                case LinearGradientBrush gradient: return new XSolidBrush(ToColor(gradient.LinearColors[0]));
                case PathGradientBrush radial: return new XSolidBrush(ToColor(radial.CenterColor));
                default: return XBrushes.Black;
            }
        }

        /// <summary>
        /// Copies the figures of a GDI+ path: its lines, Bézier curves and closings.
        /// </summary>
        private static XGraphicsPath ToPath(GraphicsPath path)
        {
            var result = new XGraphicsPath { FillMode = path.FillMode == FillMode.Winding ? XFillMode.Winding : XFillMode.Alternate };
            if (path.PointCount == 0) return result;
            PointF[] points = path.PathPoints;
            byte[] types = path.PathTypes;
            XPoint last = new XPoint(points[0].X, points[0].Y);
            for (int i = 0; i < points.Length; i++)
            {
                var type = (PathPointType)(types[i] & (byte)PathPointType.PathTypeMask);
                XPoint point = new XPoint(points[i].X, points[i].Y);
                if (type == PathPointType.Start)
                    result.StartFigure();
                else if (type == PathPointType.Bezier && i + 2 < points.Length)
                {
                    XPoint second = new XPoint(points[i + 1].X, points[i + 1].Y);
                    point = new XPoint(points[i + 2].X, points[i + 2].Y);
                    result.AddBezier(last, new XPoint(points[i].X, points[i].Y), second, point);
                    i += 2;
                }
                else
                    result.AddLine(last, point);
                last = point;
                if ((types[i] & (byte)PathPointType.CloseSubpath) != 0)
                    result.CloseFigure();
            }
            return result;
        }

        public void Dispose()
        {
            graphics.Dispose();
        }
    }
}
