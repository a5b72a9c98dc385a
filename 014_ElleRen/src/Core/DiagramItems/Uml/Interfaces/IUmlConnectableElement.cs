namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An element that a lifeline can represent and connectors can join (a property, a parameter).
/// </summary>
public interface IUmlConnectableElement
{
}
