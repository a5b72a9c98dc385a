using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Adds a top-level model to the project; Redo simply runs Execute again.
	/// </summary>
	public class AddFolderCommand : Command, IProjectTreeChangeCommand
	{
		private Project project;

		public Folder NewFolder
		{
			get { return (Folder)Parameter; }
		}

		public AddFolderCommand(Project project, Folder newFolder)
			: base(newFolder)
		{
			this.project = project;
		}


		public override Command Execute()
		{
			project.AddFolder(NewFolder);
            return this;
		}

		public override void Undo()
		{
			// Undo removes the very model instance that Execute added, so Redo restores that same
			// object.
			project.RemoveFolder(NewFolder);
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
