namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML OpaqueAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOpaqueAction : IAction
{
	List<string> Body { get; set; }
	List<IInputPin> InputValue { get; set; }
	List<string> Language { get; set; }
	List<IOutputPin> OutputValue { get; set; }
}
