using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds a diagram to a model; the diagram is stored as the base command's parameter and read
    /// back through NewDiagram.
    /// </summary>
    public class AddDiagramToModelCommand : Command, IProjectTreeChangeCommand
    {
		private Model model;
		public Model Model
		{
			get { return model; }
			set { model = value; }
		}

		public Diagram NewDiagram
		{
			get { return (Diagram)Parameter; }
		}

		public AddDiagramToModelCommand(Model model, Diagram newDiagram)
			: base(newDiagram)
		{
			this.model = model;
		}


		public override Command Execute()
		{
			model.AddDiagram(NewDiagram);
			// Initialization runs only on first execution; Redo re-adds the same already
			// initialized diagram without repeating it.
			NewDiagram.InitializationAfterCreation();
            return this;
		}

		public override void Undo()
		{
			model.RemoveDiagram(NewDiagram);
		}

		public override void Redo()
		{
			model.AddDiagram(NewDiagram);
		}
    }
}
