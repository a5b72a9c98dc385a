/*
 * Changes a behavior-tree node's Label as an undoable command. Execute saves the current label and
 * assigns the new one. Undo assigns the saved label back, and Redo simply runs Execute again.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetLabelCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        string oldLabel;

        string newLabel;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetLabelCommand(INode node, string label) : base(node)
        {
            this.node = node;
            newLabel = label;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            oldLabel = Node.Label;
            Node.Label = newLabel;
        }

        protected override void SpecificUndo()
        {
            Node.Label = oldLabel;
        }

        protected override void SpecificRedo()
        {
            // Re-running Execute reads the label again first, so after an Undo the saved value is
            // the one Undo restored.
            SpecificExecute();
        }

        #endregion Protected Methods
    }
}
