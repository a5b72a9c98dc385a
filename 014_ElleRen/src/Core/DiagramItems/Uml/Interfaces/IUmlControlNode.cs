namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An activity node that only routes the flow (initial, final, decision, merge, fork, join).
/// </summary>
public interface IUmlControlNode
{
}
