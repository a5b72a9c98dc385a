/*
 * Shows the properties dialog for a folder modally over the main window. The folder comes from the
 * first argument's data when that data is a Folder, and otherwise from the context folder; if
 * neither yields a folder, no dialog is shown.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Folders;
using ElleRen.Forms;
using ElleRen.Forms.ProjectManagement;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class FolderPropertiesAction : ApplicationAction
    {
        public FolderPropertiesAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Folder folder = null;

            // Argument data that is not a Folder yields null here, which falls back to the context
            // folder below.
            if (this.Context.Arguments.Count > 0)
                folder = this.Context.Arguments[0].Data as Folder;

            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            Folder fld = folder ?? this.Context.ContextFolder;
            if (fld != null)
            {
                using (FolderPropertiesForm f = new FolderPropertiesForm(fld))
                {
                    f.Owner = mainForm;
                    f.ShowDialog(mainForm);
                }
            }
        }

    }
}
