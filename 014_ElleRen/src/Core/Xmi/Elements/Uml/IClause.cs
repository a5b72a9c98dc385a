namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Clause as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClause : IElement
{
	List<IExecutableNode> Body { get; set; }
	List<IOutputPin> BodyOutput { get; set; }
	IOutputPin Decider { get; set; }
	List<IClause> PredecessorClause { get; set; }
	List<IClause> SuccessorClause { get; set; }
	List<IExecutableNode> Test { get; set; }
}
