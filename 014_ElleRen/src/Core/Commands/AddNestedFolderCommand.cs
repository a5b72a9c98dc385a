/*
 * Wraps adding a folder under a given parent folder as an undoable command. Execute and Redo both
 * call AddNestedFolder, and Undo calls RemoveNestedFolder on the same parent.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class AddNestedFolderCommand : Command, IProjectTreeChangeCommand
	{
		private Folder parentFolder;

		public Folder NewFolder
		{
			get { return (Folder)Parameter; }
		}

		public AddNestedFolderCommand(Folder parentFolder, Folder newFolder)
			: base(newFolder)
		{
			this.parentFolder = parentFolder;
		}


		public override Command Execute()
		{
			parentFolder.AddNestedFolder(NewFolder);
            return this;
		}

		public override void Undo()
		{
			parentFolder.RemoveNestedFolder(NewFolder);
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
