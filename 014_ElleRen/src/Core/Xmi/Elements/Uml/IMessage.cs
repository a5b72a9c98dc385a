namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Message as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IMessage : INamedElement
{
	List<IValueSpecification> Argument { get; set; }
	IConnector Connector { get; set; }
	IInteraction Interaction { get; set; }
	MessageKind MessageKind { get; set; }
	MessageSort MessageSort { get; set; }
	IMessageEnd ReceiveEvent { get; set; }
	IMessageEnd SendEvent { get; set; }
	INamedElement Signature { get; set; }
}
