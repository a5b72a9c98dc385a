namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A UML element that can be the type of a typed element (a classifier).
/// </summary>
public interface IUmlType
{
}
