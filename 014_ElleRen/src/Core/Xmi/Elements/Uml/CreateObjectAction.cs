/*
 * Models a UML create-object action that is read from and written back to XMI. The static Load
 * overloads first defer to XmiElement.Load and return its result when it already implements
 * ICreateObjectAction. Otherwise they build a new instance and fill it through LoadContent, or,
 * when only an attribute is present, turn it into a reference. LoadContent and SaveContent visit
 * the same properties in nearly the same order, so a loaded element can be written out with the
 * same child element names. The explicit interface members all forward to the public properties,
 * so every view of the object reads and writes one set of backing fields.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Node that holds both its own classifier and result pin and every inherited action,
/// activity-node, redefinable, named-element and element property as plain fields with no
/// validation or change tracking.
/// </summary>
public class CreateObjectAction : XmiElement, ICreateObjectAction
{
    private IClassifier _classifier;
    private IOutputPin _result;
    private IClassifier _context;
    /// <summary>
    /// Collection fields start as empty lists, so a newly constructed instance exposes no null
    /// collection until LoadContent or a setter assigns something else.
    /// </summary>
    private List<IInputPin> _input = [];
    /// <summary>
    /// Both booleans default to false until LoadContent reads them; SaveContent always writes them,
    /// even when they were never set.
    /// </summary>
    private bool _isLocallyReentrant;
    private List<IConstraint> _localPostcondition = [];
    private List<IConstraint> _localPrecondition = [];
    private List<IOutputPin> _output = [];
    private List<IExceptionHandler> _handler = [];
    private IActivity _activity;
    private List<IActivityGroup> _inGroup = [];
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = [];
    private List<IActivityPartition> _inPartition = [];
    private IStructuredActivityNode _inStructuredNode;
    private List<IActivityEdge> _incoming = [];
    private List<IActivityEdge> _outgoing = [];
    private List<IActivityNode> _redefinedNode = [];
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];
    private List<IDependency> _clientDependency = [];
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    /// <summary>
    /// Stored as given; nothing here derives it from Namespace and Name.
    /// </summary>
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement _owner;

    /// <summary>
    /// Internal so instances come from the Load overloads or other code in the assembly; XmiType
    /// tags the instance with its element kind for code that switches on it.
    /// </summary>
    internal CreateObjectAction(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlCreateObjectAction;
    }

    /// <summary>
    /// Loads the property called name from parentXElem, where the value may be a child element or
    /// an attribute of the same name.
    /// </summary>
    public static ICreateObjectAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
            return null;

        // The base loader gets the first chance; when it yields any object implementing
        // ICreateObjectAction, that object is returned unchanged and no new instance is built.
        var el = XmiElement.Load(file, owner, parentXElem, name);
        if (el is ICreateObjectAction action)
        {
            return action;
        }

        // When neither a child element nor an attribute carries the name, the property is absent
        // and null is returned, which callers store as an unset optional property.
        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
        {
            return null;
        }

        // The new instance is parented to owner, not to parentXElem's element, because the
        // XElement is only the source of the data.
        action = new CreateObjectAction(file, owner);
        // An attribute alone, such as classifier="x" with no classifier child, becomes a reference
        // whose value is handed to SetReferenceFromAttribute instead of being parsed as content.
        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
        {
            action.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
        }
        else
        {
            ((CreateObjectAction)action).LoadContent(parentXElem.Element(name));
        }

        return action;
    }

    /// <summary>
    /// Overload for when xelem itself is the element to read, the same shape that LoadContent's
    /// list callbacks use for the other element types.
    /// </summary>
    public static ICreateObjectAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;

        var el = XmiElement.Load(file, owner, xelem);
        if (el is ICreateObjectAction action)
        {
            return action;
        }

        // No presence check is needed here, unlike the named overload, because a non-null xelem is
        // by definition the content to parse.
        action = new CreateObjectAction(file, owner);
        ((CreateObjectAction)action).LoadContent(xelem);
        return action;
    }

    /// <summary>
    /// Fills every property from xelem after base.LoadContent has read the inherited data; a null
    /// element leaves the instance untouched.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
            return;

        base.LoadContent(xelem);
        // Single-valued properties use the named overloads, so a missing child yields null and
        // overwrites any earlier value with null.
        Classifier = Uml.Classifier.Load(File, this, xelem, "classifier");
        Result = OutputPin.Load(File, this, xelem, "result");
        Context = Uml.Classifier.Load(File, this, xelem, "context");
        // LoadList gathers the children named "input" and builds each item through the element
        // overload passed as the lambda, with this instance as parent.
        Input = LoadList(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return InputPin.Load(file, parent, elem);
        });
        // Values may appear as either an attribute or a child element; whatever text is found goes
        // through XmlUtils.GetBoolean.
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return Constraint.Load(file, parent, elem);
        });
        LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return Constraint.Load(file, parent, elem);
        });
        Output = LoadList(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return OutputPin.Load(file, parent, elem);
        });
        Handler = LoadList(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ExceptionHandler.Load(file, parent, elem);
        });
        // Activity, InStructuredNode, Namespace and Owner are loaded as nested or referenced
        // elements through the same named-overload pattern as Classifier.
        Activity = Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ActivityGroup.Load(file, parent, elem);
        });
        InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return InterruptibleActivityRegion.Load(file, parent, elem);
        });
        InPartition = LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ActivityPartition.Load(file, parent, elem);
        });
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ActivityEdge.Load(file, parent, elem);
        });
        Outgoing = LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ActivityEdge.Load(file, parent, elem);
        });
        RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return ActivityNode.Load(file, parent, elem);
        });
        // IsLeaf is parsed the same way as IsLocallyReentrant, from an attribute or element value.
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        // RedefinedElement, OwnedElement and Owner all go through RedefinableElement loaders,
        // matching the IRedefinableElement types of their fields.
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return RedefinableElement.Load(file, parent, elem);
        });
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return Uml.Classifier.Load(file, parent, elem);
        });
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return Dependency.Load(file, parent, elem);
        });
        // Name is plain text assigned to the inherited Name property, unlike NameExpression, which
        // is a nested element.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded as an element object through VisibilityKind.Load rather than parsed
        // from a string.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return Comment.Load(file, parent, elem);
        });
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) =>
        {
            return RedefinableElement.Load(file, parent, elem);
        });
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes the two booleans, then the inherited content, then each property as a child element
    /// named like the XMI feature, in the same order LoadContent reads them.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // The attributes must come before base.SaveContent and any child element, because
        // XmlTextWriter accepts attributes only while the start tag is still open; writing one
        // after element content makes the writer throw.
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        // Null single-valued properties are skipped through ?., so an unset Classifier produces no
        // classifier element at all.
        Classifier?.Save(xw, "classifier");
        Result?.Save(xw, "result");
        Context?.Save(xw, "context");
        // Each list is passed to SaveArray under the same name LoadContent reads, so saved output
        // uses the element names the loader looks for.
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
        // QualifiedName is written only when non-null and always as a child element, even if it
        // was originally read from an attribute.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }

    /// <summary>
    /// This and the following properties read and write their fields directly, with no validation.
    /// </summary>
    public IClassifier Classifier
    {
        get { return _classifier; }
        set { _classifier = value; }
    }

    public IOutputPin Result
    {
        get { return _result; }
        set { _result = value; }
    }

    public IClassifier Context
    {
        get { return _context; }
        set { _context = value; }
    }

    /// <summary>
    /// The setter replaces the list reference, so the caller and this instance then share the same
    /// List and later edits through either are visible to both.
    /// </summary>
    public List<IInputPin> Input
    {
        get { return _input; }
        set { _input = value; }
    }

    public bool IsLocallyReentrant
    {
        get { return _isLocallyReentrant; }
        set { _isLocallyReentrant = value; }
    }

    public List<IConstraint> LocalPostcondition
    {
        get { return _localPostcondition; }
        set { _localPostcondition = value; }
    }

    public List<IConstraint> LocalPrecondition
    {
        get { return _localPrecondition; }
        set { _localPrecondition = value; }
    }

    public List<IOutputPin> Output
    {
        get { return _output; }
        set { _output = value; }
    }

    public List<IExceptionHandler> Handler
    {
        get { return _handler; }
        set { _handler = value; }
    }

    public IActivity Activity
    {
        get { return _activity; }
        set { _activity = value; }
    }

    public List<IActivityGroup> InGroup
    {
        get { return _inGroup; }
        set { _inGroup = value; }
    }

    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get { return _inInterruptibleRegion; }
        set { _inInterruptibleRegion = value; }
    }

    public List<IActivityPartition> InPartition
    {
        get { return _inPartition; }
        set { _inPartition = value; }
    }

    public IStructuredActivityNode InStructuredNode
    {
        get { return _inStructuredNode; }
        set { _inStructuredNode = value; }
    }

    public List<IActivityEdge> Incoming
    {
        get { return _incoming; }
        set { _incoming = value; }
    }

    public List<IActivityEdge> Outgoing
    {
        get { return _outgoing; }
        set { _outgoing = value; }
    }

    public List<IActivityNode> RedefinedNode
    {
        get { return _redefinedNode; }
        set { _redefinedNode = value; }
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

    /// <summary>
    /// VisibilityKind is saved through its own Save method with ?., so it is treated as a reference
    /// type that may be null.
    /// </summary>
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
    
    #region IAction Members

    /// <summary>
    /// The explicit IAction members forward to the public properties, so code holding an IAction
    /// reference and code holding the class see and change the same fields.
    /// </summary>
    IClassifier IAction.Context
    {
        get { return this.Context; }
        set { this.Context = value; }
    }

    List<IInputPin> IAction.Input
    {
        get { return this.Input; }
        set { this.Input = value; }
    }

    bool IAction.IsLocallyReentrant
    {
        get { return this.IsLocallyReentrant; }
        set { this.IsLocallyReentrant = value; }
    }

    List<IConstraint> IAction.LocalPostcondition
    {
        get { return this.LocalPostcondition; }
        set { this.LocalPostcondition = value; }
    }

    List<IConstraint> IAction.LocalPrecondition
    {
        get { return this.LocalPrecondition; }
        set { this.LocalPrecondition = value; }
    }

    List<IOutputPin> IAction.Output
    {
        get { return this.Output; }
        set { this.Output = value; }
    }

    #endregion

    #region IExecutableNode Members

    /// <summary>
    /// Handler is forwarded like the IAction members, keeping one exception-handler list for both
    /// views.
    /// </summary>
    List<IExceptionHandler> IExecutableNode.Handler
    {
        get { return this.Handler; }
        set { this.Handler = value; }
    }

    #endregion

    #region IActivityNode Members

    /// <summary>
    /// The IActivityNode members forward to the public properties in the same way, so membership
    /// lists set through the interface are the ones SaveContent writes.
    /// </summary>
    IActivity IActivityNode.Activity
    {
        get { return this.Activity; }
        set { this.Activity = value; }
    }

    List<IActivityGroup> IActivityNode.InGroup
    {
        get { return this.InGroup; }
        set { this.InGroup = value; }
    }

    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
        get { return this.InInterruptibleRegion; }
        set { this.InInterruptibleRegion = value; }
    }

    List<IActivityPartition> IActivityNode.InPartition
    {
        get { return this.InPartition; }
        set { this.InPartition = value; }
    }

    IStructuredActivityNode IActivityNode.InStructuredNode
    {
        get { return this.InStructuredNode; }
        set { this.InStructuredNode = value; }
    }

    List<IActivityEdge> IActivityNode.Incoming
    {
        get { return this.Incoming; }
        set { this.Incoming = value; }
    }

    List<IActivityEdge> IActivityNode.Outgoing
    {
        get { return this.Outgoing; }
        set { this.Outgoing = value; }
    }

    List<IActivityNode> IActivityNode.RedefinedNode
    {
        get { return this.RedefinedNode; }
        set { this.RedefinedNode = value; }
    }

    #endregion

    #region IRedefinableElement Members

    /// <summary>
    /// IsLeaf and the redefinition lists are shared with the IRedefinableElement view through the
    /// same forwarding.
    /// </summary>
    bool IRedefinableElement.IsLeaf
    {
        get { return this.IsLeaf; }
        set { this.IsLeaf = value; }
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get { return this.RedefinedElement; }
        set { this.RedefinedElement = value; }
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get { return this.RedefinitionContext; }
        set { this.RedefinitionContext = value; }
    }

    #endregion

    #region INamedElement Members

    List<IDependency> INamedElement.ClientDependency
    {
        get { return this.ClientDependency; }
        set { this.ClientDependency = value; }
    }

    /// <summary>
    /// Name has no field in this class; the explicit member forwards to the inherited Name that
    /// LoadContent assigns.
    /// </summary>
    string INamedElement.Name
    {
        get { return this.Name; }
        set { this.Name = value; }
    }

    IStringExpression INamedElement.NameExpression
    {
        get { return this.NameExpression; }
        set { this.NameExpression = value; }
    }

    INamespace INamedElement.Namespace
    {
        get { return this.Namespace; }
        set { this.Namespace = value; }
    }

    string INamedElement.QualifiedName
    {
        get { return this.QualifiedName; }
        set { this.QualifiedName = value; }
    }

    VisibilityKind INamedElement.Visibility
    {
        get { return this.Visibility; }
        set { this.Visibility = value; }
    }

    #endregion

    #region IElement Members

    /// <summary>
    /// The IElement members complete the forwarding, so ownership data set through any interface
    /// ends up in the fields that SaveContent writes.
    /// </summary>
    List<IComment> IElement.OwnedComment
    {
        get { return this.OwnedComment; }
        set { this.OwnedComment = value; }
    }

    /// <summary>
    /// OwnedElement is typed as a list of IRedefinableElement here, matching the type IElement
    /// declares for it in this code.
    /// </summary>
    List<IRedefinableElement> IElement.OwnedElement
    {
        get { return this.OwnedElement; }
        set { this.OwnedElement = value; }
    }

    /// <summary>
    /// Owner forwards like the rest and is loaded as a nested or referenced element, not derived
    /// from the parent passed to the constructor.
    /// </summary>
    IRedefinableElement IElement.Owner
    {
        get { return this.Owner; }
        set { this.Owner = value; }
    }

    #endregion
}
