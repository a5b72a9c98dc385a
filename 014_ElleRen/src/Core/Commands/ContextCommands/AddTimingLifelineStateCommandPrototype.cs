/*
 * Deferred addition of a state to a timing lifeline: the constructor stores the lifeline and the
 * diagram, and each Execute builds a new AddTimingLifelineStateCommand from them, runs it and
 * returns that command's result. Undo and Redo on the prototype throw, so only the returned
 * command can take them.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.Uml.Timing;
    using Projecting;

    public class AddTimingLifelineStateCommandPrototype : Command, CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype, CommandCategories.ICreationCommand, CommandCategories.IProjectTreeChangeCommand
    {
        /// <summary>
        /// A prototype creates nothing itself: the command that its Execute returns holds the created elements.
        /// </summary>
        public System.Collections.Generic.IList<IConcreteDiagramElement> CreatedElements => new System.Collections.Generic.List<IConcreteDiagramElement>();

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// GetNewInstance reads this when called, so assigning Diagram later changes what new
        /// instances receive.
        /// </summary>
        private Diagram diagram = null;

        public AddTimingLifelineStateCommandPrototype(UmlTimingLifeline item, Diagram diagram)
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
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }

        #region ICommandPrototype Members

        public Command GetNewInstance()
        {
            // The lifeline and the diagram are all the new command gets; no diagram control is
            // involved.
            return new AddTimingLifelineStateCommand((UmlTimingLifeline)Parameter, diagram);
        }

        #endregion
    }
}
