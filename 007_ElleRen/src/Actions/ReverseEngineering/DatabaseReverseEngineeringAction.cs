/*
 * Opens the database import dialog and, after a confirmed import, navigates to each diagram it
 * created. When the active diagram carries a ConnectionString tagged value, the user is asked
 * whether to update that diagram. Yes binds the dialog to that diagram; No, or any other case,
 * binds it to the whole project. The dialog is disposed in finally, including when an exception
 * escapes.
 */
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Databases;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Actions.ReverseEngineering
{
    public class DatabaseReverseEngineeringAction : ApplicationAction
    {
        /// <summary>
        /// Filled only after the dialog returns OK; it stays null on cancel or when the dialog
        /// reports no database.
        /// </summary>
        string databaseName;
        public string DatabaseName { get { return databaseName; } }
        public DatabaseReverseEngineeringAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            ImportForm form = null;
            try
            {
                Diagram diagram = Context.Diagram;
                Folder taskFolder = Context.Processor.GetOrCreateContextFolder();

                TaggedValue tag = null;
                if (diagram != null)
                    tag = diagram.TaggedValues.FirstOrDefault(x => x.Name == "ConnectionString");

                // The tag is only looked up when a diagram exists, so a null diagram always falls
                // to the project-bound dialog below.
                if (diagram != null && tag != null)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("DatabaseImportUpdateDiagram", tag.Text, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        form = new ImportForm(diagram, taskFolder);
                    }
                    else
                    {
                        form = new ImportForm(Context.Project, taskFolder);
                    }
                }
                else
                {
                    form = new ImportForm(Context.Project, taskFolder);
                }



                form.Owner = Context.Processor.MainApplicationForm as Form;
                form.ShowDialog(Context.Processor.MainApplicationForm as Form);

                if (form.DialogResult == DialogResult.OK)
                {
                    databaseName = form.Database?.Name;
                    var diagrams = form.CreatedDiagrams;
                    foreach (var createdDiagram in diagrams)
                    {
                        Context.Processor.Navigate(createdDiagram);
                    }
                }
            }
            finally
            {
                // form is still null if an exception is thrown before a dialog is built, hence the
                // null-conditional call.
                form?.Dispose();
            }
        }
    }
}
