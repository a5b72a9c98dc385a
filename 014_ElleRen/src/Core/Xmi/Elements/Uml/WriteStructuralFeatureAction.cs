/*
 * Models a UML write-structural-feature action node, read from and written back to an XMI
 * document, holding its pins, target feature, context, activity-graph links, redefinition data and
 * naming data as plain properties. The two static Load overloads first try what the base
 * XmiElement.Load returns and keep it when it already is an IWriteStructuralFeatureAction;
 * otherwise they build a new instance and fill it through LoadContent. LoadContent reads each
 * property from the XML under a key equal to its UML name. SaveContent walks the same properties
 * and writes them out, with the two booleans as attributes and the others as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Every property is a field-backed get/set with no checks, so callers may assign null to
/// references or lists; the paired explicit interface members exist only to satisfy the inherited
/// UML interfaces.
/// </summary>
public class WriteStructuralFeatureAction : XmiElement, IWriteStructuralFeatureAction
{
    private IOutputPin _result;

    public IOutputPin Result
    {
        get => _result;
        set => _result = value;
    }

    private IInputPin _value;

    public IInputPin Value
    {
        get => _value;
        set => _value = value;
    }

    private IInputPin _object;

    public IInputPin Object
    {
        get => _object;
        set => _object = value;
    }

    /// <summary>
    /// Explicit interface members like this one forward to the public property rather than keeping
    /// their own field, so reading or writing through any interface view touches the same backing
    /// field as the class view.
    /// </summary>
    IInputPin IStructuralFeatureAction.Object { get => Object; set => Object = value; }

    private IStructuralFeature _structuralFeature;

    public IStructuralFeature StructuralFeature
    {
        get => _structuralFeature;
        set => _structuralFeature = value;
    }

    IStructuralFeature IStructuralFeatureAction.StructuralFeature { get => StructuralFeature; set => StructuralFeature = value; }

    private IClassifier _context;

    public IClassifier Context
    {
        get => _context;
        set => _context = value;
    }

    IClassifier IAction.Context { get => Context; set => Context = value; }

    /// <summary>
    /// List fields start as empty lists so a newly constructed instance never has null collections;
    /// LoadContent assigns the result of LoadList over each one, replacing any list set before
    /// loading rather than merging into it.
    /// </summary>
    private List<IInputPin> _input = new List<IInputPin>();

    public List<IInputPin> Input
    {
        get => _input;
        set => _input = value;
    }

    List<IInputPin> IAction.Input { get => Input; set => Input = value; }

    private bool _isLocallyReentrant;

    public bool IsLocallyReentrant
    {
        get => _isLocallyReentrant;
        set => _isLocallyReentrant = value;
    }

    bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }

    private List<IConstraint> _localPostcondition = new List<IConstraint>();

    public List<IConstraint> LocalPostcondition
    {
        get => _localPostcondition;
        set => _localPostcondition = value;
    }

    List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }

    private List<IConstraint> _localPrecondition = new List<IConstraint>();

    public List<IConstraint> LocalPrecondition
    {
        get => _localPrecondition;
        set => _localPrecondition = value;
    }

    List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }

    private List<IOutputPin> _output = new List<IOutputPin>();

    public List<IOutputPin> Output
    {
        get => _output;
        set => _output = value;
    }

    List<IOutputPin> IAction.Output { get => Output; set => Output = value; }

    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

    public List<IExceptionHandler> Handler
    {
        get => _handler;
        set => _handler = value;
    }

    List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }

    private IActivity _activity;

    public IActivity Activity
    {
        get => _activity;
        set => _activity = value;
    }

    IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }

    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

    public List<IActivityGroup> InGroup
    {
        get => _inGroup;
        set => _inGroup = value;
    }

    List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }

    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get => _inInterruptibleRegion;
        set => _inInterruptibleRegion = value;
    }

    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }

    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

    public List<IActivityPartition> InPartition
    {
        get => _inPartition;
        set => _inPartition = value;
    }

    List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }

    private IStructuredActivityNode _inStructuredNode;

    public IStructuredActivityNode InStructuredNode
    {
        get => _inStructuredNode;
        set => _inStructuredNode = value;
    }

    IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }

    private List<IActivityEdge> _incoming = new List<IActivityEdge>();

    public List<IActivityEdge> Incoming
    {
        get => _incoming;
        set => _incoming = value;
    }

    List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }

    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

    public List<IActivityEdge> Outgoing
    {
        get => _outgoing;
        set => _outgoing = value;
    }

    List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }

    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

    public List<IActivityNode> RedefinedNode
    {
        get => _redefinedNode;
        set => _redefinedNode = value;
    }

    List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

    private bool _isLeaf;

    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }

    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

    private List<IClassifier> _redefinitionContext = new List<IClassifier>();

    public List<IClassifier> RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

    private List<IDependency> _clientDependency = new List<IDependency>();

    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

    /// <summary>
    /// Name is not declared in this class, so this forwarder maps the interface member onto the
    /// inherited Name property.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }

    private IStringExpression _nameExpression;

    public IStringExpression NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

    private INamespace _namespace;

    public INamespace Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }

    private string _qualifiedName;

    public string QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

    private VisibilityKind _visibility;

    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    private List<IComment> _ownedComment = new List<IComment>();

    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

    private IRedefinableElement _owner;

    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    /// <summary>
    /// Only wires the file and parent through to the base; all content is filled later by
    /// LoadContent or set by the caller.
    /// </summary>
    public WriteStructuralFeatureAction(XmiFile file, XmiElement parent) : base(file, parent)
    {
    }

    /// <summary>
    /// Resolves the member called name of parentXElem, which may be a child element holding the
    /// full content or an attribute holding only a reference; returns null when parentXElem is null
    /// or neither form is present.
    /// </summary>
    public static new IWriteStructuralFeatureAction? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        if (parentXElem is null)
        {
            return null;
        }
        // The as cast yields null when the base returns nothing or returns an element of another
        // type, and both cases fall through to building a new instance.
        IWriteStructuralFeatureAction? element = XmiElement.Load(file, owner, parentXElem, name) as IWriteStructuralFeatureAction;
        if (element is null)
        {
            // Checked before construction so an absent member produces null instead of an empty
            // action object.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
            {
                return null;
            }
            // owner is passed as the new element's parent, so the created action hangs under the
            // caller's element rather than under parentXElem.
            element = new WriteStructuralFeatureAction(file, owner);
            // The attribute path is taken only when no child element of that name exists; when
            // both are present the child element wins and its content is loaded. For example, a
            // parent carrying only action="a1" with name "action" leads to
            // SetReferenceFromAttribute("a1") and no content load.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {
                element.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
                ((WriteStructuralFeatureAction)element).LoadContent(parentXElem.Element(name));
            }
        }

        return element;
    }

    /// <summary>
    /// Variant for when the caller already holds the action's own XML element, so there is no
    /// attribute-reference case and the element content is loaded directly.
    /// </summary>
    public static new IWriteStructuralFeatureAction? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem is null)
        {
            return null;
        }
        // A non-null result here is returned as is, and LoadContent is not run on it again.
        IWriteStructuralFeatureAction? element = XmiElement.Load(file, owner, xelem) as IWriteStructuralFeatureAction;
        if (element is null)
        {
            element = new WriteStructuralFeatureAction(file, owner);
            ((WriteStructuralFeatureAction)element).LoadContent(xelem);
        }

        return element;
    }

    /// <summary>
    /// Fills every property from xelem; a null element leaves the instance untouched, including its
    /// initial empty lists.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem is null)
        {
            return;
        }
        // Runs the base load first, then each property below in turn; each call receives this as
        // parent so nested elements are owned by the action being loaded.
        base.LoadContent(xelem);
        // Single-valued references use the name-based Load of their own type, which yields null
        // when the key is missing, so absent pins or features end up as null properties.
        Result = OutputPin.Load(File, this, xelem, "result");
        Value = InputPin.Load(File, this, xelem, "value");
        Object = InputPin.Load(File, this, xelem, "object");
        StructuralFeature = Xmi.Elements.Uml.StructuralFeature.Load(File, this, xelem, "structuralFeature");
        Context = Classifier.Load(File, this, xelem, "context");
        // Multi-valued members go through LoadList with a per-item factory; the lambda picks the
        // concrete loader, such as InputPin.Load for each input entry.
        Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
        // The boolean flags are read through a helper that accepts either an attribute or a child
        // element, then converted with GetBoolean.
        IsLocallyReentrant = XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant").GetBoolean();
        LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
        Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
        Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf").GetBoolean();
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are stored as the raw strings returned by the helper, with no
        // parsing.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded through VisibilityKind.Load like an element reference rather than
        // parsed from a string, matching the Visibility?.Save call on the write side.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes this action's content into the element that xw currently has open; the caller is
    /// expected to have started that element.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // The two flags are written first because XmlTextWriter accepts attributes on the open
        // element only before any child content has been written to it.
        xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
        xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
        // The base content is written after the local attributes and before all child elements of
        // this class.
        base.SaveContent(xw);
        // Single-valued members are written only when non-null, so a property left null by loading
        // produces no element and loads back as null.
        Result?.Save(xw, "result");
        Value?.Save(xw, "value");
        Object?.Save(xw, "object");
        StructuralFeature?.Save(xw, "structuralFeature");
        Context?.Save(xw, "context");
        // Each list goes through SaveArray under the same key LoadList reads, so input items
        // written here come back through the input key on the next load.
        SaveArray(xw, "input", Input);
        SaveArray(xw, "localPostcondition", LocalPostcondition);
        SaveArray(xw, "localPrecondition", LocalPrecondition);
        SaveArray(xw, "output", Output);
        SaveArray(xw, "handler", Handler);
        Activity?.Save(xw, "activity");
        SaveArray(xw, "inGroup", InGroup);
        SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        SaveArray(xw, "inPartition", InPartition);
        InStructuredNode?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", Incoming);
        SaveArray(xw, "outgoing", Outgoing);
        SaveArray(xw, "redefinedNode", RedefinedNode);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element while the booleans are attributes; both
        // forms read back because the load side uses the same attribute-or-element helper for
        // either.
        if (QualifiedName is not null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, after the owned comments and owned elements.
        Owner?.Save(xw, "owner");
    }
}
