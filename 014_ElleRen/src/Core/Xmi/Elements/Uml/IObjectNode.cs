namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ObjectNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IObjectNode : IActivityNode, ITypedElement
{
	List<IState> InState { get; set; }
	bool IsControlType { get; set; }
	ObjectNodeOrderingKind Ordering { get; set; }
	IBehavior Selection { get; set; }
	IValueSpecification UpperBound { get; set; }
}
