/*
 * Records a behavior tree node's traceability link reference and, when restored, assigns that
 * saved reference back to the same node, so a change made after saving can be reversed.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos;

public class BehaviorTreeTraceabilityLinkMemento : BasicMemento
{
    /// <summary>
    /// Saves the state.
    /// </summary>
    /// <param name="node"></param>
    public static BehaviorTreeTraceabilityLinkMemento SaveState(INode node)
    {
        return new BehaviorTreeTraceabilityLinkMemento { node = node, traceabilityLinkReference = node.TraceabilityLinkReference };
    }

    IModelElement traceabilityLinkReference;
    INode node;

    BehaviorTreeTraceabilityLinkMemento()
    {
    }

    /// <summary>
    /// Restores the state.
    /// </summary>
    public override void RestoreState()
    {
        // Assigns the value as read in SaveState, whatever the node holds now.
        node.TraceabilityLinkReference = traceabilityLinkReference;
    }
}
