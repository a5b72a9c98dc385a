namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ClassifierTemplateParameter as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClassifierTemplateParameter : ITemplateParameter
{
	bool AllowSubstitutable { get; set; }
	List<IClassifier> ConstrainingClassifier { get; set; }
	new IClassifier ParameteredElement { get; set; }
}
