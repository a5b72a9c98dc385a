/*
 * Lets the user pick an image file and builds a CreateCommand that adds it to the current diagram
 * as a picture element positioned against the visible canvas area. The file is opened only to read
 * its pixel size. The project image refers to the file by its local path and is marked as
 * embedded. Returns null when the dialog is cancelled or reading the file throws.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Actions.Insert
{
	public class InsertPictureAction : CommandBuilderAction
	{
		public InsertPictureAction(CommandContext context)
			: base(context)
		{
		}

		public override Command BuildCommand()
		{
			ProjectImage image = null;
			int width = 1, height = 1;
			try
			{
				var dialog = new OpenFileDialog();
				dialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|Enhanced Metafile (*.emf)|*.emf" +
								"|Windows Metafile (*.wmf)|*.wmf|PNG Image (*.png)|*.png" +
					"|JPEG Format (*.jpg)|*.jpg|Compuserve GIF (*.gif)|*.gif" +
					"|Windows Bitmap (*.bmp)|*.bmp" +
					"|Tagged Image File Format (*.tiff)|*.tiff";
				// Cancelling the dialog leaves image null, which later yields a null command.
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					string fileName = dialog.FileName;
					Image img = Image.FromFile(fileName);
					width = img.Width;
					height = img.Height;
					image = new ProjectImage(Context.Project, new GarreTixPath(PathKind.LocalComputer, fileName), ProjectImageType.Embedded);
					// The loaded image is disposed right after its size is read; the ProjectImage
					// is built from the path, not from this object.
					img.Dispose();
				}
			}
			catch
			{
			}

			// Image is null when the dialog was cancelled or anything in the try block threw,
			// since the empty catch drops the exception.
			if (image != null)
			{
				var picture = new DrawingImage(Context.Project, Context.Project.GetDefaultName(typeof(DrawingImage), Stereotype.EmptyStereotype)).CreateTypedDiagramElement();
				picture.Image = image;
				picture.Bounds = new RectangleF(0, 0, width, height);
				// The picture starts at the origin with the image's pixel size; CenterRectangle
				// then repositions those bounds against the canvas's displayed bounds.
				picture.Bounds = DrawingUtils.CenterRectangle(picture.Bounds, Context.Processor.Canvas.DisplayedBounds);
				var createCommand = new CreateCommand(picture, Context.Diagram, ElementProjectVisibility.Project);
				return createCommand;
			}


			return null;
		}
	}
}
