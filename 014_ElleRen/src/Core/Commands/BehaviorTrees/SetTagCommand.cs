/*
 * Changes a behavior-tree node's Tag string as one undoable step. Execute records the current tag
 * and then assigns the new one. Undo assigns the recorded tag back, and Redo calls Execute again,
 * which records the tag afresh.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetTagCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        string oldTag;

        string newTag;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetTagCommand(INode node, string tag) : base(node)
        {
            this.node = node;
            newTag = tag;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            // The capture must come before the assignment; if the order were swapped, Undo would
            // restore the new tag.
            oldTag = Node.Tag;
            Node.Tag = newTag;
        }

        protected override void SpecificUndo()
        {
            Node.Tag = oldTag;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Protected Methods
    }
}
