using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Pairs a base UML property with a connector.
/// </summary>
public interface IConnectorProperty : IXmiElement
{
	IProperty Base_Property { get; set; }
	IConnector Connector { get; set; }
}
