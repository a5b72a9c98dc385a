namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Lifeline as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILifeline : INamedElement
{
	List<IInteractionFragment> CoveredBy { get; set; }
	IPartDecomposition DecomposedAs { get; set; }
	IInteraction Interaction { get; set; }
	IConnectableElement Represents { get; set; }
	IValueSpecification Selector { get; set; }
}
