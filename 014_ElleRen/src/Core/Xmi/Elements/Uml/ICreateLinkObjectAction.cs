namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML CreateLinkObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ICreateLinkObjectAction : ICreateLinkAction
{
	IOutputPin Result { get; set; }
}
