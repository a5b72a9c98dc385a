namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An activity node that can be executed (an action).
/// </summary>
public interface IUmlExecutableNode
{
}
