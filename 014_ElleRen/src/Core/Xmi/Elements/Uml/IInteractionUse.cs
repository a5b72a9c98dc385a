namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InteractionUse as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInteractionUse : IInteractionFragment
{
	List<IGate> ActualGate { get; set; }
	List<IValueSpecification> Argument { get; set; }
	IInteraction RefersTo { get; set; }
	IValueSpecification ReturnValue { get; set; }
	IProperty ReturnValueRecipient { get; set; }
}
