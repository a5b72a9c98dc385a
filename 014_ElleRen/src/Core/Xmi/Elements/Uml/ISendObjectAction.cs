namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML SendObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISendObjectAction : IInvocationAction
{
	IInputPin Request { get; set; }
	IInputPin Target { get; set; }
}
