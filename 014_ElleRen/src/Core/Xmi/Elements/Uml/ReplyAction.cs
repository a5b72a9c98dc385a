/*
 * Models a UML reply action as an XMI element that can be read from and written back to an XMI
 * document. The two static Load overloads first ask the shared XmiElement.Load for an existing
 * element and build a new ReplyAction only when that yields none. LoadContent then fills every
 * property from the XML, letting the base class read its part first. SaveContent reverses this,
 * writing the two boolean flags as attributes before any nested content. Public properties hold
 * the state, and the explicit interface members forward to them, so every interface view reads and
 * writes the same fields.
 */
using System.Xml;
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using ElleRen.Core.Utils;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
  /// <summary>
  /// Each property is a plain field-backed accessor with no validation. List fields start as empty
  /// lists, so a freshly constructed element exposes empty collections until a setter or
  /// LoadContent assigns new ones.
  /// </summary>
  public class ReplyAction
    : XmiElement
    , IReplyAction
  {
    #region IReplyAction Members

    /// <summary>
    /// Stays null unless set or loaded; SaveContent skips it when null.
    /// </summary>
    private ITrigger _replyToCall;

    public ITrigger ReplyToCall
    {
    get { return _replyToCall; }
    set { _replyToCall = value; }
    }

    /// <summary>
    /// The getter returns the live list, so adding to it changes this element directly. The setter
    /// swaps the whole list, which LoadContent does for every collection.
    /// </summary>
    private List<IInputPin> _replyValue = new List<IInputPin>();

    public List<IInputPin> ReplyValue
    {
    get { return _replyValue; }
    set { _replyValue = value; }
    }

    private IInputPin _returnInformation;

    public IInputPin ReturnInformation
    {
    get { return _returnInformation; }
    set { _returnInformation = value; }
    }

    #endregion // IReplyAction Members
    #region IAction Members

    private IClassifier _context;

    public IClassifier Context
    {
    get { return _context; }
    set { _context = value; }
    }

    private List<IInputPin> _input = new List<IInputPin>();

    public List<IInputPin> Input
    {
    get { return _input; }
    set { _input = value; }
    }

    /// <summary>
    /// Defaults to false. SaveContent always writes it as the isLocallyReentrant attribute, even
    /// when it is false.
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

    private List<IOutputPin> _output = new List<IOutputPin>();

    public List<IOutputPin> Output
    {
    get { return _output; }
    set { _output = value; }
    }
    #endregion // IAction Members
    #region IExecutableNode Members

    private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

    public List<IExceptionHandler> Handler
    {
    get { return _handler; }
    set { _handler = value; }
    }

    #endregion // IExecutableNode Members
    #region IActivityNode Members

    private IActivity _activity;

    public IActivity Activity
    {
      get
      {
        return _activity;
      }
      set
      {
        _activity = value;
      }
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

    private IStructuredActivityNode _inStructuredNode;

    public IStructuredActivityNode InStructuredNode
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

    #endregion // IActivityNode Members
    #region IRedefinableElement Members

    /// <summary>
    /// Like IsLocallyReentrant, this defaults to false and is always saved as an attribute.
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

    #endregion // IRedefinableElement Members
    #region INamedElement Members

    private List<IDependency> _clientDependency = new List<IDependency>();

    public List<IDependency> ClientDependency
    {
    get { return _clientDependency; }
    set { _clientDependency = value; }
    }

    private IStringExpression _nameExpression;

    public IStringExpression NameExpression
    {
    get { return _nameExpression; }
    set { _nameExpression = value; }
    }

    private INamespace _namespace;

    public INamespace Namespace
    {
      get
      {
        return _namespace;
      }
      set
      {
        _namespace = value;
      }
    }

    /// <summary>
    /// Read on load from either an attribute or a child element, but saved only as a child element
    /// and only when not null.
    /// </summary>
    private string _qualifiedName;

    public string QualifiedName
    {
    get { return _qualifiedName; }
    set { _qualifiedName = value; }
    }

    /// <summary>
    /// Loaded through VisibilityKind.Load and saved with a null-conditional call, so a missing
    /// value is simply omitted on save.
    /// </summary>
    private VisibilityKind _visibility;

    public VisibilityKind Visibility
    {
    get { return _visibility; }
    set { _visibility = value; }
    }

    #endregion // INamedElement Members
    #region IElement Members

    private List<IComment> _ownedComment = new List<IComment>();

    public List<IComment> OwnedComment
    {
    get { return _ownedComment; }
    set { _ownedComment = value; }
    }

    /// <summary>
    /// Holds IRedefinableElement items, so both loading and saving treat owned elements through
    /// RedefinableElement.Load and SaveArray.
    /// </summary>
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> OwnedElement
    {
    get { return _ownedElement; }
    set { _ownedElement = value; }
    }

    private IRedefinableElement _owner;

    public IRedefinableElement Owner
    {
    get { return _owner; }
    set { _owner = value; }
    }

    #endregion // IElement Members
    #region Explicit Interface Members

    /// <summary>
    /// Each explicit member below forwards to the matching public property rather than to its
    /// field. Any logic later added to a public accessor therefore also applies through the
    /// interface.
    /// </summary>
    IClassifier IAction.Context
    {
    get { return Context; }
    set { Context = value; }
    }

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

    IActivity IActivityNode.Activity
    {
    get { return this.Activity; }
    set { this.Activity = value; }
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

    IStructuredActivityNode IActivityNode.InStructuredNode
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

    List<IDependency> INamedElement.ClientDependency
    {
    get { return ClientDependency; }
    set { ClientDependency = value; }
    }

    /// <summary>
    /// Name is not declared in this class. This member forwards to the inherited property, which
    /// LoadContent fills from the name attribute or element.
    /// </summary>
    string INamedElement.Name
    {
    get { return Name; }
    set { Name = value; }
    }

    IStringExpression INamedElement.NameExpression
    {
    get { return NameExpression; }
    set { NameExpression = value; }
    }

    INamespace INamedElement.Namespace
    {
    get { return this.Namespace; }
    set { this.Namespace = value; }
    }

    string INamedElement.QualifiedName
    {
    get { return QualifiedName; }
    set { QualifiedName = value; }
    }

    VisibilityKind INamedElement.Visibility
    {
    get { return Visibility; }
    set { Visibility = value; }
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

    IRedefinableElement IElement.Owner
    {
    get { return Owner; }
    set { Owner = value; }
    }

    #endregion // Explicit Interface Members

    #region Constructors

    /// <summary>
    /// Internal, so only code in this assembly creates instances. base(file, parent) ties the
    /// element to its file and parent, and the XmiType tag set here marks it as a UML reply action.
    /// </summary>
    internal ReplyAction(XmiFile file, XmiElement parent)
      : base(file, parent)
    {
      XmiType = XmiType.UmlReplyAction;
    }

    /// <summary>
    /// Resolves the member called name under parentXElem. If the parent carries name only as an
    /// attribute, the attribute value becomes a reference on a new ReplyAction. If it has a child
    /// element of that name, the child is parsed fully, and the child wins when both exist. When
    /// neither exists, null is returned.
    /// </summary>
    public static IReplyAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
      if (parentXElem == null)
        return null;

      // An existing result from the shared loader is reused. The as cast also turns a result of
      // another element type into null, which then falls through to building a new ReplyAction.
      var retval = XmiElement.Load(file, owner, parentXElem, name) as IReplyAction;
      if (retval == null)
      {
        // Without this check, a new empty ReplyAction would be created for a member that is absent
        // from the XML.
        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
          return null;

        retval = new ReplyAction(file, owner);
        // Only the attribute-only case takes the reference path; every other case reaches here
        // with a child element present.
        if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
           retval.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
        else
          ((ReplyAction)retval).LoadContent(parentXElem.Element(name));
      }
      return retval;
    }
    /// <summary>
    /// Parses xelem itself as the reply action, with no lookup by name. It has the same shape as
    /// the three-argument factories that LoadContent passes to LoadList.
    /// </summary>
    public static IReplyAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
      if (xelem == null)
        return null;

      var retval = XmiElement.Load(file, owner, xelem) as IReplyAction;
      if (retval == null)
      {
        retval = new ReplyAction(file, owner);
        ((ReplyAction)retval).LoadContent(xelem);
      }
      return retval;
    }
    #endregion // Constructors

    /// <summary>
    /// Reads every property from xelem in the order of the interface regions. Base content is
    /// loaded first, so inherited state is in place before this class's members. Each assignment
    /// replaces the previous value, so calling this twice reloads rather than merges.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
      if (xelem == null)
        return;

      base.LoadContent(xelem);

      // Single-valued members use the four-argument Load overloads, which look up a child element
      // or attribute by name on xelem.
      ReplyToCall = Xmi.Elements.Uml.Trigger.Load(File, this, xelem, @"replyToCall");
      // Collection members go through LoadList with a factory lambda that turns each found element
      // into the item type. The lambda's file and parent arguments are supplied by LoadList from
      // the File and this passed here.
      ReplyValue = LoadList<IInputPin>(File, this, xelem, @"replyValue", (file, parent, elem) => InputPin.Load(file, parent, elem));
      ReturnInformation = Xmi.Elements.Uml.InputPin.Load(File, this, xelem, @"returnInformation");
      Context = Xmi.Elements.Uml.Classifier.Load(File, this, xelem, @"context");
      Input = LoadList<IInputPin>(File, this, xelem, @"input", (file, parent, elem) => InputPin.Load(file, parent, elem));
      // Boolean flags are read as text from either an attribute or a child element and then
      // converted, so both XMI spellings load the same way.
      IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, @"isLocallyReentrant"));
      LocalPostcondition = LoadList<IConstraint>(File, this, xelem, @"localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
      LocalPrecondition = LoadList<IConstraint>(File, this, xelem, @"localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
      Output = LoadList<IOutputPin>(File, this, xelem, @"output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
      Handler = LoadList<IExceptionHandler>(File, this, xelem, @"handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
      // Activity, InStructuredNode and Namespace are single links resolved by name like the other
      // single members, so each stays null when absent.
      Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, @"activity");
      InGroup = LoadList<IActivityGroup>(File, this, xelem, @"inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
      InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, @"inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
      InPartition = LoadList<IActivityPartition>(File, this, xelem, @"inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
      InStructuredNode = Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, @"inStructuredNode");
      Incoming = LoadList<IActivityEdge>(File, this, xelem, @"incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
      Outgoing = LoadList<IActivityEdge>(File, this, xelem, @"outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
      RedefinedNode = LoadList<IActivityNode>(File, this, xelem, @"redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
      IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, @"isLeaf"));
      RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, @"redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      RedefinitionContext = LoadList<IClassifier>(File, this, xelem, @"redefinitionContext", (file, parent, elem) => Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
      ClientDependency = LoadList<IDependency>(File, this, xelem, @"clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
      // Name and QualifiedName are taken as raw strings with no conversion.
      Name = XmlUtils.GetAttributeOrElementValue(xelem, @"name");
      NameExpression = Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, @"nameExpression");
      Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, @"namespace");
      QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, @"qualifiedName");
      Visibility = VisibilityKind.Load(File, this, xelem, @"visibility");
      OwnedComment = LoadList<IComment>(File, this, xelem, @"ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
      OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, @"ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Owner = Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, @"owner");
    }

    /// <summary>
    /// Writes this element's content into an element the caller has already opened, since
    /// WriteAttributeString needs an open start tag.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
      // Attributes must be written before any child content of the open element. Both flags
      // therefore come first, ahead of whatever base.SaveContent and the later lines emit.
      xw.WriteAttributeString(@"isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
      xw.WriteAttributeString(@"isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));

      base.SaveContent(xw);

      // Null-conditional saves skip absent single members, and SaveArray handles collections. Each
      // member uses the same name as in LoadContent, so the saved output can be read back by it.
      ReplyToCall?.Save(xw, @"replyToCall");
      SaveArray(xw, @"replyValue", ReplyValue);
      ReturnInformation?.Save(xw, @"returnInformation");
      Context?.Save(xw, @"context");
      SaveArray(xw, @"input", Input);
      SaveArray(xw, @"localPostcondition", LocalPostcondition);
      SaveArray(xw, @"localPrecondition", LocalPrecondition);
      SaveArray(xw, @"output", Output);
      SaveArray(xw, @"handler", Handler);
      Activity?.Save(xw, @"activity");
      SaveArray(xw, @"inGroup", InGroup);
      SaveArray(xw, @"inInterruptibleRegion", InInterruptibleRegion);
      SaveArray(xw, @"inPartition", InPartition);
      InStructuredNode?.Save(xw, @"inStructuredNode");
      SaveArray(xw, @"incoming", Incoming);
      SaveArray(xw, @"outgoing", Outgoing);
      SaveArray(xw, @"redefinedNode", RedefinedNode);
      SaveArray(xw, @"redefinedElement", RedefinedElement);
      SaveArray(xw, @"redefinitionContext", RedefinitionContext);
      SaveArray(xw, @"clientDependency", ClientDependency);
      NameExpression?.Save(xw, @"nameExpression");
      Namespace?.Save(xw, @"namespace");
      // Written as a child element here, a form that GetAttributeOrElementValue in LoadContent
      // also accepts.
      if (QualifiedName != null) xw.WriteElementString(@"qualifiedName", QualifiedName);
      Visibility?.Save(xw, @"visibility");
      SaveArray(xw, @"ownedComment", OwnedComment);
      SaveArray(xw, @"ownedElement", OwnedElement);
      Owner?.Save(xw, @"owner");
    }
  }
}
