namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConnectionPointReference as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConnectionPointReference : IVertex
{
	List<IPseudostate> Entry { get; set; }
	List<IPseudostate> Exit { get; set; }
	IState State { get; set; }
}
