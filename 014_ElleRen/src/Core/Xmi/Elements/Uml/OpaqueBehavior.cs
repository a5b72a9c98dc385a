/*
 * Models a UML opaque behavior read from and written to an XMI document, holding its body and
 * language text plus every property it takes on as a behavior, class and classifier. The two
 * static Load overloads either reuse what XmiElement.Load returns or build a new instance and run
 * LoadContent, which fills each property from the XML attributes and child elements by calling the
 * matching element types' Load methods and XmiElement.LoadList. SaveContent writes the same data
 * back: first the boolean attributes, then the base content, then child elements under the names
 * LoadContent reads. Each public property is backed by a private field, and the explicit interface
 * members forward to those properties so that interface-typed callers share the same state.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using GarreTix.Common.Utils;

/// <summary>
/// Implements IOpaqueBehavior by storing each member once in a private field, exposing it as a
/// public property and routing the explicit interface members through that property. A value set
/// through any interface is therefore visible through the class, and the reverse.
/// </summary>
public class OpaqueBehavior : XmiElement, IOpaqueBehavior
{
    #region Public Properties

    /// <summary>
    /// Holds one string per body child element, in document order. LoadContent replaces the whole
    /// list rather than appending to it. SaveContent skips the list when it is null and otherwise
    /// writes one body element per entry.
    /// </summary>
    public List<string> Body { get => this._body; set => this._body = value; }

    /// <summary>
    /// Loaded and saved separately from Body, so nothing in this class requires the two lists to
    /// have the same length or to line up by position.
    /// </summary>
    public List<string> Language { get => this._language; set => this._language = value; }

    // Base Behavior properties
    public IBehavioredClassifier Context { get => this._context; set => this._context = value; }
    /// <summary>
    /// Starts as true, both from the field initializer and from the fallback LoadContent passes,
    /// unlike the other boolean properties here.
    /// </summary>
    public bool IsReentrant { get => this._isReentrant; set => this._isReentrant = value; }
    /// <summary>
    /// Like the other list properties, this is replaced wholesale on load with the list that
    /// XmiElement.LoadList builds for the matching child elements.
    /// </summary>
    public List<IParameter> OwnedParameter { get => this._ownedParameter; set => this._ownedParameter = value; }
    public List<IParameterSet> OwnedParameterSet { get => this._ownedParameterSet; set => this._ownedParameterSet = value; }
    public List<IConstraint> Postcondition { get => this._postcondition; set => this._postcondition = value; }
    public List<IConstraint> Precondition { get => this._precondition; set => this._precondition = value; }
    public IBehavioralFeature Specification { get => this._specification; set => this._specification = value; }
    public List<IBehavior> RedefinedBehavior { get => this._redefinedBehavior; set => this._redefinedBehavior = value; }

    // Base Class properties
    public List<IExtension> Extension { get => this._extension; set => this._extension = value; }
    /// <summary>
    /// Declared with the Class properties but exposed through IClassifier.IsAbstract rather than
    /// through IClass.
    /// </summary>
    public bool IsAbstract { get => this._isAbstract; set => this._isAbstract = value; }
    public bool IsActive { get => this._isActive; set => this._isActive = value; }
    public List<IClassifier> NestedClassifier { get => this._nestedClassifier; set => this._nestedClassifier = value; }
    /// <summary>
    /// Exposed through IStructuredClassifier.OwnedAttribute. It is loaded from its own element
    /// name, separate from Attribute and Part, even though all three hold IProperty items.
    /// </summary>
    public List<IProperty> OwnedAttribute { get => this._ownedAttribute; set => this._ownedAttribute = value; }
    public List<IOperation> OwnedOperation { get => this._ownedOperation; set => this._ownedOperation = value; }
    public List<IReception> OwnedReception { get => this._ownedReception; set => this._ownedReception = value; }
    public List<IClass> SuperClass { get => this._superClass; set => this._superClass = value; }

    // Base BehavioredClassifier properties
    public IBehavior ClassifierBehavior { get => this._classifierBehavior; set => this._classifierBehavior = value; }
    public List<IInterfaceRealization> InterfaceRealization { get => this._interfaceRealization; set => this._interfaceRealization = value; }
    public List<IBehavior> OwnedBehavior { get => this._ownedBehavior; set => this._ownedBehavior = value; }

    // Base EncapsulatedClassifier properties
    public List<IPort> OwnedPort { get => this._ownedPort; set => this._ownedPort = value; }

    // Base Classifier properties
    public List<IProperty> Attribute { get => this._attribute; set => this._attribute = value; }
    public List<ICollaborationUse> CollaborationUse { get => this._collaborationUse; set => this._collaborationUse = value; }
    public List<IFeature> Feature { get => this._feature; set => this._feature = value; }
    public List<IClassifier> General { get => this._general; set => this._general = value; }
    public List<IGeneralization> Generalization { get => this._generalization; set => this._generalization = value; }
    public List<INamedElement> InheritedMember { get => this._inheritedMember; set => this._inheritedMember = value; }
    public bool IsFinalSpecialization { get => this._isFinalSpecialization; set => this._isFinalSpecialization = value; }
    /// <summary>
    /// Typed more narrowly than ITemplateableElement.OwnedTemplateSignature. The explicit setter
    /// for that interface must cast any value it receives to this type.
    /// </summary>
    public IRedefinableTemplateSignature OwnedTemplateSignature { get => this._ownedTemplateSignature; set => this._ownedTemplateSignature = value; }
    public List<IUseCase> OwnedUseCase { get => this._ownedUseCase; set => this._ownedUseCase = value; }
    public List<IGeneralizationSet> PowertypeExtent { get => this._powertypeExtent; set => this._powertypeExtent = value; }
    public List<IClassifier> RedefinedClassifier { get => this._redefinedClassifier; set => this._redefinedClassifier = value; }
    public ICollaborationUse Representation { get => this._representation; set => this._representation = value; }
    public List<ISubstitution> Substitution { get => this._substitution; set => this._substitution = value; }
    /// <summary>
    /// One field serves both IClassifier.TemplateParameter and
    /// IParameterableElement.TemplateParameter, so setting either updates both.
    /// </summary>
    public IClassifierTemplateParameter TemplateParameter { get => this._templateParameter; set => this._templateParameter = value; }
    public List<IUseCase> UseCase { get => this._useCase; set => this._useCase = value; }

    // Base Namespace properties
    public List<IElementImport> ElementImport { get => this._elementImport; set => this._elementImport = value; }
    public List<IPackageableElement> ImportedMember { get => this._importedMember; set => this._importedMember = value; }
    public List<INamedElement> Member { get => this._member; set => this._member = value; }
    public List<INamedElement> OwnedMember { get => this._ownedMember; set => this._ownedMember = value; }
    public List<IConstraint> OwnedRule { get => this._ownedRule; set => this._ownedRule = value; }
    public List<IPackageImport> PackageImport { get => this._packageImport; set => this._packageImport = value; }

    // Base Type and TemplateableElement properties
    public IPackage Package { get => this._package; set => this._package = value; }
    public List<ITemplateBinding> TemplateBinding { get => this._templateBinding; set => this._templateBinding = value; }

    // Base RedefinableElement properties
    public bool IsLeaf { get => this._isLeaf; set => this._isLeaf = value; }
    public List<IRedefinableElement> RedefinedElement { get => this._redefinedElement; set => this._redefinedElement = value; }
    public List<IClassifier> RedefinitionContext { get => this._redefinitionContext; set => this._redefinitionContext = value; }

    // Base NamedElement properties
    public List<IDependency> ClientDependency { get => this._clientDependency; set => this._clientDependency = value; }
    public IStringExpression NameExpression { get => this._nameExpression; set => this._nameExpression = value; }
    public INamespace Namespace { get => this._namespace; set => this._namespace = value; }
    /// <summary>
    /// Stored as a plain string read from the XML. It is not computed from Namespace or Name here.
    /// </summary>
    public string QualifiedName { get => this._qualifiedName; set => this._qualifiedName = value; }
    /// <summary>
    /// Loaded and saved through VisibilityKind's own Load and Save methods, like a nested element,
    /// rather than as a plain attribute.
    /// </summary>
    public VisibilityKind Visibility { get => this._visibility; set => this._visibility = value; }

    // Base Element properties
    public List<IComment> OwnedComment { get => this._ownedComment; set => this._ownedComment = value; }
    public List<IRedefinableElement> OwnedElement { get => this._ownedElement; set => this._ownedElement = value; }
    /// <summary>
    /// Typed as IRedefinableElement. LoadContent fills it through RedefinableElement.Load from the
    /// owner attribute or element.
    /// </summary>
    public IRedefinableElement Owner { get => this._owner; set => this._owner = value; }

    // Base ParameterableElement properties
    public ITemplateParameter OwningTemplateParameter { get => this._owningTemplateParameter; set => this._owningTemplateParameter = value; }

    // Base StructuredClassifier properties
    public List<IConnector> OwnedConnector { get => this._ownedConnector; set => this._ownedConnector = value; }
    public List<IProperty> Part { get => this._part; set => this._part = value; }
    public List<IConnectableElement> Role { get => this._role; set => this._role = value; }

    // Explicit interface implementations for Behavior
    IBehavioredClassifier IBehavior.Context { get => this.Context; set => this.Context = value; }
    bool IBehavior.IsReentrant { get => this.IsReentrant; set => this.IsReentrant = value; }
    List<IParameter> IBehavior.OwnedParameter { get => this.OwnedParameter; set => this.OwnedParameter = value; }
    List<IParameterSet> IBehavior.OwnedParameterSet { get => this.OwnedParameterSet; set => this.OwnedParameterSet = value; }
    List<IConstraint> IBehavior.Postcondition { get => this.Postcondition; set => this.Postcondition = value; }
    List<IConstraint> IBehavior.Precondition { get => this.Precondition; set => this.Precondition = value; }
    IBehavioralFeature IBehavior.Specification { get => this.Specification; set => this.Specification = value; }
    List<IBehavior> IBehavior.RedefinedBehavior { get => this.RedefinedBehavior; set => this.RedefinedBehavior = value; }

    // Explicit interface implementations for Class
    List<IExtension> IClass.Extension { get => this.Extension; set => this.Extension = value; }
    bool IClass.IsActive { get => this.IsActive; set => this.IsActive = value; }
    List<IClassifier> IClass.NestedClassifier { get => this.NestedClassifier; set => this.NestedClassifier = value; }
    List<IOperation> IClass.OwnedOperation { get => this.OwnedOperation; set => this.OwnedOperation = value; }
    List<IReception> IClass.OwnedReception { get => this.OwnedReception; set => this.OwnedReception = value; }
    List<IClass> IClass.SuperClass { get => this.SuperClass; set => this.SuperClass = value; }

    // Explicit interface implementations for BehavioredClassifier
    IBehavior IBehavioredClassifier.ClassifierBehavior { get => this.ClassifierBehavior; set => this.ClassifierBehavior = value; }
    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => this.InterfaceRealization; set => this.InterfaceRealization = value; }
    List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => this.OwnedBehavior; set => this.OwnedBehavior = value; }

    // Explicit interface implementations for EncapsulatedClassifier
    List<IPort> IEncapsulatedClassifier.OwnedPort { get => this.OwnedPort; set => this.OwnedPort = value; }

    // Explicit interface implementations for Classifier
    List<IProperty> IClassifier.Attribute { get => this.Attribute; set => this.Attribute = value; }
    List<ICollaborationUse> IClassifier.CollaborationUse { get => this.CollaborationUse; set => this.CollaborationUse = value; }
    List<IFeature> IClassifier.Feature { get => this.Feature; set => this.Feature = value; }
    List<IClassifier> IClassifier.General { get => this.General; set => this.General = value; }
    List<IGeneralization> IClassifier.Generalization { get => this.Generalization; set => this.Generalization = value; }
    List<INamedElement> IClassifier.InheritedMember { get => this.InheritedMember; set => this.InheritedMember = value; }
    bool IClassifier.IsAbstract { get => this.IsAbstract; set => this.IsAbstract = value; }
    bool IClassifier.IsFinalSpecialization { get => this.IsFinalSpecialization; set => this.IsFinalSpecialization = value; }
    IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get => this.OwnedTemplateSignature; set => this.OwnedTemplateSignature = value; }
    List<IUseCase> IClassifier.OwnedUseCase { get => this.OwnedUseCase; set => this.OwnedUseCase = value; }
    List<IGeneralizationSet> IClassifier.PowertypeExtent { get => this.PowertypeExtent; set => this.PowertypeExtent = value; }
    List<IClassifier> IClassifier.RedefinedClassifier { get => this.RedefinedClassifier; set => this.RedefinedClassifier = value; }
    ICollaborationUse IClassifier.Representation { get => this.Representation; set => this.Representation = value; }
    List<ISubstitution> IClassifier.Substitution { get => this.Substitution; set => this.Substitution = value; }
    IClassifierTemplateParameter IClassifier.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = value; }
    List<IUseCase> IClassifier.UseCase { get => this.UseCase; set => this.UseCase = value; }

    // Explicit interface implementations for Namespace
    List<IElementImport> INamespace.ElementImport { get => this.ElementImport; set => this.ElementImport = value; }
    List<IPackageableElement> INamespace.ImportedMember { get => this.ImportedMember; set => this.ImportedMember = value; }
    List<INamedElement> INamespace.Member { get => this.Member; set => this.Member = value; }
    List<INamedElement> INamespace.OwnedMember { get => this.OwnedMember; set => this.OwnedMember = value; }
    List<IConstraint> INamespace.OwnedRule { get => this.OwnedRule; set => this.OwnedRule = value; }
    List<IPackageImport> INamespace.PackageImport { get => this.PackageImport; set => this.PackageImport = value; }

    // Explicit interface implementations for Type
    IPackage IType.Package { get => this.Package; set => this.Package = value; }

    // Explicit interface implementations for TemplateableElement
    ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => this.OwnedTemplateSignature; set => this.OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
    List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => this.TemplateBinding; set => this.TemplateBinding = value; }

    // Explicit interface implementations for RedefinableElement
    bool IRedefinableElement.IsLeaf { get => this.IsLeaf; set => this.IsLeaf = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }

    // Explicit interface implementations for NamedElement
    List<IDependency> INamedElement.ClientDependency { get => this.ClientDependency; set => this.ClientDependency = value; }
    /// <summary>
    /// Forwards to the Name member that LoadContent sets from the name attribute or element.
    /// </summary>
    string INamedElement.Name { get => this.Name; set => this.Name = value; }
    IStringExpression INamedElement.NameExpression { get => this.NameExpression; set => this.NameExpression = value; }
    INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
    string INamedElement.QualifiedName { get => this.QualifiedName; set => this.QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => this.Visibility; set => this.Visibility = value; }

    // Explicit interface implementations for Element
    List<IComment> IElement.OwnedComment { get => this.OwnedComment; set => this.OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => this.OwnedElement; set => this.OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => this.Owner; set => this.Owner = value; }

    // Explicit interface implementations for ParameterableElement
    ITemplateParameter IParameterableElement.OwningTemplateParameter { get => this.OwningTemplateParameter; set => this.OwningTemplateParameter = value; }
    /// <summary>
    /// The setter casts to IClassifierTemplateParameter, so a plain ITemplateParameter that is not
    /// one throws InvalidCastException, while null is stored as is.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = (IClassifierTemplateParameter)value; }

    // Explicit interface implementations for StructuredClassifier
    List<IProperty> IStructuredClassifier.OwnedAttribute { get => this.OwnedAttribute; set => this.OwnedAttribute = value; }
    List<IConnector> IStructuredClassifier.OwnedConnector { get => this.OwnedConnector; set => this.OwnedConnector = value; }
    List<IProperty> IStructuredClassifier.Part { get => this.Part; set => this.Part = value; }
    List<IConnectableElement> IStructuredClassifier.Role { get => this.Role; set => this.Role = value; }

    #endregion

    #region Private Fields

    /// <summary>
    /// The list fields start empty, so a newly constructed element has non-null collections before
    /// LoadContent replaces them.
    /// </summary>
    private List<string> _body = [];
    private List<string> _language = [];

    // Base Behavior fields
    private IBehavioredClassifier _context;
    /// <summary>
    /// Defaults to true to match the fallback used when isReentrant is absent from the XML. The
    /// other boolean fields default to false.
    /// </summary>
    private bool _isReentrant = true;
    private List<IParameter> _ownedParameter = [];
    private List<IParameterSet> _ownedParameterSet = [];
    private List<IConstraint> _postcondition = [];
    private List<IConstraint> _precondition = [];
    private IBehavioralFeature _specification;
    private List<IBehavior> _redefinedBehavior = [];

    // Base Class fields
    private List<IExtension> _extension = [];
    /// <summary>
    /// Plain bool fields take the C# default of false until LoadContent assigns them.
    /// </summary>
    private bool _isAbstract;
    private bool _isActive;
    private List<IClassifier> _nestedClassifier = [];
    private List<IProperty> _ownedAttribute = [];
    private List<IOperation> _ownedOperation = [];
    private List<IReception> _ownedReception = [];
    private List<IClass> _superClass = [];

    // Base BehavioredClassifier fields
    private IBehavior _classifierBehavior;
    private List<IInterfaceRealization> _interfaceRealization = [];
    private List<IBehavior> _ownedBehavior = [];

    // Base EncapsulatedClassifier fields
    private List<IPort> _ownedPort = [];

    // Base Classifier fields
    private List<IProperty> _attribute = [];
    private List<ICollaborationUse> _collaborationUse = [];
    private List<IFeature> _feature = [];
    private List<IClassifier> _general = [];
    private List<IGeneralization> _generalization = [];
    private List<INamedElement> _inheritedMember = [];
    private bool _isFinalSpecialization;
    /// <summary>
    /// Stays null until loaded, and is skipped on save while null, like the other single-reference
    /// fields.
    /// </summary>
    private IRedefinableTemplateSignature _ownedTemplateSignature;
    private List<IUseCase> _ownedUseCase = [];
    private List<IGeneralizationSet> _powertypeExtent = [];
    private List<IClassifier> _redefinedClassifier = [];
    private ICollaborationUse _representation;
    private List<ISubstitution> _substitution = [];
    private IClassifierTemplateParameter _templateParameter;
    private List<IUseCase> _useCase = [];

    // Base Namespace fields
    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];

    // Base Type and TemplateableElement fields
    private IPackage _package;
    private List<ITemplateBinding> _templateBinding = [];

    // Base RedefinableElement fields
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];

    // Base NamedElement fields
    private List<IDependency> _clientDependency = [];
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    /// <summary>
    /// This field is written on save through the null-conditional Save call, so it is omitted from
    /// the output while unset.
    /// </summary>
    private VisibilityKind _visibility;

    // Base Element fields
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement _owner;

    // Base ParameterableElement fields
    private ITemplateParameter _owningTemplateParameter;

    // Base StructuredClassifier fields
    private List<IConnector> _ownedConnector = [];
    private List<IProperty> _part = [];
    private List<IConnectableElement> _role = [];

    #endregion

    #region Constructors and Loading

    /// <summary>
    /// Internal, so outside code obtains instances through the static Load methods. Sets XmiType so
    /// the base class can identify the element as an opaque behavior.
    /// </summary>
    internal OpaqueBehavior(XmiFile file, XmiElement parent) : base(file, parent)
    {
        this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlOpaqueBehavior;
    }

    /// <summary>
    /// Loads the property called name from parentXElem. It returns null for a null parent, and also
    /// returns null when XmiElement.Load gives nothing usable and parentXElem has neither a child
    /// element nor an attribute with that name. When only the attribute exists, the new element
    /// becomes a reference to the attribute's value. Otherwise the child element's content is
    /// loaded. For example, context="id1" yields a reference, while a nested context element yields
    /// a fully loaded behavior.
    /// </summary>
    public static IOpaqueBehavior Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null) return null;

        // The as cast turns both a null result and an element of another type into null. Either
        // way, the code falls through to building a fresh OpaqueBehavior.
        IOpaqueBehavior result = XmiElement.Load(file, owner, parentXElem, name) as IOpaqueBehavior;

        if (result == null)
        {
            // The string converts to an XName in no namespace, so only unqualified child elements
            // and attributes with this exact local name match.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            result = new ElleRen.Core.Xmi.Elements.Uml.OpaqueBehavior(file, owner);

            XAttribute xatt;
            // A child element takes precedence. The attribute is treated as a reference only when
            // no element with the same name exists.
            if (parentXElem.Element(name) == null && (xatt = parentXElem.Attribute(name)) != null)
            {
                // Only the attribute's value is recorded as a reference. No content is loaded for
                // this instance.
                result.SetReferenceFromAttribute(XmlUtils.GetValue(xatt));
            }
            else
            {
                XElement xelem = parentXElem.Element(name);
                ((ElleRen.Core.Xmi.Elements.Uml.OpaqueBehavior)result).LoadContent(xelem);
            }
        }

        return result;
    }

    /// <summary>
    /// Loads an opaque behavior from the element itself rather than from a named property of a
    /// parent. There is no reference path here, so a new instance always reads its content from
    /// xelem.
    /// </summary>
    public static IOpaqueBehavior Load(XmiFile file, XmiElement owner, XElement? xelem)
    {
        if (xelem == null) return null;

        IOpaqueBehavior result = XmiElement.Load(file, owner, xelem) as IOpaqueBehavior;
        if (result == null)
        {
            // The new element is created with owner as its parent before LoadContent runs, so
            // nested elements loaded from xelem hang under it.
            result = new ElleRen.Core.Xmi.Elements.Uml.OpaqueBehavior(file, owner);
            ((ElleRen.Core.Xmi.Elements.Uml.OpaqueBehavior)result).LoadContent(xelem);
        }

        return (result);
    }

    /// <summary>
    /// Runs the base loading first, then assigns every property declared by this class. Properties
    /// absent from the XML are still assigned: lists become whatever LoadList returns, and booleans
    /// take their fallback. Reloading an instance therefore replaces earlier values instead of
    /// keeping them. Each nested element is loaded with this instance as its parent.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null) return;

        base.LoadContent(xelem);

        // Reads only direct body children, in document order, and builds a new list, so Body is
        // empty rather than null when none exist. Two body children with values a and b give the
        // list a, b.
        this.Body = xelem.Elements("body").Select(x => XmlUtils.GetValue(x)).ToList();
        this.Language = xelem.Elements("language").Select(x => XmlUtils.GetValue(x)).ToList();
        // Uses the name-based Load, so context may be a nested element or an attribute holding a
        // reference.
        this.Context = BehavioredClassifier.Load(this.File, this, xelem, "context");
        // Reads isReentrant from either an attribute or a child element and passes true as the
        // fallback, where the other boolean reads pass none, so a missing value leaves the
        // behavior reentrant.
        this.IsReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);
        // LoadList receives a lambda that adapts the element-based Parameter.Load to the factory
        // signature, and builds the list from the ownedParameter entries.
        this.OwnedParameter = XmiElement.LoadList<IParameter>(this.File, this, xelem, "ownedParameter", (file, parent, elem) => { return Parameter.Load(file, parent, elem); });
        this.OwnedParameterSet = XmiElement.LoadList<IParameterSet>(this.File, this, xelem, "ownedParameterSet", (file, parent, elem) => { return ParameterSet.Load(file, parent, elem); });
        this.Postcondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "postcondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        this.Precondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "precondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        this.Specification = BehavioralFeature.Load(this.File, this, xelem, "specification");
        this.RedefinedBehavior = XmiElement.LoadList<IBehavior>(this.File, this, xelem, "redefinedBehavior", (file, parent, elem) => { return Behavior.Load(file, parent, elem); });
        // Fully qualified because, inside this class, the simple name Extension would resolve to
        // the Extension property instead of the element type.
        this.Extension = XmiElement.LoadList<IExtension>(this.File, this, xelem, "extension", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem); });
        // Unlike isReentrant, this read passes no fallback to XmlUtils.GetBoolean.
        this.IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        this.IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
        this.NestedClassifier = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "nestedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.OwnedAttribute = XmiElement.LoadList<IProperty>(this.File, this, xelem, "ownedAttribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.OwnedOperation = XmiElement.LoadList<IOperation>(this.File, this, xelem, "ownedOperation", (file, parent, elem) => { return Operation.Load(file, parent, elem); });
        this.OwnedReception = XmiElement.LoadList<IReception>(this.File, this, xelem, "ownedReception", (file, parent, elem) => { return Reception.Load(file, parent, elem); });
        this.SuperClass = XmiElement.LoadList<IClass>(this.File, this, xelem, "superClass", (file, parent, elem) => { return Class.Load(file, parent, elem); });
        // Read through Behavior.Load by name, so either a nested element or a reference attribute
        // can supply it.
        this.ClassifierBehavior = Behavior.Load(this.File, this, xelem, "classifierBehavior");
        this.InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(this.File, this, xelem, "interfaceRealization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem); });
        this.OwnedBehavior = XmiElement.LoadList<IBehavior>(this.File, this, xelem, "ownedBehavior", (file, parent, elem) => { return Behavior.Load(file, parent, elem); });
        this.OwnedPort = XmiElement.LoadList<IPort>(this.File, this, xelem, "ownedPort", (file, parent, elem) => { return Port.Load(file, parent, elem); });
        // Attribute, OwnedAttribute and Part all load through Property.Load but from different
        // element names, so each list holds its own items.
        this.Attribute = XmiElement.LoadList<IProperty>(this.File, this, xelem, "attribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(this.File, this, xelem, "collaborationUse", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
        this.Feature = XmiElement.LoadList<IFeature>(this.File, this, xelem, "feature", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
        this.General = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "general", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.Generalization = XmiElement.LoadList<IGeneralization>(this.File, this, xelem, "generalization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
        this.InheritedMember = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "inheritedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        this.IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        // Filled through RedefinableTemplateSignature.Load, which matches the narrower type of the
        // backing field.
        this.OwnedTemplateSignature = RedefinableTemplateSignature.Load(this.File, this, xelem, "ownedTemplateSignature");
        this.OwnedUseCase = XmiElement.LoadList<IUseCase>(this.File, this, xelem, "ownedUseCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
        this.PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(this.File, this, xelem, "powertypeExtent", (file, parent, elem) => { return GeneralizationSet.Load(file, parent, elem); });
        this.RedefinedClassifier = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "redefinedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        // Fully qualified because the property named CollaborationUse would otherwise shadow the
        // element type.
        this.Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(this.File, this, xelem, "representation");
        this.Substitution = XmiElement.LoadList<ISubstitution>(this.File, this, xelem, "substitution", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
        // Loaded as a ClassifierTemplateParameter, the type that both interface views of
        // TemplateParameter share.
        this.TemplateParameter = ClassifierTemplateParameter.Load(this.File, this, xelem, "templateParameter");
        this.UseCase = XmiElement.LoadList<IUseCase>(this.File, this, xelem, "useCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
        this.ElementImport = XmiElement.LoadList<IElementImport>(this.File, this, xelem, "elementImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
        this.ImportedMember = XmiElement.LoadList<IPackageableElement>(this.File, this, xelem, "importedMember", (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });
        this.Member = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "member", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        this.OwnedMember = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "ownedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        this.OwnedRule = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "ownedRule", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        this.PackageImport = XmiElement.LoadList<IPackageImport>(this.File, this, xelem, "packageImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
        this.Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(this.File, this, xelem, "package");
        this.TemplateBinding = XmiElement.LoadList<ITemplateBinding>(this.File, this, xelem, "templateBinding", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
        this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
        this.RedefinitionContext = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
        // Name is read as a plain string from an attribute or child element, not as a nested
        // element.
        this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
        this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
        this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is resolved through VisibilityKind.Load, the same name-based pattern used for
        // single nested elements.
        this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
        this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
        this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
        // Owner is loaded from an owner attribute or element like any other single reference, so
        // it is not derived from the parent passed to the constructor.
        this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
        // Fully qualified because the simple name TemplateParameter would resolve to this class's
        // property.
        this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
        this.OwnedConnector = XmiElement.LoadList<IConnector>(this.File, this, xelem, "ownedConnector", (file, parent, elem) => { return Connector.Load(file, parent, elem); });
        this.Part = XmiElement.LoadList<IProperty>(this.File, this, xelem, "part", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.Role = XmiElement.LoadList<IConnectableElement>(this.File, this, xelem, "role", (file, parent, elem) => { return ConnectableElement.Load(file, parent, elem); });
    }

    /// <summary>
    /// Writes the five boolean flags as attributes before the base content or any child element,
    /// because an XmlTextWriter cannot add attributes to an element once content has been written
    /// into it. The flags are written even when they hold their defaults.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        xw.WriteAttributeString("isReentrant", XmlUtils.BooleanToString(this._isReentrant));
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(this._isAbstract));
        xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(this._isActive));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(this._isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));

        // Base content is written after this class's attributes and before its child elements.
        base.SaveContent(xw);

        // Body is skipped entirely when null. An empty list writes nothing either.
        if (this.Body != null)
        {
            foreach (string xelem in this.Body)
                xw.WriteElementString("body", xelem);
        }

        if (this.Language != null)
        {
            foreach (string xelem in this.Language)
                xw.WriteElementString("language", xelem);
        }
        // Single references are written through null-conditional calls, so an unset reference
        // produces no element.
        this.Context?.Save(xw, "context");

        // List properties go through SaveArray under the same element names LoadContent reads.
        SaveArray(xw, "ownedParameter", this.OwnedParameter);
        SaveArray(xw, "ownedParameterSet", this.OwnedParameterSet);
        SaveArray(xw, "postcondition", this.Postcondition);
        SaveArray(xw, "precondition", this.Precondition);
        // Specification is written only when set, using the element name specification that
        // LoadContent reads.
        this.Specification?.Save(xw, "specification");
        SaveArray(xw, "redefinedBehavior", this.RedefinedBehavior);
        SaveArray(xw, "extension", this.Extension);
        SaveArray(xw, "nestedClassifier", this.NestedClassifier);
        SaveArray(xw, "ownedAttribute", this.OwnedAttribute);
        SaveArray(xw, "ownedOperation", this.OwnedOperation);
        SaveArray(xw, "ownedReception", this.OwnedReception);
        SaveArray(xw, "superClass", this.SuperClass);
        // ClassifierBehavior is written under the classifierBehavior name only when set.
        this.ClassifierBehavior?.Save(xw, "classifierBehavior");
        SaveArray(xw, "interfaceRealization", this.InterfaceRealization);
        SaveArray(xw, "ownedBehavior", this.OwnedBehavior);
        SaveArray(xw, "ownedPort", this.OwnedPort);
        SaveArray(xw, "attribute", this.Attribute);
        SaveArray(xw, "collaborationUse", this.CollaborationUse);
        SaveArray(xw, "feature", this.Feature);
        SaveArray(xw, "general", this.General);
        SaveArray(xw, "generalization", this.Generalization);
        SaveArray(xw, "inheritedMember", this.InheritedMember);
        // The template signature is written only when set. LoadContent reads it back from the same
        // ownedTemplateSignature name.
        this.OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", this.OwnedUseCase);
        SaveArray(xw, "powertypeExtent", this.PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", this.RedefinedClassifier);
        this.Representation?.Save(xw, "representation");
        SaveArray(xw, "substitution", this.Substitution);
        this.TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", this.UseCase);
        SaveArray(xw, "elementImport", this.ElementImport);
        SaveArray(xw, "importedMember", this.ImportedMember);
        SaveArray(xw, "member", this.Member);
        SaveArray(xw, "ownedMember", this.OwnedMember);
        SaveArray(xw, "ownedRule", this.OwnedRule);
        SaveArray(xw, "packageImport", this.PackageImport);
        // Package is skipped while null, like the other single references.
        this.Package?.Save(xw, "package");
        SaveArray(xw, "templateBinding", this.TemplateBinding);
        SaveArray(xw, "redefinedElement", this.RedefinedElement);
        SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        SaveArray(xw, "clientDependency", this.ClientDependency);
        this.NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");

        // Written as a child element, although LoadContent accepts the value from either an
        // attribute or an element.
        if (this.QualifiedName != null)
            xw.WriteElementString("qualifiedName", this.QualifiedName);

        // Visibility is saved through its own Save method and omitted while null.
        this.Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", this.OwnedComment);
        SaveArray(xw, "ownedElement", this.OwnedElement);
        // Owner is written under the owner name only when set.
        this.Owner?.Save(xw, "owner");
        this.OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        // The StructuredClassifier lists are written last, in the same order LoadContent reads
        // them.
        SaveArray(xw, "ownedConnector", this.OwnedConnector);
        SaveArray(xw, "part", this.Part);
        SaveArray(xw, "role", this.Role);
    }

    #endregion
}
