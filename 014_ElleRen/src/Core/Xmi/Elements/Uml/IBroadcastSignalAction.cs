namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML BroadcastSignalAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IBroadcastSignalAction : IInvocationAction
{
	ISignal Signal { get; set; }
}
