/*
 * Builds a command that removes one data binding from the project held by the main form. The
 * binding is identified by the Uid in the first context argument. The removal itself is done by
 * RemoveDataBindingCommand. This action only finds the binding and returns null when the binding
 * or the MainForm is missing.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;
using System.Linq;

namespace ElleRen.Actions.DataSources
{
    public class RemoveDataBindingAction : CommandBuilderAction
    {
        public RemoveDataBindingAction(CommandContext context) 
            : base(context)
        { }

        public override Command BuildCommand()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                string dataBindingId = Context.Argument<string>(0);
                DataBinding binding = Context.Project.DataBindings.FirstOrDefault(x => x.Uid == dataBindingId);
                if (binding != null)
                {
                    // The command receives the binding object that was found, not its Uid.
                    return new RemoveDataBindingCommand(mainForm.Project, binding);
                }
            }

            return null;
        }
    }
}
