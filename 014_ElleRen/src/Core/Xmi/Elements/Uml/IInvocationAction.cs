namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InvocationAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInvocationAction : IAction
{
	List<IInputPin> Argument { get; set; }
	IPort OnPort { get; set; }
}
