namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CallAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICallAction : IInvocationAction
{
	bool IsSynchronous { get; set; }
	List<IOutputPin> Result { get; set; }
}
