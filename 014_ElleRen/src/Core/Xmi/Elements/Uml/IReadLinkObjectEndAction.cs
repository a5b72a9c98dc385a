namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadLinkObjectEndAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadLinkObjectEndAction : IAction
{
	IProperty End { get; set; }
	IInputPin Object { get; set; }
	IOutputPin Result { get; set; }
}
