/*
 * Holds one classifier element of an XMI model, with its behaviors, features, generalizations,
 * namespace members and template data, and converts it between XML and objects. Each public
 * property wraps a private field, and each explicit interface member forwards to that property, so
 * reading or writing through any implemented interface touches the same storage. Reading starts in
 * either static Load overload, which first tries XmiElement.Load and keeps its result when that is
 * an IBehavioredClassifier. Only otherwise does it build a new instance and fill it through
 * LoadContent, or from a reference held in an attribute. LoadContent runs the base loader and then
 * assigns every property declared here, plus Name. SaveContent writes three boolean attributes
 * before the base content and then the child elements in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Many of the listed interfaces declare members with the same name, and one public property here
/// satisfies them all. The explicit implementations below exist so that each interface view reaches
/// that single property instead of holding its own copy.
/// </summary>
public class BehavioredClassifier : XmiElement, IBehavioredClassifier, IClassifier, INamespace, INamedElement, IElement, IXmiElement, IType, IPackageableElement, IParameterableElement, ITemplateableElement, IRedefinableElement
{
    #region Properties

    /// <summary>
    /// A plain get/set over the backing field, with no validation or change notification. Every
    /// property in this class follows the same pattern.
    /// </summary>
    public IBehavior? ClassifierBehavior
    {
        get => _classifierBehavior;
        set => _classifierBehavior = value;
    }
    /// <summary>
    /// Single-valued references start as null, unlike the list fields, so an instance that has not
    /// been loaded reports no behavior rather than an empty object.
    /// </summary>
    private IBehavior? _classifierBehavior = null;

    public List<IInterfaceRealization>? InterfaceRealization
    {
        get => _interfaceRealization;
        set => _interfaceRealization = value;
    }
    /// <summary>
    /// List-valued fields start as empty lists, so a freshly constructed instance can be iterated
    /// or saved before any loading. LoadContent later replaces each list outright with what
    /// XmiElement.LoadList returns; it does not merge into the existing list.
    /// </summary>
    private List<IInterfaceRealization>? _interfaceRealization = new List<IInterfaceRealization>();

    public List<IBehavior>? OwnedBehavior
    {
        get => _ownedBehavior;
        set => _ownedBehavior = value;
    }
    private List<IBehavior>? _ownedBehavior = new List<IBehavior>();

    public List<IProperty>? Attribute
    {
        get => _attribute;
        set => _attribute = value;
    }
    private List<IProperty>? _attribute = new List<IProperty>();

    /// <summary>
    /// Explicit members like this one only forward to the public property. Code holding an
    /// IClassifier and code holding the concrete type therefore read and write the same field, and
    /// there is no per-interface state.
    /// </summary>
    List<IProperty>? IClassifier.Attribute
    {
        get => Attribute;
        set => Attribute = value;
    }

    public List<ICollaborationUse>? CollaborationUse
    {
        get => _collaborationUse;
        set => _collaborationUse = value;
    }
    private List<ICollaborationUse>? _collaborationUse = new List<ICollaborationUse>();

    List<ICollaborationUse>? IClassifier.CollaborationUse
    {
        get => CollaborationUse;
        set => CollaborationUse = value;
    }

    public List<IFeature>? Feature
    {
        get => _feature;
        set => _feature = value;
    }
    private List<IFeature>? _feature = new List<IFeature>();

    List<IFeature>? IClassifier.Feature
    {
        get => Feature;
        set => Feature = value;
    }

    public List<IClassifier>? General
    {
        get => _general;
        set => _general = value;
    }
    private List<IClassifier>? _general = new List<IClassifier>();

    List<IClassifier>? IClassifier.General
    {
        get => General;
        set => General = value;
    }

    public List<IGeneralization>? Generalization
    {
        get => _generalization;
        set => _generalization = value;
    }
    private List<IGeneralization>? _generalization = new List<IGeneralization>();

    List<IGeneralization>? IClassifier.Generalization
    {
        get => Generalization;
        set => Generalization = value;
    }

    public List<INamedElement>? InheritedMember
    {
        get => _inheritedMember;
        set => _inheritedMember = value;
    }
    private List<INamedElement>? _inheritedMember = new List<INamedElement>();

    List<INamedElement>? IClassifier.InheritedMember
    {
        get => InheritedMember;
        set => InheritedMember = value;
    }

    public bool IsAbstract
    {
        get => _isAbstract;
        set => _isAbstract = value;
    }
    /// <summary>
    /// Boolean fields default to false. A classifier that was never loaded is therefore saved as
    /// non-abstract, because SaveContent writes this attribute unconditionally.
    /// </summary>
    private bool _isAbstract = false;

    bool IClassifier.IsAbstract
    {
        get => IsAbstract;
        set => IsAbstract = value;
    }

    public bool IsFinalSpecialization
    {
        get => _isFinalSpecialization;
        set => _isFinalSpecialization = value;
    }
    private bool _isFinalSpecialization = false;

    bool IClassifier.IsFinalSpecialization
    {
        get => IsFinalSpecialization;
        set => IsFinalSpecialization = value;
    }

    /// <summary>
    /// Stored as the narrower IRedefinableTemplateSignature. The ITemplateableElement view further
    /// down accepts the wider ITemplateSignature and casts it into this same field.
    /// </summary>
    public IRedefinableTemplateSignature? OwnedTemplateSignature
    {
        get => _ownedTemplateSignature;
        set => _ownedTemplateSignature = value;
    }
    private IRedefinableTemplateSignature? _ownedTemplateSignature = null;

    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }

    public List<IUseCase>? OwnedUseCase
    {
        get => _ownedUseCase;
        set => _ownedUseCase = value;
    }
    private List<IUseCase>? _ownedUseCase = new List<IUseCase>();

    List<IUseCase>? IClassifier.OwnedUseCase
    {
        get => OwnedUseCase;
        set => OwnedUseCase = value;
    }

    public List<IGeneralizationSet>? PowertypeExtent
    {
        get => _powertypeExtent;
        set => _powertypeExtent = value;
    }
    private List<IGeneralizationSet>? _powertypeExtent = new List<IGeneralizationSet>();

    List<IGeneralizationSet>? IClassifier.PowertypeExtent
    {
        get => PowertypeExtent;
        set => PowertypeExtent = value;
    }

    public List<IClassifier>? RedefinedClassifier
    {
        get => _redefinedClassifier;
        set => _redefinedClassifier = value;
    }
    private List<IClassifier>? _redefinedClassifier = new List<IClassifier>();

    List<IClassifier>? IClassifier.RedefinedClassifier
    {
        get => RedefinedClassifier;
        set => RedefinedClassifier = value;
    }

    public ICollaborationUse? Representation
    {
        get => _representation;
        set => _representation = value;
    }
    private ICollaborationUse? _representation = null;

    ICollaborationUse? IClassifier.Representation
    {
        get => Representation;
        set => Representation = value;
    }

    public List<ISubstitution>? Substitution
    {
        get => _substitution;
        set => _substitution = value;
    }
    private List<ISubstitution>? _substitution = new List<ISubstitution>();

    List<ISubstitution>? IClassifier.Substitution
    {
        get => Substitution;
        set => Substitution = value;
    }

    /// <summary>
    /// Stored as IClassifierTemplateParameter. The IParameterableElement view at the end of the
    /// properties writes to this same field through a cast.
    /// </summary>
    public IClassifierTemplateParameter? TemplateParameter
    {
        get => _templateParameter;
        set => _templateParameter = value;
    }
    private IClassifierTemplateParameter? _templateParameter = null;

    IClassifierTemplateParameter? IClassifier.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

    public List<IUseCase>? UseCase
    {
        get => _useCase;
        set => _useCase = value;
    }
    private List<IUseCase>? _useCase = new List<IUseCase>();

    List<IUseCase>? IClassifier.UseCase
    {
        get => UseCase;
        set => UseCase = value;
    }

    public List<IElementImport>? ElementImport
    {
        get => _elementImport;
        set => _elementImport = value;
    }
    private List<IElementImport>? _elementImport = new List<IElementImport>();

    List<IElementImport>? INamespace.ElementImport
    {
        get => ElementImport;
        set => ElementImport = value;
    }

    public List<IPackageableElement>? ImportedMember
    {
        get => _importedMember;
        set => _importedMember = value;
    }
    private List<IPackageableElement>? _importedMember = new List<IPackageableElement>();

    List<IPackageableElement>? INamespace.ImportedMember
    {
        get => ImportedMember;
        set => ImportedMember = value;
    }

    public List<INamedElement>? Member
    {
        get => _member;
        set => _member = value;
    }
    private List<INamedElement>? _member = new List<INamedElement>();

    List<INamedElement>? INamespace.Member
    {
        get => Member;
        set => Member = value;
    }

    public List<INamedElement>? OwnedMember
    {
        get => _ownedMember;
        set => _ownedMember = value;
    }
    private List<INamedElement>? _ownedMember = new List<INamedElement>();

    List<INamedElement>? INamespace.OwnedMember
    {
        get => OwnedMember;
        set => OwnedMember = value;
    }

    public List<IConstraint>? OwnedRule
    {
        get => _ownedRule;
        set => _ownedRule = value;
    }
    private List<IConstraint>? _ownedRule = new List<IConstraint>();

    List<IConstraint>? INamespace.OwnedRule
    {
        get => OwnedRule;
        set => OwnedRule = value;
    }

    public List<IPackageImport>? PackageImport
    {
        get => _packageImport;
        set => _packageImport = value;
    }
    private List<IPackageImport>? _packageImport = new List<IPackageImport>();

    List<IPackageImport>? INamespace.PackageImport
    {
        get => PackageImport;
        set => PackageImport = value;
    }

    public IPackage? Package
    {
        get => _package;
        set => _package = value;
    }
    private IPackage? _package = null;

    /// <summary>
    /// The IType view of the owning package, backed by the same _package field that LoadContent
    /// fills from the "package" member.
    /// </summary>
    IPackage? IType.Package
    {
        get => Package;
        set => Package = value;
    }

    /// <summary>
    /// Setting through ITemplateableElement casts to IRedefinableTemplateSignature. Null passes
    /// through, but any other ITemplateSignature implementation throws InvalidCastException, so
    /// callers using this interface must supply the redefinable kind.
    /// </summary>
    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value;
    }

    public List<ITemplateBinding>? TemplateBinding
    {
        get => _templateBinding;
        set => _templateBinding = value;
    }
    private List<ITemplateBinding>? _templateBinding = new List<ITemplateBinding>();

    List<ITemplateBinding>? ITemplateableElement.TemplateBinding
    {
        get => TemplateBinding;
        set => TemplateBinding = value;
    }

    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }
    private bool _isLeaf = false;

    bool IRedefinableElement.IsLeaf
    {
        get => IsLeaf;
        set => IsLeaf = value;
    }

    public List<IRedefinableElement>? RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }
    private List<IRedefinableElement>? _redefinedElement = new List<IRedefinableElement>();

    List<IRedefinableElement>? IRedefinableElement.RedefinedElement
    {
        get => RedefinedElement;
        set => RedefinedElement = value;
    }

    public List<IClassifier>? RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }
    private List<IClassifier>? _redefinitionContext = new List<IClassifier>();

    List<IClassifier>? IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }

    public List<IDependency>? ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }
    private List<IDependency>? _clientDependency = new List<IDependency>();

    List<IDependency>? INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Name is not declared in this class. This forwards to the Name member inherited from the base
    /// type, which LoadContent also assigns.
    /// </summary>
    string? INamedElement.Name
    {
        get => Name;
        set => Name = value;
    }

    public IStringExpression? NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }
    private IStringExpression? _nameExpression = null;

    IStringExpression? INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }

    public INamespace? Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }
    private INamespace? _namespace = null;

    INamespace? INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    public string? QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }
    private string? _qualifiedName = null;

    string? INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    public VisibilityKind? Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }
    private VisibilityKind? _visibility = null;

    VisibilityKind? INamedElement.Visibility
    {
        get => Visibility;
        set => Visibility = value;
    }

    public List<IComment>? OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }
    private List<IComment>? _ownedComment = new List<IComment>();

    List<IComment>? IElement.OwnedComment
    {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    /// <summary>
    /// Owned elements and Owner are typed as IRedefinableElement in this class, and LoadContent
    /// builds them through RedefinableElement.Load. A value given through IElement must therefore
    /// already be of that type.
    /// </summary>
    public List<IRedefinableElement>? OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }
    private List<IRedefinableElement>? _ownedElement = new List<IRedefinableElement>();

    List<IRedefinableElement>? IElement.OwnedElement
    {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    public IRedefinableElement? Owner
    {
        get => _owner;
        set => _owner = value;
    }
    private IRedefinableElement? _owner = null;

    IRedefinableElement? IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    public ITemplateParameter? OwningTemplateParameter
    {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }
    private ITemplateParameter? _owningTemplateParameter = null;

    ITemplateParameter? IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    /// <summary>
    /// Shares _templateParameter with the IClassifier view, so a set through either interface is
    /// visible through both. This setter casts to IClassifierTemplateParameter: null is accepted,
    /// and any other ITemplateParameter kind throws InvalidCastException.
    /// </summary>
    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = (IClassifierTemplateParameter?)value;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Only passes the file and parent to the base. Every property keeps its initializer value (an
    /// empty list, null or false) until LoadContent or a setter runs.
    /// </summary>
    public BehavioredClassifier(XmiFile file, XmiElement? parent)
        : base(file, parent)
    {
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Loads the member called name from under parentXElem. For name "general": a parent with a
    /// general="id1" attribute and no child yields a new instance holding a reference to "id1". A
    /// parent with a general child element yields an instance parsed from that child. When both are
    /// present the child wins, because the attribute branch requires the child to be absent.
    /// </summary>
    public static IBehavioredClassifier? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // The `as` cast yields null both when the base loader returns nothing and when it returns
        // an element of another type. Either case falls through to building a new
        // BehavioredClassifier.
        IBehavioredClassifier? element = XmiElement.Load(file, owner, parentXElem, name) as IBehavioredClassifier;

        if (element == null)
        {
            // With neither a child element nor an attribute of this name, the member is absent,
            // and null is returned without creating an instance.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            element = new BehavioredClassifier(file, owner);
            // An attribute alone is treated as a reference to an element defined elsewhere. Only
            // its value is read, through XmlUtils.GetValue, and the instance is not filled from
            // XML.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                element.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)!));
            }
            else
            {
                ((BehavioredClassifier)element).LoadContent(parentXElem.Element(name)!);
            }
        }

        return element;
    }

    /// <summary>
    /// Unlike the named overload, this parses the given element itself rather than a child of it,
    /// and never produces a reference-only instance. The item lambdas in LoadContent call this
    /// three-argument form on each element type.
    /// </summary>
    public static IBehavioredClassifier? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        IBehavioredClassifier? element = XmiElement.Load(file, owner, xelem) as IBehavioredClassifier;

        if (element == null)
        {
            // The cast back to the concrete type is what allows calling LoadContent here, since
            // that method is a protected member of XmiElement.
            element = new BehavioredClassifier(file, owner);
            ((BehavioredClassifier)element).LoadContent(xelem);
        }

        return element;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Returns without change for null input. Otherwise base.LoadContent runs first, and then every
    /// assignment below runs unconditionally. Calling this on an instance that already holds data
    /// therefore replaces each property with what the XML yields instead of keeping earlier values.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);

        // Single-valued members pass xelem and the member name to the element type's Load, the
        // same call shape as the four-argument Load in this class, with this instance as the
        // owner.
        this.ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
        // Lists go through XmiElement.LoadList with a factory for each item. The lambda's first
        // parameter is also named File and shadows the File property inside the lambda, so each
        // item is loaded with the file that LoadList passes in.
        this.InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (File, parent, elem) => Uml.InterfaceRealization.Load(File, parent, elem));
        this.OwnedBehavior = XmiElement.LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (File, parent, elem) => Behavior.Load(File, parent, elem));
        this.Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute", (File, parent, elem) => Property.Load(File, parent, elem));
        this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (File, parent, elem) => Uml.CollaborationUse.Load(File, parent, elem));
        this.Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature", (File, parent, elem) => Uml.Feature.Load(File, parent, elem));
        this.General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general", (File, parent, elem) => Uml.Classifier.Load(File, parent, elem));
        this.Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization", (File, parent, elem) => Uml.Generalization.Load(File, parent, elem));
        this.InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember", (File, parent, elem) => Uml.NamedElement.Load(File, parent, elem));
        // Booleans accept either an attribute or a child element named isAbstract, found by
        // GetAttributeOrElementValue and converted by GetBoolean. SaveContent writes them back as
        // attributes, which this reader also accepts.
        this.IsAbstract = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        this.IsFinalSpecialization = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        this.OwnedTemplateSignature = Uml.RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        this.OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (File, parent, elem) => Uml.UseCase.Load(File, parent, elem));
        this.PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (File, parent, elem) => Uml.GeneralizationSet.Load(File, parent, elem));
        this.RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (File, parent, elem) => Uml.Classifier.Load(File, parent, elem));
        this.Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
        this.Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution", (File, parent, elem) => Uml.Substitution.Load(File, parent, elem));
        this.TemplateParameter = Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        this.UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase", (File, parent, elem) => Uml.UseCase.Load(File, parent, elem));
        this.ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", (File, parent, elem) => Uml.ElementImport.Load(File, parent, elem));
        this.ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", (File, parent, elem) => Uml.PackageableElement.Load(File, parent, elem));
        this.Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", (File, parent, elem) => Uml.NamedElement.Load(File, parent, elem));
        this.OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", (File, parent, elem) => Uml.NamedElement.Load(File, parent, elem));
        this.OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", (File, parent, elem) => Uml.Constraint.Load(File, parent, elem));
        this.PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", (File, parent, elem) => Uml.PackageImport.Load(File, parent, elem));
        this.Package = Uml.Package.Load(File, this, xelem, "package");
        this.TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (File, parent, elem) => Uml.TemplateBinding.Load(File, parent, elem));
        this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (File, parent, elem) => Uml.RedefinableElement.Load(File, parent, elem));
        this.RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (File, parent, elem) => Uml.Classifier.Load(File, parent, elem));
        this.ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (File, parent, elem) => Uml.Dependency.Load(File, parent, elem));
        // Name and QualifiedName keep the raw string found in the attribute or element, with no
        // parsing or checking.
        this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
        this.NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        this.Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        this.OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (File, parent, elem) => Uml.Comment.Load(File, parent, elem));
        this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (File, parent, elem) => Uml.RedefinableElement.Load(File, parent, elem));
        // Owner is read from the XML under "owner" like the other members, and
        // OwningTemplateParameter follows as the last assignment.
        this.Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
        this.OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }

    /// <summary>
    /// The three booleans are written first because XmlTextWriter accepts attributes only while the
    /// current start tag is still open. Writing them after base.SaveContent or a child element
    /// would fail once any element content has been written. They are written even when false, so
    /// every saved classifier carries all three.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        xw.WriteAttributeString("isAbstract", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));

        base.SaveContent(xw);

        // Single references are written only when non-null, so an unset behavior leaves nothing in
        // the output.
        ClassifierBehavior?.Save(xw, "classifierBehavior");
        // SaveArray gets each list through the null-forgiving operator, which only quiets the
        // compiler, so each list must be non-null here. The field initializers ensure this for a
        // new instance, but setters and LoadContent can assign other values.
        SaveArray(xw, "interfaceRealization", this.InterfaceRealization!);
        SaveArray(xw, "ownedBehavior", OwnedBehavior!);
        SaveArray(xw, "attribute", Attribute!);
        SaveArray(xw, "collaborationUse", this.CollaborationUse!);
        SaveArray(xw, "feature", this.Feature!);
        SaveArray(xw, "general", General!);
        SaveArray(xw, "generalization", this.Generalization!);
        SaveArray(xw, "inheritedMember", InheritedMember!);
        OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", OwnedUseCase!);
        SaveArray(xw, "powertypeExtent", PowertypeExtent!);
        SaveArray(xw, "redefinedClassifier", RedefinedClassifier!);
        Representation?.Save(xw, "representation");
        SaveArray(xw, "substitution", this.Substitution!);
        this.TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", this.UseCase!);
        SaveArray(xw, "elementImport", this.ElementImport!);
        SaveArray(xw, "importedMember", ImportedMember!);
        SaveArray(xw, "member", Member!);
        SaveArray(xw, "ownedMember", OwnedMember!);
        SaveArray(xw, "ownedRule", OwnedRule!);
        SaveArray(xw, "packageImport", this.PackageImport!);
        this.Package?.Save(xw, "package");
        SaveArray(xw, "templateBinding", this.TemplateBinding!);
        SaveArray(xw, "redefinedElement", RedefinedElement!);
        SaveArray(xw, "redefinitionContext", RedefinitionContext!);
        SaveArray(xw, "clientDependency", ClientDependency!);
        NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element only when set. LoadContent reads it from
        // either an attribute or an element, so the saved value loads back.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment!);
        SaveArray(xw, "ownedElement", OwnedElement!);
        // Owner and OwningTemplateParameter are written last, matching their place at the end of
        // LoadContent, and each only when non-null.
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
    }

    #endregion
}
