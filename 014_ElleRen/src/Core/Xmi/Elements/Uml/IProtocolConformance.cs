namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ProtocolConformance as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IProtocolConformance : IDirectedRelationship
{
	IProtocolStateMachine GeneralMachine { get; set; }
	IProtocolStateMachine SpecificMachine { get; set; }
}
