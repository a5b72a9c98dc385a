namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// A classifier whose instances are told apart only by their values.
/// </summary>
public interface IUmlDataType
{
}
