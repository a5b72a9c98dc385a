namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StringExpression as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStringExpression : IExpression, ITemplateableElement
{
	IStringExpression OwningExpression { get; set; }
	List<IStringExpression> SubExpression { get; set; }
}
