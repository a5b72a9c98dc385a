/*
 * Lets the user choose an image file, reads its pixel size, and builds a CreateCommand that adds
 * an image item of that size, centered on the displayed canvas, to the current diagram. If the
 * dialog is cancelled or reading the file fails, no item is built and null is returned.
 */
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Commands;
using ElleRen.Core.Types;
using ElleRen.Core;
using ElleRen.Core.Modelling.Diagrams;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.TaggedValues;
using ElleRen.Core.Modelling;

namespace ElleRen.Actions.Insert
{
  /// <summary>
  /// Class that represents the action for inserting a picture.
  /// </summary>
  public class InsertPictureAction : CommandBuilderAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InsertPictureAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public InsertPictureAction(CommandContext context)
      : base 
      (
        context
      )
    {
    }
    
		/// <summary>
		/// Builds the command.
		/// </summary>
		/// <returns>The command.</returns>
		public override GarreTix.Common.Commands.Command BuildCommand()
		{
      ProjectImage image = null;
      int width = 1;
      int height = 1;
     
      // Any exception thrown here before image is assigned leaves image null, so the method falls
      // through to returning null.
      try
      {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|Enhanced Metafile (*.emf)|*.emf|Windows Metafile (*.wmf)|*.wmf|PNG Image (*.png)|*.png|JPEG Format (*.jpg)|*.jpg|Compuserve GIF (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|Tagged Image File Format (*.tiff)|*.tiff";
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          string filePath = dialog.FileName;
          // The file is opened only to read its width and height; the ProjectImage is given the
          // file path, and this Image is disposed afterwards.
          Image fileImage = Image.FromFile(filePath);
          width = fileImage.Width;
          height = fileImage.Height;
          image = new ProjectImage
            (
              this.Context.Project,
              filePath,
              ProjectImageType.Unknown
            );
          fileImage.Dispose();
        }
      }
      catch
      {
      }
      
      if (image != null)
      {
        ImageItem imageItem = new ImageItem
          (
            this.Context.Project,
            this.Context.Project.GenerateUniqueId(true),
            this.Context.Project.GetDefaultName(typeof(DrawingItem), "")
          );
      
        imageItem.Image = image;
        // The item first takes the image's pixel size at the origin, then is moved so it is
        // centered in the canvas's displayed bounds.
        imageItem.Bounds = new RectangleF(0f, 0f, width, height);
        imageItem.Bounds = DrawingUtils.CenterRectangle(imageItem.Bounds, this.Context.Processor.Canvas.DisplayedBounds);

        return new CreateCommand(imageItem, this.Context.Diagram, ElementProjectVisibility.Visible);
      }
      // Null means there is nothing to create, because the dialog was cancelled or the image could
      // not be read.
      return null;
    }
  }
}
