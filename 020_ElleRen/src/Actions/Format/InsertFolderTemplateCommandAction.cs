/*
 * Builds a folder template command string and inserts it through the base dynamic-text action. In
 * template edit mode the text carries no folder id; otherwise it names a folder given to the
 * constructor or picked in a dialog, and nothing is inserted when none is chosen.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Dialogs.Folders;
using ElleRen.Utils;

namespace ElleRen.Actions.Format
{
    /// <summary>
    /// Action to insert a folder item with meta data.
    /// </summary>
    public class InsertFolderTemplateCommandAction : InsertDynamicTextAction
    {
        private readonly string folderCommand;
        /// <summary>
        /// Not readonly: a folder picked in the dialog is kept here, so later runs of the same
        /// instance reuse it without prompting again.
        /// </summary>
        private string folderId;

        /// <summary>
        /// Constructor.
        /// </summary>
        public InsertFolderTemplateCommandAction(CommandContext context, string command, string folderId = null) : base(
            context, "", false)
        {
            folderCommand = command;
            this.folderId = folderId;
        }

        /// <summary>
        /// Called when an action is performed.
        /// </summary>
        protected override void PerformAction()
        {
            if (Context.TextEditor.IsTemplateEditMode)
            {
                Command = "Folder." + folderCommand;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(folderId))
                {
                    // Select a folder
                    ExistingFoldersForm form = new ExistingFoldersForm(Context.Project);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        folderId = form.SelectedFolder.Uid;
                    }
                }

                if (!string.IsNullOrWhiteSpace(folderId))
                {
                    // For example, command "Name" with id "f1" gives "Folder(f1).Name".
                    Command = "Folder(" + folderId + ")." + folderCommand;
                }
                else
                {
                    // Returning before InsertCommand means a cancelled or empty pick inserts
                    // nothing.
                    return;
                }
            }

            InsertCommand();
        }
    }
}
