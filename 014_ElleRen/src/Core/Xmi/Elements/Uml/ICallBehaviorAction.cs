namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CallBehaviorAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICallBehaviorAction : ICallAction
{
	IBehavior Behavior { get; set; }
}
