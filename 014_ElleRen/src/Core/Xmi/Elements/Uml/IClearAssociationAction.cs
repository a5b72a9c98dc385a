namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ClearAssociationAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClearAssociationAction : IAction
{
	IAssociation Association { get; set; }
	IInputPin Object { get; set; }
}
