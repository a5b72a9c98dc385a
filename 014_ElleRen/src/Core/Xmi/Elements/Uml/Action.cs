/*
 * Holds a UML action in memory and moves it between XML and that form: the static Load overloads
 * either reuse what XmiElement.Load returns or build a new Action and fill it through LoadContent,
 * and SaveContent writes the same fields back out. Every property is a plain field-backed
 * accessor, and each explicit interface member forwards to its public counterpart, so the class
 * view and every interface view read and write one shared backing field. LoadContent replaces
 * whole lists rather than adding to them, so a reload drops earlier contents. SaveContent writes
 * the two boolean flags as attributes before any child content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Implements IAction together with the node, redefinable, named and element interfaces it reaches
/// through explicit members, all backed by the same fields as the public properties.
/// </summary>
public class Action : XmiElement, IAction
{
    public IClassifier Context { get { return _context; } set { _context = value; } }
    private IClassifier _context;

    /// <summary>
    /// List properties start as empty lists, but their setters accept any value, including null,
    /// and LoadContent replaces each list with whatever XmiElement.LoadList returns.
    /// </summary>
    public List<IInputPin> Input { get { return _input; } set { _input = value; } }
    private List<IInputPin> _input = new List<IInputPin>();

    public bool IsLocallyReentrant { get { return _isLocallyReentrant; } set { _isLocallyReentrant = value; } }
    private bool _isLocallyReentrant;

    public List<IConstraint> LocalPostcondition { get { return _localPostcondition; } set { _localPostcondition = value; } }
    private List<IConstraint> _localPostcondition = new List<IConstraint>();

    public List<IConstraint> LocalPrecondition { get { return _localPrecondition; } set { _localPrecondition = value; } }
    private List<IConstraint> _localPrecondition = new List<IConstraint>();

    public List<IOutputPin> Output { get { return _output; } set { _output = value; } }
    private List<IOutputPin> _output = new List<IOutputPin>();

    public List<IExceptionHandler> Handler { get { return _handler; } set { _handler = value; } }
    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
    /// <summary>
    /// Explicit implementations like this one only forward to the public property, so assigning
    /// through IExecutableNode.Handler and through Handler changes the same list.
    /// </summary>
    List<IExceptionHandler> IExecutableNode.Handler
    {
        get { return Handler; }
        set { Handler = value; }
    }

    public IActivity Activity { get { return _activity; } set { _activity = value; } }
    private IActivity _activity;
    IActivity IActivityNode.Activity
    {
        get { return Activity; }
        set { Activity = value; }
    }

    public List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }
    private List<IActivityGroup> _inGroup = new();
    List<IActivityGroup> IActivityNode.InGroup
    {
        get { return InGroup; }
        set { InGroup = value; }
    }

    public List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new();
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
        get { return InInterruptibleRegion; }
        set { InInterruptibleRegion = value; }
    }

    public List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }
    private List<IActivityPartition> _inPartition = new();
    List<IActivityPartition> IActivityNode.InPartition
    {
        get { return InPartition; }
        set { InPartition = value; }
    }

    public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }
    private IStructuredActivityNode _inStructuredNode;
    IStructuredActivityNode IActivityNode.InStructuredNode
    {
        get { return InStructuredNode; }
        set { InStructuredNode = value; }
    }

    public List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }
    private List<IActivityEdge> _incoming = new();
    List<IActivityEdge> IActivityNode.Incoming
    {
        get { return Incoming; }
        set { Incoming = value; }
    }

    public List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }
    private List<IActivityEdge> _outgoing = new();
    List<IActivityEdge> IActivityNode.Outgoing
    {
        get { return Outgoing; }
        set { Outgoing = value; }
    }

    public List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }
    private List<IActivityNode> _redefinedNode = new();
    List<IActivityNode> IActivityNode.RedefinedNode
    {
        get { return RedefinedNode; }
        set { RedefinedNode = value; }
    }

    public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
    private bool _isLeaf;
    bool IRedefinableElement.IsLeaf
    {
        get { return IsLeaf; }
        set { IsLeaf = value; }
    }

    public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
    private List<IRedefinableElement> _redefinedElement = new();
    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get { return RedefinedElement; }
        set { RedefinedElement = value; }
    }

    public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
    private List<IClassifier> _redefinitionContext = new();
    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get { return RedefinitionContext; }
        set { RedefinitionContext = value; }
    }

    public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
    private List<IDependency> _clientDependency = new();
    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    /// <summary>
    /// Name has no field of its own here; it forwards to the inherited Name property, so
    /// INamedElement.Name and XmiElement's Name are one value.
    /// </summary>
    string INamedElement.Name
    {
        get { return Name; }
        set { Name = value; }
    }

    public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
    private IStringExpression _nameExpression;
    IStringExpression INamedElement.NameExpression
    {
        get { return NameExpression; }
        set { NameExpression = value; }
    }

    public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
    private INamespace _namespace;
    INamespace INamedElement.Namespace
    {
        get { return Namespace; }
        set { Namespace = value; }
    }

    public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
    private string _qualifiedName;
    string INamedElement.QualifiedName
    {
        get { return QualifiedName; }
        set { QualifiedName = value; }
    }

    public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
    private VisibilityKind _visibility;
    VisibilityKind INamedElement.Visibility
    {
        get { return Visibility; }
        set { Visibility = value; }
    }

    public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
    private List<IComment> _ownedComment = new();
    List<IComment> IElement.OwnedComment
    {
        get { return OwnedComment; }
        set { OwnedComment = value; }
    }

    public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
    private List<IRedefinableElement> _ownedElement = new();
    List<IRedefinableElement> IElement.OwnedElement
    {
        get { return OwnedElement; }
        set { OwnedElement = value; }
    }

    public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
    private IRedefinableElement _owner;
    IRedefinableElement IElement.Owner
    {
        get { return Owner; }
        set { Owner = value; }
    }

    /// <summary>
    /// The constructor only passes file and parent to XmiElement; the content stays at its field
    /// defaults until LoadContent runs.
    /// </summary>
    public Action(XmiFile file, XmiElement parent) : base(file, parent) { }

    /// <summary>
    /// Loads the action stored under a named child element or attribute of parentXElem and returns
    /// null when parentXElem is null or holds neither.
    /// </summary>
    public static IAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
            return null;
        // XmiElement.Load gets the first chance; its result is used only if it implements IAction,
        // otherwise the local fallback builds a new Action.
        IAction a = XmiElement.Load(file, owner, parentXElem, name) as IAction;
        if (a == null)
        {
            // With neither a child element nor an attribute called name, there is nothing to read,
            // so the result is null rather than an empty Action.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
            else
            {
                a = new Action(file, owner);
                // An attribute alone is treated as a reference to another element by its value,
                // for example parent attribute activity="n1" with no activity child sets a
                // reference to "n1"; if a child element exists it wins, even when the attribute is
                // also present, and its content is parsed in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    a.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((Action)a).LoadContent(parentXElem.Element(name));
            }
        }
        return a;
    }
    /// <summary>
    /// Variant for when the caller already has the action's own element, as LoadList callbacks do;
    /// no name lookup or reference-from-attribute path is involved.
    /// </summary>
    public static IAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;
        // Same precedence as the named overload: a result from XmiElement.Load that implements
        // IAction is returned as is, otherwise a fresh Action parses xelem directly.
        IAction a = XmiElement.Load(file, owner, xelem) as IAction;
        if (a == null)
        {
            a = new Action(file, owner);
            ((Action)a).LoadContent(xelem);
        }
        return a;
    }

    /// <summary>
    /// Fills every property from xelem after the base class has read its part, with each field read
    /// by the XMI name it is saved under in SaveContent.
    /// </summary>
    protected override void LoadContent(XElement xelem)
	{
        // A null element leaves all fields untouched, so a caller that passes nothing keeps the
        // constructor defaults.
        if (xelem == null)
            return;
        // Base content is read first so that inherited state, such as Name, is in place before the
        // UML-specific fields are set.
        base.LoadContent(xelem);

        // Single-valued references use the named Load overloads, which yield null when the element
        // has neither a child nor an attribute of that name.
        this.Context = Classifier.Load(this.File, this, xelem, "context");
        this.Input = XmiElement.LoadList<IInputPin>(this.File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
        // The flag may be stored as either an attribute or a child element; a missing value
        // becomes whatever XmlUtils.GetBoolean returns for it.
        this.IsLocallyReentrant = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLocallyReentrant"));
        this.LocalPostcondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        this.LocalPrecondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        this.Output = XmiElement.LoadList<IOutputPin>(this.File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
        this.Handler = XmiElement.LoadList<IExceptionHandler>(this.File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
        this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(this.File, this, xelem, "activity");
        this.InGroup = XmiElement.LoadList<IActivityGroup>(this.File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
        this.InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(this.File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        this.InPartition = XmiElement.LoadList<IActivityPartition>(this.File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
        this.InStructuredNode = StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
        this.Incoming = XmiElement.LoadList<IActivityEdge>(this.File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        this.Outgoing = XmiElement.LoadList<IActivityEdge>(this.File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        this.RedefinedNode = XmiElement.LoadList<IActivityNode>(this.File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
        this.IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
        this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        this.RedefinitionContext = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are read as raw strings through GetAttributeOrElementValue,
        // unlike the other named members, which go through element loaders.
        this.Name = xelem.GetAttributeOrElementValue("name");
        this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
        this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
        this.QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
        this.Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(this.File, this, xelem, "visibility");
        this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes this action's content into the element the caller has already opened; the order of
    /// members matches LoadContent except that the two flags come first.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // Both flags are written as attributes ahead of base.SaveContent and all child elements,
        // because XmlTextWriter accepts attributes only before any child content of the current
        // element.
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
        base.SaveContent(xw);

        // Null single-valued references are skipped through the null-conditional call, so an
        // absent context writes nothing and reloads as null.
        this.Context?.Save(xw, "context");
        this.SaveArray(xw, "input", this.Input);
        this.SaveArray(xw, "localPostcondition", this.LocalPostcondition);
        this.SaveArray(xw, "localPrecondition", this.LocalPrecondition);
        this.SaveArray(xw, "output", this.Output);
        this.SaveArray(xw, "handler", this.Handler);
        this.Activity?.Save(xw, "activity");
        this.SaveArray(xw, "inGroup", this.InGroup);
        this.SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
        this.SaveArray(xw, "inPartition", this.InPartition);
        this.InStructuredNode?.Save(xw, "inStructuredNode");
        this.SaveArray(xw, "incoming", this.Incoming);
        this.SaveArray(xw, "outgoing", this.Outgoing);
        this.SaveArray(xw, "redefinedNode", this.RedefinedNode);
        this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
        this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        this.SaveArray(xw, "clientDependency", this.ClientDependency);
        this.NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element only when set; LoadContent reads it from
        // either an attribute or an element, so both forms round-trip.
        if (this.QualifiedName != null)
            xw.WriteElementString("qualifiedName", this.QualifiedName);
        this.Visibility?.Save(xw, "visibility");
        this.SaveArray(xw, "ownedComment", this.OwnedComment);
        this.SaveArray(xw, "ownedElement", this.OwnedElement);
        // Owner is saved last under the name "owner", the same name RedefinableElement.Load looks
        // up when LoadContent reads it back.
        this.Owner?.Save(xw, "owner");
    }

}
