/*
 * Acts as a command that builds a fresh AddElementWithRelationshipCommand and runs it, rather than
 * changing the diagram itself. The new command gets the stored target, entity type, relationship
 * type, diagram and control. Callers receive whatever the new command's Execute returns, not the
 * prototype.
 */
using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
	public class AddElementWithRelationshipCommandPrototype : Command, Commands.CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype
	{
		private Diagram diagram = null;
		public Diagram Diagram
		{
			get { return this.diagram; }
			set { this.diagram = value; }
		}
		private Type entityType;
		private Type relationshipType;
		private IContextCommandDiagramControl diagramControl;
        public IContextCommandDiagramControl DiagramControl { get => diagramControl; private set => diagramControl = value; }

        public AddElementWithRelationshipCommandPrototype(ConcreteDiagramItem target, Type entityType, Type relationshipType, Diagram diagram, IContextCommandDiagramControl diagramControl)
			: base(target)
		{
			this.diagram = diagram;
            DiagramControl = diagramControl;
			this.entityType = entityType;
			this.relationshipType = relationshipType;
		}

		/// <summary>
		/// Each call creates and runs a separate command, so running the prototype twice performs
		/// the action twice with independent commands.
		/// </summary>
		public override Command Execute()
		{
			return this.GetNewInstance().Execute();
		}

		/// <summary>
		/// Undo and Redo throw here; undoing has to go through the command returned by Execute.
		/// </summary>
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
			return new AddElementWithRelationshipCommand((ConcreteDiagramItem)Parameter, entityType, relationshipType, diagram, DiagramControl);
		}
	}
}
