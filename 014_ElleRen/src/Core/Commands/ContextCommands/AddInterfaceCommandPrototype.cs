/*
 * Deferred creation of an interface for a diagram entity: the constructor stores the item, the
 * diagram and the diagram control, and each Execute builds a new AddInterfaceCommand from them,
 * runs it and returns what that command's Execute returns. The prototype itself never takes Undo
 * or Redo, as both throw, so only the command Execute returns can take those calls.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.ContextCommands
{
    public class AddInterfaceCommandPrototype : Command, CommandCategories.IDiagramItemLifeCycleCommand, ICommandPrototype, CommandCategories.ICreationCommand, CommandCategories.IProjectTreeChangeCommand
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
        /// GetNewInstance reads this field at call time, so a Diagram assigned through the setter
        /// after construction is the one later instances receive.
        /// </summary>
        private Diagram diagram = null;

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        public AddInterfaceCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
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
            // The constructor accepts any ConcreteDiagramItem but the item is cast to
            // ConcreteEntity here, so an item of another type fails with InvalidCastException only
            // when Execute runs.
            return new AddInterfaceCommand((ConcreteEntity)Parameter, diagram, DiagramControl );
        }

        #endregion
    }
}
