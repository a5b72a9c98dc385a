namespace ElleRen.Core.Xmi.Elements.Sysml;

public interface IQuantityKind : IXmiElement
{
	/// <summary>
	/// Defines a quantity kind as definition URI, description and symbol strings.
	/// </summary>
	string DefinitionURI { get; set; }
	string Description { get; set; }
	string Symbol { get; set; }
}
