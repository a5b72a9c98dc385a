/*
 * Maps one UML StartClassifierBehaviorAction between an XMI document and an object graph, as one
 * class that carries every inherited Action, ExecutableNode, ActivityNode, RedefinableElement,
 * NamedElement and Element feature. Each feature is stored once in a private field behind a public
 * property, and the explicit interface members forward to those public properties so that every
 * interface view shares that one state. The static Load overloads either take an element that
 * XmiElement.Load already returns, or build a new instance and fill it with LoadContent.
 * SaveContent writes the same features back: attributes first, then nested elements.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// The interfaces declare identically named members, so each one is implemented explicitly and
/// forwards to a single public property.
/// </summary>
public class StartClassifierBehaviorAction : XmiElement, IStartClassifierBehaviorAction
{
    /// <summary>
    /// Optional single-valued features such as this pin stay null when the XMI has no matching
    /// element or attribute, and SaveContent then writes nothing for them.
    /// </summary>
    private IInputPin? _object;
    public IInputPin? Object
    {
        get { return _object; }
        set { _object = value; }
    }

    private IClassifier? _context;
    public IClassifier? Context
    {
        get { return _context; }
        set { _context = value; }
    }

    /// <summary>
    /// List fields start out empty, so a freshly constructed instance exposes empty lists instead
    /// of null; LoadContent later replaces each list with the one LoadList returns.
    /// </summary>
    private List<IInputPin> _input = new List<IInputPin>();
    public List<IInputPin> Input
    {
        get { return _input; }
        set { _input = value; }
    }

    /// <summary>
    /// Stored as a plain bool, so an absent isLocallyReentrant value is whatever
    /// XmlUtils.GetBoolean gives for a missing value, and SaveContent writes it back as an
    /// attribute in every case.
    /// </summary>
    private bool _isLocallyReentrant;
    public bool IsLocallyReentrant
    {
        get { return _isLocallyReentrant; }
        set { _isLocallyReentrant = value; }
    }

    private List<IConstraint> _localPostcondition = new List<IConstraint>();
    public List<IConstraint> LocalPostcondition
    {
        get { return _localPostcondition; }
        set { _localPostcondition = value; }
    }

    private List<IConstraint> _localPrecondition = new List<IConstraint>();
    public List<IConstraint> LocalPrecondition
    {
        get { return _localPrecondition; }
        set { _localPrecondition = value; }
    }

    /// <summary>
    /// Explicit implementations like this one add no state; a get or set through IAction reads or
    /// replaces the same list as the public Input property.
    /// </summary>
    List<IInputPin> IAction.Input
    {
        get { return Input; }
        set { Input = value; }
    }

    bool IAction.IsLocallyReentrant
    {
        get { return IsLocallyReentrant; }
        set { IsLocallyReentrant = value; }
    }

    List<IConstraint> IAction.LocalPostcondition
    {
        get { return LocalPostcondition; }
        set { LocalPostcondition = value; }
    }

    List<IConstraint> IAction.LocalPrecondition
    {
        get { return LocalPrecondition; }
        set { LocalPrecondition = value; }
    }

    /// <summary>
    /// The interface member is typed IClassifier while the public property is IClassifier?, so a
    /// null Context passes straight through this getter.
    /// </summary>
    IClassifier IAction.Context
    {
        get { return Context; }
        set { Context = value; }
    }

    /// <summary>
    /// Output and Handler come from IAction and IExecutableNode, and they are forwarded the same
    /// way as the members above.
    /// </summary>
    private List<IOutputPin> _output = new List<IOutputPin>();
    public List<IOutputPin> Output
    {
        get { return _output; }
        set { _output = value; }
    }

    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
    public List<IExceptionHandler> Handler
    {
        get { return _handler; }
        set { _handler = value; }
    }

    List<IOutputPin> IAction.Output
    {
        get { return Output; }
        set { Output = value; }
    }

    List<IExceptionHandler> IExecutableNode.Handler
    {
        get { return Handler; }
        set { Handler = value; }
    }

    /// <summary>
    /// The activity-node features below are each loaded by a named lookup or through LoadList in
    /// LoadContent, and the same names are used in SaveContent.
    /// </summary>
    private IActivity? _activity;
    public IActivity? Activity
    {
        get { return _activity; }
        set { _activity = value; }
    }

    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
    public List<IActivityGroup> InGroup
    {
        get { return _inGroup; }
        set { _inGroup = value; }
    }

    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get { return _inInterruptibleRegion; }
        set { _inInterruptibleRegion = value; }
    }

    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
    public List<IActivityPartition> InPartition
    {
        get { return _inPartition; }
        set { _inPartition = value; }
    }

    /// <summary>
    /// Single-valued like Activity: it is loaded by name, and SaveContent emits it only when it is
    /// non-null.
    /// </summary>
    private IStructuredActivityNode? _inStructuredNode;
    public IStructuredActivityNode? InStructuredNode
    {
        get { return _inStructuredNode; }
        set { _inStructuredNode = value; }
    }

    private List<IActivityEdge> _incoming = new List<IActivityEdge>();
    public List<IActivityEdge> Incoming
    {
        get { return _incoming; }
        set { _incoming = value; }
    }

    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
    public List<IActivityEdge> Outgoing
    {
        get { return _outgoing; }
        set { _outgoing = value; }
    }

    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    public List<IActivityNode> RedefinedNode
    {
        get { return _redefinedNode; }
        set { _redefinedNode = value; }
    }

    IActivity? IActivityNode.Activity
    {
        get { return Activity; }
        set { Activity = value; }
    }

    List<IActivityGroup> IActivityNode.InGroup
    {
        get { return InGroup; }
        set { InGroup = value; }
    }

    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
        get { return InInterruptibleRegion; }
        set { InInterruptibleRegion = value; }
    }

    List<IActivityPartition> IActivityNode.InPartition
    {
        get { return InPartition; }
        set { InPartition = value; }
    }

    IStructuredActivityNode? IActivityNode.InStructuredNode
    {
        get { return InStructuredNode; }
        set { InStructuredNode = value; }
    }

    List<IActivityEdge> IActivityNode.Incoming
    {
        get { return Incoming; }
        set { Incoming = value; }
    }

    List<IActivityEdge> IActivityNode.Outgoing
    {
        get { return Outgoing; }
        set { Outgoing = value; }
    }

    List<IActivityNode> IActivityNode.RedefinedNode
    {
        get { return RedefinedNode; }
        set { RedefinedNode = value; }
    }

    /// <summary>
    /// Written as an attribute next to isLocallyReentrant; the value is parsed from either an
    /// attribute or a child element named isLeaf.
    /// </summary>
    private bool _isLeaf;
    public bool IsLeaf
    {
        get { return _isLeaf; }
        set { _isLeaf = value; }
    }

    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set { _redefinedElement = value; }
    }

    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    public List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }

    bool IRedefinableElement.IsLeaf
    {
        get { return IsLeaf; }
        set { IsLeaf = value; }
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get { return RedefinedElement; }
        set { RedefinedElement = value; }
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get { return RedefinitionContext; }
        set { RedefinitionContext = value; }
    }

    private List<IDependency> _clientDependency = new List<IDependency>();
    public List<IDependency> ClientDependency
    {
        get { return _clientDependency; }
        set { _clientDependency = value; }
    }

    private IStringExpression? _nameExpression;
    public IStringExpression? NameExpression
    {
        get { return _nameExpression; }
        set { _nameExpression = value; }
    }

    private INamespace? _namespace;
    public INamespace? Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    /// <summary>
    /// QualifiedName is a plain string taken from the XMI text, not computed from Namespace and
    /// Name.
    /// </summary>
    private string _qualifiedName;
    public string QualifiedName
    {
        get { return _qualifiedName; }
        set { _qualifiedName = value; }
    }

    /// <summary>
    /// Nullable, so a missing visibility stays null and SaveContent then writes nothing for it.
    /// </summary>
    private VisibilityKind? _visibility;
    public VisibilityKind? Visibility
    {
        get { return _visibility; }
        set { _visibility = value; }
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    /// <summary>
    /// Name is not declared in this class, so the property used here is the one inherited from
    /// XmiElement.
    /// </summary>
    string INamedElement.Name
    {
        get { return Name; }
        set { Name = value; }
    }

    IStringExpression? INamedElement.NameExpression
    {
        get { return NameExpression; }
        set { NameExpression = value; }
    }

    /// <summary>
    /// Unlike the other forwarders, this one uses the _namespace field directly; the result is the
    /// same while the public Namespace property stays a plain pass-through.
    /// </summary>
    INamespace? INamedElement.Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    string INamedElement.QualifiedName
    {
        get { return QualifiedName; }
        set { QualifiedName = value; }
    }

    VisibilityKind? INamedElement.Visibility
    {
        get { return Visibility; }
        set { Visibility = value; }
    }

    private List<IComment> _ownedComment = new List<IComment>();
    public List<IComment> OwnedComment
    {
        get { return _ownedComment; }
        set { _ownedComment = value; }
    }

    /// <summary>
    /// OwnedElement and Owner are typed with IRedefinableElement and are loaded through
    /// RedefinableElement.Load.
    /// </summary>
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set { _ownedElement = value; }
    }

    private IRedefinableElement? _owner;
    public IRedefinableElement? Owner
    {
        get { return _owner; }
        set { _owner = value; }
    }

    List<IComment> IElement.OwnedComment
    {
        get { return OwnedComment; }
        set { OwnedComment = value; }
    }

    List<IRedefinableElement> IElement.OwnedElement
    {
        get { return OwnedElement; }
        set { OwnedElement = value; }
    }

    IRedefinableElement? IElement.Owner
    {
        get { return Owner; }
        set { Owner = value; }
    }

    /// <summary>
    /// Internal, so code outside the assembly gets instances only through the static Load methods;
    /// the base constructor receives the file and parent, then the XmiType tag is set here.
    /// </summary>
    internal StartClassifierBehaviorAction(XmiFile file, XmiElement? parent) : base(file, parent)
    {
        XmiType = XmiType.UmlStartClassifierBehaviorAction;
    }

    /// <summary>
    /// Resolves a feature called name under parentXElem; for example name "action" matches either a
    /// child element action or an attribute action.
    /// </summary>
    public static IStartClassifierBehaviorAction? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        // A missing parent gives null at once, before XmiElement.Load is consulted.
        if (parentXElem == null)
        {
            return null;
        }
        // The as cast also gives null when XmiElement.Load returns an element of another type, and
        // that case falls through to the element-or-attribute checks below.
        var loadedInstance = XmiElement.Load(file, owner, parentXElem, name) as IStartClassifierBehaviorAction;
        if (loadedInstance == null)
        {
            // With neither a child element nor an attribute of that name the feature is absent,
            // and null is returned with no new instance created.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            // The new instance gets owner as its parent, the same owner passed to XmiElement.Load.
            loadedInstance = new StartClassifierBehaviorAction(file, owner);
            // An attribute alone is treated as a reference value handed to
            // SetReferenceFromAttribute; when a child element exists, even alongside an attribute,
            // the element content is loaded instead.
            if ((parentXElem.Element(name) == null) && parentXElem.Attribute(name) != null)
            {
                loadedInstance.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
                ((StartClassifierBehaviorAction)loadedInstance).LoadContent(parentXElem.Element(name));
            }
        }
        return loadedInstance;
    }

    /// <summary>
    /// This overload is for an element that is already selected, as LoadList passes one per item; a
    /// non-null element with no match in XmiElement.Load is always loaded as a new
    /// StartClassifierBehaviorAction.
    /// </summary>
    public static IStartClassifierBehaviorAction? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }
        var loadedInstance = XmiElement.Load(file, owner, xelem) as IStartClassifierBehaviorAction;
        if (loadedInstance == null)
        {
            // The cast back to the concrete class is needed because LoadContent is protected and
            // is not part of the interface.
            loadedInstance = new StartClassifierBehaviorAction(file, owner);
            ((StartClassifierBehaviorAction)loadedInstance).LoadContent(xelem);
        }
        return loadedInstance;
    }

    /// <summary>
    /// Fills this instance from xelem; a null element leaves every property unchanged.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }
        // The base runs first so that inherited XmiElement state is set before the features of
        // this class are read.
        base.LoadContent(xelem);
        // Every nested load passes this as the parent, so child objects are owned by this action.
        Object = InputPin.Load(File, this, xelem, "object");
        Context = Classifier.Load(File, this, xelem, "context");
        // Each LoadList call replaces the whole list, so items added before LoadContent runs are
        // discarded; the lambda turns each matching element into an IInputPin.
        Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (XmiFile file, XmiElement? parent, XElement? elem) => { return InputPin.Load(file, parent, elem); });
        // GetAttributeOrElementValue accepts isLocallyReentrant written either as an attribute or
        // as a child element, and XmlUtils.GetBoolean turns that text into the bool.
        IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLocallyReentrant"));
        LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement? parent, XElement? elem) => { return Constraint.Load(file, parent, elem); });
        LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement? parent, XElement? elem) => { return Constraint.Load(file, parent, elem); });
        Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (XmiFile file, XmiElement? parent, XElement? elem) => { return OutputPin.Load(file, parent, elem); });
        Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (XmiFile file, XmiElement? parent, XElement? elem) => { return ExceptionHandler.Load(file, parent, elem); });
        // The fully qualified type name is needed here because the Activity property hides the
        // Activity class inside this class.
        Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement? parent, XElement? elem) => { return ActivityGroup.Load(file, parent, elem); });
        InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement? parent, XElement? elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
        InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement? parent, XElement? elem) => { return ActivityPartition.Load(file, parent, elem); });
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement? parent, XElement? elem) => { return ActivityEdge.Load(file, parent, elem); });
        Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement? parent, XElement? elem) => { return ActivityEdge.Load(file, parent, elem); });
        RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement? parent, XElement? elem) => { return ActivityNode.Load(file, parent, elem); });
        IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
        RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement? parent, XElement? elem) => { return RedefinableElement.Load(file, parent, elem); });
        RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement? parent, XElement? elem) => { return Classifier.Load(file, parent, elem); });
        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement? elem) => { return Dependency.Load(file, parent, elem); });
        // Name and QualifiedName are read as raw text, either attribute or element; they are not
        // loaded as objects.
        Name = xelem.GetAttributeOrElementValue("name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        // Fully qualified for the same reason as Activity: the Namespace property hides the
        // Namespace class.
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement? elem) => { return Comment.Load(file, parent, elem); });
        // OwnedElement and Owner are loaded last, after every other feature.
        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement? elem) => { return RedefinableElement.Load(file, parent, elem); });
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes into the start tag that the caller has already opened; the caller also closes it.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // XmlTextWriter accepts attributes only while the start tag is still open, so both
        // booleans must be written before base.SaveContent or any child element; writing them
        // later would throw InvalidOperationException.
        xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
        // The base content is written after these attributes and before every nested feature of
        // this class.
        base.SaveContent(xw);
        // Null-conditional saves skip absent single-valued features, so LoadContent reads them
        // back as null.
        Object?.Save(xw, "object");
        Context?.Save(xw, "context");
        // SaveArray writes each list under the same name that LoadContent passes to LoadList, so a
        // save followed by a load gives the same set of names.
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
        // QualifiedName is written as a child element and only when non-null; LoadContent reads
        // attribute or element, so either form loads back.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        // Visibility is saved through its own Save method under the same name that
        // VisibilityKind.Load looks up.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, matching its place at the end of LoadContent.
        Owner?.Save(xw, "owner");
    }
}
