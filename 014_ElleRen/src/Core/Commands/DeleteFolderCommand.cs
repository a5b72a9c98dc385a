/*
 * Deletes a group of folders as one undoable command. A folder with no parent folder is removed
 * from the project; any other folder is removed from its parent. Execute records each folder's
 * parent in a dictionary so that Undo can add the folder back to the project or to that same
 * parent. Redo reruns Execute, which clears the record and builds it again.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class DeleteFolderCommand : GroupCommand<Folder>, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
	{
		public DeleteFolderCommand(List<Folder> items, Project project)
			: base(items)
		{
			this.project = project;
		}

		private Project project;
		/// <summary>
		/// Maps each deleted folder to its parent at deletion time, or to null for a top-level
		/// folder. Undo reads it, so Undo needs a prior Execute.
		/// </summary>
		private readonly Dictionary<Folder, Folder> parents = new Dictionary<Folder, Folder>();
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}


		public override Command Execute()
		{
            parents.Clear();
            foreach (var folder in Items.Items)
            {
                // The parent is kept before removal, which clears it; Undo puts the folder back
                // there.
                parents[folder] = folder.ParentFolder;
                if (folder.ParentFolder == null)
                {
                    project.RemoveFolder(folder);
                }
                else
                {
                    folder.ParentFolder.RemoveNestedFolder(folder);
                }
            }
            return this;
		}

		public override void Undo()
		{
            foreach (var folder in Items.Items)
            {
                if (parents[folder] == null)
                {
                    project.AddFolder(folder);
                }
                else
                {
                    parents[folder].AddNestedFolder(folder);
                }
            }
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
