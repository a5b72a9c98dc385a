using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    /// <summary>
    /// Asks the user for the picture file of an image item placed without one (the diagram asks
    /// once the drawing gesture ends; the tool catalog's image tool places the item).
    /// </summary>
    public static class ImageTool
    {
        /// <summary>
        /// The file is opened as an Image only as a check: a file that cannot load throws, and the
        /// item keeps no image.
        /// </summary>
        public static void ChooseImageForItem(CanvasProcessor canvas, ConcreteImage item)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                // The first filter entry lists all supported formats.
                dialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|" +
                                "Enhanced Metafile (*.emf)|*.emf|" +
                                "Windows Metafile (*.wmf)|*.wmf|" +
                                "PNG Image (*.png)|*.png|" +
                                "JPEG Format (*.jpg)|*.jpg|" +
                                "Compuserve GIF (*.gif)|*.gif|" +
                                "Windows Bitmap (*.bmp)|*.bmp|" +
                                "Tagged Image File Format (*.tiff)|*.tiff";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    System.Drawing.Image image = System.Drawing.Image.FromFile(fileName);
                    // The project image refers to the file by path.
                    item.Image = new ProjectImage(canvas.Project, new GarreTixPath(PathKind.LocalComputer, fileName), ProjectImageType.Link);
                    image.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
