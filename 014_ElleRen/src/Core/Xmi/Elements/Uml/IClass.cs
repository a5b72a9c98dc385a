namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Class as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClass : IEncapsulatedClassifier, IBehavioredClassifier
{
	List<IExtension> Extension { get; set; }
	bool IsActive { get; set; }
	List<IClassifier> NestedClassifier { get; set; }
	List<IOperation> OwnedOperation { get; set; }
	List<IReception> OwnedReception { get; set; }
	List<IClass> SuperClass { get; set; }
}
