/*
 * Sets the NodeOperator of a behavior-tree node through the change-tracked command base, so the
 * edit can be undone and redone. The previous operator is read in Execute rather than at
 * construction. Undo writes it back, and Redo repeats Execute.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetOperatorCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        /// <summary>
        /// This holds the enum's default until SpecificExecute has run, so Undo restores a real
        /// previous operator only after an execute.
        /// </summary>
        NodeOperator oldOperator;

        NodeOperator newOperator;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetOperatorCommand(INode node, NodeOperator nodeOperator) : base(node)
        {
            this.node = node;
            newOperator = nodeOperator;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            oldOperator = Node.NodeOperator;
            Node.NodeOperator = newOperator;
        }

        protected override void SpecificUndo()
        {
            Node.NodeOperator = oldOperator;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Protected Methods
    }
}
