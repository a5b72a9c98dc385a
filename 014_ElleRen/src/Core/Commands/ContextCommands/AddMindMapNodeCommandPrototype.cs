/*
 * Holds a ConcreteEntity, a diagram and a diagram control. On each Execute it creates a new
 * AddMindMapNodeCommand from them, runs it and passes back its result. Undo and Redo throw, so
 * reversal has to go through the command that Execute returned.
 */
using ElleRen.Core.DiagramItems.Concrete;
using System;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddMindMapNodeCommandPrototype : Command, Commands.CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype
	{
		private Projecting.Diagram diagram = null;
        private IContextCommandDiagramControl diagramControl;

        public Projecting.Diagram Diagram
		{
			get { return this.diagram; }
			set { this.diagram = value; }
		}
        /// <summary>
        /// Only settable inside the class, unlike Diagram, so the control given to the constructor
        /// stays fixed while the diagram can be swapped.
        /// </summary>
        public IContextCommandDiagramControl DiagramControl { get => diagramControl; private set => diagramControl = value; }

        public AddMindMapNodeCommandPrototype(ConcreteEntity item, ElleRen.Core.Projecting.Diagram diagram, IContextCommandDiagramControl diagramControl)
			: base(item)
		{
			this.diagram = diagram;
            DiagramControl = diagramControl;
        }

		public override Command Execute()
		{
			return this.GetNewInstance().Execute();
		}

		public override void Undo()
		{
			throw new NotImplementedException("Prototype of a command cannot be undone.");
		}

		public override void Redo()
		{
			throw new NotImplementedException("Prototype of a command cannot be redone.");
		}

		public Command GetNewInstance()
		{
			return new AddMindMapNodeCommand((ConcreteEntity)Parameter, diagram, DiagramControl);
		}
	}
}
