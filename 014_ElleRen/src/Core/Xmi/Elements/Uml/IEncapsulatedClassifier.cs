namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML EncapsulatedClassifier as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IEncapsulatedClassifier : IStructuredClassifier
{
	List<IPort> OwnedPort { get; set; }
}
