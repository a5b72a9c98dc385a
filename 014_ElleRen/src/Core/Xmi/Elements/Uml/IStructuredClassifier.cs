namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StructuredClassifier as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStructuredClassifier : IClassifier
{
	List<IProperty> OwnedAttribute { get; set; }
	List<IConnector> OwnedConnector { get; set; }
	List<IProperty> Part { get; set; }
	List<IConnectableElement> Role { get; set; }
}
