namespace ElleRen.Core.Commands
{
    using Commands.ContextCommands;
    using DiagramItems.Concrete;
    using Projecting;

    /// <summary>
    /// Stands in for the real add-subclass command until it runs, holding the item, diagram and
    /// control needed to build it.
    /// </summary>
    public class AddSubClassCommandPrototype : Command, CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype, CommandCategories.ICreationCommand, CommandCategories.IProjectTreeChangeCommand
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

        private Diagram diagram = null;

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        public AddSubClassCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
        }

        public override Command Execute()
        {
            // The prototype itself is never what changes the diagram; a fresh command is built and
            // run, and that instance is returned so it can be undone.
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
            // Parameter is cast to ConcreteUmlClass here, so the item passed to the constructor must
            // be one; any other ConcreteDiagramItem fails with InvalidCastException only when the
            // command runs.
            return new AddSubClassCommand( (ConcreteUmlClass)Parameter, diagram, DiagramControl );
        }

        #endregion
    }
}
