namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML SignalEvent as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISignalEvent : IMessageEvent
{
	ISignal Signal { get; set; }
}
