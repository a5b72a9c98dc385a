/*
 * Lets the user pick an image file and returns a combined command that gives the context element
 * that image and switches its presentation style to CustomImage. Cancelling the file dialog
 * returns null, so no command is built. Only Context.Element is changed, not the rest of the
 * selection.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Element
{
    public class SetElementCustomPresentationAction : CommandBuilderAction
    {
		public SetElementCustomPresentationAction(CommandContext context) : base(context)
        {
        }

        public override Command BuildCommand()
        {
            // The first filter entry matches all listed image extensions at once and is the
            // default; each later entry narrows the list to one format.
            var openDialog = new OpenFileDialog
                             {
                                 Filter =
                                     "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|" +
                                     "Enhanced Metafile (*.emf)|*.emf|" +
                                     "Windows Metafile (*.wmf)|*.wmf|" +
                                     "PNG Image (*.png)|*.png|" +
                                     "JPEG Format (*.jpg)|*.jpg|" +
                                     "Compuserve GIF (*.gif)|*.gif|" +
                                     "Windows Bitmap (*.bmp)|*.bmp|" +
                                     "Tagged Image File Format (*.tiff)|*.tiff"
                             };
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
            	var element = Context.Element;
                // The chosen path is wrapped as a ProjectImage of type Image, tied to the current
                // project.
                var changeImageCommand = new ChangeCustomImageCommand(new List<IConcreteDiagramElement> {element},
                                                                      new ProjectImage(Context.Project,
                                                                          openDialog.FileName, ProjectImageType.Image));
                var commandChangePresentation =
                    new ChangePresentationStyleCommand(new List<IConcreteDiagramElement> {element},
                                                       PresentationStyle.CustomImage);
                // Both commands target the same single-element list. The image command is listed
                // before the style command, and the two are combined under one name.
                return new CombinedCommand("SetCustomImage",
                                           new List<Command> {changeImageCommand, commandChangePresentation});
            }
            return null;
        }
    }
}
