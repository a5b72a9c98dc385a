namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Connector as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConnector : IFeature
{
	List<IBehavior> Contract { get; set; }
	List<IConnectorEnd> End { get; set; }
	ConnectorKind Kind { get; set; }
	List<IConnector> RedefinedConnector { get; set; }
	IAssociation Type { get; set; }
}
