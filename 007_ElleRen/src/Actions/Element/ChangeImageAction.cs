/*
 * Builds a command that sets a custom image on the context element from a file picked in an open
 * dialog. It returns null when the dialog is cancelled.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Element
{
    public class ChangeImageAction : CommandBuilderAction
    {
        #region Constructors
        public ChangeImageAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            OpenFileDialog entryDialog = new OpenFileDialog();
            // Each filter entry is a description and pattern pair separated by a pipe. The first
            // entry groups all supported formats so they show together, and the later entries
            // narrow the list to one format each.
            entryDialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|" +
                "Enhanced Metafile (*.emf)|*.emf|Windows Metafile (*.wmf)|*.wmf|" +
                "PNG Image (*.png)|*.png|JPEG Format (*.jpg)|*.jpg|" +
                "Compuserve GIF (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|" +
                "Tagged Image File Format (*.tiff)|*.tiff";
            if (entryDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the context element gets the image, wrapped in a one-item list, and the
                // chosen file is stored as a ProjectImage of the current project.
                IConcreteDiagramElement elementToSetImageOn = Context.Element;
                ChangeCustomImageCommand cmd = new ChangeCustomImageCommand(
                    new List<IConcreteDiagramElement>() { elementToSetImageOn }, new ProjectImage(Context.Project, 
                    new GarreTixPath(PathKind.Relative, entryDialog.FileName)));

                return cmd;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
