/*
 * Holds the state of a ClearStructuralFeatureAction in private fields behind plain get/set
 * properties, and maps each UML interface the class implements onto those same properties. Every
 * explicit interface member forwards to a public property. Reading or writing through IAction,
 * IActivityNode, INamedElement or any other interface view therefore touches the same field as the
 * public API. The Load part fills these properties through their setters and the Save part reads
 * them back.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using System.Collections.Generic;


public partial class ClearStructuralFeatureAction: XmiElement, IClearStructuralFeatureAction, IStructuralFeatureAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
{
    /// <summary>
    /// Single-valued references start as null until LoadContent or a caller sets them. SaveContent
    /// skips them while they are null.
    /// </summary>
    private Core.Xmi.Elements.Uml.IOutputPin _result;
    private Core.Xmi.Elements.Uml.IInputPin _object;
    private Core.Xmi.Elements.Uml.IStructuralFeature _structuralFeature;
    private Core.Xmi.Elements.Uml.IClassifier _context;
    /// <summary>
    /// Each list field starts as an empty list, so a new element reports no items instead of null.
    /// A setter replaces the whole list object rather than copying items into it.
    /// </summary>
    private List<Core.Xmi.Elements.Uml.IInputPin> _input = new List<Core.Xmi.Elements.Uml.IInputPin>();
    /// <summary>
    /// Boolean flags default to false, and SaveContent writes false out as an attribute as well.
    /// </summary>
    private bool _isLocallyReentrant;
    private List<Core.Xmi.Elements.Uml.IConstraint> _localPostcondition = new List<Core.Xmi.Elements.Uml.IConstraint>();
    private List<Core.Xmi.Elements.Uml.IConstraint> _localPrecondition = new List<Core.Xmi.Elements.Uml.IConstraint>();
    private List<Core.Xmi.Elements.Uml.IOutputPin> _output = new List<Core.Xmi.Elements.Uml.IOutputPin>();
    private List<Core.Xmi.Elements.Uml.IExceptionHandler> _handler = new List<Core.Xmi.Elements.Uml.IExceptionHandler>();
    private Core.Xmi.Elements.Uml.IActivity? _activity;
    private List<Core.Xmi.Elements.Uml.IActivityGroup> _inGroup = new List<Core.Xmi.Elements.Uml.IActivityGroup>();
    private List<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> _inInterruptibleRegion = new List<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion>();
    private List<Core.Xmi.Elements.Uml.IActivityPartition> _inPartition = new List<Core.Xmi.Elements.Uml.IActivityPartition>();
    private Core.Xmi.Elements.Uml.IStructuredActivityNode? _inStructuredNode;
    private List<Core.Xmi.Elements.Uml.IActivityEdge> _incoming = new List<Core.Xmi.Elements.Uml.IActivityEdge>();
    private List<Core.Xmi.Elements.Uml.IActivityEdge> _outgoing = new List<Core.Xmi.Elements.Uml.IActivityEdge>();
    private List<Core.Xmi.Elements.Uml.IActivityNode> _redefinedNode = new List<Core.Xmi.Elements.Uml.IActivityNode>();
    private bool _isLeaf;
    private List<Core.Xmi.Elements.Uml.IRedefinableElement> _redefinedElement = new List<Core.Xmi.Elements.Uml.IRedefinableElement>();
    private List<Core.Xmi.Elements.Uml.IClassifier> _redefinitionContext = new List<Core.Xmi.Elements.Uml.IClassifier>();
    private List<Core.Xmi.Elements.Uml.IDependency> _clientDependency = new List<Core.Xmi.Elements.Uml.IDependency>();
    private Core.Xmi.Elements.Uml.IStringExpression? _nameExpression;
    private Core.Xmi.Elements.Uml.INamespace? _namespace;
    private string? _qualifiedName;
    /// <summary>
    /// VisibilityKind is handled as a reference here: it starts as null, and SaveContent checks it
    /// for null before saving it.
    /// </summary>
    private Core.Xmi.Elements.Uml.VisibilityKind _visibility;
    private List<Core.Xmi.Elements.Uml.IComment> _ownedComment = new List<Core.Xmi.Elements.Uml.IComment>();
    private List<Core.Xmi.Elements.Uml.IRedefinableElement> _ownedElement = new List<Core.Xmi.Elements.Uml.IRedefinableElement>();
    private Core.Xmi.Elements.Uml.IRedefinableElement? _owner;
    
    #region "IClearStructuralFeatureAction implementation"

    /// <summary>
    /// Setters store the given object as it is, with no null check and no change to its owner.
    /// </summary>
    public Core.Xmi.Elements.Uml.IOutputPin Result
    {
        get { return _result; }
        set { _result = value; }
    }

    public Core.Xmi.Elements.Uml.IInputPin Object
    {
        get { return _object; }
        set { _object = value; }
    }

    /// <summary>
    /// This explicit IStructuralFeatureAction member forwards to the public Object property, so
    /// both views read and write _object.
    /// </summary>
    Core.Xmi.Elements.Uml.IInputPin Core.Xmi.Elements.Uml.IStructuralFeatureAction.Object { get => Object; set => Object = value; }

    public Core.Xmi.Elements.Uml.IStructuralFeature StructuralFeature
    {
        get { return _structuralFeature; }
        set { _structuralFeature = value; }
    }

    Core.Xmi.Elements.Uml.IStructuralFeature Core.Xmi.Elements.Uml.IStructuralFeatureAction.StructuralFeature { get => StructuralFeature; set => StructuralFeature = value; }

    public Core.Xmi.Elements.Uml.IClassifier Context
    {
        get { return _context; }
        set { _context = value; }
    }

    /// <summary>
    /// IAction.Context forwards to the public Context, so a value set through either view is
    /// visible through the other.
    /// </summary>
    Core.Xmi.Elements.Uml.IClassifier Core.Xmi.Elements.Uml.IAction.Context { get => Context; set => Context = value; }

    /// <summary>
    /// The getter returns the live list, so adding to it changes this element directly, and
    /// SaveContent writes whatever it holds.
    /// </summary>
    public List<Core.Xmi.Elements.Uml.IInputPin> Input
    {
        get { return _input; }
        set { _input = value; }
    }

    List<Core.Xmi.Elements.Uml.IInputPin> Core.Xmi.Elements.Uml.IAction.Input { get => Input; set => Input = value; }

    /// <summary>
    /// SaveContent writes the flag through the field, not this property, so the saved value is
    /// always the stored one.
    /// </summary>
    public bool IsLocallyReentrant
    {
        get { return _isLocallyReentrant; }
        set { _isLocallyReentrant = value; }
    }

    bool Core.Xmi.Elements.Uml.IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }

    public List<Core.Xmi.Elements.Uml.IConstraint> LocalPostcondition
    {
        get { return _localPostcondition; }
        set { _localPostcondition = value; }
    }

    List<Core.Xmi.Elements.Uml.IConstraint> Core.Xmi.Elements.Uml.IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }

    public List<Core.Xmi.Elements.Uml.IConstraint> LocalPrecondition
    {
        get { return _localPrecondition; }
        set { _localPrecondition = value; }
    }

    List<Core.Xmi.Elements.Uml.IConstraint> Core.Xmi.Elements.Uml.IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }

    public List<Core.Xmi.Elements.Uml.IOutputPin> Output
    {
        get { return _output; }
        set { _output = value; }
    }

    List<Core.Xmi.Elements.Uml.IOutputPin> Core.Xmi.Elements.Uml.IAction.Output { get => Output; set => Output = value; }

    public List<Core.Xmi.Elements.Uml.IExceptionHandler> Handler
    {
        get { return _handler; }
        set { _handler = value; }
    }

    List<Core.Xmi.Elements.Uml.IExceptionHandler> Core.Xmi.Elements.Uml.IExecutableNode.Handler { get => Handler; set => Handler = value; }

    public Core.Xmi.Elements.Uml.IActivity? Activity
    {
        get { return _activity; }
        set { _activity = value; }
    }

    /// <summary>
    /// The interface view declares Activity without a nullable mark but forwards to the nullable
    /// public property. It therefore returns null when no activity was loaded.
    /// </summary>
    Core.Xmi.Elements.Uml.IActivity Core.Xmi.Elements.Uml.IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }

    public List<Core.Xmi.Elements.Uml.IActivityGroup> InGroup
    {
        get { return _inGroup; }
        set { _inGroup = value; }
    }

    List<Core.Xmi.Elements.Uml.IActivityGroup> Core.Xmi.Elements.Uml.IActivityNode.InGroup { get => InGroup; set => InGroup = value; }

    public List<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get { return _inInterruptibleRegion; }
        set { _inInterruptibleRegion = value; }
    }

    List<Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> Core.Xmi.Elements.Uml.IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }

    public List<Core.Xmi.Elements.Uml.IActivityPartition> InPartition
    {
        get { return _inPartition; }
        set { _inPartition = value; }
    }

    List<Core.Xmi.Elements.Uml.IActivityPartition> Core.Xmi.Elements.Uml.IActivityNode.InPartition { get => InPartition; set => InPartition = value; }

    public Core.Xmi.Elements.Uml.IStructuredActivityNode? InStructuredNode
    {
        get { return _inStructuredNode; }
        set { _inStructuredNode = value; }
    }

    Core.Xmi.Elements.Uml.IStructuredActivityNode? Core.Xmi.Elements.Uml.IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }

    public List<Core.Xmi.Elements.Uml.IActivityEdge> Incoming
    {
        get { return _incoming; }
        set { _incoming = value; }
    }

    List<Core.Xmi.Elements.Uml.IActivityEdge> Core.Xmi.Elements.Uml.IActivityNode.Incoming { get => Incoming; set => Incoming = value; }

    public List<Core.Xmi.Elements.Uml.IActivityEdge> Outgoing
    {
        get { return _outgoing; }
        set { _outgoing = value; }
    }

    List<Core.Xmi.Elements.Uml.IActivityEdge> Core.Xmi.Elements.Uml.IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }

    public List<Core.Xmi.Elements.Uml.IActivityNode> RedefinedNode
    {
        get { return _redefinedNode; }
        set { _redefinedNode = value; }
    }

    List<Core.Xmi.Elements.Uml.IActivityNode> Core.Xmi.Elements.Uml.IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

    /// <summary>
    /// IsLeaf is loaded and saved under the name isLeaf, alongside isLocallyReentrant.
    /// </summary>
    public bool IsLeaf
    {
        get { return _isLeaf; }
        set { _isLeaf = value; }
    }

    bool Core.Xmi.Elements.Uml.IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

    public List<Core.Xmi.Elements.Uml.IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set { _redefinedElement = value; }
    }

    List<Core.Xmi.Elements.Uml.IRedefinableElement> Core.Xmi.Elements.Uml.IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

    public List<Core.Xmi.Elements.Uml.IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }

    List<Core.Xmi.Elements.Uml.IClassifier> Core.Xmi.Elements.Uml.IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

    public List<Core.Xmi.Elements.Uml.IDependency> ClientDependency
    {
        get { return _clientDependency; }
        set { _clientDependency = value; }
    }

    List<Core.Xmi.Elements.Uml.IDependency> Core.Xmi.Elements.Uml.INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

    /// <summary>
    /// INamedElement.Name forwards to the class's Name property, which LoadContent sets. None of
    /// the fields listed above stores it.
    /// </summary>
    string? Core.Xmi.Elements.Uml.INamedElement.Name { get => Name; set => Name = value; }

    public Core.Xmi.Elements.Uml.IStringExpression? NameExpression
    {
        get { return _nameExpression; }
        set { _nameExpression = value; }
    }

    Core.Xmi.Elements.Uml.IStringExpression? Core.Xmi.Elements.Uml.INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

    public Core.Xmi.Elements.Uml.INamespace? Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    Core.Xmi.Elements.Uml.INamespace? Core.Xmi.Elements.Uml.INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }

    /// <summary>
    /// The value is stored as given, and nothing here derives it from Name or Namespace.
    /// </summary>
    public string? QualifiedName
    {
        get { return _qualifiedName; }
        set { _qualifiedName = value; }
    }

    string? Core.Xmi.Elements.Uml.INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

    public Core.Xmi.Elements.Uml.VisibilityKind Visibility
    {
        get { return _visibility; }
        set { _visibility = value; }
    }

    Core.Xmi.Elements.Uml.VisibilityKind Core.Xmi.Elements.Uml.INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    public List<Core.Xmi.Elements.Uml.IComment> OwnedComment
    {
        get { return _ownedComment; }
        set { _ownedComment = value; }
    }

    List<Core.Xmi.Elements.Uml.IComment> Core.Xmi.Elements.Uml.IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

    public List<Core.Xmi.Elements.Uml.IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set { _ownedElement = value; }
    }

    List<Core.Xmi.Elements.Uml.IRedefinableElement> Core.Xmi.Elements.Uml.IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

    public Core.Xmi.Elements.Uml.IRedefinableElement? Owner
    {
        get { return _owner; }
        set { _owner = value; }
    }

    /// <summary>
    /// IElement.Owner forwards to the public Owner property, which holds the value loaded from the
    /// owner slot, not the constructor's parent argument.
    /// </summary>
    Core.Xmi.Elements.Uml.IRedefinableElement? Core.Xmi.Elements.Uml.IElement.Owner { get => Owner; set => Owner = value; }

    #endregion

}
