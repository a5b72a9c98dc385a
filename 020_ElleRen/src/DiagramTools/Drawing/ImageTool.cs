using System;
using ElleRen.Canvas;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.DiagramTools.Drawing
{
    /// <summary>
    /// Places image items and asks the user for the picture file.
    /// </summary>
    public class ImageTool : DrawingTool
    {
        /// <summary>
        /// Item made by the last CreateNewItem, waiting for its image on pen up; cleared after use.
        /// </summary>
        private ImageItem activeItem;

        public ImageTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        /// <summary>
        /// Also remembers the item so PenUp can prompt for its image.
        /// </summary>
        public override IConcreteDiagramElement CreateNewItem()
        {
            var item = new ImageItem(Canvas.Project, Canvas.Project.GenerateUniqueId(), Canvas.Project.GetDefaultName(typeof(DrawingItem)));
            item.SetDefaultSize();
            activeItem = item;
            return item;
        }

        public override void PenUp(PenEventArgs e)
        {
            base.PenUp(e);
            if (activeItem != null)
            {
                ChooseImageForItem(activeItem);
                activeItem = null;
            }
        }

        /// <summary>
        /// The file is opened as an Image only as a check: a file that cannot load throws, and the
        /// item keeps no image.
        /// </summary>
        private void ChooseImageForItem(ImageItem item)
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
                    item.Image = new ProjectImage(Canvas.Project, fileName, ProjectImageType.File);
                    image.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Click placement asks for the image before the create command is built.
        /// </summary>
        public override Command GetDefaultCommand(System.Drawing.PointF location, IConcreteDiagramElement overItem)
        {
            IConcreteDiagramElement item = CreateNewItem();
            item.Location = location;
            ChooseImageForItem(item as ImageItem);
            return new CreateCommand(item, Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ImageItem);
        }

        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
    }
}
