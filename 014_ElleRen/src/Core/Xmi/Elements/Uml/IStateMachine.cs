namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StateMachine as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStateMachine : IBehavior
{
	List<IPseudostate> ConnectionPoint { get; set; }
	List<IStateMachine> ExtendedStateMachine { get; set; }
	List<IRegion> Region { get; set; }
	List<IState> SubmachineState { get; set; }
}
