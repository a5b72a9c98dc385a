namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LinkEndCreationData as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILinkEndCreationData : ILinkEndData
{
	IInputPin InsertAt { get; set; }
	bool IsReplaceAll { get; set; }
}
