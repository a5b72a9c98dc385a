namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Interaction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInteraction : IBehavior, IInteractionFragment
{
	List<IAction> Action { get; set; }
	List<IGate> FormalGate { get; set; }
	List<IInteractionFragment> Fragment { get; set; }
	List<ILifeline> Lifeline { get; set; }
	List<IMessage> Message { get; set; }
}
