/*
 * Builds one combined command that sets a custom image on the context element and switches its
 * presentation style to CustomImage, so the element is shown with the picked file. A cancelled
 * dialog returns null and nothing is changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Element
{
    public class SetElementCustomPresentationAction : CommandBuilderAction
    {
        #region Constructors
        public SetElementCustomPresentationAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            OpenFileDialog entryDialog = new OpenFileDialog();
            // This is the same filter as in the plain image change: an entry for all formats,
            // followed by one entry per format.
            entryDialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.emf;*.wmf|" +
                "Enhanced Metafile (*.emf)|*.emf|Windows Metafile (*.wmf)|*.wmf|" +
                "PNG Image (*.png)|*.png|JPEG Format (*.jpg)|*.jpg|" +
                "Compuserve GIF (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|" +
                "Tagged Image File Format (*.tiff)|*.tiff";

            if (entryDialog.ShowDialog() == DialogResult.OK)
            {
                IConcreteDiagramElement elementToSetImageOn = Context.Element;
                ChangeCustomImageCommand cmdSetLink = new ChangeCustomImageCommand(
                    new List<IConcreteDiagramElement>() { elementToSetImageOn },
                    new ProjectImage(Context.Project, new GarreTixPath(PathKind.Relative, entryDialog.FileName)));

                // Both commands target the same one-element list. The image link is placed first
                // in the combined command and the style second.
                ChangePresentationStyleCommand cmdSetStyle = new ChangePresentationStyleCommand(
                    new List<IConcreteDiagramElement>() { elementToSetImageOn },
                    PresentationStyle.CustomImage);

                // Grouping them under the name SetCustomImage hands the caller a single Command
                // object instead of two separate ones.
                GarreTix.Common.Commands.CombinedCommand fullCmd = new GarreTix.Common.Commands.CombinedCommand(
                    "SetCustomImage", new List<GarreTix.Common.Commands.Command>() { cmdSetLink, cmdSetStyle });
                return fullCmd;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
