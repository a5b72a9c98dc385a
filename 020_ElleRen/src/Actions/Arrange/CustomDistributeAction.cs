/*
 * Builds a distribution command from a modal dialog over the current selection only, returning the
 * dialog's Result on OK and null otherwise.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Distribution;
using ElleRen.Properties;

namespace ElleRen.Actions.Arrange
{
    /// <summary>
    /// Opens distribution dialog.
    /// </summary>
    public class CustomDistributeAction : CommandBuilderAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomDistributeAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// The build action.
        /// </summary>
        public override Command BuildCommand()
        {
            // Only the selected elements are passed; nothing here checks for an empty selection
            // before the dialog opens.
            DistributeForm form = new DistributeForm(Context.GetSelectedElements());

            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.Result;
            }

            // Any dialog result other than OK yields null, so no command is produced.
            return null;
        }
    }
}
