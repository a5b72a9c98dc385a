namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Expression as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExpression : IValueSpecification
{
	List<IValueSpecification> Operand { get; set; }
	string Symbol { get; set; }
}
