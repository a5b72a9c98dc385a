namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A node of an activity (an action, an object node, a control node) that activity edges connect.
/// </summary>
public interface IUmlActivityNode
{
}
