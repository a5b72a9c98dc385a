/*
 * Opens the database import dialog, either to refresh the active diagram from its stored
 * connection string or to import into the project, and after an OK result navigates to each
 * diagram the import created.
 */
namespace ElleRen.Actions.Forms
{
    using System.Linq;
    using System.Runtime;
    using System.Windows.Forms;
    using GarreTix.Localization;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs.Importing.Databases;

    public class DatabaseReverseEngineeringAction : ApplicationAction
    {
        public DatabaseReverseEngineeringAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            ImportForm importForm;
            Diagram d = this.Context.Diagram;

            var folder = this.Context.Processor.GetOrCreateContextFolder();
            TaggedValue value = null;

            if (d != null)
            {
                // Takes the first tagged value named ConnectionString, whose text is then shown in
                // the confirmation prompt.
                value = d.TaggedValues.FirstOrDefault(x => x.Name == "ConnectionString");
            }

            // Refreshing the existing diagram needs all three things: an active diagram, a stored
            // connection string and a Yes answer. Any other case falls back to a project-wide
            // import into the context folder.
            if (d != null && value != null && Localizer.Instance.ShowLocalizedMessageBox("DatabaseImportUpdateDiagram", value.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                importForm = new ImportForm(d, folder);
            }
            else
            {
                importForm = new ImportForm(this.Context.Project, folder);
            }

            importForm.ShowDialog();

            if (importForm.DialogResult == DialogResult.OK)
            {
                // When several diagrams are created, Navigate is called for each of them in turn,
                // so the last one ends up in front.
                foreach (var diagram in importForm.CreatedDiagrams)
                {
                    this.Context.Processor.Navigate(diagram);
                }
            }
        }
    }
}
