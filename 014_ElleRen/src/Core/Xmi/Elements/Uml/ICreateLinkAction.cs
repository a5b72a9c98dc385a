namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CreateLinkAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICreateLinkAction : IWriteLinkAction
{
	new List<ILinkEndCreationData> EndData { get; set; }
}
