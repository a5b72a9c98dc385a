/*
 * Builds a custom size command from a modal dialog owned by the main application window, fed with
 * the elements from GetSelectedOrAllElements, returning the dialog's Result or null.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Bounds;
using ElleRen.Properties;

namespace ElleRen.Actions.Arrange
{
    /// <summary>
    /// Opens custom size dialog.
    /// </summary>
    internal class CustomSizeAction : CommandBuilderAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomSizeAction(CommandContext context): base(context)
        {
        }

        /// <summary>
        /// The build action.
        /// </summary>
        public override Command BuildCommand()
        {
            CustomSizeForm form = new CustomSizeForm(Context.GetSelectedOrAllElements());
            form.ShowDialog(Context.Processor.MainApplicationForm);
            // DialogResult on the form equals the value ShowDialog returned, so checking it
            // afterwards is equivalent.
            if (form.DialogResult == DialogResult.OK)
            {
                return form.Result;
            }

            // Any outcome other than OK yields null rather than a command.
            return null;
        }
    }
}
