/*
 * Deferred switch of a swimlane's orientation: the constructor stores the item, the diagram and
 * the diagram control, and each Execute builds a new SwitchSwimlaneOrientationCommand from them,
 * runs it and returns that command's result. Undo and Redo on the prototype throw, so only the
 * returned command can take those calls.
 */
namespace ElleRen.Core.Commands.ContextCommands
{
    using Projecting;
    using DiagramItems.UmlObjects;
    using Commands.CommandCategories;

    public class SwitchSwimlaneOrientationCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype
    {
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        private Diagram diagram = null;

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        public SwitchSwimlaneOrientationCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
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
            // The constructor accepts any ConcreteDiagramItem, but only a ConcreteUmlSwimlane gets
            // through this cast; anything else throws InvalidCastException when Execute runs.
            return new SwitchSwimlaneOrientationCommand((ConcreteUmlSwimlane)Parameter, diagram, DiagramControl);
        }
        #endregion
    }
}
