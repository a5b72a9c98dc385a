/*
 * Models a UML activity parameter node that is read from and written back to an XMI document.
 * Callers obtain instances through the two static Load methods. Each first tries XmiElement.Load
 * and casts its result, and builds a new node only when that gives no IActivityParameterNode.
 * LoadContent fills every property from the attributes or child elements of one XElement.
 * SaveContent writes them back through an XmlTextWriter: the two boolean flags as attributes
 * first, then the base content, then each member. The explicit interface members forward to the
 * public properties, so reads and writes through any interface reach the same backing fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Linq;
  using GarreTix.Common.Utils;
  using Xmi;

  /// <summary>
  /// Keeps the object-node, typed-element, activity-node, named-element and redefinable-element
  /// members as plain fields behind read/write properties, with no validation or cross-linking
  /// between them. For example, adding an edge to Outgoing does not touch that edge's own data.
  /// </summary>
  public class ActivityParameterNode : XmiElement, IActivityParameterNode
  {
    #region Member Variables

    /// <summary>
    /// List fields start as empty lists, so a node that is constructed but never loaded still
    /// enumerates without null checks. LoadContent and the setters replace these instances
    /// outright, so a list taken from a property before loading is not the one held afterwards.
    /// </summary>
    private List<IState> _inState = new List<IState>();
    private IParameter _parameter;
    private bool _isControlType;
    private ObjectNodeOrderingKind _ordering;
    private IBehavior _selection;
    private IValueSpecification _upperBound;
    private IType _type;
    private IActivity _activity;
    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
    private IStructuredActivityNode _inStructuredNode;
    private List<IActivityEdge> _incoming = new List<IActivityEdge>();
    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    private List<IDependency> _clientDependency = new List<IDependency>();
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    private IRedefinableElement _owner;
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();

    #endregion

    #region Properties

    public IParameter Parameter
    {
      get { return _parameter; }
      set { _parameter = value; }
    }

    public List<IState> InState
    {
      get { return _inState; }
      set { _inState = value; }
    }

    public bool IsControlType
    {
      get { return _isControlType; }
      set { _isControlType = value; }
    }

    public ObjectNodeOrderingKind Ordering
    {
      get { return _ordering; }
      set { _ordering = value; }
    }

    public IBehavior Selection
    {
      get { return _selection; }
      set { _selection = value; }
    }

    public IValueSpecification UpperBound
    {
      get { return _upperBound; }
      set { _upperBound = value; }
    }

    public IType Type
    {
      get { return _type; }
      set { _type = value; }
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

    #region IObjectNode Members

    /// <summary>
    /// Each interface member reads and writes the public property of the same name. Setting
    /// IObjectNode.InState therefore replaces the list that InState returns, and the two can never
    /// diverge.
    /// </summary>
    List<IState> IObjectNode.InState { get => InState; set => InState = value; }
    bool IObjectNode.IsControlType { get => IsControlType; set => IsControlType = value; }
    ObjectNodeOrderingKind IObjectNode.Ordering { get => Ordering; set => Ordering = value; }
    IBehavior IObjectNode.Selection { get => Selection; set => Selection = value; }
    IValueSpecification IObjectNode.UpperBound { get => UpperBound; set => UpperBound = value; }

    #endregion

    #region ITypedElement Members

    IType ITypedElement.Type { get => Type; set => Type = value; }

    #endregion

    #region IActivityNode Members

    IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
    List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
    List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
    IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
    List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
    List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
    List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

    #endregion

    #region INamedElement Members

    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Name has no field in this class: it is inherited, and this forwarder exposes that inherited
    /// property through INamedElement.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    #endregion

    #region IElement Members

    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    #endregion

    #region IRedefinableElement Members

    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Internal, so outside code creates nodes only through Load. Setting XmiType here tags the
    /// element as an activity parameter node before any content is loaded.
    /// </summary>
    internal ActivityParameterNode(XmiFile file, XmiElement parent) : base(file, parent)
    {
      XmiType = XmiType.UmlActivityParameterNode;
    }

    #endregion

    #region Loading and Saving Methods

    /// <summary>
    /// Resolves the member called name under parentXElem. A null parent returns null at once. If
    /// XmiElement.Load gives nothing of this type, the named child element or attribute is checked.
    /// When neither exists the result is null. When only an attribute exists, for example
    /// name="activity" with activity="id7", its value is stored as a reference and no content is
    /// parsed. When a child element exists, it wins even if an attribute of the same name is also
    /// present, and its content is loaded.
    /// </summary>
    public static IActivityParameterNode Load(XmiFile file, XmiElement owner,
      XElement parentXElem, string name)
    {
      if (parentXElem == null)
      {
        return null;
      }
      IActivityParameterNode result;

      // The as cast turns a base result of any other element type into null, so that case falls
      // through and a fresh node is built instead.
      result = XmiElement.Load(file, owner, parentXElem, name) as IActivityParameterNode;
      if (result == null)
      {
        if (parentXElem.Element(name) == null &&
          parentXElem.Attribute(name) == null)
        {
          return null;
        }

        result = new ActivityParameterNode(file, owner);
        // This test differs from the one above only in the attribute check. Reaching it means at
        // least one of the two exists, so a false result here always means the child element is
        // present.
        if (parentXElem.Element(name) == null &&
          parentXElem.Attribute(name) != null)
        {
          result.SetReferenceFromAttribute(
            XmlUtils.GetValue(parentXElem.Attribute(name)));
        }
        else
        {
          ((ActivityParameterNode)result).LoadContent(parentXElem.Element(name));
        }
      }
      // Returns either the object from XmiElement.Load, a reference-only node, or a node filled
      // from the child element.
      return result;
    }

    /// <summary>
    /// Loads from the node's own element rather than looking up a named member, so there is no
    /// reference-by-attribute branch here. A non-null xelem that the base load does not resolve
    /// always yields a new, fully loaded node.
    /// </summary>
    public static IActivityParameterNode Load(XmiFile file, XmiElement owner,
      XElement xelem)
    {
      if (xelem == null)
      {
        return null;
      }
      IActivityParameterNode result;

      result = XmiElement.Load(file, owner, xelem) as IActivityParameterNode;
      if (result == null)
      {
        result = new ActivityParameterNode(file, owner);
        ((ActivityParameterNode)result).LoadContent(xelem);
      }
      return result;
    }

    /// <summary>
    /// A null element leaves every field untouched. Otherwise base content is loaded first, and
    /// then each property is replaced from xelem. Every nested loader receives this node as its
    /// owner or parent. Properties are overwritten on each call, so loading twice keeps only the
    /// second element's values.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
      if (xelem == null)
      {
        return;
      }
      base.LoadContent(xelem);

      Parameter = Uml.Parameter.Load(File, this, xelem, "parameter");
      // LoadList gathers the inState entries and converts each one with the supplied delegate. The
      // result replaces the current list instead of appending to it.
      InState = LoadList<IState>(File, this, xelem,
        "inState", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return State.Load(file, parent, elem);
      });
      // The raw text may come from an isControlType attribute or a child element.
      // XmlUtils.GetBoolean decides how absent or malformed text is treated.
      IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(
        xelem, "isControlType"));
      Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
      Selection = Uml.Behavior.Load(File, this, xelem, "selection");
      UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
      Type = Uml.Type.Load(File, this, xelem, "type");
      Activity = Uml.Activity.Load(File, this, xelem, "activity");
      InGroup = LoadList<IActivityGroup>(File, this, xelem,
        "inGroup", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return ActivityGroup.Load(file, parent, elem);
      });
      InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem,
        "inInterruptibleRegion", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return InterruptibleActivityRegion.Load(file, parent, elem);
      });
      InPartition = LoadList<IActivityPartition>(File, this, xelem,
        "inPartition", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return ActivityPartition.Load(file, parent, elem);
      });
      InStructuredNode = Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
      // Incoming and outgoing use the same ActivityEdge loader and differ only in the XML name
      // they read.
      Incoming = LoadList<IActivityEdge>(File, this, xelem,
        "incoming", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return ActivityEdge.Load(file, parent, elem);
      });
      Outgoing = LoadList<IActivityEdge>(File, this, xelem,
        "outgoing", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return ActivityEdge.Load(file, parent, elem);
      });
      RedefinedNode = LoadList<IActivityNode>(File, this, xelem,
        "redefinedNode", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return ActivityNode.Load(file, parent, elem);
      });
      ClientDependency = LoadList<IDependency>(File, this, xelem,
        "clientDependency", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return Dependency.Load(file, parent, elem);
      });
      // Name and QualifiedName are taken as plain strings from an attribute or element, not
      // resolved as XMI elements.
      Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
      NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
      Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
      QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
      Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
      OwnedComment = LoadList<IComment>(File, this, xelem,
        "ownedComment", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return Comment.Load(file, parent, elem);
      });
      // OwnedElement, Owner and RedefinedElement all use RedefinableElement.Load. Any entry under
      // these names is therefore read as a redefinable element, whatever more specific type it
      // has.
      OwnedElement = LoadList<IRedefinableElement>(File, this, xelem,
        "ownedElement", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return RedefinableElement.Load(file, parent, elem);
      });
      Owner = RedefinableElement.Load(File, this, xelem, "owner");
      // isLeaf is parsed the same way as isControlType above.
      IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(
        xelem, "isLeaf"));
      RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem,
        "redefinedElement", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return RedefinableElement.Load(file, parent, elem);
      });
      RedefinitionContext = LoadList<IClassifier>(File, this, xelem,
        "redefinitionContext", delegate(XmiFile file, XmiElement parent, XElement elem)
      {
        return Classifier.Load(file, parent, elem);
      });
    }

    /// <summary>
    /// isControlType and isLeaf are written before anything else. An XmlTextWriter accepts
    /// attributes only while the start tag is still open, so writing them after base.SaveContent or
    /// any child element would be rejected.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
      xw.WriteAttributeString("isControlType",
        XmlUtils.BooleanToString(_isControlType));
      xw.WriteAttributeString("isLeaf",
        XmlUtils.BooleanToString(_isLeaf));
      base.SaveContent(xw);

      // The ?. operator skips single-valued members that are null, so an unloaded or absent member
      // writes nothing. Lists always go through SaveArray, even when empty.
      Parameter?.Save(xw, "parameter");
      SaveArray(xw, "inState", InState);
      // Ordering and Visibility are kind objects with their own Save method rather than enums, so
      // they are skipped when null like the other single members.
      Ordering?.Save(xw, "ordering");
      Selection?.Save(xw, "selection");
      UpperBound?.Save(xw, "upperBound");
      Type?.Save(xw, "type");
      Activity?.Save(xw, "activity");
      SaveArray(xw, "inGroup", InGroup);
      SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
      SaveArray(xw, "inPartition", InPartition);
      InStructuredNode?.Save(xw, "inStructuredNode");
      SaveArray(xw, "incoming", Incoming);
      SaveArray(xw, "outgoing", Outgoing);
      SaveArray(xw, "redefinedNode", RedefinedNode);
      SaveArray(xw, "clientDependency", ClientDependency);
      NameExpression?.Save(xw, "nameExpression");
      Namespace?.Save(xw, "namespace");
      // QualifiedName is always written as a child element, never as an attribute. LoadContent
      // accepts either form, so both round-trip. A null value writes nothing, while an empty
      // string writes an empty element.
      if (QualifiedName != null)
      {
        xw.WriteElementString("qualifiedName", QualifiedName);
      }
      Visibility?.Save(xw, "visibility");
      SaveArray(xw, "ownedComment", OwnedComment);
      SaveArray(xw, "ownedElement", OwnedElement);
      Owner?.Save(xw, "owner");
      SaveArray(xw, "redefinedElement", RedefinedElement);
      // The lists are written in the same order that LoadContent reads them, ending with
      // redefinitionContext.
      SaveArray(xw, "redefinitionContext", RedefinitionContext);
    }

    #endregion

  }
}
