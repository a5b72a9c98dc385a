namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a unit with a definition URI, a description, a symbol and a quantity kind.
/// </summary>
public interface IUnit : IXmiElement
{
	string DefinitionURI { get; set; }
	string Description { get; set; }
	IQuantityKind QuantityKind { get; set; }
	string Symbol { get; set; }
}
