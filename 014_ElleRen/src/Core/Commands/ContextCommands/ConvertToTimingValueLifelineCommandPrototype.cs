/*
 * Turns a UML state lifeline into a prototype command. Execute creates a new
 * ConvertToTimingValueLifelineCommand for the lifeline and the current diagram, runs it and
 * returns its result. Undo and Redo on the prototype throw NotImplementedException.
 */
using ElleRen.Core.DiagramItems.Uml.Timing;
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class ConvertToTimingValueLifelineCommandPrototype : Command, Commands.CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype
	{
		private Diagram diagram = null;
		public Diagram Diagram
		{
			get { return this.diagram; }
			set { this.diagram = value; }
		}

		public ConvertToTimingValueLifelineCommandPrototype(ConcreteUmlStateLifeline item, Diagram diagram)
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
			// Casts the inherited Parameter back to the ConcreteUmlStateLifeline given to the
			// base.
			return new ConvertToTimingValueLifelineCommand((ConcreteUmlStateLifeline)Parameter, diagram);
		}
	}
}
