/*
 * Builds a distribute command from a modal dialog over the current selection, owned by the main
 * application form. An OK result returns the dialog's command; any other result returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Arrange.Distribution;
using System.Windows.Forms;
using ElleRen;
namespace ElleRen.Actions.Arrange
{
	public class CustomDistributeAction : CommandBuilderAction
	{
        public CustomDistributeAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            // The using block disposes the dialog only after its Result has been read.
            using (DistributeForm form = new DistributeForm(this.Context.GetSelectedElements()))
            {
                form.Owner = this.Context.Processor.MainApplicationForm as Form;
                
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return form.Result;
                }

                return null;
            }
        }
	}
}
