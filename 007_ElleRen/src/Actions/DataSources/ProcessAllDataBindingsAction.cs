/*
 * Processes every data binding in the project and wraps the resulting commands in one
 * CombinedCommand named "ProcessAllDataBindings", so they run together as a single unit.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using System.Collections.Generic;

namespace ElleRen.Actions.DataSources
{
    public class ProcessAllDataBindingsAction : CommandBuilderAction
    {
        public ProcessAllDataBindingsAction(CommandContext context)
            :base(context)
        { }

        public override Command BuildCommand()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                List<Command> commands = new List<Command>();
                foreach (var item in Context.Project.DataBindings)
                {
                    // Null bindings, and bindings whose Process returns null, add nothing to the
                    // list.
                    Command command= item?.Process();
                    if (command != null)
                        commands.Add(command);
                }
                // Even with no bindings a combined command is returned, just an empty one; null
                // comes only when the main form is not a MainForm.
                return new CombinedCommand("ProcessAllDataBindings", commands);
            }
            else
                return null;
        }
    }
}
