/*
 * Sets a behavior-tree node's TraceabilityStatus as an undoable command. Execute stores the
 * current status and then assigns the new one. Undo assigns the stored status back, and Redo
 * reruns Execute, which stores the status again first.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetTraceabilityStatusCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        TraceabilityStatus oldStatus;

        TraceabilityStatus newStatus;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetTraceabilityStatusCommand(INode node, TraceabilityStatus status) : base(node)
        {
            this.node = node;
            newStatus = status;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            // Reading the old status here, at execute time, means the value restored by Undo
            // matches the node's state just before this command ran.
            oldStatus = Node.TraceabilityStatus;
            Node.TraceabilityStatus = newStatus;
        }

        protected override void SpecificUndo()
        {
            Node.TraceabilityStatus = oldStatus;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        #endregion Protected Methods
    }
}
