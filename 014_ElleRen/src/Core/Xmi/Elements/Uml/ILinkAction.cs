namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LinkAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILinkAction : IAction
{
	List<ILinkEndData> EndData { get; set; }
	List<IInputPin> InputValue { get; set; }
}
