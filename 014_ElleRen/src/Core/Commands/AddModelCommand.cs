using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Adds a top-level model to the project; Redo simply runs Execute again.
	/// </summary>
	public class AddModelCommand : Command, IProjectTreeChangeCommand
	{
		private Project project;

		public Model NewModel
		{
			get { return (Model)Parameter; }
		}

		public AddModelCommand(Project project, Model newModel)
			: base(newModel)
		{
			this.project = project;
		}


		public override Command Execute()
		{
			project.AddModel(NewModel);
            return this;
		}

		public override void Undo()
		{
			// Undo removes the very model instance that Execute added, so Redo restores that same
			// object.
			project.RemoveModel(NewModel);
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
