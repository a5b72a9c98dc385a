namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML SendSignalAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISendSignalAction : IInvocationAction
{
	ISignal Signal { get; set; }
	IInputPin Target { get; set; }
}
