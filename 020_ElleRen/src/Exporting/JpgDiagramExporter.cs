using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using ElleRen.Core.Projecting;

namespace ElleRen.Exporting
{
    /// <summary>
    /// Represents an exporter that save model diagram to JPG format.
    /// </summary>
    public class JpgDiagramExporter : BitmapDiagramExporter
    {
        /// <summary>
        /// Initializes a new instance of <see cref="JpgDiagramExporter" /> class.
        /// </summary>
        public JpgDiagramExporter()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="JpgDiagramExporter" /> class.
        /// </summary>
        public JpgDiagramExporter(Diagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// When overrided in derived class, exports model diagram to file.
        /// </summary>
        /// <param name="fileName">
        /// Destination file name.
        /// </param>
        public override void ExportToFile(string fileName)
        {
            // Renders the diagram to a bitmap, then writes it as JPEG; the bitmap is not disposed
            // here.
            Image image = GetBitmap();
            try
            {
                image.Save(fileName, ImageFormat.Jpeg);
            }
            catch (IOException ex)
            {
                throw new SavingException(ex);
            }
        }
    }
}
