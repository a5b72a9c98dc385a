namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Interface as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInterface : IClassifier
{
	List<IClassifier> NestedClassifier { get; set; }
	List<IProperty> OwnedAttribute { get; set; }
	List<IOperation> OwnedOperation { get; set; }
	List<IReception> OwnedReception { get; set; }
	IProtocolStateMachine Protocol { get; set; }
	List<IInterface> RedefinedInterface { get; set; }
}
