/*
 * Opens a rotation dialog over the elements from GetSelectedOrAllElements and, on OK, returns the
 * command the dialog produced.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions
{
    public class CustomRotationAction : CommandBuilderAction
    {
        public CustomRotationAction(CommandContext context) : base(context)
        {

        }

        public override Command BuildCommand()
        {
            using (RotationForm form = new RotationForm(Context.GetSelectedOrAllElements()))
            {
                form.Owner = Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
                form.ShowDialog(Context.Processor.MainApplicationForm);
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The dialog builds the command itself, and this action only forwards it; any
                    // other result gives null.
                    return form.Result;
                }
                return null;
            }
        }
    }
}
