namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CallEvent as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICallEvent : IMessageEvent
{
	IOperation Operation { get; set; }
}
