/*
 * Holds a UML activity element of an XMI model in memory, with its activity-specific content and
 * every property it carries through the behavior, class, classifier, namespace and named-element
 * interfaces it implements. The static Load methods either reuse an element that XmiElement.Load
 * already produced or build a new Activity and fill it through LoadContent. LoadContent reads each
 * property from the XML node by attribute or child-element name, passing this instance as owner to
 * the nested loaders. SaveContent writes the same properties back through an XmlTextWriter: flags
 * as attributes first, then base content, then lists and single references. Each interface view of
 * a property forwards to one public property over one private field, so a value set through any
 * view is seen through all of them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Activity : XmiElement, IActivity
{
    /// <summary>
    /// Each private field backs exactly one public property below. List fields start as empty
    /// lists, so a freshly constructed Activity reports no edges, nodes or members rather than
    /// null. Single-reference fields such as _context and _package start null.
    /// </summary>
    private List<IActivityEdge> _edge = [];
    private List<IActivityGroup> _group = [];
    /// <summary>
    /// The boolean flags here and below start false, except _isReentrant. LoadContent overwrites
    /// all of them from the XML, and SaveContent always writes every one, false included.
    /// </summary>
    private bool _isReadOnly;
    private bool _isSingleExecution;
    private List<IActivityNode> _node = [];
    private List<IActivityPartition> _partition = [];
    private List<IStructuredActivityNode> _structuredNode = [];
    private List<IVariable> _variable = [];
    private IBehavioredClassifier _context;
    /// <summary>
    /// Starts true, and LoadContent passes true as the extra argument when reading isReentrant, so
    /// the field initializer and the read agree on the same value. It is the only flag handled this
    /// way.
    /// </summary>
    private bool _isReentrant = true;
    private List<IParameter> _ownedParameter = [];
    private List<IParameterSet> _ownedParameterSet = [];
    private List<IConstraint> _postcondition = [];
    private List<IConstraint> _precondition = [];
    private IBehavioralFeature _specification;
    private List<IBehavior> _redefinedBehavior = [];
    private List<IExtension> _extension = [];
    private bool _isAbstract;
    private bool _isActive;
    private List<IClassifier> _nestedClassifier = [];
    private List<IProperty> _ownedAttribute = [];
    private List<IOperation> _ownedOperation = [];
    private List<IReception> _ownedReception = [];
    private List<IClass> _superClass = [];
    private IBehavior _classifierBehavior;
    private List<IInterfaceRealization> _interfaceRealization = [];
    private List<IBehavior> _ownedBehavior = [];
    private List<IPort> _ownedPort = [];
    private List<IProperty> _attribute = [];
    private List<ICollaborationUse> _collaborationUse = [];
    private List<IFeature> _feature = [];
    private List<IClassifier> _general = [];
    private List<IGeneralization> _generalization = [];
    private List<INamedElement> _inheritedMember = [];
    private bool _isFinalSpecialization;
    private IRedefinableTemplateSignature _ownedTemplateSignature;
    private List<IUseCase> _ownedUseCase = [];
    private List<IGeneralizationSet> _powertypeExtent = [];
    private List<IClassifier> _redefinedClassifier = [];
    private ICollaborationUse _representation;
    private List<ISubstitution> _substitution = [];
    private IClassifierTemplateParameter _templateParameter;
    private List<IUseCase> _useCase = [];
    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];
    private IPackage _package;
    private List<ITemplateBinding> _templateBinding = [];
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];
    private List<IDependency> _clientDependency = [];
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement _owner;
    private ITemplateParameter _owningTemplateParameter;
    private List<IConnector> _ownedConnector = [];
    private List<IProperty> _part = [];
    private List<IConnectableElement> _role = [];

    /// <summary>
    /// Internal, so instances come from the Load methods or other code in the same assembly. The
    /// base constructor receives the owning file and parent, and XmiType is set to the activity
    /// kind so code inspecting XmiType can tell this element apart.
    /// </summary>
    internal Activity(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlActivity;
    }

    /// <summary>
    /// Like every list property here, the setter stores the given list by reference rather than
    /// copying it. Later changes to that list therefore show through Edge, and code still holding
    /// the previous list no longer affects this element. Null can also be stored.
    /// </summary>
    public List<IActivityEdge> Edge
    {
        get { return _edge; }
        set { _edge = value; }
    }

    public List<IActivityGroup> Group
    {
        get { return _group; }
        set { _group = value; }
    }

    /// <summary>
    /// Read from an isReadOnly attribute or element in LoadContent, and always written back as an
    /// attribute in SaveContent.
    /// </summary>
    public bool IsReadOnly
    {
        get { return _isReadOnly; }
        set { _isReadOnly = value; }
    }

    public bool IsSingleExecution
    {
        get { return _isSingleExecution; }
        set { _isSingleExecution = value; }
    }

    public List<IActivityNode> Node
    {
        get { return _node; }
        set { _node = value; }
    }

    public List<IActivityPartition> Partition
    {
        get { return _partition; }
        set { _partition = value; }
    }

    public List<IStructuredActivityNode> StructuredNode
    {
        get { return _structuredNode; }
        set { _structuredNode = value; }
    }

    public List<IVariable> Variable
    {
        get { return _variable; }
        set { _variable = value; }
    }

    /// <summary>
    /// From here on, each explicit interface member forwards to the public property of the same
    /// name. Reads and writes through IBehavior, IClass, IClassifier, INamespace and the other
    /// interfaces therefore land on the same private field as the public API. Changing how a value
    /// is stored means changing only its public property.
    /// </summary>
    IBehavioredClassifier IBehavior.Context
    {
        get => Context;
        set => Context = value;
    }

    bool IBehavior.IsReentrant
    {
        get => IsReentrant;
        set => IsReentrant = value;
    }

    List<IParameter> IBehavior.OwnedParameter
    {
        get => OwnedParameter;
        set => OwnedParameter = value;
    }

    List<IParameterSet> IBehavior.OwnedParameterSet
    {
        get => OwnedParameterSet;
        set => OwnedParameterSet = value;
    }

    List<IConstraint> IBehavior.Postcondition
    {
        get => Postcondition;
        set => Postcondition = value;
    }

    List<IConstraint> IBehavior.Precondition
    {
        get => Precondition;
        set => Precondition = value;
    }

    IBehavioralFeature IBehavior.Specification
    {
        get => Specification;
        set => Specification = value;
    }

    List<IBehavior> IBehavior.RedefinedBehavior
    {
        get => RedefinedBehavior;
        set => RedefinedBehavior = value;
    }

    List<IExtension> IClass.Extension
    {
        get => Extension;
        set => Extension = value;
    }

    bool IClass.IsActive
    {
        get => IsActive;
        set => IsActive = value;
    }

    List<IClassifier> IClass.NestedClassifier
    {
        get => NestedClassifier;
        set => NestedClassifier = value;
    }

    List<IOperation> IClass.OwnedOperation
    {
        get => OwnedOperation;
        set => OwnedOperation = value;
    }

    List<IReception> IClass.OwnedReception
    {
        get => OwnedReception;
        set => OwnedReception = value;
    }

    List<IClass> IClass.SuperClass
    {
        get => SuperClass;
        set => SuperClass = value;
    }

    IBehavior IBehavioredClassifier.ClassifierBehavior
    {
        get => ClassifierBehavior;
        set => ClassifierBehavior = value;
    }

    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
    {
        get => InterfaceRealization;
        set => InterfaceRealization = value;
    }

    List<IBehavior> IBehavioredClassifier.OwnedBehavior
    {
        get => OwnedBehavior;
        set => OwnedBehavior = value;
    }

    List<IPort> IEncapsulatedClassifier.OwnedPort
    {
        get => OwnedPort;
        set => OwnedPort = value;
    }

    List<IProperty> IClassifier.Attribute
    {
        get => Attribute;
        set => Attribute = value;
    }

    List<ICollaborationUse> IClassifier.CollaborationUse
    {
        get => CollaborationUse;
        set => CollaborationUse = value;
    }

    List<IFeature> IClassifier.Feature
    {
        get => Feature;
        set => Feature = value;
    }

    List<IClassifier> IClassifier.General
    {
        get => General;
        set => General = value;
    }

    List<IGeneralization> IClassifier.Generalization
    {
        get => Generalization;
        set => Generalization = value;
    }

    List<INamedElement> IClassifier.InheritedMember
    {
        get => InheritedMember;
        set => InheritedMember = value;
    }

    bool IClassifier.IsAbstract
    {
        get => IsAbstract;
        set => IsAbstract = value;
    }

    bool IClassifier.IsFinalSpecialization
    {
        get => IsFinalSpecialization;
        set => IsFinalSpecialization = value;
    }

    IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }

    List<IUseCase> IClassifier.OwnedUseCase
    {
        get => OwnedUseCase;
        set => OwnedUseCase = value;
    }

    List<IGeneralizationSet> IClassifier.PowertypeExtent
    {
        get => PowertypeExtent;
        set => PowertypeExtent = value;
    }

    List<IClassifier> IClassifier.RedefinedClassifier
    {
        get => RedefinedClassifier;
        set => RedefinedClassifier = value;
    }

    ICollaborationUse IClassifier.Representation
    {
        get => Representation;
        set => Representation = value;
    }

    List<ISubstitution> IClassifier.Substitution
    {
        get => Substitution;
        set => Substitution = value;
    }

    IClassifierTemplateParameter IClassifier.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

    List<IUseCase> IClassifier.UseCase
    {
        get => UseCase;
        set => UseCase = value;
    }

    List<IElementImport> INamespace.ElementImport
    {
        get => ElementImport;
        set => ElementImport = value;
    }

    List<IPackageableElement> INamespace.ImportedMember
    {
        get => ImportedMember;
        set => ImportedMember = value;
    }

    List<INamedElement> INamespace.Member
    {
        get => Member;
        set => Member = value;
    }

    List<INamedElement> INamespace.OwnedMember
    {
        get => OwnedMember;
        set => OwnedMember = value;
    }

    List<IConstraint> INamespace.OwnedRule
    {
        get => OwnedRule;
        set => OwnedRule = value;
    }

    List<IPackageImport> INamespace.PackageImport
    {
        get => PackageImport;
        set => PackageImport = value;
    }

    IPackage IType.Package
    {
        get => Package;
        set => Package = value;
    }

    /// <summary>
    /// The interface exposes the broader ITemplateSignature while the field holds
    /// IRedefinableTemplateSignature, so the setter casts. Null passes through the cast. A
    /// signature that does not implement IRedefinableTemplateSignature throws InvalidCastException
    /// before the assignment, leaving the current value in place.
    /// </summary>
    ITemplateSignature ITemplateableElement.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding
    {
        get => TemplateBinding;
        set => TemplateBinding = value;
    }

    bool IRedefinableElement.IsLeaf
    {
        get => IsLeaf;
        set => IsLeaf = value;
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get => RedefinedElement;
        set => RedefinedElement = value;
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Name has no field in this class, so both sides of this forwarder resolve to the Name
    /// inherited through XmiElement, which LoadContent also assigns.
    /// </summary>
    string INamedElement.Name
    {
        get => Name;
        set => Name = value;
    }

    IStringExpression INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }

    INamespace INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    string INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    VisibilityKind INamedElement.Visibility
    {
        get => Visibility;
        set => Visibility = value;
    }

    List<IComment> IElement.OwnedComment
    {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    List<IRedefinableElement> IElement.OwnedElement
    {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    IRedefinableElement IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    /// <summary>
    /// Follows the same pattern as the template signature: an ITemplateParameter is cast to
    /// IClassifierTemplateParameter on set, so one that is not a classifier template parameter
    /// throws InvalidCastException. This member shares its field with
    /// IClassifier.TemplateParameter.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = (IClassifierTemplateParameter)value;
    }

    List<IProperty> IStructuredClassifier.OwnedAttribute
    {
        get => OwnedAttribute;
        set => OwnedAttribute = value;
    }

    List<IConnector> IStructuredClassifier.OwnedConnector
    {
        get => OwnedConnector;
        set => OwnedConnector = value;
    }

    List<IProperty> IStructuredClassifier.Part
    {
        get => Part;
        set => Part = value;
    }

    List<IConnectableElement> IStructuredClassifier.Role
    {
        get => Role;
        set => Role = value;
    }

    /// <summary>
    /// Single-valued reference with no default. SaveContent writes it only when it is non-null.
    /// </summary>
    public IBehavioredClassifier Context
    {
        get { return _context; }
        set { _context = value; }
    }

    /// <summary>
    /// Backed by _isReentrant, which is true unless something sets it otherwise.
    /// </summary>
    public bool IsReentrant
    {
        get { return _isReentrant; }
        set { _isReentrant = value; }
    }

    public List<IParameter> OwnedParameter
    {
        get { return _ownedParameter; }
        set { _ownedParameter = value; }
    }

    public List<IParameterSet> OwnedParameterSet
    {
        get { return _ownedParameterSet; }
        set { _ownedParameterSet = value; }
    }

    public List<IConstraint> Postcondition
    {
        get { return _postcondition; }
        set { _postcondition = value; }
    }

    public List<IConstraint> Precondition
    {
        get { return _precondition; }
        set { _precondition = value; }
    }

    public IBehavioralFeature Specification
    {
        get { return _specification; }
        set { _specification = value; }
    }

    public List<IBehavior> RedefinedBehavior
    {
        get { return _redefinedBehavior; }
        set { _redefinedBehavior = value; }
    }

    public List<IExtension> Extension
    {
        get { return _extension; }
        set { _extension = value; }
    }

    public bool IsAbstract
    {
        get { return _isAbstract; }
        set { _isAbstract = value; }
    }

    public bool IsActive
    {
        get { return _isActive; }
        set { _isActive = value; }
    }

    public List<IClassifier> NestedClassifier
    {
        get { return _nestedClassifier; }
        set { _nestedClassifier = value; }
    }

    public List<IProperty> OwnedAttribute
    {
        get { return _ownedAttribute; }
        set { _ownedAttribute = value; }
    }

    public List<IOperation> OwnedOperation
    {
        get { return _ownedOperation; }
        set { _ownedOperation = value; }
    }

    public List<IReception> OwnedReception
    {
        get { return _ownedReception; }
        set { _ownedReception = value; }
    }

    public List<IClass> SuperClass
    {
        get { return _superClass; }
        set { _superClass = value; }
    }

    public IBehavior ClassifierBehavior
    {
        get { return _classifierBehavior; }
        set { _classifierBehavior = value; }
    }

    public List<IInterfaceRealization> InterfaceRealization
    {
        get { return _interfaceRealization; }
        set { _interfaceRealization = value; }
    }

    public List<IBehavior> OwnedBehavior
    {
        get { return _ownedBehavior; }
        set { _ownedBehavior = value; }
    }

    public List<IPort> OwnedPort
    {
        get { return _ownedPort; }
        set { _ownedPort = value; }
    }

    public List<IProperty> Attribute
    {
        get { return _attribute; }
        set { _attribute = value; }
    }

    public List<ICollaborationUse> CollaborationUse
    {
        get { return _collaborationUse; }
        set { _collaborationUse = value; }
    }

    public List<IFeature> Feature
    {
        get { return _feature; }
        set { _feature = value; }
    }

    public List<IClassifier> General
    {
        get { return _general; }
        set { _general = value; }
    }

    public List<IGeneralization> Generalization
    {
        get { return _generalization; }
        set { _generalization = value; }
    }

    public List<INamedElement> InheritedMember
    {
        get { return _inheritedMember; }
        set { _inheritedMember = value; }
    }

    public bool IsFinalSpecialization
    {
        get { return _isFinalSpecialization; }
        set { _isFinalSpecialization = value; }
    }

    public IRedefinableTemplateSignature OwnedTemplateSignature
    {
        get { return _ownedTemplateSignature; }
        set { _ownedTemplateSignature = value; }
    }

    public List<IUseCase> OwnedUseCase
    {
        get { return _ownedUseCase; }
        set { _ownedUseCase = value; }
    }

    public List<IGeneralizationSet> PowertypeExtent
    {
        get { return _powertypeExtent; }
        set { _powertypeExtent = value; }
    }

    public List<IClassifier> RedefinedClassifier
    {
        get { return _redefinedClassifier; }
        set { _redefinedClassifier = value; }
    }

    public ICollaborationUse Representation
    {
        get { return _representation; }
        set { _representation = value; }
    }

    public List<ISubstitution> Substitution
    {
        get { return _substitution; }
        set { _substitution = value; }
    }

    /// <summary>
    /// Reached directly and also through IClassifier.TemplateParameter and
    /// IParameterableElement.TemplateParameter, so all three views share one value.
    /// </summary>
    public IClassifierTemplateParameter TemplateParameter
    {
        get { return _templateParameter; }
        set { _templateParameter = value; }
    }

    public List<IUseCase> UseCase
    {
        get { return _useCase; }
        set { _useCase = value; }
    }

    public List<IElementImport> ElementImport
    {
        get { return _elementImport; }
        set { _elementImport = value; }
    }

    public List<IPackageableElement> ImportedMember
    {
        get { return _importedMember; }
        set { _importedMember = value; }
    }

    public List<INamedElement> Member
    {
        get { return _member; }
        set { _member = value; }
    }

    public List<INamedElement> OwnedMember
    {
        get { return _ownedMember; }
        set { _ownedMember = value; }
    }

    public List<IConstraint> OwnedRule
    {
        get { return _ownedRule; }
        set { _ownedRule = value; }
    }

    public List<IPackageImport> PackageImport
    {
        get { return _packageImport; }
        set { _packageImport = value; }
    }

    /// <summary>
    /// Also reached through IType.Package. SaveContent writes it only when it is non-null.
    /// </summary>
    public IPackage Package
    {
        get { return _package; }
        set { _package = value; }
    }

    public List<ITemplateBinding> TemplateBinding
    {
        get { return _templateBinding; }
        set { _templateBinding = value; }
    }

    public bool IsLeaf
    {
        get { return _isLeaf; }
        set { _isLeaf = value; }
    }

    public List<IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set { _redefinedElement = value; }
    }

    public List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }

    public List<IDependency> ClientDependency
    {
        get { return _clientDependency; }
        set { _clientDependency = value; }
    }

    public IStringExpression NameExpression
    {
        get { return _nameExpression; }
        set { _nameExpression = value; }
    }

    public INamespace Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    public string QualifiedName
    {
        get { return _qualifiedName; }
        set { _qualifiedName = value; }
    }

    public VisibilityKind Visibility
    {
        get { return _visibility; }
        set { _visibility = value; }
    }

    public List<IComment> OwnedComment
    {
        get { return _ownedComment; }
        set { _ownedComment = value; }
    }

    public List<IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set { _ownedElement = value; }
    }

    public IRedefinableElement Owner
    {
        get { return _owner; }
        set { _owner = value; }
    }

    public ITemplateParameter OwningTemplateParameter
    {
        get { return _owningTemplateParameter; }
        set { _owningTemplateParameter = value; }
    }

    public List<IConnector> OwnedConnector
    {
        get { return _ownedConnector; }
        set { _ownedConnector = value; }
    }

    public List<IProperty> Part
    {
        get { return _part; }
        set { _part = value; }
    }

    public List<IConnectableElement> Role
    {
        get { return _role; }
        set { _role = value; }
    }

    /// <summary>
    /// Resolves the child of parentXElem called name into an activity. Returns null when
    /// parentXElem is null, or when it has neither a child element nor an attribute with that name.
    /// An element from XmiElement.Load is used as is when it implements IActivity; otherwise a new
    /// Activity is built with owner as parent. A child element wins over an attribute of the same
    /// name. Only when the element is absent and the attribute present is the attribute value used
    /// as a reference.
    /// </summary>
    public static IActivity Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // The as cast turns both a null result and a result of another element type into null, so
        // either case falls through to building a new Activity.
        var element = XmiElement.Load(file, owner, parentXElem, name) as IActivity;
        if (element == null)
        {
            // Example: for name "context", <x context="id1"/> takes the attribute branch below,
            // <x><context/></x> takes the content branch, and <x/> returns null here.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            // The later cast back to Activity always succeeds because element was just assigned a
            // new Activity. The cast is needed because LoadContent is a protected member of the
            // class and not part of IActivity.
            element = new Activity(file, owner);

            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // On this path LoadContent is not called; the new Activity only receives the
                // attribute value as a reference string.
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((Activity)element).LoadContent(parentXElem.Element(name));
            }
        }

        return element;
    }

    /// <summary>
    /// Overload for when the activity's own XML node is already in hand, so there is no
    /// attribute-reference case. It returns null for a null node and reuses an IActivity from
    /// XmiElement.Load. Otherwise it creates a new Activity owned by owner and fills it from xelem.
    /// </summary>
    public static IActivity Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        var element = XmiElement.Load(file, owner, xelem) as IActivity;
        if (element == null)
        {
            // Unlike the named overload, nothing checks what xelem contains; a new Activity is
            // created and loaded from whatever node was passed.
            element = new Activity(file, owner);
            ((Activity)element).LoadContent(xelem);
        }

        return element;
    }

    /// <summary>
    /// Fills every property from xelem, passing this instance as owner to each nested loader. Each
    /// assignment replaces the property's previous value; for lists, the whole list reference is
    /// replaced.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            // A null node leaves every property, including the base content, at its current value.
            return;
        }

        // The base part is loaded before this class's properties. If the base step also sets Name,
        // the assignment further down replaces that value.
        base.LoadContent(xelem);

        // Each list is loaded by LoadList from its XML name and an item loader. These names are
        // the same strings SaveContent uses for the matching property.
        Edge = LoadList(File, this, xelem, "edge", ActivityEdge.Load);
        Group = LoadList(File, this, xelem, "group", ActivityGroup.Load);
        // Flags may come from either an attribute or a child element. GetBoolean is called here
        // without the extra argument that isReentrant gets.
        IsReadOnly = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReadOnly"));
        IsSingleExecution = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isSingleExecution"));
        Node = LoadList(File, this, xelem, "node", ActivityNode.Load);
        Partition = LoadList(File, this, xelem, "partition", ActivityPartition.Load);
        StructuredNode = LoadList(File, this, xelem, "structuredNode", StructuredActivityNode.Load);
        // The type is written with its namespace path because inside this class the simple name
        // Variable refers to the Variable property, not the type. The same applies to Extension,
        // InterfaceRealization, CollaborationUse, Feature, Generalization, UseCase and the other
        // qualified loaders below.
        Variable = LoadList(File, this, xelem, "variable", Core.Xmi.Elements.Uml.Variable.Load);
        // Single-valued references go through the target type's static Load with the XML name,
        // rather than through LoadList.
        Context = BehavioredClassifier.Load(File, this, xelem, "context");
        IsReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);
        OwnedParameter = LoadList(File, this, xelem, "ownedParameter", Parameter.Load);
        OwnedParameterSet = LoadList(File, this, xelem, "ownedParameterSet", ParameterSet.Load);
        Postcondition = LoadList(File, this, xelem, "postcondition", Constraint.Load);
        Precondition = LoadList(File, this, xelem, "precondition", Constraint.Load);
        Specification = BehavioralFeature.Load(File, this, xelem, "specification");
        RedefinedBehavior = LoadList(File, this, xelem, "redefinedBehavior", Behavior.Load);
        Extension = LoadList(File, this, xelem, "extension", Core.Xmi.Elements.Uml.Extension.Load);
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
        NestedClassifier = LoadList(File, this, xelem, "nestedClassifier", Classifier.Load);
        OwnedAttribute = LoadList(File, this, xelem, "ownedAttribute", Property.Load);
        OwnedOperation = LoadList(File, this, xelem, "ownedOperation", Operation.Load);
        OwnedReception = LoadList(File, this, xelem, "ownedReception", Reception.Load);
        SuperClass = LoadList(File, this, xelem, "superClass", Class.Load);
        ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
        InterfaceRealization = LoadList(File, this, xelem, "interfaceRealization", Core.Xmi.Elements.Uml.InterfaceRealization.Load);
        OwnedBehavior = LoadList(File, this, xelem, "ownedBehavior", Behavior.Load);
        OwnedPort = LoadList(File, this, xelem, "ownedPort", Port.Load);
        Attribute = LoadList(File, this, xelem, "attribute", Property.Load);
        CollaborationUse = LoadList(File, this, xelem, "collaborationUse", Core.Xmi.Elements.Uml.CollaborationUse.Load);
        Feature = LoadList(File, this, xelem, "feature", Core.Xmi.Elements.Uml.Feature.Load);
        General = LoadList(File, this, xelem, "general", Classifier.Load);
        Generalization = LoadList(File, this, xelem, "generalization", Core.Xmi.Elements.Uml.Generalization.Load);
        InheritedMember = LoadList(File, this, xelem, "inheritedMember", NamedElement.Load);
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        // Loaded as RedefinableTemplateSignature, matching the narrower field type that the
        // ITemplateableElement setter casts to.
        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase", Core.Xmi.Elements.Uml.UseCase.Load);
        PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent", GeneralizationSet.Load);
        RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier", Classifier.Load);
        Representation = Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList(File, this, xelem, "substitution", Core.Xmi.Elements.Uml.Substitution.Load);
        // Loaded as ClassifierTemplateParameter; this one value then serves both the IClassifier
        // and IParameterableElement views.
        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        UseCase = LoadList(File, this, xelem, "useCase", Core.Xmi.Elements.Uml.UseCase.Load);
        ElementImport = LoadList(File, this, xelem, "elementImport", Core.Xmi.Elements.Uml.ElementImport.Load);
        ImportedMember = LoadList(File, this, xelem, "importedMember", PackageableElement.Load);
        Member = LoadList(File, this, xelem, "member", NamedElement.Load);
        OwnedMember = LoadList(File, this, xelem, "ownedMember", NamedElement.Load);
        OwnedRule = LoadList(File, this, xelem, "ownedRule", Constraint.Load);
        PackageImport = LoadList(File, this, xelem, "packageImport", Core.Xmi.Elements.Uml.PackageImport.Load);
        Package = Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList(File, this, xelem, "templateBinding", Core.Xmi.Elements.Uml.TemplateBinding.Load);
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement", RedefinableElement.Load);
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", Classifier.Load);
        ClientDependency = LoadList(File, this, xelem, "clientDependency", Dependency.Load);
        // Name and QualifiedName are plain strings taken from an attribute or element value, and
        // Name is set on the inherited member.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded like a reference, through VisibilityKind.Load, and SaveContent
        // later skips it when it is null.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", Comment.Load);
        // OwnedElement and Owner are both loaded through RedefinableElement.Load, matching the
        // IRedefinableElement types of their fields.
        OwnedElement = LoadList(File, this, xelem, "ownedElement", RedefinableElement.Load);
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        OwnedConnector = LoadList(File, this, xelem, "ownedConnector", Connector.Load);
        Part = LoadList(File, this, xelem, "part", Property.Load);
        Role = LoadList(File, this, xelem, "role", ConnectableElement.Load);
    }

    /// <summary>
    /// Writes this activity's content to xw. The seven flags go first as attributes, then base
    /// content, then each list through SaveArray, and each single reference only when non-null. The
    /// attributes must come before base.SaveContent and any child element, because XmlTextWriter
    /// accepts attributes only while the start tag is open. Writing one after child content throws
    /// InvalidOperationException.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // Every flag is written, false included, so a saved element states each one explicitly.
        // For isReentrant this means a false value is written rather than left to the true
        // default.
        xw.WriteAttributeString("isReadOnly", XmlUtils.BooleanToString(_isReadOnly));
        xw.WriteAttributeString("isSingleExecution", XmlUtils.BooleanToString(_isSingleExecution));
        xw.WriteAttributeString("isReentrant", XmlUtils.BooleanToString(_isReentrant));
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        // Base content is written right after the attributes and before any of this class's child
        // elements.
        base.SaveContent(xw);
        // Lists go to SaveArray whether or not they are empty, under the same XML names that
        // LoadContent reads. After the attributes, the element order follows LoadContent's order,
        // without the flags and Name.
        SaveArray(xw, "edge", Edge);
        SaveArray(xw, "group", Group);
        SaveArray(xw, "node", Node);
        SaveArray(xw, "partition", Partition);
        SaveArray(xw, "structuredNode", StructuredNode);
        SaveArray(xw, "variable", Variable);
        // The null-conditional call skips absent single references, so an unset Context produces
        // no context element at all.
        Context?.Save(xw, "context");
        SaveArray(xw, "ownedParameter", OwnedParameter);
        SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
        SaveArray(xw, "postcondition", Postcondition);
        SaveArray(xw, "precondition", Precondition);
        Specification?.Save(xw, "specification");
        SaveArray(xw, "redefinedBehavior", RedefinedBehavior);
        SaveArray(xw, "extension", Extension);
        SaveArray(xw, "nestedClassifier", NestedClassifier);
        SaveArray(xw, "ownedAttribute", OwnedAttribute);
        SaveArray(xw, "ownedOperation", OwnedOperation);
        SaveArray(xw, "ownedReception", OwnedReception);
        SaveArray(xw, "superClass", SuperClass);
        ClassifierBehavior?.Save(xw, "classifierBehavior");
        SaveArray(xw, "interfaceRealization", InterfaceRealization);
        SaveArray(xw, "ownedBehavior", OwnedBehavior);
        SaveArray(xw, "ownedPort", OwnedPort);
        SaveArray(xw, "attribute", Attribute);
        SaveArray(xw, "collaborationUse", CollaborationUse);
        SaveArray(xw, "feature", Feature);
        SaveArray(xw, "general", General);
        SaveArray(xw, "generalization", Generalization);
        SaveArray(xw, "inheritedMember", InheritedMember);
        OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", OwnedUseCase);
        SaveArray(xw, "powertypeExtent", PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
        Representation?.Save(xw, "representation");
        SaveArray(xw, "substitution", Substitution);
        TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", UseCase);
        SaveArray(xw, "elementImport", ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", PackageImport);
        Package?.Save(xw, "package");
        SaveArray(xw, "templateBinding", TemplateBinding);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element only when it is non-null; an empty string is
        // still written. Name is not written in this method.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        // Visibility is handled as a reference: when it is null, nothing is written for it.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner and OwningTemplateParameter follow the same rule and are written only when set.
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        SaveArray(xw, "ownedConnector", OwnedConnector);
        SaveArray(xw, "part", Part);
        // Role is the last item written and also the last one LoadContent reads.
        SaveArray(xw, "role", Role);
    }
}
