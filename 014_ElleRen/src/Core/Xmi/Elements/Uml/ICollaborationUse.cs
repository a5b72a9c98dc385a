namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CollaborationUse as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICollaborationUse : INamedElement
{
	List<IDependency> RoleBinding { get; set; }
	ICollaboration Type { get; set; }
}
