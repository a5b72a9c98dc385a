namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExpansionRegion as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExpansionRegion : IStructuredActivityNode
{
	List<IExpansionNode> InputElement { get; set; }
	ExpansionKind Mode { get; set; }
	List<IExpansionNode> OutputElement { get; set; }
}
