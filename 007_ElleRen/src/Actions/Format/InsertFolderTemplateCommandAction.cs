/*
 * Builds a folder command string and passes it to the inherited InsertCommand. In template edit
 * mode it uses the plain Folder prefix. Otherwise a folder id is taken from the constructor or
 * chosen in a dialog of existing folders. Without an id, nothing is inserted.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Dialogs.Folders;

namespace ElleRen.Actions.Format;

public class InsertFolderTemplateCommandAction : InsertDynamicTextAction
{
	private readonly string folderCommand;

	private string? folderId;

	public InsertFolderTemplateCommandAction(CommandContext context, string command, string? folderId = null)
		: base(context, "")
	{
		folderCommand = command;
		this.folderId = folderId;
	}

	protected override void PerformAction()
	{
		if (base.Context.TextEditor.IsTemplateEditMode)
		{
			base.Command = "Folder." + folderCommand;
		}
		else
		{
			if (string.IsNullOrWhiteSpace(folderId))
			{
				using ExistingFoldersForm existingFoldersForm = new ExistingFoldersForm(base.Context.Project)
				{
					Owner = (base.Context.Processor.MainApplicationForm as Form)
				};
				if (existingFoldersForm.ShowDialog() == DialogResult.OK)
				{
					// The chosen id stays in the field, so a later run of this instance skips the
					// dialog.
					folderId = existingFoldersForm.SelectedFolder.Uid;
				}
			}
			if (string.IsNullOrWhiteSpace(folderId))
			{
				return;
			}

			// For example, folder f1 and command Name give Folder(f1).Name.
			base.Command = $"Folder({folderId}).{folderCommand}";
		}
		InsertCommand();
	}
}
