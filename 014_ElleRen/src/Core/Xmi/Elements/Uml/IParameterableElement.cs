namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ParameterableElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IParameterableElement : IElement
{
	ITemplateParameter OwningTemplateParameter { get; set; }
	ITemplateParameter TemplateParameter { get; set; }
}
