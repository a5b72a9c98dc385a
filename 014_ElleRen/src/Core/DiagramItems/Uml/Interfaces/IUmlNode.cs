namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A computational resource that artifacts are deployed to (a node, a device, an execution environment).
/// </summary>
public interface IUmlNode
{
}
