namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExecutableNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExecutableNode : IActivityNode
{
	List<IExceptionHandler> Handler { get; set; }
}
