namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConnectorEnd as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConnectorEnd : IMultiplicityElement
{
	IProperty DefiningEnd { get; set; }
	IProperty PartWithPort { get; set; }
	IConnectableElement Role { get; set; }
}
