namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Classifier as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IClassifier : INamespace, IRedefinableElement, IType, ITemplateableElement
{
	List<IProperty> Attribute { get; set; }
	List<ICollaborationUse> CollaborationUse { get; set; }
	List<IFeature> Feature { get; set; }
	List<IClassifier> General { get; set; }
	List<IGeneralization> Generalization { get; set; }
	List<INamedElement> InheritedMember { get; set; }
	bool IsAbstract { get; set; }
	bool IsFinalSpecialization { get; set; }
	new IRedefinableTemplateSignature OwnedTemplateSignature { get; set; }
	List<IUseCase> OwnedUseCase { get; set; }
	List<IGeneralizationSet> PowertypeExtent { get; set; }
	List<IClassifier> RedefinedClassifier { get; set; }
	ICollaborationUse Representation { get; set; }
	List<ISubstitution> Substitution { get; set; }
	new IClassifierTemplateParameter TemplateParameter { get; set; }
	List<IUseCase> UseCase { get; set; }
}
