/*
 * Appends one state action to the state's model and tells the diagram control about it if one was
 * given. Undo and redo remove and re-add that same action object.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Appends an entry action without behavior to a state and lets the editor edit it.
    /// </summary>
    public class AddStateActionCommand : ChangeTrackedCommand
    {
        private readonly ConcreteUmlState state;
        private UmlStateAction createdAction;

        /// <summary>
        /// Public so callers can read the control. When it is null, the action is added without any
        /// editing being started.
        /// </summary>
        public IContextCommandDiagramControl DiagramControl { get; }

        public UmlStateAction CreatedAction => createdAction;

        public AddStateActionCommand(ConcreteUmlState state, IContextCommandDiagramControl diagramControl)
            : base(state.ModelElement)
        {
            this.state = state;
            DiagramControl = diagramControl;
        }

        protected override void SpecificExecute()
        {
            createdAction = new UmlStateAction("entry", "");
            state.ModelElement.AddAction(createdAction);
            DiagramControl?.NotifyNewItemCreated(state, createdAction);
        }

        protected override void SpecificUndo()
        {
            // No layout invalidation happens here, unlike in the CRC commands.
            state.ModelElement.RemoveAction(createdAction);
        }

        protected override void SpecificRedo()
        {
            state.ModelElement.AddAction(createdAction);
        }
    }
}
