/*
 * Executing the prototype never adds a comment itself: Execute builds a fresh AddCommentCommand
 * from the stored item and diagram, then runs it. Each execution therefore gets its own command
 * instance. Undo and Redo always throw.
 */
using System;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class AddCommentCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        private Diagram diagram;
        /// <summary>
        /// Gets or sets a parent diagram.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public AddCommentCommandPrototype(ConcreteDiagramItem item, Diagram diagram)
            : base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            // Returns the new command's result rather than this prototype.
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

        #region ICommandPrototype Members

        public Command GetNewInstance()
        {
            // The diagram field is read here at call time, so a Diagram assigned after
            // construction is the one passed on.
            return new AddCommentCommand((ConcreteDiagramItem)Parameter, diagram);
        }

        #endregion
    }
}
