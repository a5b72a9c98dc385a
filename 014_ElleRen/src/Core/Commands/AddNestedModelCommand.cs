using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Adds a model as a child of parentModel rather than at project level; Redo repeats Execute.
	/// </summary>
	public class AddNestedModelCommand : Command, IProjectTreeChangeCommand
	{
		private Model parentModel;

		public Model NewModel
		{
			get { return (Model)Parameter; }
		}

		public AddNestedModelCommand(Model parentModel, Model newModel)
			: base(newModel)
		{
			this.parentModel = parentModel;
		}


		public override Command Execute()
		{
			parentModel.AddNestedModel(NewModel);
            return this;
		}

		public override void Undo()
		{
			parentModel.RemoveNestedModel(NewModel);
		}

		public override void Redo()
		{
			Execute();
		}
	}
}
