/*
 * Stores a relation, a diagram and a diagram control so that each GetNewInstance call can build a
 * separate AddAssociationClassCommand from them.
 */
using ElleRen.Core.DiagramItems.Concrete;
namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddAssociationClassCommandPrototype :PrototypeCommand, Commands.CommandCategories.IDiagramItemLifeCycleCommand
	{
		public Projecting.Diagram Diagram
		{
			get { return this.diagram; }
			set { this.diagram = value; }
		}
		private IContextCommandDiagramControl diagramControl;
		public IContextCommandDiagramControl DiagramControl { get => diagramControl; private set => diagramControl = value; }
		private ElleRen.Core.Projecting.Diagram diagram = null;
		public AddAssociationClassCommandPrototype(ConcreteRelation item, ElleRen.Core.Projecting.Diagram diagram, IContextCommandDiagramControl diagramControl)
			: base(item)
		{
			this.diagram = diagram;
			DiagramControl = diagramControl;
		}

		/// <summary>
		/// Casts the inherited Parameter back to the ConcreteRelation given to the base. The
		/// diagram field is read at call time, so a diagram assigned through the setter goes to
		/// later instances.
		/// </summary>
		public override Command GetNewInstance()
		{
			return new AddAssociationClassCommand((ConcreteRelation)Parameter, diagram, DiagramControl);
		}
	}
}
