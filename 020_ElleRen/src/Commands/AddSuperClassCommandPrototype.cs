/*
 * Stands in for an add-superclass command. Each Execute builds a fresh AddSuperClassCommand from
 * the stored item and diagram and returns what that new command's Execute returns. Undo and Redo
 * throw, because the prototype changes nothing itself.
 */
using System;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
	public class AddSuperClassCommandPrototype:
		Command,
		IDiagramItemLifeCycleCommand,
		ICommandPrototype
	{
		private Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public AddSuperClassCommandPrototype(ConcreteDiagramItem item, Diagram diagram)
            : base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            return GetNewInstance().Execute();
        }

        public override void Undo()
        {
            throw new NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new NotImplementedException("Prototype of a command cannot be redone.");
        }

        /// <summary>
        /// A new instance is made on every call, so separate executions never share command state.
        /// </summary>
        public Command GetNewInstance()
        {
            return new AddSuperClassCommand((ConcreteDiagramItem)Parameter, diagram);
        }
    }
}
