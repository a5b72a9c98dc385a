namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML OpaqueExpression as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOpaqueExpression : IValueSpecification
{
	IBehavior Behavior { get; set; }
	List<string> Body { get; set; }
	List<string> Language { get; set; }
	IParameter Result { get; set; }
}
