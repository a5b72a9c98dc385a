namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An action that invokes a behavior, an operation or a signal.
/// </summary>
public interface IUmlInvocationAction
{
}
