namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Port as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPort : IProperty
{
	bool IsBehavior { get; set; }
	bool IsConjugated { get; set; }
	bool IsService { get; set; }
	IProtocolStateMachine Protocol { get; set; }
	List<IInterface> Provided { get; set; }
	List<IPort> RedefinedPort { get; set; }
	List<IInterface> Required { get; set; }
}
