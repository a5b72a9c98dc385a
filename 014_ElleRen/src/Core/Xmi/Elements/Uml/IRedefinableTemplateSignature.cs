namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML RedefinableTemplateSignature as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRedefinableTemplateSignature : IRedefinableElement, ITemplateSignature
{
	IClassifier Classifier { get; set; }
	List<IRedefinableTemplateSignature> ExtendedSignature { get; set; }
	List<ITemplateParameter> InheritedParameter { get; set; }
}
