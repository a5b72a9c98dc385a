namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A UML element that owns named members (a package, a classifier, a structured activity node).
/// </summary>
public interface IUmlNamespace
{
}
