using System.Drawing;
using System.IO;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using SysImage = System.Drawing.Image;
using ElleRen.Core.Serialization;


namespace ElleRen.DiagramTools.DrawingTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ImageItem"/> instances.
    /// </summary>
    public class ImageTool : DrawingTool
    {
        #region Fields
        /// <summary>
        /// Holds the item made by CreateNewItem until the next MouseUp, so the file dialog opens
        /// once the drawing gesture ends. Null means no item is waiting for an image.
        /// </summary>
        private ImageItem activeItem = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public ImageTool(SimDiagramControl control) : base(control)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a new element, which is to be drawn by this tool.
        /// </summary>
        /// <returns>ProjectItem to be drawn by this tool.</returns>
        public override ConcreteDiagramItem CreateNewItem()
        {
            ImageItem newItem = new ImageItem(this.Control.Project,
                this.Control.Project.GenerateUniqueId(true), this.Control.Project.GetDefaultName(typeof(DrawingItem),""));

            newItem.SetDefaultSize();
            // Remembered here so MouseUp can attach an image to the item that was just drawn.
            activeItem = newItem;
            return newItem;
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {
            base.MouseUp(e);

            // The dialog opens only when an item is waiting. Clearing the field afterwards stops
            // later mouse releases from opening it again for the same item.
            if (activeItem != null)
            {
                ChooseImageForItem(activeItem);
                activeItem = null;
            }
        }

        /// <summary>
        /// Lets the user pick an image file and stores its path on the item. If the dialog is
        /// cancelled or any step throws, the item keeps the image it already had.
        /// </summary>
        private void ChooseImageForItem(ImageItem item)
        {
            try
            {
                // Show a dialog requesting to choose an image from file
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                // The first filter entry lists every supported format together, so it is the one
                // selected when the dialog opens.
                dialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf" +
                    "|Enhanced Metafile (*.emf)|*.emf" +
                    "|Windows Metafile (*.wmf)|*.wmf" +
                    "|PNG Image (*.png)|*.png" +
                    "|JPEG Format (*.jpg)|*.jpg" +
                    "|Compuserve GIF (*.gif)|*.gif" +
                    "|Windows Bitmap (*.bmp)|*.bmp" +
                    "|Tagged Image File Format (*.tiff)|*.tiff";

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The file is loaded only to check that it decodes as an image. If FromFile
                    // throws, the item's Image is never set.
                    string fileName = dialog.FileName;
                    // Load the image from the file
                    SysImage image = SysImage.FromFile(fileName);

                    // Set file name as the item's image path
                    item.Image = new ProjectImage(this.Control.Project, fileName, ProjectImageType.ExternalFile);

                    // The item keeps only the file path, not the loaded bitmap, so the bitmap is
                    // disposed here, which also releases the file.
                    image.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Overrides <see cref="DrawingTool.GetDefaultCommand(PointF,ConcreteDiagramItem)"/>.
        /// </summary>
        /// <param name="location">Location of the new item.</param>
        /// <param name="overItem">It is not considered in this method.</param>
        /// <returns><c>CreateCommand</c> instance based on the result of an
        /// invokation of the <see cref="M:CreateNewItem()"/> method.</returns>
        public override Command GetDefaultCommand(PointF location, ConcreteDiagramItem overItem)
        {
            // On this path the image is chosen before the command is built. The returned command
            // is not executed here; that is left to the caller.
            ConcreteDiagramItem newItem = CreateNewItem();
            newItem.Location = location;
            ChooseImageForItem(newItem as ImageItem);
            return new CreateCommand(newItem, Control.Diagram,
                Properties.Settings.Default.DefaultElementProjectVisibility);
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ImageItem);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(AbstractShapeItem);
        }
        #endregion
    }
}
