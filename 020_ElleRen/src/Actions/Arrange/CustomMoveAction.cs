/*
 * Builds a custom move command from a modal dialog owned by the main application window, fed with
 * the elements from GetSelectedOrAllElements, and returns the dialog's Result or null.
 */
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Bounds;
using ElleRen.Properties;

namespace ElleRen.Actions.Arrange
{
    /// <summary>
    /// Opens custom move dialog.
    /// </summary>
    internal class CustomMoveAction : CommandBuilderAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomMoveAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// The build action.
        /// </summary>
        public override Command BuildCommand()
        {
            CustomMoveForm customMoveForm = new CustomMoveForm(Context.GetSelectedOrAllElements());
            customMoveForm.ShowDialog(Context.Processor.MainApplicationForm);
            // The form's DialogResult property holds the value ShowDialog returned, so testing it
            // after the call is the same as testing the return value.
            if (customMoveForm.DialogResult == DialogResult.OK)
            {
                return customMoveForm.Result;
            }

            // Cancelling or closing the dialog yields null instead of a command.
            return null;
        }
    }
}
