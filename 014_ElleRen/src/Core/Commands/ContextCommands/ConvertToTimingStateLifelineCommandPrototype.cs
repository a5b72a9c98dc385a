/*
 * Deferred conversion of a value lifeline into a state lifeline: the constructor stores the value
 * lifeline and the diagram, and each Execute builds a new ConvertToTimingStateLifelineCommand from
 * them, runs it and returns what that command's Execute returns. The prototype's own Undo and Redo
 * throw, so only the returned command can take those calls.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.Uml.Timing;
    using Projecting;

    public class ConvertToTimingStateLifelineCommandPrototype : Command, CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype, CommandCategories.ICreationCommand, CommandCategories.IProjectTreeChangeCommand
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
        /// Read by GetNewInstance at call time, so a Diagram set after construction is the one
        /// later conversions use.
        /// </summary>
        private Diagram diagram = null;

        public ConvertToTimingStateLifelineCommandPrototype(ConcreteUmlValueLifeline item, Diagram diagram)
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
            // The constructor only accepts ConcreteUmlValueLifeline, so this cast matches the type
            // it was given.
            return new ConvertToTimingStateLifelineCommand((ConcreteUmlValueLifeline)Parameter, diagram);
        }

        #endregion
    }
}
