namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML BehavioredClassifier as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IBehavioredClassifier : IClassifier
{
	IBehavior ClassifierBehavior { get; set; }
	List<IInterfaceRealization> InterfaceRealization { get; set; }
	List<IBehavior> OwnedBehavior { get; set; }
}
