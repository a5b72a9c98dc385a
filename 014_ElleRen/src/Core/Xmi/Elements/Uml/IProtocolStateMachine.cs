namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ProtocolStateMachine as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProtocolStateMachine : IStateMachine
{
	List<IProtocolConformance> Conformance { get; set; }
}
