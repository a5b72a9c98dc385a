namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StartClassifierBehaviorAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStartClassifierBehaviorAction : IAction
{
	IInputPin Object { get; set; }
}
