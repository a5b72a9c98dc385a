using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Adds a top-level model to the project; Undo takes its elements out of the project's register
	/// too. Redo simply runs Execute again.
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
			// on redo, the folder's elements that undo took out of the project's register are in it again
			GetAllElements().ForEach(project.RegisterModelElement);
            return this;
		}

		public override void Undo()
		{
			// Undo removes the very model instance that Execute added, so Redo restores that same
			// object.
			project.RemoveFolder(NewFolder);
			GetAllElements().ForEach(project.UnregisterModelElement);
		}

		/// <summary>The elements of the folder and of its nested folders, with the items they own.</summary>
		private List<IModelElement> GetAllElements()
		{
			return new[] { NewFolder }.Concat(NewFolder.GetAllNestedFolders()).SelectMany(x => x.Elements)
				.SelectMany(x => new[] { x }.Concat(x.GetAllOwnedItemsRecursively(false))).ToList();
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
