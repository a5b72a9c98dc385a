/*
 * Deferred creation of a swimlane for a diagram entity: the constructor stores the item, the
 * diagram and the diagram control, and each Execute builds a new AddSwimlaneCommand from them,
 * runs it and returns that command's result. The prototype's Undo and Redo throw, so only the
 * returned command can take those calls.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using DiagramItems.Concrete;
    using Projecting;
    using Commands.CommandCategories;

    public class AddSwimlaneCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype, ICreationCommand, IProjectTreeChangeCommand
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
        /// Read by GetNewInstance when it runs, so a Diagram set after construction is what later
        /// instances get.
        /// </summary>
        private Diagram diagram = null;

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        public AddSwimlaneCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(item)
        {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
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
            // The constructor takes any ConcreteDiagramItem, yet this cast needs a ConcreteEntity;
            // any other item throws InvalidCastException only on Execute.
            return new AddSwimlaneCommand((ConcreteEntity)Parameter, diagram, DiagramControl);
        }

        #endregion
    }
}
