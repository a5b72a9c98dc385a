namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DestroyLinkAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDestroyLinkAction : IWriteLinkAction
{
	new List<ILinkEndDestructionData> EndData { get; set; }
}
