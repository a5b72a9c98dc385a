namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML OperationTemplateParameter as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOperationTemplateParameter : ITemplateParameter
{
	new IOperation ParameteredElement { get; set; }
}
