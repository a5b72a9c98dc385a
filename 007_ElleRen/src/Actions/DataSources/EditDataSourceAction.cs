/*
 * Opens the data preview form for an existing data source as a non-modal MDI child of the main
 * form. The source is looked up by the Uid given as the first context argument. An unmatched Uid,
 * or a main form that is not a MainForm, leaves the action without effect.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Dialogs.DataSources;
using System.Linq;

namespace ElleRen.Actions.DataSources
{
    public class EditDataSourceAction : ApplicationAction
    {
        public EditDataSourceAction(CommandContext context) 
            : base(context)
        { }

       protected override void PerformAction()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                string dataSourceId = Context.Argument<string>(0);
                DataSource dataSource = Context.Project.DataSources.FirstOrDefault(x => x.Uid == dataSourceId);
                if (dataSource != null)
                {
                    // This is the same preview form that the add-source action opens for a newly
                    // chosen source.
                    DataPreviewForm form = new DataPreviewForm(mainForm, dataSource);
                    form.MdiParent = mainForm;
                    form.Show();
                }                
            }
        }
    }
}
