/*
 * Holds a UML link action as an XMI element that can be read from XML and written back to it. The
 * static Load overloads either keep what the base loader returns, make an instance that only
 * carries a reference taken from an attribute, or build a new instance and fill it through
 * LoadContent. LoadContent sets each property from the child element or attribute of the same
 * name. SaveContent writes the two boolean flags as attributes first and the other properties
 * after them. The explicit interface members forward to the public properties, so every interface
 * view reads and writes the same backing fields.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class LinkAction : XmiElement, ILinkAction
{
    /// <summary>
    /// Single-valued fields stay null until LoadContent or a caller sets them; SaveContent skips
    /// null ones instead of writing an empty element.
    /// </summary>
    private IClassifier _context;
    private bool _isLocallyReentrant;
    private IActivity _activity;
    private IStructuredActivityNode _inStructuredNode;
    private bool _isLeaf;
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private IRedefinableElement _owner;
    /// <summary>
    /// The list fields start as empty lists, so an instance made only by the constructor can be
    /// enumerated and saved without null checks. The public setters, however, accept any list,
    /// including null.
    /// </summary>
    private List<ILinkEndData> _endData = new List<ILinkEndData>();
    private List<IInputPin> _inputValue = new List<IInputPin>();
    private List<IInputPin> _input = new List<IInputPin>();
    private List<IConstraint> _localPostcondition = new List<IConstraint>();
    private List<IConstraint> _localPrecondition = new List<IConstraint>();
    private List<IOutputPin> _output = new List<IOutputPin>();
    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
    private List<IActivityEdge> _incoming = new List<IActivityEdge>();
    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    private List<IDependency> _clientDependency = new List<IDependency>();
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    /// <summary>
    /// These properties are plain get/set wrappers with no validation or copying. Assigning a list
    /// shares that same list object with the caller.
    /// </summary>
    public List<ILinkEndData> EndData
    {
        get => _endData;
        set => _endData = value;
    }

    public List<IInputPin> InputValue
    {
        get => _inputValue;
        set => _inputValue = value;
    }

    public IClassifier Context
    {
        get => _context;
        set => _context = value;
    }

    public List<IInputPin> Input
    {
        get => _input;
        set => _input = value;
    }

    public bool IsLocallyReentrant
    {
        get => _isLocallyReentrant;
        set => _isLocallyReentrant = value;
    }

    public List<IConstraint> LocalPostcondition
    {
        get => _localPostcondition;
        set => _localPostcondition = value;
    }

    public List<IConstraint> LocalPrecondition
    {
        get => _localPrecondition;
        set => _localPrecondition = value;
    }

    public List<IOutputPin> Output
    {
        get => _output;
        set => _output = value;
    }

    public List<IExceptionHandler> Handler
    {
        get => _handler;
        set => _handler = value;
    }

    public IActivity Activity
    {
        get => _activity;
        set => _activity = value;
    }

    public List<IActivityGroup> InGroup
    {
        get => _inGroup;
        set => _inGroup = value;
    }

    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get => _inInterruptibleRegion;
        set => _inInterruptibleRegion = value;
    }

    public List<IActivityPartition> InPartition
    {
        get => _inPartition;
        set => _inPartition = value;
    }

    public IStructuredActivityNode InStructuredNode
    {
        get => _inStructuredNode;
        set => _inStructuredNode = value;
    }

    public List<IActivityEdge> Incoming
    {
        get => _incoming;
        set => _incoming = value;
    }

    public List<IActivityEdge> Outgoing
    {
        get => _outgoing;
        set => _outgoing = value;
    }

    public List<IActivityNode> RedefinedNode
    {
        get => _redefinedNode;
        set => _redefinedNode = value;
    }

    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }

    public List<IRedefinableElement> RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }

    public List<IClassifier> RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }

    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    public IStringExpression NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    public INamespace Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    public string QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// The constructor only passes the file and parent to the base class. All content comes from
    /// LoadContent or from the property setters.
    /// </summary>
    public LinkAction(XmiFile file, XmiElement parent) : base(file, parent) { }

    /// <summary>
    /// Loads the property called name from parentXElem. It accepts either a child element or an
    /// attribute carrying a reference, and returns null when parentXElem is null or neither form is
    /// present.
    /// </summary>
    public static ILinkAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // The base loader's result is kept only if it is an ILinkAction. Any other element type
        // makes the cast yield null, so the code falls through and builds a new LinkAction.
        ILinkAction result = XmiElement.Load(file, owner, parentXElem, name) as ILinkAction;
        if (result == null)
        {
            // With no child element and no attribute named name there is nothing to load, so null
            // is returned instead of an empty instance.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            result = new LinkAction(file, owner);
            // An attribute alone means the value is a reference. For name "context", a parent with
            // a context attribute but no context child gives a new LinkAction that holds only that
            // attribute's value as a reference. When a child element exists, it wins over any
            // attribute of the same name and is fully loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((LinkAction)result).LoadContent(parentXElem.Element(name));
            }
        }

        return result;
    }

    /// <summary>
    /// Loads a LinkAction directly from its own element, not from a named child. It returns null
    /// for a null element and does not use the reference-by-attribute path.
    /// </summary>
    public static ILinkAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        // If the base loader does not give back an ILinkAction, a new instance is created with
        // owner as its parent and filled from xelem.
        ILinkAction result = XmiElement.Load(file, owner, xelem) as ILinkAction;
        if (result == null)
        {
            result = new LinkAction(file, owner);
            ((LinkAction)result).LoadContent(xelem);
        }

        return result;
    }

    /// <summary>
    /// Fills every property from xelem in a fixed order. Each collection is replaced by the list
    /// LoadList builds, so earlier contents are dropped, not merged.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }

        // Base content is loaded before the UML properties, so whatever the base class reads is
        // already in place when the nested loads run with this instance as their parent.
        base.LoadContent(xelem);
        // Each LoadList call gets a lambda that loads one item with the matching type's
        // single-element Load. That gives every nested object this LinkAction as its parent.
        EndData = XmiElement.LoadList<ILinkEndData>(File, this, xelem, "endData", (XmiFile file, XmiElement parent, XElement elem) => LinkEndData.Load(file, parent, elem));
        InputValue = XmiElement.LoadList<IInputPin>(File, this, xelem, "inputValue", (XmiFile file, XmiElement parent, XElement elem) => InputPin.Load(file, parent, elem));
        Context = Classifier.Load(File, this, xelem, "context");
        Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => InputPin.Load(file, parent, elem));
        // Boolean flags are read from either an attribute or a child element of the same name,
        // matching how SaveContent writes them as attributes.
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => Constraint.Load(file, parent, elem));
        LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => Constraint.Load(file, parent, elem));
        Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => OutputPin.Load(file, parent, elem));
        Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => ExceptionHandler.Load(file, parent, elem));
        // The fully qualified type names are needed because this class has properties named
        // Activity and Namespace. A bare name here would bind to the property, not to the loader
        // type.
        this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => ActivityNode.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => Classifier.Load(file, parent, elem));
        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => Dependency.Load(file, parent, elem));
        // Name is not declared in this class, so this sets the inherited member; it is read as a
        // plain string from an attribute or child element.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
        // Owner is loaded last, through the same named-child-or-reference-attribute rules as the
        // other single-valued properties.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Explicit interface implementations forward to the public properties instead of keeping their
    /// own fields. A value set through IAction, IActivityNode, IRedefinableElement, INamedElement
    /// or IElement is therefore seen through every other view.
    /// </summary>
    IClassifier IAction.Context { get => Context; set => Context = value; }
    List<IInputPin> IAction.Input { get => Input; set => Input = value; }
    bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
    List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
    List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
    List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
    List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
    IActivity IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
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
    /// Name is forwarded to the inherited member, since this class declares no Name property of its
    /// own.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    /// <summary>
    /// Writes the link action's content into the element the writer currently has open. Attributes
    /// come first and child elements follow, in the same order LoadContent reads them.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // XmlTextWriter only allows attributes before any child content of the current element is
        // written. These two flags must therefore be written ahead of base.SaveContent and the
        // child elements, or the writer throws.
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        // Each collection is handed to SaveArray under the same name LoadContent uses with
        // LoadList, so a saved element can be read back.
        SaveArray(xw, "endData", EndData);
        SaveArray(xw, "inputValue", InputValue);
        // Null single-valued properties are skipped, so absent values leave no element behind.
        // When read back, Load returns null for them.
        Context?.Save(xw, "context");
        SaveArray(xw, "input", Input);
        SaveArray(xw, "localPostcondition", LocalPostcondition);
        SaveArray(xw, "localPrecondition", LocalPrecondition);
        SaveArray(xw, "output", Output);
        SaveArray(xw, "handler", Handler);
        this.Activity?.Save(xw, "activity");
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
        this.Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element only when set. LoadContent accepts it in
        // either element or attribute form.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, matching its position in LoadContent.
        Owner?.Save(xw, "owner");
    }
}
