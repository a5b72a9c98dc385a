namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConditionalNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConditionalNode : IStructuredActivityNode
{
	List<IClause> Clause { get; set; }
	bool IsAssured { get; set; }
	bool IsDeterminate { get; set; }
	List<IOutputPin> Result { get; set; }
}
