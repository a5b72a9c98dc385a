/*
 * Replaces a behavior-tree node's traceability link text and its model-element reference together,
 * so that the two can be undone as a unit. Execute saves the node's current link and reference
 * before writing the new pair. Undo writes both saved values back, and Redo re-runs Execute, which
 * saves the pair again at that moment.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.BehaviorTrees
{
    public class SetTraceabilityLinkCommand : BaseCommands.ChangeTrackedCommand
    {
        #region Private Fields

        string oldTraceabilityLink;
        string newTraceabilityLink;

        IModelElement oldTraceabilityLinkReference;
        /// <summary>
        /// These hold the values passed to the constructor. They are applied unchanged on every
        /// Execute and Redo.
        /// </summary>
        IModelElement newtraceabilityLinkReference;

        INode node;

        #endregion Private Fields

        #region Public Properties

        public INode Node => node;

        #endregion Public Properties

        #region Public Constructors

        public SetTraceabilityLinkCommand(INode node, string traceabilityLink, IModelElement traceabilityLinkReference) : base(node)
        {
            this.node = node;
            newTraceabilityLink = traceabilityLink;
            newtraceabilityLinkReference = traceabilityLinkReference;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void SpecificExecute()
        {
            // Both old values are read before either property is written. Undo therefore restores
            // the link text and the reference exactly as they were paired before.
            oldTraceabilityLink = Node.TraceabilityLink;
            oldTraceabilityLinkReference = Node.TraceabilityLinkReference;

            Node.TraceabilityLink = newTraceabilityLink;
            Node.TraceabilityLinkReference = newtraceabilityLinkReference;
        }

        protected override void SpecificUndo()
        {
            Node.TraceabilityLink = oldTraceabilityLink;
            Node.TraceabilityLinkReference = oldTraceabilityLinkReference;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
        #endregion Protected Methods
    }
}
