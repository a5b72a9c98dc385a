namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LinkEndDestructionData as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILinkEndDestructionData : ILinkEndData
{
	IInputPin DestroyAt { get; set; }
	bool IsDestroyDuplicates { get; set; }
}
