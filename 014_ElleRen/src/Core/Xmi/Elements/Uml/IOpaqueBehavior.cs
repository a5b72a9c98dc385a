namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML OpaqueBehavior as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOpaqueBehavior : IBehavior
{
	List<string> Body { get; set; }
	List<string> Language { get; set; }
}
