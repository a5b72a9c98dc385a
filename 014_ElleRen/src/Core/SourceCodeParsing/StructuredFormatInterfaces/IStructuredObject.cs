namespace ElleRen.Core.SourceCodeParsing.StructuredFormatInterfaces;

/// <summary>
/// Interface for all the structured object classes
/// </summary>
public interface IStructuredObject
{
	/// <summary>
	/// Identifier of the object, used to resolve references between objects.
	/// </summary>
	string Id { get; set; }
}
