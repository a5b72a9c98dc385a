/*
 * Records which model element a behavior tree node references as its component, and puts that
 * reference back on the same node when restored.
 */
using ElleRen.Core.DiagramItems.BehaviorTrees;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos;

public class BehaviorTreeComponentMemento : BasicMemento
{
    /// <summary>
    /// Saves the state.
    /// </summary>
    /// <param name="node"></param>
    public static BehaviorTreeComponentMemento SaveState(INode node)
    {
        return new BehaviorTreeComponentMemento { node = node, componentReference = node.ComponentReference };
    }

    IModelElement componentReference;
    INode node;

    /// <summary>
    /// Private, so SaveState is the only way to build one, and it sets both fields together.
    /// </summary>
    BehaviorTreeComponentMemento()
    {
    }

    /// <summary>
    /// Restores the state.
    /// </summary>
    public override void RestoreState()
    {
        node.ComponentReference = componentReference;
    }
}
