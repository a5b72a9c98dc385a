using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a property path that also carries a base connector end.
/// </summary>
public interface INestedConnectorEnd : IElementPropertyPath
{
	IConnectorEnd Base_ConnectorEnd { get; set; }
}
