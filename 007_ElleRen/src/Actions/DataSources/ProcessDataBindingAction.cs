/*
 * Builds the command for processing one data binding, chosen by the Uid in the first context
 * argument.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using System.Linq;

namespace ElleRen.Actions.DataSources
{
    public class ProcessDataBindingAction : CommandBuilderAction
    {
        public ProcessDataBindingAction(CommandContext context) 
            : base(context)
        { }

        public override Command BuildCommand()
        {
            try
            {
                var mainForm = Context.Processor.MainApplicationForm as MainForm;
                if (mainForm != null)
                {
                    string dataBindingId = Context.Argument<string>(0);
                    DataBinding binding = Context.Project.DataBindings.FirstOrDefault(x => x.Uid == dataBindingId);
                    // Returns null when no binding has that Uid.
                    return binding?.Process();
                }
            }
            catch { }
            // This is also reached when the main form is not a MainForm.
            return null;
        }
    }
}
