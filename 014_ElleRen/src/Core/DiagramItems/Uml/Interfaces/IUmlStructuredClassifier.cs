namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A classifier whose parts and ports make up its inner structure.
/// </summary>
public interface IUmlStructuredClassifier
{
}
