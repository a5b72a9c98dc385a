namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InteractionFragment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInteractionFragment : INamedElement
{
	List<ILifeline> Covered { get; set; }
	IInteraction EnclosingInteraction { get; set; }
	IInteractionOperand EnclosingOperand { get; set; }
	List<IGeneralOrdering> GeneralOrdering { get; set; }
}
