using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML connector to IXmiElement.
/// </summary>
public interface IBindingConnector : IXmiElement
{
	IConnector Base_Connector { get; set; }
}
