/*
 * Adds a link to another project to a project's ProjectReferences as an undoable command; the link
 * is held as the base command's Parameter and read back through Reference.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Adds a link to another project to the project's references.
	/// </summary>
	public class AddProjectReferenceCommand : Command, IProjectTreeChangeCommand
	{
		private readonly Project project;

		public ProjectReferenceLink Reference
		{
			get { return (ProjectReferenceLink)Parameter; }
		}

		public AddProjectReferenceCommand(Project project, ProjectReferenceLink reference)
			: base(reference)
		{
			this.project = project;
		}

		public override Command Execute()
		{
			project.ProjectReferences.Add(Reference);
			return this;
		}

		public override void Undo()
		{
			project.ProjectReferences.Remove(Reference);
		}

		public override void Redo()
		{
			// Redo adds the same link object that undo removed.
			Execute();
		}
	}
}
