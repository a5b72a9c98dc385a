/*
 * Maps a UML destroy-object action between XElement trees read from an XMI file and an in-memory
 * object, and writes it back through an XmlTextWriter. The two static Load overloads first ask the
 * shared XmiElement loader for an element, and build a new DestroyObjectAction only when that
 * yields nothing of this interface; the new instance is then filled either from a reference
 * attribute or by LoadContent. LoadContent runs the base loader and then reads every property,
 * passing this object as owner of each nested element it loads. SaveContent writes the same
 * members under the same names, with the four boolean flags as attributes and everything else as
 * child elements. Each public property is backed by a private field, and the explicit interface
 * properties forward to those public ones, so every view of the object shares one storage.
 */
using GarreTix.Common.Utils;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Implements IDestroyObjectAction; the explicit members further down also serve IAction,
/// IExecutableNode, IActivityNode, IRedefinableElement, INamedElement and IElement, which the class
/// must therefore implement as well.
/// </summary>
public class DestroyObjectAction : XmiElement, IDestroyObjectAction
{
    #region Constructors

    /// <summary>
    /// Only code in the same assembly can construct one; within this class the Load overloads do
    /// so, passing their owner argument as parent.
    /// </summary>
    internal DestroyObjectAction(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        // Set in the constructor, so the type tag is already in place before LoadContent or
        // SetReferenceFromAttribute runs on a new instance.
        XmiType = XmiType.UmlDestroyObjectAction;
    }

    #endregion

    #region Load
    /// <summary>
    /// Resolves the child element or attribute called name under parentXElem. Returns null for a
    /// null parentXElem, or when the base loader gives no IDestroyObjectAction and neither a child
    /// element nor an attribute of that name exists. Example with name "target": a parent carrying
    /// target="id1" and no target element yields a new instance whose reference is set from "id1";
    /// a parent with a target element yields an instance loaded from that element, even if a target
    /// attribute is also present.
    /// </summary>
    public static IDestroyObjectAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // The base loader's result is kept only when it is an IDestroyObjectAction; any other
        // result, null included, falls through to building a new instance, and the pattern
        // variable element is then assigned below.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IDestroyObjectAction element)
        {
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
            {
                return null;
            }

            // Created before knowing which form applies, so both branches below fill this same
            // instance.
            element = new DestroyObjectAction(file, owner);
            // The attribute form is used only when no child element exists, so an element of the
            // same name takes precedence over an attribute.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {
                // LoadContent is not called on this path, so no property of the new instance is
                // read from XML here.
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
                ((DestroyObjectAction)element).LoadContent(parentXElem.Element(name));
        }

