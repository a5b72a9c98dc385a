namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML MessageEnd as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IMessageEnd : INamedElement
{
	IMessage Message { get; set; }
}
