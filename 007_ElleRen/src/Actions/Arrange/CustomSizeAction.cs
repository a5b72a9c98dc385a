/*
 * Builds a size command from a modal dialog over the context's selected-or-all elements, shown
 * with the main form as owner. An OK result returns the dialog's command; otherwise it returns
 * null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Bounds;
using System.Windows.Forms;
using ElleRen.Dialogs.Tools;
using CustomSizeForm = ElleRen.Dialogs.Arrange.Bounds.CustomSizeForm;

namespace ElleRen.Actions.Arrange
{
	class CustomSizeAction : CommandBuilderAction
	{
        public CustomSizeAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            using (CustomSizeForm form = new CustomSizeForm(this.Context.GetSelectedOrAllElements()))
            {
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
