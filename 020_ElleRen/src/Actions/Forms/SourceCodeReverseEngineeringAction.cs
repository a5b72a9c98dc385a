/*
 * Runs the source-code import dialog over the main form, targeting the context folder, and after
 * an OK result refreshes the project tree and opens the first diagram the import created.
 */
namespace ElleRen.Actions.Forms
{
    using System.Linq;
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Dialogs.Importing.SourceCode;

    public class SourceCodeReverseEngineeringAction : ApplicationAction
    {
        public SourceCodeReverseEngineeringAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = new ImportForm(this.Context.Project, this.Context.Processor.GetOrCreateContextFolder());

            // The active folder is set from the context folder, which can differ from the folder
            // the constructor received from GetOrCreateContextFolder.
            form.ActiveFolder = this.Context.ContextFolder;

            if (form.ShowDialog(this.Context.Processor.MainApplicationForm as Form) == DialogResult.OK)
            {
                this.Context.Processor.RefreshProjectTree();

                // FirstOrDefault gives null when the import created no diagrams, and that null is
                // passed to Navigate as it is.
                this.Context.Processor.Navigate(form.CreatedDiagrams.FirstOrDefault());
            }
        }
    }
}
