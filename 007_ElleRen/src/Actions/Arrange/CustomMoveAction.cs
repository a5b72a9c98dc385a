/*
 * Builds a move command from a modal dialog over the elements that the context returns for
 * selected-or-all. An OK result returns the dialog's command; any other result returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Bounds;
using System.Windows.Forms;
using ElleRen;

namespace ElleRen.Actions.Arrange
{
	class CustomMoveAction : CommandBuilderAction
	{
        public CustomMoveAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            using (CustomMoveForm form = new CustomMoveForm(this.Context.GetSelectedOrAllElements()))
            {
                form.Owner = this.Context.Processor.MainApplicationForm as Form;

                // Owner is set, and the main form is also passed to ShowDialog. The outcome is
                // then read from the form's DialogResult after the form closes.
                form.ShowDialog(this.Context.Processor.MainApplicationForm);

                if (form.DialogResult == DialogResult.OK)
                {
                    return form.Result;
                }

                return null;
            }
        }
	}
}
