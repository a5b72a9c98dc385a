namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Pseudostate as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPseudostate : IVertex
{
	PseudostateKind Kind { get; set; }
	IState State { get; set; }
	IStateMachine StateMachine { get; set; }
}
