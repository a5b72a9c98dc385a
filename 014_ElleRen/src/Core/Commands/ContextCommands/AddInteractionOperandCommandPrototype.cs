/*
 * Builds and runs a new AddInteractionOperandCommand for a UML fragment and a diagram, returning
 * that command's Execute result; the prototype itself cannot be undone or redone.
 */
using System;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddInteractionOperandCommandPrototype : Command, Commands.CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype
	{
		private Diagram diagram = null;
		public Diagram Diagram
		{
			get { return this.diagram; }
			set { this.diagram = value; }
		}

		public AddInteractionOperandCommandPrototype(ConcreteUmlFragment item, Diagram diagram)
			: base(item)
		{
			this.diagram = diagram;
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
			// Reads the Diagram property, not a value captured at construction, so a diagram set
			// later is the one each new command receives.
			return new AddInteractionOperandCommand((ConcreteUmlFragment)Parameter, Diagram);
		}
	}
}
