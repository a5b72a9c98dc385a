namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// An element that can be deployed to a deployment target (an artifact).
/// </summary>
public interface IUmlDeployedArtifact
{
}
