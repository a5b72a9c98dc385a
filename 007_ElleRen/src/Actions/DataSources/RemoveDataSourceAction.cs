/*
 * Builds a command that removes one data source from the project held by the main form. The source
 * is identified by the Uid in the first context argument. RemoveDataSourceCommand does the
 * removal. Null is returned when no source matches or the main form is not a MainForm.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.Projecting.DynamicData;
using System.Linq;

namespace ElleRen.Actions.DataSources
{
    public class RemoveDataSourceAction : CommandBuilderAction
    {
        public RemoveDataSourceAction(CommandContext context) 
            : base(context)
        { }

        public override Command BuildCommand()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                string dataSourceId = Context.Argument<string>(0);
                DataSource dataSource = Context.Project.DataSources.FirstOrDefault(x => x.Uid == dataSourceId);
                if (dataSource != null)
                {
                    // The command receives the data source object that was found, not its Uid.
                    return new RemoveDataSourceCommand(mainForm.Project, dataSource);
                }
            }

            return null;
        }
    }
}
