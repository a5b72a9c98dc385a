/*
 * Holds the state of a UML interface in the XMI model, with one backing field per member spread
 * over partial parts grouped by the interface each member belongs to. Each part declares a public
 * property over its field. Where the member comes from an inherited interface, an explicit
 * implementation forwards to that public property, so access through the class and through any
 * interface reaches the same field. List fields start as empty lists, and single references and
 * flags start as null or false, until the serialization part's LoadContent assigns them.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml;

public partial class Interface : XmiElement, IInterface
{
    /// <summary>
    /// Internal, so instances are created inside this assembly, as the static Load methods do; the
    /// file and parent go straight to the XmiElement base.
    /// </summary>
    internal Interface(XmiFile file, XmiElement? parent)
        : base(file, parent)
    {
        // XmiType is set in the constructor, so the element is tagged as a UML interface from the
        // moment it exists, before any content is loaded.
        XmiType = Elements.XmiType.UmlInterface;
    }

    /// <summary>
    /// Members from here to RedefinedInterface belong to IInterface itself and are implemented
    /// directly. Each setter swaps the whole list, so code still holding the old list no longer
    /// sees this interface's contents.
    /// </summary>
    private List<IClassifier> _nestedClassifier = new();
    public List<IClassifier> NestedClassifier { get => _nestedClassifier; set => _nestedClassifier = value; }

    private List<IProperty> _ownedAttribute = new();
    public List<IProperty> OwnedAttribute { get => _ownedAttribute; set => _ownedAttribute = value; }

    private List<IOperation> _ownedOperation = new();
    public List<IOperation> OwnedOperation { get => _ownedOperation; set => _ownedOperation = value; }

    private List<IReception> _ownedReception = new();
    public List<IReception> OwnedReception { get => _ownedReception; set => _ownedReception = value; }

    /// <summary>
    /// Protocol stays null unless loaded or set, and SaveContent then writes nothing for it.
    /// </summary>
    private IProtocolStateMachine? _protocol;
    public IProtocolStateMachine? Protocol { get => _protocol; set => _protocol = value; }

    /// <summary>
    /// Entries are loaded through Interface.Load itself, so an interface may refer to other
    /// interfaces, each resolved through the shared loader first.
    /// </summary>
    private List<IInterface> _redefinedInterface = new();
    public List<IInterface> RedefinedInterface { get => _redefinedInterface; set => _redefinedInterface = value; }

}

public partial class Interface : IClassifier
{
    /// <summary>
    /// The explicit IClassifier member forwards to the public Attribute property, so both views
    /// share _attribute; each member of the IClassifier part below repeats this pattern.
    /// </summary>
    List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }

    private List<IProperty> _attribute = new();
    public List<IProperty> Attribute { get => _attribute; set => _attribute = value; }

    List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }

    private List<ICollaborationUse> _collaborationUse = new();
    public List<ICollaborationUse> CollaborationUse { get => _collaborationUse; set => _collaborationUse = value; }

    List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }

    private List<IFeature> _feature = new();
    public List<IFeature> Feature { get => _feature; set => _feature = value; }

    List<IClassifier> IClassifier.General { get => General; set => General = value; }

    private List<IClassifier> _general = new();
    public List<IClassifier> General { get => _general; set => _general = value; }

    List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }

    private List<IGeneralization> _generalization = new();
    public List<IGeneralization> Generalization { get => _generalization; set => _generalization = value; }

    List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }

    private List<INamedElement> _inheritedMember = new();
    public List<INamedElement> InheritedMember { get => _inheritedMember; set => _inheritedMember = value; }

    bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }

    /// <summary>
    /// Plain bool fields, so a new interface is neither abstract nor final until LoadContent or a
    /// setter says otherwise.
    /// </summary>
    private bool _isAbstract;
    public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }

    bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }

    private bool _isFinalSpecialization;
    public bool IsFinalSpecialization { get => _isFinalSpecialization; set => _isFinalSpecialization = value; }

    /// <summary>
    /// Both IClassifier and ITemplateableElement expose OwnedTemplateSignature, and both forward to
    /// this one property and its single field.
    /// </summary>
    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }

    private IRedefinableTemplateSignature? _ownedTemplateSignature;
    public IRedefinableTemplateSignature? OwnedTemplateSignature { get => _ownedTemplateSignature; set => _ownedTemplateSignature = value; }

    List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }

    private List<IUseCase> _ownedUseCase = new();
    public List<IUseCase> OwnedUseCase { get => _ownedUseCase; set => _ownedUseCase = value; }

    List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }

    private List<IGeneralizationSet> _powertypeExtent = new();
    public List<IGeneralizationSet> PowertypeExtent { get => _powertypeExtent; set => _powertypeExtent = value; }

    List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }

    private List<IClassifier> _redefinedClassifier = new();
    public List<IClassifier> RedefinedClassifier { get => _redefinedClassifier; set => _redefinedClassifier = value; }

    ICollaborationUse? IClassifier.Representation { get => Representation; set => Representation = value; }

    private ICollaborationUse? _representation;
    /// <summary>
    /// Representation is a single optional reference, unlike the CollaborationUse list above, and
    /// SaveContent writes it only when set.
    /// </summary>
    public ICollaborationUse? Representation { get => _representation; set => _representation = value; }

    List<ISubstitution> IClassifier.Substitution { get => Substitution; set => Substitution = value; }

    private List<ISubstitution> _substitution = new();
    public List<ISubstitution> Substitution { get => _substitution; set => _substitution = value; }

    /// <summary>
    /// This property's field is also reached through IParameterableElement.TemplateParameter
    /// further down.
    /// </summary>
    IClassifierTemplateParameter? IClassifier.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }

    private IClassifierTemplateParameter? _templateParameter;
    public IClassifierTemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value; }

    List<IUseCase> IClassifier.UseCase { get => UseCase; set => UseCase = value; }

    private List<IUseCase> _useCase = new();
    public List<IUseCase> UseCase { get => _useCase; set => _useCase = value; }
}

public partial class Interface : INamespace
{
    /// <summary>
    /// INamespace members follow the same forwarding pattern, each sharing one backing list between
    /// the interface view and the class.
    /// </summary>
    List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }

    private List<IElementImport> _elementImport = new();
    public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value; }

    List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }

    private List<IPackageableElement> _importedMember = new();
    public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value; }

    List<INamedElement> INamespace.Member { get => Member; set => Member = value; }

    private List<INamedElement> _member = new();
    public List<INamedElement> Member { get => _member; set => _member = value; }

    List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }

    private List<INamedElement> _ownedMember = new();
    public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value; }

    List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }

    private List<IConstraint> _ownedRule = new();
    public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value; }

    List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

    private List<IPackageImport> _packageImport = new();
    public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value; }
}

public partial class Interface : IType
{
    /// <summary>
    /// Package is the only IType member here, and it is loaded and saved as a single optional
    /// reference.
    /// </summary>
    IPackage? IType.Package { get => Package; set => Package = value; }

    private IPackage? _package;
    public IPackage? Package { get => _package; set => _package = value; }
}

public partial class Interface : ITemplateableElement
{
    /// <summary>
    /// The setter takes any ITemplateSignature but stores it through an explicit cast to
    /// IRedefinableTemplateSignature. Null passes, while a signature of any other kind throws
    /// InvalidCastException at assignment; reading returns whatever the shared field holds.
    /// </summary>
    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value; }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }

    private List<ITemplateBinding> _templateBinding = new();
    public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value; }
}

public partial class Interface : IRedefinableElement
{
    /// <summary>
    /// IsLeaf is one of the three flags SaveContent writes as attributes before any child content.
    /// </summary>
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

    private bool _isLeaf;
    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

    private List<IRedefinableElement> _redefinedElement = new();
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }

    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

    private List<IClassifier> _redefinitionContext = new();
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
}

public partial class Interface : INamedElement
{
    /// <summary>
    /// ClientDependency forwards like the others and is loaded from the clientDependency children.
    /// </summary>
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

    private List<IDependency> _clientDependency = new();
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

    /// <summary>
    /// Name has no field in this part; the explicit member forwards to the class's Name, which
    /// LoadContent fills from the name attribute or element.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }

    IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

    private IStringExpression? _nameExpression;
    public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }

    INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }

    private INamespace? _namespace;
    public INamespace? Namespace { get => _namespace; set => _namespace = value; }

    /// <summary>
    /// QualifiedName is nullable, and SaveContent writes it only when it holds a value.
    /// </summary>
    string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

    private string? _qualifiedName;
    public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

    /// <summary>
    /// Visibility is a nullable VisibilityKind, so an unset visibility is distinct from every kind
    /// and produces nothing on save.
    /// </summary>
    VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    private VisibilityKind? _visibility;
    public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
}

public partial class Interface : IElement
{
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

    private List<IComment> _ownedComment = new();
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

    /// <summary>
    /// For IElement the owned-element list holds IRedefinableElement entries, and LoadContent fills
    /// it through RedefinableElement.Load.
    /// </summary>
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

    private List<IRedefinableElement> _ownedElement = new();
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

    /// <summary>
    /// Owner is a model reference loaded from the owner element or attribute, held in its own field
    /// apart from the parent passed to the constructor.
    /// </summary>
    IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

    private IRedefinableElement? _owner;
    public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
}

public partial class Interface : IParameterableElement
{
    /// <summary>
    /// OwningTemplateParameter is a separate field from TemplateParameter, and each is loaded from
    /// its own element name.
    /// </summary>
    ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }

    private ITemplateParameter? _owningTemplateParameter;
    public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }

    /// <summary>
    /// Like OwnedTemplateSignature, this setter narrows with an explicit cast. Null or an
    /// IClassifierTemplateParameter is stored in the field shared with
    /// IClassifier.TemplateParameter, and any other ITemplateParameter throws InvalidCastException.
    /// </summary>
    ITemplateParameter? IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter?)value; }
}
