namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InteractionOperand as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInteractionOperand : INamespace, IInteractionFragment
{
	List<IInteractionFragment> Fragment { get; set; }
	IInteractionConstraint Guard { get; set; }
}
