/*
 * Changes the Behavior text of a behavior-tree node as one undoable step through the
 * change-tracked command base. Execute saves the node's current Behavior and then writes the new
 * one. Undo writes the saved text back, and Redo runs Execute again.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetBehaviorCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        string oldBehavior;

        string newBehavior;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetBehaviorCommand(INode node, string behavior) : base(node)
        {
            this.node = node;
            newBehavior = behavior;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            // The old value is read here and not in the constructor, so Undo restores whatever the
            // node held just before the latest run.
            oldBehavior = Node.Behavior;
            Node.Behavior = newBehavior;
        }

        protected override void SpecificUndo()
        {
            Node.Behavior = oldBehavior;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Protected Methods
    }
}