        return element;
    }

    /// <summary>
    /// Unlike the overload above there is no attribute form and no name lookup: xelem itself is the
    /// element. Any non-null xelem gives a non-null result, either the base loader's
    /// IDestroyObjectAction or a new instance filled from xelem.
    /// </summary>
    public static IDestroyObjectAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        if (XmiElement.Load(file, owner, xelem) is not IDestroyObjectAction element)
        {
            element = new DestroyObjectAction(file, owner);
            ((DestroyObjectAction)element).LoadContent(xelem);
        }

        return element;
    }

    /// <summary>
    /// Fills this instance from xelem and assigns every public property declared in this class,
    /// plus the inherited Name; a null xelem returns before the base loader runs, leaving
    /// everything as it was.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);
        // Each flag is accepted as either an attribute or a child element of that name; the raw
        // text goes through XmlUtils.GetBoolean, so its handling of a missing value decides what
        // an absent flag becomes.
        IsDestroyLinks = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDestroyLinks"));
        IsDestroyOwnedObjects = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDestroyOwnedObjects"));

        // Single references use the named-child overload of the referenced type's Load with this
        // as owner; the as cast turns any result not of the property's interface type into null.
        Target = InputPin.Load(File, this, xelem, "target") as IInputPin;
        Context = Classifier.Load(File, this, xelem, "context") as IClassifier;
        // Multi-valued members go through LoadList with a callback that loads one XElement at a
        // time, using the xelem overload of the item type's Load and the parent that LoadList
        // supplies.
        Input = LoadList(File, this, xelem, "input",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return InputPin.Load(file, parent, elem);
            });
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = LoadList(File, this, xelem, "localPostcondition",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return Constraint.Load(file, parent, elem);
            });
        LocalPrecondition = LoadList(File, this, xelem, "localPrecondition",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return Constraint.Load(file, parent, elem);
            });
        Output = LoadList(File, this, xelem, "output",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return OutputPin.Load(file, parent, elem);
            });
        Handler = LoadList(File, this, xelem, "handler",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ExceptionHandler.Load(file, parent, elem);
            });
        // Fully qualified because inside this class the bare name Activity would bind to the
        // Activity property instead of the class.
        Activity = Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity") as IActivity;
        InGroup = LoadList(File, this, xelem, "inGroup",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ActivityGroup.Load(file, parent, elem);
            });
        InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return InterruptibleActivityRegion.Load(file, parent, elem);
            });
        InPartition = LoadList(File, this, xelem, "inPartition",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ActivityPartition.Load(file, parent, elem);
            });
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode") as IStructuredActivityNode;
        Incoming = LoadList(File, this, xelem, "incoming",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ActivityEdge.Load(file, parent, elem);
            });
        Outgoing = LoadList(File, this, xelem, "outgoing",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ActivityEdge.Load(file, parent, elem);
            });
        RedefinedNode = LoadList(File, this, xelem, "redefinedNode",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return ActivityNode.Load(file, parent, elem);
            });
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return RedefinableElement.Load(file, parent, elem);
            });
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return Classifier.Load(file, parent, elem);
            });
        ClientDependency = LoadList(File, this, xelem, "clientDependency",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return Dependency.Load(file, parent, elem);
            });
        // Name and QualifiedName keep the raw text of the attribute or child element, with no
        // further parsing.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression") as IStringExpression;
        // Qualified for the same reason as Activity: the bare name Namespace would bind to the
        // Namespace property.
        Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace") as INamespace;
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // VisibilityKind.Load already returns a VisibilityKind, so unlike the references around it
        // no cast is applied.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return Comment.Load(file, parent, elem);
            });
        OwnedElement = LoadList(File, this, xelem, "ownedElement",
            delegate(XmiFile file, XmiElement parent, XElement elem)
            {
                return RedefinableElement.Load(file, parent, elem);
            });
        // Owner, typed IRedefinableElement like OwnedElement, is the last member read.
        Owner = RedefinableElement.Load(File, this, xelem, "owner") as IRedefinableElement;
    }
    #endregion

    #region Save Methods
    /// <summary>
    /// Writes attributes and child elements only; no element is started or ended here, so the
    /// enclosing element is opened and closed outside this method.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        // The four flags go first and are always written, false included, because XmlTextWriter
        // does not accept attributes once the current element has content; they read the backing
        // fields, which hold the same values the properties return.
        xw.WriteAttributeString("isDestroyLinks", XmlUtils.BooleanToString(_isDestroyLinks));
        xw.WriteAttributeString("isDestroyOwnedObjects", XmlUtils.BooleanToString(_isDestroyOwnedObjects));
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        // Base content is written after the flag attributes and before this class's child
        // elements.
        base.SaveContent(xw);
        // Null single references are skipped rather than written empty; each uses the same name
        // LoadContent reads, so a saved element can be read back by it.
        Target?.Save(xw, "target");
        Context?.Save(xw, "context");
        // Lists go to SaveArray under the same element name as the matching LoadList call in
        // LoadContent.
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
        // QualifiedName is written as a child element, not an attribute, and only when set; the
        // loader accepts either form, so it reads back the same text.
        if (QualifiedName is not null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
    #endregion
    #region Fields

    /// <summary>
    /// Defaults for an instance that has not been loaded: flags false, single references null, and
    /// each list an empty List that callers can add to before any load.
    /// </summary>
    bool _isDestroyLinks = false;
    bool _isDestroyOwnedObjects = false;
    IInputPin _target = null;
    IClassifier _context = null;
    System.Collections.Generic.List<IInputPin> _input = new System.Collections.Generic.List<IInputPin>();
    #region IAction
    bool _isLocallyReentrant = false;
    System.Collections.Generic.List<IConstraint> _localPostcondition = new System.Collections.Generic.List<IConstraint>();
    System.Collections.Generic.List<IConstraint> _localPrecondition = new System.Collections.Generic.List<IConstraint>();
    System.Collections.Generic.List<IOutputPin> _output = new System.Collections.Generic.List<IOutputPin>();
    #endregion
    #region IExecutableNode
    System.Collections.Generic.List<IExceptionHandler> _handler = new System.Collections.Generic.List<IExceptionHandler>();
    #endregion
    #region IActivityNode
    IActivity _activity = null;
    System.Collections.Generic.List<IActivityGroup> _inGroup = new System.Collections.Generic.List<IActivityGroup>();
    System.Collections.Generic.List<IInterruptibleActivityRegion> _inInterruptibleRegion = new System.Collections.Generic.List<IInterruptibleActivityRegion>();
    System.Collections.Generic.List<IActivityPartition> _inPartition = new System.Collections.Generic.List<IActivityPartition>();
    IStructuredActivityNode _inStructuredNode = null;
    System.Collections.Generic.List<IActivityEdge> _incoming = new System.Collections.Generic.List<IActivityEdge>();
    System.Collections.Generic.List<IActivityEdge> _outgoing = new System.Collections.Generic.List<IActivityEdge>();
    System.Collections.Generic.List<IActivityNode> _redefinedNode = new System.Collections.Generic.List<IActivityNode>();
    #endregion
    #region IRedefinableElement
    bool _isLeaf = false;
    System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
    System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();
    #endregion
    #region INamedElement
    System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
    IStringExpression _nameExpression = null;
    INamespace _namespace = null;
    string _qualifiedName = null;
    VisibilityKind _visibility = null;
    #endregion
    #region IElement
    System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
    /// <summary>
    /// Typed as a list of IRedefinableElement, matching the RedefinableElement.Load callback that
    /// fills it in LoadContent.
    /// </summary>
    System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
    IRedefinableElement _owner = null;
    #endregion

    #endregion

    #region Properties
    /// <summary>
    /// Properties are plain get and set over the fields, with no validation or change notification.
    /// </summary>
    public bool IsDestroyLinks
    {
        get { return _isDestroyLinks; }
        set { _isDestroyLinks = value; }
    }

    public bool IsDestroyOwnedObjects
    {
        get { return _isDestroyOwnedObjects; }
        set { _isDestroyOwnedObjects = value; }
    }

    public IInputPin Target
    {
        get { return _target; }
        set { _target = value; }
    }

    public IClassifier Context
    {
        get { return _context; }
        set { _context = value; }
    }

    /// <summary>
    /// List getters hand out the stored List itself, so adding to it changes this element; setters
    /// replace the reference without copying.
    /// </summary>
    public System.Collections.Generic.List<IInputPin> Input
    {
        get { return _input; }
        set { _input = value; }
    }
    #region IAction
    /// <summary>
    /// Explicit interface members forward to the public properties, so reading or writing through
    /// IAction, IActivityNode or any other interface view changes the same fields.
    /// </summary>
    System.Collections.Generic.List<IInputPin> IAction.Input
    {
        get { return Input; }
        set { Input = value; }
    }

    public bool IsLocallyReentrant
    {
        get { return _isLocallyReentrant; }
        set { _isLocallyReentrant = value; }
    }

    public System.Collections.Generic.List<IConstraint> LocalPostcondition
    {
        get { return _localPostcondition; }
        set { _localPostcondition = value; }
    }

    public System.Collections.Generic.List<IConstraint> LocalPrecondition
    {
        get { return _localPrecondition; }
        set { _localPrecondition = value; }
    }

    public System.Collections.Generic.List<IOutputPin> Output
    {
        get { return _output; }
        set { _output = value; }
    }
    #endregion
    #region IExecutableNode
    public System.Collections.Generic.List<IExceptionHandler> Handler
    {
        get { return _handler; }
        set { _handler = value; }
    }
    #endregion
    #region IActivityNode
    public IActivity Activity
    {
        get { return _activity; }
        set { _activity = value; }
    }

    public System.Collections.Generic.List<IActivityGroup> InGroup
    {
        get { return _inGroup; }
        set { _inGroup = value; }
    }

    public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get { return _inInterruptibleRegion; }
        set { _inInterruptibleRegion = value; }
    }

    public System.Collections.Generic.List<IActivityPartition> InPartition
    {
        get { return _inPartition; }
        set { _inPartition = value; }
    }

    public IStructuredActivityNode InStructuredNode
    {
        get { return _inStructuredNode; }
        set { _inStructuredNode = value; }
    }

    public System.Collections.Generic.List<IActivityEdge> Incoming
    {
        get { return _incoming; }
        set { _incoming = value; }
    }

    public System.Collections.Generic.List<IActivityEdge> Outgoing
    {
        get { return _outgoing; }
        set { _outgoing = value; }
    }

    public System.Collections.Generic.List<IActivityNode> RedefinedNode
    {
        get { return _redefinedNode; }
        set { _redefinedNode = value; }
    }
    #endregion
    #region IRedefinableElement
    public bool IsLeaf
    {
        get { return _isLeaf; }
        set { _isLeaf = value; }
    }

    public System.Collections.Generic.List<IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set { _redefinedElement = value; }
    }

    public System.Collections.Generic.List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }
    #endregion
    #region INamedElement
    public System.Collections.Generic.List<IDependency> ClientDependency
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
    #endregion
    #region IElement
    public System.Collections.Generic.List<IComment> OwnedComment
    {
        get { return _ownedComment; }
        set { _ownedComment = value; }
    }

    public System.Collections.Generic.List<IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set { _ownedElement = value; }
    }

    public IRedefinableElement Owner
    {
        get { return _owner; }
        set { _owner = value; }
    }

    /// <summary>
    /// Forwards both ways to Context, so the IAction view and the class view always see one value.
    /// </summary>
    IClassifier IAction.Context
    {
        get
        {
            return Context;
        }

        set
        {
            Context = value;
        }
    }

    bool IAction.IsLocallyReentrant
    {
        get
        {
            return IsLocallyReentrant;
        }

        set
        {
            IsLocallyReentrant = value;
        }
    }

    System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition
    {
        get
        {
            return LocalPostcondition;
        }

        set
        {
            LocalPostcondition = value;
        }
    }

    System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition
    {
        get
        {
            return LocalPrecondition;
        }

        set
        {
            LocalPrecondition = value;
        }
    }

    System.Collections.Generic.List<IOutputPin> IAction.Output
    {
        get
        {
            return Output;
        }

        set
        {
            Output = value;
        }
    }

    System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler
    {
        get
        {
            return Handler;
        }

        set
        {
            Handler = value;
        }
    }

    /// <summary>
    /// The this. prefix changes nothing; both accessors reach the public Activity property and its
    /// field.
    /// </summary>
    IActivity IActivityNode.Activity
    {
        get
        {
            return this.Activity;
        }

        set
        {
            this.Activity = value;
        }
    }

    System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup
    {
        get
        {
            return InGroup;
        }

        set
        {
            InGroup = value;
        }
    }

    System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
        get
        {
            return InInterruptibleRegion;
        }

        set
        {
            InInterruptibleRegion = value;
        }
    }

    System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition
    {
        get
        {
            return InPartition;
        }

        set
        {
            InPartition = value;
        }
    }

    IStructuredActivityNode IActivityNode.InStructuredNode
    {
        get
        {
            return InStructuredNode;
        }

        set
        {
            InStructuredNode = value;
        }
    }

    System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming
    {
        get
        {
            return Incoming;
        }

        set
        {
            Incoming = value;
        }
    }

    System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing
    {
        get
        {
            return Outgoing;
        }

        set
        {
            Outgoing = value;
        }
    }

    System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode
    {
        get
        {
            return RedefinedNode;
        }

        set
        {
            RedefinedNode = value;
        }
    }

    /// <summary>
    /// Forwards to IsLeaf, the flag SaveContent always writes as an attribute.
    /// </summary>
    bool IRedefinableElement.IsLeaf
    {
        get
        {
            return IsLeaf;
        }

        set
        {
            IsLeaf = value;
        }
    }

    System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get
        {
            return RedefinedElement;
        }

        set
        {
            RedefinedElement = value;
        }
    }

    System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get
        {
            return RedefinitionContext;
        }

        set
        {
            RedefinitionContext = value;
        }
    }

    System.Collections.Generic.List<IDependency> INamedElement.ClientDependency
    {
        get
        {
            return ClientDependency;
        }

        set
        {
            ClientDependency = value;
        }
    }

    /// <summary>
    /// Name is not declared in this class; this forwards to the inherited Name, which LoadContent
    /// assigns from the name attribute or element.
    /// </summary>
    string INamedElement.Name
    {
        get
        {
            return Name;
        }

        set
        {
            Name = value;
        }
    }

    IStringExpression INamedElement.NameExpression
    {
        get
        {
            return NameExpression;
        }

        set
        {
            NameExpression = value;
        }
    }

    INamespace INamedElement.Namespace
    {
        get
        {
            return this.Namespace;
        }

        set
        {
            this.Namespace = value;
        }
    }

    /// <summary>
    /// Forwards to QualifiedName, which SaveContent writes only when it is not null.
    /// </summary>
    string INamedElement.QualifiedName
    {
        get
        {
            return QualifiedName;
        }

        set
        {
            QualifiedName = value;
        }
    }

    VisibilityKind INamedElement.Visibility
    {
        get
        {
            return Visibility;
        }

        set
        {
            Visibility = value;
        }
    }

    System.Collections.Generic.List<IComment> IElement.OwnedComment
    {
        get
        {
            return OwnedComment;
        }

        set
        {
            OwnedComment = value;
        }
    }

    System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
    {
        get
        {
            return OwnedElement;
        }

        set
        {
            OwnedElement = value;
        }
    }

    /// <summary>
    /// Forwards to Owner, the member LoadContent reads last and SaveContent writes last.
    /// </summary>
    IRedefinableElement IElement.Owner
    {
        get
        {
            return Owner;
        }

        set
        {
            Owner = value;
        }
    }
    #endregion
    #endregion
}
