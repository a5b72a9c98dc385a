namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Collaboration as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICollaboration : IStructuredClassifier, IBehavioredClassifier
{
	List<IConnectableElement> CollaborationRole { get; set; }
}
