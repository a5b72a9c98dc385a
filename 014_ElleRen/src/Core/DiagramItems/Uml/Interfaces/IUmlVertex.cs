namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A node of a state machine that transitions start from or end at (a state, a pseudo state).
/// </summary>
public interface IUmlVertex
{
}
