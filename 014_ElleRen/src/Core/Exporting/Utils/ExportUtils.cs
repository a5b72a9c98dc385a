using System.Drawing;
using System.IO;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Projecting;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace ElleRen.Core.Exporting.Utils
{
    public static class ExportUtils
    {
        /// <summary>
        /// Writes the diagram as a PDF of one page of the settings' page size, the drawing shrunk
        /// to fit inside a margin of half an inch.
        /// </summary>
        public static void ExportToPdf(GarreTixPath fileName, ExportSettings settings, Diagram diagram)
        {
            PngDiagramExporter exporter = new PngDiagramExporter(diagram) { Settings = settings };
            byte[] png;
            using (Image image = exporter.GetBitmap())
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                png = stream.ToArray();
            }

            // PdfSharpCore reads pictures through the ImageSharp image source
            MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl ??=
                new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();
            SizeF pageSize = GetPageSizeInPoints(settings.PageSize);
            page.Width = XUnit.FromPoint(pageSize.Width);
            page.Height = XUnit.FromPoint(pageSize.Height);
            using (XImage picture = XImage.FromStream(() => new MemoryStream(png)))
            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            {
                const double margin = 36;
                double scale = System.Math.Min(1, System.Math.Min((pageSize.Width - 2 * margin) / picture.PointWidth, (pageSize.Height - 2 * margin) / picture.PointHeight));
                double width = picture.PointWidth * scale;
                double height = picture.PointHeight * scale;
                graphics.DrawImage(picture, (pageSize.Width - width) / 2, (pageSize.Height - height) / 2, width, height);
            }
            using (MemoryStream output = new MemoryStream())
            {
                document.Save(output, false);
                ApplicationProfile.Default.SaveByteFile(fileName, output.ToArray());
            }
        }

        /// <summary>
        /// Width and height of the page in points (1/72 inch).
        /// </summary>
        private static SizeF GetPageSizeInPoints(PdfPageSize size)
        {
            switch (size)
            {
                case PdfPageSize.Letter: return new SizeF(612, 792);
                case PdfPageSize.Legal: return new SizeF(612, 1008);
                case PdfPageSize.Tabloid: return new SizeF(792, 1224);
                case PdfPageSize.A0: return new SizeF(2384, 3370);
                case PdfPageSize.A3: return new SizeF(842, 1191);
                case PdfPageSize.A3ROTATED: return new SizeF(1191, 842);
                case PdfPageSize.A4ROTATED: return new SizeF(842, 595);
                case PdfPageSize.A5: return new SizeF(420, 595);
                case PdfPageSize.ArchA: return new SizeF(648, 864);
                case PdfPageSize.ArchB: return new SizeF(864, 1296);
                case PdfPageSize.ArchC: return new SizeF(1296, 1728);
                case PdfPageSize.ArchD: return new SizeF(1728, 2592);
                case PdfPageSize.ArchE: return new SizeF(2592, 3456);
                case PdfPageSize.ArchE1: return new SizeF(2160, 3024);
                default: return new SizeF(595, 842);
            }
        }
    }
}
