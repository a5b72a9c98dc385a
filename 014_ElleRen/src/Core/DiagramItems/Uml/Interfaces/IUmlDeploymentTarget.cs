namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An element that artifacts can be deployed to (a node, a property).
/// </summary>
public interface IUmlDeploymentTarget
{
}
