/*
 * Models a UML raise-exception action as an XMI element. It carries the exception input pin plus
 * every member it takes on as an action, executable node, activity node, redefinable element,
 * named element and element, and reads and writes them as XML. Both static Load methods first try
 * the base XmiElement.Load. When that yields nothing of this type, they create an instance that is
 * either a reference built from an attribute or is filled from a child element by LoadContent.
 * LoadContent assigns each member by its UML name. SaveContent writes the two booleans as
 * attributes, then the base content, then each member under the same name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public interface IRaiseExceptionAction : IAction
{
    IInputPin Exception { get; set; }
}

public class RaiseExceptionAction : XmiElement, IRaiseExceptionAction
{
    /// <summary>
    /// These are the backing fields for all the interface views. The list fields start empty, so a
    /// freshly constructed instance has no null lists until LoadContent or a setter replaces them.
    /// </summary>
    private IInputPin _exception;
    private IClassifier _context;
    private List<IInputPin> _input = new List<IInputPin>();
    /// <summary>
    /// Plain bools start as false until LoadContent reads them, and SaveContent writes both of them
    /// in every case.
    /// </summary>
    private bool _isLocallyReentrant;
    private List<IConstraint> _localPostcondition = new List<IConstraint>();
    private List<IConstraint> _localPrecondition = new List<IConstraint>();
    private List<IOutputPin> _output = new List<IOutputPin>();
    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
    private IActivity _activity;
    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
    private IStructuredActivityNode _inStructuredNode;
    private List<IActivityEdge> _incoming = new List<IActivityEdge>();
    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    private List<IDependency> _clientDependency = new List<IDependency>();
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    /// <summary>
    /// Visibility is loaded with its own static Load and saved through a null-checked Save call, so
    /// it is handled like the other element references rather than as a simple value.
    /// </summary>
    private VisibilityKind _visibility;
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    private IRedefinableElement _owner;

    /// <summary>
    /// The public properties pass straight through to the fields with no validation. Assigning a
    /// list stores the caller's list instance itself, so later changes by the caller show up here.
    /// </summary>
    public IInputPin Exception { get => _exception; set => _exception = value; }
    public IClassifier Context { get => _context; set => _context = value; }
    public List<IInputPin> Input { get => _input; set => _input = value; }
    public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
    public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
    public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
    public List<IOutputPin> Output { get => _output; set => _output = value; }
    public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
    public IActivity Activity { get => _activity; set => _activity = value; }
    public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
    public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
    public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
    public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
    public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
    public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
    public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
    public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
    public INamespace Namespace { get => _namespace; set => _namespace = value; }
    public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
    public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    public IRedefinableElement Owner { get => _owner; set => _owner = value; }

    /// <summary>
    /// Each inherited interface gets explicit implementations that forward to the public
    /// properties. Reading through IAction, IExecutableNode, IActivityNode, IRedefinableElement,
    /// INamedElement or IElement therefore sees the same state as the class itself.
    /// </summary>
    IClassifier IAction.Context { get => Context; set => Context = value; }
    List<IInputPin> IAction.Input { get => Input; set => Input = value; }
    bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
    List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
    List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
    List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
    List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
    IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
    List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
    List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
    IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
    List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
    List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
    List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Name is not declared in this class, so this member forwards to the Name inherited through
    /// XmiElement.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    /// <summary>
    /// The internal constructor is reached through the Load methods and sets the XmiType tag once
    /// the base constructor has taken the file and parent.
    /// </summary>
    internal RaiseExceptionAction(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlRaiseExceptionAction;
    }

    /// <summary>
    /// Loads the member with the given name under parentXElem. It returns null when parentXElem is
    /// null or has neither a child element nor an attribute with that name.
    /// </summary>
    public new static IRaiseExceptionAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null) return null;
        // The as cast turns a base result of some other type into null, and that null falls
        // through to building a new RaiseExceptionAction.
        IRaiseExceptionAction ret = XmiElement.Load(file, owner, parentXElem, name) as IRaiseExceptionAction;
        if (ret == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
            ret = new RaiseExceptionAction(file, owner);
            // An attribute alone, for example exception="id", becomes a reference through
            // SetReferenceFromAttribute. A child element, when present, is parsed in full and wins
            // over an attribute with the same name.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((RaiseExceptionAction)ret).LoadContent(parentXElem.Element(name));
        }
        return ret;
    }

    /// <summary>
    /// This overload takes an element that has already been located. It has no attribute-reference
    /// branch, so whenever the base lookup gives no match, a new instance is filled from xelem's
    /// content.
    /// </summary>
    public static new IRaiseExceptionAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null) return null;
        IRaiseExceptionAction ret = XmiElement.Load(file, owner, xelem) as IRaiseExceptionAction;
        if (ret == null)
        {
            ret = new RaiseExceptionAction(file, owner);
            ((RaiseExceptionAction)ret).LoadContent(xelem);
        }
        return ret;
    }

    protected override void LoadContent(XElement xelem)
    {
        // A null xelem leaves the instance untouched. base.LoadContent runs first so that
        // inherited state is read before this type's own members.
        if (xelem == null) return;
        base.LoadContent(xelem);
        // Each nested member is loaded with this as its owner argument, so children are created
        // against this action rather than against the caller's owner.
        Exception = InputPin.Load(File, this, xelem, "exception");
        Context = Classifier.Load(File, this, xelem, "context");
        Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
        // Boolean flags go through XmlUtils.GetAttributeOrElementValue and then
        // XmlUtils.GetBoolean; the value an absent flag gets depends on those helpers.
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
        Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
        Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
        // The name is fully qualified because inside this class the simple name Activity refers to
        // the IActivity property, whose instance has no static Load. Namespace below is qualified
        // for the same reason.
        Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are plain strings read by name through XmlUtils, not element
        // references that are loaded.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        // Each list is replaced rather than appended to, so calling LoadContent twice keeps only
        // the entries from the second element.
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// The attributes come before base.SaveContent and every child element. Once element content
    /// has been written, XmlTextWriter throws on WriteAttributeString, so these two lines must stay
    /// ahead of any element output.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        // A single reference that is null is skipped through ?., while lists go through SaveArray.
        // The names match the ones LoadContent reads for each member.
        Exception?.Save(xw, "exception");
        Context?.Save(xw, "context");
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
        // QualifiedName is written as a child element holding the string, and only when it is not
        // null.
        if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, matching its position as the final member read in LoadContent.
        Owner?.Save(xw, "owner");
    }
}
