namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StartObjectBehaviorAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStartObjectBehaviorAction : ICallAction
{
	IInputPin Object { get; set; }
}
