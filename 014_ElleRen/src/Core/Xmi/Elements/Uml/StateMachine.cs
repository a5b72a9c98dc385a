/*
 * Models a UML state machine element that is read from and written back to an XMI document. Beside
 * its own regions, connection points and submachine states, it carries the Behavior, Class,
 * Classifier, Namespace, NamedElement and template features. Each feature is a private field
 * behind a public property, and any explicit interface members forward to that property, so every
 * view shares one storage slot. The static Load overloads first ask XmiElement.Load for an
 * element. Only when that yields no IStateMachine do they build one, either as a bare reference
 * from an attribute or filled from XML through LoadContent. SaveContent writes the boolean flags
 * as attributes before any child content, then each feature in the same order LoadContent reads
 * them.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// The explicit interface members below all forward to the public properties and not to the fields.
/// Reading or writing through any interface view therefore touches the same backing field as the
/// public API.
/// </summary>
public class StateMachine : XmiElement, IStateMachine
{
    #region Properties

    /// <summary>
    /// Every list field starts as an empty list, not null, so code can enumerate the features of a
    /// freshly constructed instance. The getter hands out the live list, so adding to it changes
    /// this element directly. The setter swaps in a different list object, which is what
    /// LoadContent does for each feature.
    /// </summary>
    private List<IPseudostate> _connectionPoint = [];
    public List<IPseudostate> ConnectionPoint { get => _connectionPoint; set => _connectionPoint = value; }

    /// <summary>
    /// Filled in LoadContent by calling the three-argument StateMachine.Load on each
    /// extendedStateMachine child, with this machine passed as parent.
    /// </summary>
    private List<IStateMachine> _extendedStateMachine = [];
    public List<IStateMachine> ExtendedStateMachine { get => _extendedStateMachine; set => _extendedStateMachine = value; }

    private List<IRegion> _region = [];
    public List<IRegion> Region { get => _region; set => _region = value; }

    private List<IState> _submachineState = [];
    public List<IState> SubmachineState { get => _submachineState; set => _submachineState = value; }

    /// <summary>
    /// A single-valued reference that stays null until LoadContent assigns the result of
    /// BehavioredClassifier.Load or a caller sets it. SaveContent skips it while it is null.
    /// </summary>
    private IBehavioredClassifier _context;
    public IBehavioredClassifier Context { get => _context; set => _context = value; }

    /// <summary>
    /// Starts as true, the same fallback value LoadContent hands to XmlUtils.GetBoolean when
    /// reading isReentrant. The other boolean flags in this class start at the C# default of false.
    /// </summary>
    private bool _isReentrant = true;
    public bool IsReentrant
    {
        get => _isReentrant;
        set => _isReentrant = value;
    }
    /// <summary>
    /// These explicit IBehavior members go through the public properties instead of the fields, so
    /// interface callers and public callers always see one value.
    /// </summary>
    IBehavioredClassifier IBehavior.Context { get => this.Context; set => this.Context = value; }
    bool IBehavior.IsReentrant { get => this.IsReentrant; set => this.IsReentrant = value; }

    private List<IParameter> _ownedParameter = [];

    public List<IParameter> OwnedParameter
    {
        get => _ownedParameter;
        set => _ownedParameter = value;
    }
    List<IParameter> IBehavior.OwnedParameter { get => this.OwnedParameter; set => this.OwnedParameter = value; }

    private List<IParameterSet> _ownedParameterSet = [];

    public List<IParameterSet> OwnedParameterSet
    {
        get => _ownedParameterSet;
        set => _ownedParameterSet = value;
    }
    List<IParameterSet> IBehavior.OwnedParameterSet { get => this.OwnedParameterSet; set => this.OwnedParameterSet = value; }

    private List<IConstraint> _postcondition = [];

    public List<IConstraint> Postcondition
    {
        get => _postcondition;
        set => _postcondition = value;
    }
    List<IConstraint> IBehavior.Postcondition { get => this.Postcondition; set => this.Postcondition = value; }

    private List<IConstraint> _precondition = [];

    public List<IConstraint> Precondition
    {
        get => _precondition;
        set => _precondition = value;
    }
    List<IConstraint> IBehavior.Precondition { get => this.Precondition; set => this.Precondition = value; }

    /// <summary>
    /// Loaded through BehavioralFeature.Load under the name specification, and written back by
    /// SaveContent only while non-null.
    /// </summary>
    private IBehavioralFeature _specification;

    public IBehavioralFeature Specification
    {
        get => _specification;
        set => _specification = value;
    }
    IBehavioralFeature IBehavior.Specification { get => this.Specification; set => this.Specification = value; }

    private List<IBehavior> _redefinedBehavior = [];

    public List<IBehavior> RedefinedBehavior
    {
        get => _redefinedBehavior;
        set => _redefinedBehavior = value;
    }
    List<IBehavior> IBehavior.RedefinedBehavior { get => this.RedefinedBehavior; set => this.RedefinedBehavior = value; }

    private List<IExtension> _extension = [];

    public List<IExtension> Extension
    {
        get => _extension;
        set => _extension = value;
    }
    /// <summary>
    /// The IClass view and the public API share one Extension list, so entries added through either
    /// are visible to both and are saved by SaveContent.
    /// </summary>
    List<IExtension> IClass.Extension { get => this.Extension; set => this.Extension = value; }

    private bool _isAbstract;

    public bool IsAbstract
    {
        get => _isAbstract;
        set => _isAbstract = value;
    }
    /// <summary>
    /// IClass.IsActive appears here ahead of its backing field. Like the other explicit members it
    /// only forwards to the public property, so where it sits in the class has no effect.
    /// </summary>
    bool IClass.IsActive { get => this.IsActive; set => this.IsActive = value; }

    private bool _isActive;

    public bool IsActive
    {
        get => _isActive;
        set => _isActive = value;
    }

    private List<IClassifier> _nestedClassifier = [];

    public List<IClassifier> NestedClassifier
    {
        get => _nestedClassifier;
        set => _nestedClassifier = value;
    }
    List<IClassifier> IClass.NestedClassifier { get => this.NestedClassifier; set => this.NestedClassifier = value; }

    private List<IProperty> _ownedAttribute = [];

    public List<IProperty> OwnedAttribute
    {
        get => _ownedAttribute;
        set => _ownedAttribute = value;
    }
    List<IProperty> IStructuredClassifier.OwnedAttribute { get => this.OwnedAttribute; set => this.OwnedAttribute = value; }

    private List<IOperation> _ownedOperation = [];

    public List<IOperation> OwnedOperation
    {
        get => _ownedOperation;
        set => _ownedOperation = value;
    }
    List<IOperation> IClass.OwnedOperation { get => this.OwnedOperation; set => this.OwnedOperation = value; }

    private List<IReception> _ownedReception = [];

    public List<IReception> OwnedReception
    {
        get => _ownedReception;
        set => _ownedReception = value;
    }
    List<IReception> IClass.OwnedReception { get => this.OwnedReception; set => this.OwnedReception = value; }

    private List<IClass> _superClass = [];

    public List<IClass> SuperClass
    {
        get => _superClass;
        set => _superClass = value;
    }
    List<IClass> IClass.SuperClass { get => this.SuperClass; set => this.SuperClass = value; }

    private IBehavior _classifierBehavior;
    public IBehavior ClassifierBehavior { get => _classifierBehavior; set => _classifierBehavior = value; }
    IBehavior IBehavioredClassifier.ClassifierBehavior { get => this.ClassifierBehavior; set => this.ClassifierBehavior = value; }

    private List<IInterfaceRealization> _interfaceRealization = [];
    public List<IInterfaceRealization> InterfaceRealization { get => _interfaceRealization; set => _interfaceRealization = value; }
    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => this.InterfaceRealization; set => this.InterfaceRealization = value; }

    private List<IBehavior> _ownedBehavior = [];
    public List<IBehavior> OwnedBehavior { get => _ownedBehavior; set => _ownedBehavior = value; }
    List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => this.OwnedBehavior; set => this.OwnedBehavior = value; }

    private List<IPort> _ownedPort = [];
    public List<IPort> OwnedPort { get => _ownedPort; set => _ownedPort = value; }
    List<IPort> IEncapsulatedClassifier.OwnedPort { get => this.OwnedPort; set => this.OwnedPort = value; }

    private List<IProperty> _attribute = [];
    List<IProperty> IClassifier.Attribute { get => this.Attribute; set => this.Attribute = value; }
    public List<IProperty> Attribute { get => _attribute; set => _attribute = value; }

    private List<ICollaborationUse> _collaborationUse = [];
    public List<ICollaborationUse> CollaborationUse { get => _collaborationUse; set => _collaborationUse = value; }
    List<ICollaborationUse> IClassifier.CollaborationUse { get => this.CollaborationUse; set => this.CollaborationUse = value; }

    private List<IFeature> _feature = [];
    public List<IFeature> Feature { get => _feature; set => _feature = value; }
    List<IFeature> IClassifier.Feature { get => this.Feature; set => this.Feature = value; }

    private List<IClassifier> _general = [];
    public List<IClassifier> General { get => _general; set => _general = value; }
    List<IClassifier> IClassifier.General { get => this.General; set => this.General = value; }

    private List<IGeneralization> _generalization = [];
    public List<IGeneralization> Generalization { get => _generalization; set => _generalization = value; }
    List<IGeneralization> IClassifier.Generalization { get => this.Generalization; set => this.Generalization = value; }

    private List<INamedElement> _inheritedMember = [];
    public List<INamedElement> InheritedMember { get => _inheritedMember; set => _inheritedMember = value; }
    List<INamedElement> IClassifier.InheritedMember { get => this.InheritedMember; set => this.InheritedMember = value; }

    private bool _isFinalSpecialization;
    public bool IsFinalSpecialization { get => _isFinalSpecialization; set => _isFinalSpecialization = value; }
    /// <summary>
    /// IClassifier.IsAbstract maps onto the IsAbstract flag declared earlier, which SaveContent
    /// writes as the isAbstract attribute on every save.
    /// </summary>
    bool IClassifier.IsAbstract { get => this.IsAbstract; set => this.IsAbstract = value; }
    bool IClassifier.IsFinalSpecialization { get => this.IsFinalSpecialization; set => this.IsFinalSpecialization = value; }

    private IRedefinableTemplateSignature _ownedTemplateSignature;
    public IRedefinableTemplateSignature OwnedTemplateSignature { get => _ownedTemplateSignature; set => _ownedTemplateSignature = value; }
    IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get => this.OwnedTemplateSignature; set => this.OwnedTemplateSignature = value; }

    private List<IUseCase> _ownedUseCase = [];
    public List<IUseCase> OwnedUseCase { get => _ownedUseCase; set => _ownedUseCase = value; }
    List<IUseCase> IClassifier.OwnedUseCase { get => this.OwnedUseCase; set => this.OwnedUseCase = value; }

    private List<IGeneralizationSet> _powertypeExtent = [];
    public List<IGeneralizationSet> PowertypeExtent { get => _powertypeExtent; set => _powertypeExtent = value; }
    List<IGeneralizationSet> IClassifier.PowertypeExtent { get => this.PowertypeExtent; set => this.PowertypeExtent = value; }

    private List<IClassifier> _redefinedClassifier = [];
    public List<IClassifier> RedefinedClassifier { get => _redefinedClassifier; set => _redefinedClassifier = value; }
    List<IClassifier> IClassifier.RedefinedClassifier { get => this.RedefinedClassifier; set => this.RedefinedClassifier = value; }

    private ICollaborationUse _representation;
    public ICollaborationUse Representation { get => _representation; set => _representation = value; }
    ICollaborationUse IClassifier.Representation { get => this.Representation; set => this.Representation = value; }

    private List<ISubstitution> _substitution = [];
    public List<ISubstitution> Substitution { get => _substitution; set => _substitution = value; }
    List<ISubstitution> IClassifier.Substitution { get => this.Substitution; set => this.Substitution = value; }

    private IClassifierTemplateParameter _templateParameter;
    public IClassifierTemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
    IClassifierTemplateParameter IClassifier.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = value; }

    private List<IUseCase> _useCase = [];
    public List<IUseCase> UseCase { get => _useCase; set => _useCase = value; }
    List<IUseCase> IClassifier.UseCase { get => this.UseCase; set => this.UseCase = value; }

    private List<IElementImport> _elementImport = [];
    public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value; }
    List<IElementImport> INamespace.ElementImport { get => this.ElementImport; set => this.ElementImport = value; }

    private List<IPackageableElement> _importedMember = [];
    public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value; }
    List<IPackageableElement> INamespace.ImportedMember { get => this.ImportedMember; set => this.ImportedMember = value; }

    private List<INamedElement> _member = [];
    public List<INamedElement> Member { get => _member; set => _member = value; }
    List<INamedElement> INamespace.Member { get => this.Member; set => this.Member = value; }

    private List<INamedElement> _ownedMember = [];
    public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
    List<INamedElement> INamespace.OwnedMember { get => this.OwnedMember; set => this.OwnedMember = value; }

    private List<IConstraint> _ownedRule = [];
    public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value; }
    List<IConstraint> INamespace.OwnedRule { get => this.OwnedRule; set => this.OwnedRule = value; }

    private List<IPackageImport> _packageImport = [];
    public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value; }
    List<IPackageImport> INamespace.PackageImport { get => this.PackageImport; set => this.PackageImport = value; }

    private IPackage _package;
    public IPackage Package { get => _package; set => _package = value; }
    /// <summary>
    /// Read under the name package during LoadContent and written back under that same name only
    /// when it is set.
    /// </summary>
    IPackage IType.Package { get => this.Package; set => this.Package = value; }

    private List<ITemplateBinding> _templateBinding = [];
    public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value; }
    List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => this.TemplateBinding; set => this.TemplateBinding = value; }
    /// <summary>
    /// The ITemplateableElement view exposes the broader ITemplateSignature type, so its setter
    /// casts to IRedefinableTemplateSignature. Null passes through the cast. A signature of any
    /// other concrete kind throws InvalidCastException and is not stored.
    /// </summary>
    ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => this.OwnedTemplateSignature; set => this.OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }

    private bool _isLeaf;
    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }
    bool IRedefinableElement.IsLeaf { get => this.IsLeaf; set => this.IsLeaf = value; }

    private List<IRedefinableElement> _redefinedElement = [];
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }

    private List<IClassifier> _redefinitionContext = [];
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }

    private List<IDependency> _clientDependency = [];
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
    List<IDependency> INamedElement.ClientDependency { get => this.ClientDependency; set => this.ClientDependency = value; }

    private IStringExpression _nameExpression;
    public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
    /// <summary>
    /// Name is not declared in this class. This member forwards to the Name inherited through
    /// XmiElement, which LoadContent fills with the value read for name.
    /// </summary>
    string INamedElement.Name { get => this.Name; set => this.Name = value; }
    IStringExpression INamedElement.NameExpression { get => this.NameExpression; set => this.NameExpression = value; }

    private INamespace _namespace;
    public INamespace Namespace { get => _namespace; set => _namespace = value; }
    INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }

    private string _qualifiedName;
    public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
    string INamedElement.QualifiedName { get => this.QualifiedName; set => this.QualifiedName = value; }

    private VisibilityKind _visibility;
    public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
    VisibilityKind INamedElement.Visibility { get => this.Visibility; set => this.Visibility = value; }

    private List<IComment> _ownedComment = [];
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    List<IComment> IElement.OwnedComment { get => this.OwnedComment; set => this.OwnedComment = value; }

    /// <summary>
    /// OwnedElement and Owner use IRedefinableElement both here and in the IElement members.
    /// LoadContent builds their entries through RedefinableElement.Load.
    /// </summary>
    private List<IRedefinableElement> _ownedElement = [];
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => this.OwnedElement; set => this.OwnedElement = value; }

    private IRedefinableElement _owner;
    public IRedefinableElement Owner { get => _owner; set => _owner = value; }
    IRedefinableElement IElement.Owner { get => this.Owner; set => this.Owner = value; }

    private ITemplateParameter _owningTemplateParameter;
    public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
    ITemplateParameter IParameterableElement.OwningTemplateParameter { get => this.OwningTemplateParameter; set => this.OwningTemplateParameter = value; }
    /// <summary>
    /// Same pattern as the template signature: this view accepts any ITemplateParameter, but the
    /// setter casts to IClassifierTemplateParameter. Null is accepted, and any other kind of
    /// template parameter throws InvalidCastException.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = (IClassifierTemplateParameter)value; }

    private List<IConnector> _ownedConnector = [];
    public List<IConnector> OwnedConnector { get => _ownedConnector; set => _ownedConnector = value; }
    List<IConnector> IStructuredClassifier.OwnedConnector { get => this.OwnedConnector; set => this.OwnedConnector = value; }

    private List<IProperty> _part = [];
    public List<IProperty> Part { get => _part; set => _part = value; }
    List<IProperty> IStructuredClassifier.Part { get => this.Part; set => this.Part = value; }

    private List<IConnectableElement> _role = [];
    public List<IConnectableElement> Role { get => _role; set => _role = value; }
    List<IConnectableElement> IStructuredClassifier.Role { get => this.Role; set => this.Role = value; }

    #endregion Properties

    /// <summary>
    /// Internal, so code outside this assembly cannot construct a StateMachine directly and goes
    /// through Load instead. The base constructor receives the owning file and the parent element
    /// before the type tag is set.
    /// </summary>
    internal StateMachine(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        // Runs after the base constructor, so this tag replaces whatever XmiType value the base
        // left behind.
        this.XmiType = XmiType.UmlStateMachine;
    }

    /// <summary>
    /// Resolves the feature called name under parentXElem. It may appear as a nested child element
    /// holding a full definition, or as an attribute holding only a reference. The new modifier
    /// hides XmiElement's static Load so callers get an IStateMachine back. Example: for an element
    /// with a context attribute and no context child, when XmiElement.Load yields no IStateMachine,
    /// a new StateMachine is built and given the attribute value as a reference instead of parsed
    /// content.
    /// </summary>
    public static new IStateMachine Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // With no parent XML there is nothing to look up. Returning null instead of throwing lets
        // callers treat an absent parent like an absent feature.
        if (parentXElem == null)
        {
            return null;
        }

        // The base loader gets the first chance. The as cast turns any result that is not an
        // IStateMachine into null, so an element of another kind is dropped and the fallback below
        // builds a fresh one.
        var element = XmiElement.Load(file, owner, parentXElem, name) as IStateMachine;

        if (element == null)
        {
            // There is neither a child element nor an attribute with this name, so the feature is
            // absent and null is returned without creating any element.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            // The new instance is parented to owner, the same XmiElement the caller passed in.
            element = new StateMachine(file, owner);
            // An attribute with no matching child element means the XML stores only a reference,
            // which goes to SetReferenceFromAttribute. When a child element exists, it wins even
            // if an attribute of the same name is also present. Its content is then parsed by
            // LoadContent, which needs the cast to StateMachine because element is typed as the
            // interface.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((StateMachine)element).LoadContent(parentXElem.Element(name));
            }
        }

        // The result is either the base loader's IStateMachine, a reference-only instance, or a
        // fully loaded one.
        return element;
    }

    /// <summary>
    /// Loads a state machine from its own element, as LoadContent does for extendedStateMachine
    /// entries. Unlike the named overload there is no attribute-reference path. A non-null xelem
    /// that the base loader does not resolve to an IStateMachine always yields a new instance
    /// filled by LoadContent.
    /// </summary>
    public static new IStateMachine Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        // Same first attempt through the base loader. A result of another element kind becomes
        // null through the as cast and falls through to local construction.
        var element = XmiElement.Load(file, owner, xelem) as IStateMachine;

        if (element == null)
        {
            // Parented to owner. The cast back to StateMachine is required to reach LoadContent,
            // since element is typed as IStateMachine.
            element = new StateMachine(file, owner);
            ((StateMachine)element).LoadContent(xelem);
        }

        return element;
    }

    /// <summary>
    /// Fills every feature from xelem after the base has read its own content. Each feature is
    /// looked up by its XMI name, and each list feature is replaced by the list LoadList returns,
    /// not merged into the current one. Every loader receives this as parent, so nested elements
    /// built here are attached to this machine.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves every feature at its current value, including the constructor
        // defaults.
        if (xelem == null)
        {
            return;
        }
        // Base content comes first, so whatever the base reads is in place before the nested
        // loaders below receive this as their parent.
        base.LoadContent(xelem);
        // Each LoadList call pairs an XMI name with a lambda that chooses the concrete loader.
        // Here, connectionPoint entries are built by Pseudostate.Load.
        this.ConnectionPoint = XmiElement.LoadList<IPseudostate>(this.File, this, xelem, "connectionPoint", (file, parent, elem) => { return Pseudostate.Load(file, parent, elem); });
        // Recursive step: each extendedStateMachine entry goes back through the three-argument
        // StateMachine.Load, which can call LoadContent again on the new child.
        this.ExtendedStateMachine = XmiElement.LoadList<IStateMachine>(this.File, this, xelem, "extendedStateMachine", (file, parent, elem) => { return StateMachine.Load(file, parent, elem); });
        // The fully qualified Region.Load is needed because, inside this class, the simple name
        // Region would bind to the Region property of type List of IRegion, not to the Region
        // class.
        this.Region = XmiElement.LoadList<IRegion>(this.File, this, xelem, "region", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Region.Load(file, parent, elem); });
        this.SubmachineState = XmiElement.LoadList<IState>(this.File, this, xelem, "submachineState", (file, parent, elem) => { return State.Load(file, parent, elem); });
        // Single-valued features use the named Load overload of their target type, with xelem as
        // the parent XML and the XMI feature name.
        this.Context = ElleRen.Core.Xmi.Elements.Uml.BehavioredClassifier.Load(this.File, this, xelem, "context");
        // The true argument is the fallback for isReentrant and matches the field initializer.
        // isAbstract, isActive, isFinalSpecialization and isLeaf are read with the one-argument
        // GetBoolean.
        this.IsReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);
        this.OwnedParameter = XmiElement.LoadList<IParameter>(this.File, this, xelem, "ownedParameter", (file, parent, elem) => { return Parameter.Load(file, parent, elem); });
        this.OwnedParameterSet = XmiElement.LoadList<IParameterSet>(this.File, this, xelem, "ownedParameterSet", (file, parent, elem) => { return ParameterSet.Load(file, parent, elem); });
        this.Postcondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "postcondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        this.Precondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "precondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        this.Specification = ElleRen.Core.Xmi.Elements.Uml.BehavioralFeature.Load(this.File, this, xelem, "specification");
        this.RedefinedBehavior = XmiElement.LoadList<IBehavior>(this.File, this, xelem, "redefinedBehavior", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(file, parent, elem); });
        this.Extension = XmiElement.LoadList<IExtension>(this.File, this, xelem, "extension", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem); });
        this.IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        this.IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
        this.NestedClassifier = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "nestedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.OwnedAttribute = XmiElement.LoadList<IProperty>(this.File, this, xelem, "ownedAttribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.OwnedOperation = XmiElement.LoadList<IOperation>(this.File, this, xelem, "ownedOperation", (file, parent, elem) => { return Operation.Load(file, parent, elem); });
        this.OwnedReception = XmiElement.LoadList<IReception>(this.File, this, xelem, "ownedReception", (file, parent, elem) => { return Reception.Load(file, parent, elem); });
        this.SuperClass = XmiElement.LoadList<IClass>(this.File, this, xelem, "superClass", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Class.Load(file, parent, elem); });
        this.ClassifierBehavior = ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(this.File, this, xelem, "classifierBehavior");
        this.InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(this.File, this, xelem, "interfaceRealization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem); });
        this.OwnedBehavior = XmiElement.LoadList<IBehavior>(this.File, this, xelem, "ownedBehavior", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(file, parent, elem); });
        this.OwnedPort = XmiElement.LoadList<IPort>(this.File, this, xelem, "ownedPort", (file, parent, elem) => { return Port.Load(file, parent, elem); });
        this.Attribute = XmiElement.LoadList<IProperty>(this.File, this, xelem, "attribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(this.File, this, xelem, "collaborationUse", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
        this.Feature = XmiElement.LoadList<IFeature>(this.File, this, xelem, "feature", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
        this.General = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "general", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.Generalization = XmiElement.LoadList<IGeneralization>(this.File, this, xelem, "generalization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
        this.InheritedMember = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "inheritedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        this.IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        this.OwnedTemplateSignature = ElleRen.Core.Xmi.Elements.Uml.RedefinableTemplateSignature.Load(this.File, this, xelem, "ownedTemplateSignature");
        this.OwnedUseCase = XmiElement.LoadList<IUseCase>(this.File, this, xelem, "ownedUseCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
        this.PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(this.File, this, xelem, "powertypeExtent", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem); });
        this.RedefinedClassifier = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "redefinedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        this.Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(this.File, this, xelem, "representation");
        this.Substitution = XmiElement.LoadList<ISubstitution>(this.File, this, xelem, "substitution", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
        this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.ClassifierTemplateParameter.Load(this.File, this, xelem, "templateParameter");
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
        // Name and QualifiedName are plain strings read through
        // XmlUtils.GetAttributeOrElementValue, not through a typed element loader.
        this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        this.NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
        this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
        this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded through VisibilityKind.Load under the name visibility. SaveContent
        // writes it back through the Save method of the VisibilityKind value itself.
        this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
        this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
        this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
        this.Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
        this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
        this.OwnedConnector = XmiElement.LoadList<IConnector>(this.File, this, xelem, "ownedConnector", (file, parent, elem) => { return Connector.Load(file, parent, elem); });
        this.Part = XmiElement.LoadList<IProperty>(this.File, this, xelem, "part", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        this.Role = XmiElement.LoadList<IConnectableElement>(this.File, this, xelem, "role", (file, parent, elem) => { return ConnectableElement.Load(file, parent, elem); });
    }

    /// <summary>
    /// Writes this machine's content into the element the writer currently has open. The five
    /// boolean flags go first as attributes, because an XmlWriter accepts attributes only while the
    /// start tag is still open. If any child element were written before them, the later
    /// WriteAttributeString calls would throw InvalidOperationException.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // The flags are written on every save, including default values. So even a machine whose
        // IsReentrant was never changed from true gets an explicit isReentrant attribute.
        xw.WriteAttributeString("isReentrant", XmlUtils.BooleanToString(_isReentrant));
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        // Whatever the base writes follows the flag attributes and comes before every feature
        // below.
        base.SaveContent(xw);
        // Lists go through SaveArray under their XMI name. Single-valued references are cast to
        // IXmiElement and saved through the null-conditional call only when non-null. An assigned
        // object that does not implement IXmiElement makes that cast throw InvalidCastException.
        // The child features follow the same order in which LoadContent reads them.
        this.SaveArray(xw, "connectionPoint", ConnectionPoint);
        this.SaveArray(xw, "extendedStateMachine", ExtendedStateMachine);
        this.SaveArray(xw, "region", Region);
        this.SaveArray(xw, "submachineState", SubmachineState);
        ((IXmiElement)Context)?.Save(xw, "context");
        this.SaveArray(xw, "ownedParameter", OwnedParameter);
        this.SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
        this.SaveArray(xw, "postcondition", Postcondition);
        this.SaveArray(xw, "precondition", Precondition);
        ((IXmiElement)Specification)?.Save(xw, "specification");
        this.SaveArray(xw, "redefinedBehavior", RedefinedBehavior);
        this.SaveArray(xw, "extension", Extension);
        this.SaveArray(xw, "nestedClassifier", NestedClassifier);
        this.SaveArray(xw, "ownedAttribute", OwnedAttribute);
        this.SaveArray(xw, "ownedOperation", OwnedOperation);
        this.SaveArray(xw, "ownedReception", OwnedReception);
        this.SaveArray(xw, "superClass", SuperClass);
        ((IXmiElement)ClassifierBehavior)?.Save(xw, "classifierBehavior");
        this.SaveArray(xw, "interfaceRealization", InterfaceRealization);
        this.SaveArray(xw, "ownedBehavior", OwnedBehavior);
        this.SaveArray(xw, "ownedPort", OwnedPort);
        this.SaveArray(xw, "attribute", Attribute);
        this.SaveArray(xw, "collaborationUse", CollaborationUse);
        this.SaveArray(xw, "feature", Feature);
        this.SaveArray(xw, "general", General);
        this.SaveArray(xw, "generalization", Generalization);
        this.SaveArray(xw, "inheritedMember", InheritedMember);
        ((IXmiElement)OwnedTemplateSignature)?.Save(xw, "ownedTemplateSignature");
        this.SaveArray(xw, "ownedUseCase", OwnedUseCase);
        this.SaveArray(xw, "powertypeExtent", PowertypeExtent);
        this.SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
        ((IXmiElement)Representation)?.Save(xw, "representation");
        this.SaveArray(xw, "substitution", Substitution);
        ((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
        this.SaveArray(xw, "useCase", UseCase);
        this.SaveArray(xw, "elementImport", ElementImport);
        this.SaveArray(xw, "importedMember", ImportedMember);
        this.SaveArray(xw, "member", Member);
        this.SaveArray(xw, "ownedMember", OwnedMember);
        this.SaveArray(xw, "ownedRule", OwnedRule);
        this.SaveArray(xw, "packageImport", PackageImport);
        ((IXmiElement)Package)?.Save(xw, "package");
        this.SaveArray(xw, "templateBinding", TemplateBinding);
        this.SaveArray(xw, "redefinedElement", RedefinedElement);
        this.SaveArray(xw, "redefinitionContext", RedefinitionContext);
        this.SaveArray(xw, "clientDependency", ClientDependency);
        ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement)Namespace)?.Save(xw, "namespace");
        // QualifiedName is written as a child element, not an attribute, and is skipped while
        // null. An empty string still produces an element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        // Visibility uses the null-conditional call directly, without the IXmiElement cast,
        // because VisibilityKind provides its own Save method.
        Visibility?.Save(xw, "visibility");
        this.SaveArray(xw, "ownedComment", OwnedComment);
        this.SaveArray(xw, "ownedElement", OwnedElement);
        ((IXmiElement)Owner)?.Save(xw, "owner");
        ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
        // The connector, part and role lists come last, so on output they follow the owner and
        // owning template parameter references.
        this.SaveArray(xw, "ownedConnector", OwnedConnector);
        this.SaveArray(xw, "part", Part);
        this.SaveArray(xw, "role", Role);
    }
}
