/*
 * Replaces a behavior-tree node's component name and its model-element reference together as a
 * single undoable change. Execute saves both current values before assigning the new pair. Undo
 * puts both saved values back, and Redo repeats Execute.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetComponentCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        string oldComponent;
        IModelElement oldComponentReference;
        string newComponent;

        IModelElement newComponentReference;
        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetComponentCommand(INode node, string component, IModelElement componentReference) : base(node)
        {
            this.node = node;
            newComponent = component;
            newComponentReference = componentReference;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            // Both old values are captured before either one is overwritten. Undo can then restore
            // the name and reference as the same pair the node held before.
            oldComponent = Node.Component;
            oldComponentReference = Node.ComponentReference;

            Node.Component = newComponent;
            Node.ComponentReference = newComponentReference;
        }

        protected override void SpecificUndo()
        {
            Node.Component = oldComponent;
            Node.ComponentReference = oldComponentReference;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
        #endregion Protected Methods
    }
}
