namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StructuredActivityNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStructuredActivityNode : INamespace, IActivityGroup, IAction
{
	List<IActivityEdge> Edge { get; set; }
	bool MustIsolate { get; set; }
	List<IActivityNode> Node { get; set; }
	List<IInputPin> StructuredNodeInput { get; set; }
	List<IOutputPin> StructuredNodeOutput { get; set; }
	List<IVariable> Variable { get; set; }
}
