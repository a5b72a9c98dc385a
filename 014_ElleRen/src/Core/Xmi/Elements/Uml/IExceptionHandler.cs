namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExceptionHandler as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExceptionHandler : IElement
{
	IObjectNode ExceptionInput { get; set; }
	List<IClassifier> ExceptionType { get; set; }
	IExecutableNode HandlerBody { get; set; }
	IExecutableNode ProtectedNode { get; set; }
}
