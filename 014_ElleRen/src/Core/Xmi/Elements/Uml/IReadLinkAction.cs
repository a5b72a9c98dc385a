namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadLinkAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadLinkAction : ILinkAction
{
	IOutputPin Result { get; set; }
}
