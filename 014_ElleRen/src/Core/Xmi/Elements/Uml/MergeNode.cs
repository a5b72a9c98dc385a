/*
 * Represents a UML merge node in an activity. It holds the node's place in activities, groups,
 * regions, partitions and structured nodes, its incoming and outgoing edges, and its naming and
 * ownership features. Private fields sit behind public properties. Explicit members for
 * IActivityNode, IRedefinableElement, INamedElement and IElement forward to those properties, so
 * every access path shares one field. Load either takes what XmiElement.Load produces or builds a
 * new node and fills it with LoadContent. SaveContent writes the isLeaf attribute first, then the
 * base content, then each set feature in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class MergeNode : XmiElement, IMergeNode
{
	#region Properties
	/// <summary>
	/// The activity this node belongs to, read from the activity child or attribute. It is written
	/// back only when the stored object is an IXmiElement.
	/// </summary>
	private IActivity _activity;
	public IActivity Activity
	{
		get => _activity;
		set => _activity = value;
	}

	/// <summary>
	/// Membership lists start empty, and LoadContent replaces them wholesale. Code that held the
	/// earlier list object keeps the old, now detached list.
	/// </summary>
	private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
	public List<IActivityGroup> InGroup
	{
		get => _inGroup;
		set => _inGroup = value;
	}

	private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
	public List<IInterruptibleActivityRegion> InInterruptibleRegion
	{
		get => _inInterruptibleRegion;
		set => _inInterruptibleRegion = value;
	}

	private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
	public List<IActivityPartition> InPartition
	{
		get => _inPartition;
		set => _inPartition = value;
	}

	private IStructuredActivityNode _inStructuredNode;
	public IStructuredActivityNode InStructuredNode
	{
		get => _inStructuredNode;
		set => _inStructuredNode = value;
	}
    /// <summary>
    /// These forward to the public properties, so a caller holding the node as IActivityNode sees
    /// the same values and the same list objects.
    /// </summary>
    IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
    List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
    List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
    IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }

    /// <summary>
    /// Edges arriving at the node. Each entry is built by ActivityEdge.Load, in the same way as
    /// Outgoing.
    /// </summary>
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
    #endregion


    #region Simple Properties
    /// <summary>
    /// False until LoadContent parses it. Unlike the reference features, it is always written on
    /// save, as an attribute.
    /// </summary>
    private bool _isLeaf;
	public bool IsLeaf
	{
		get => _isLeaf;
		set => _isLeaf = value;
	}
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    #endregion


    #region Collection Properties
    /// <summary>
    /// Redefinition lists load through RedefinableElement.Load and Classifier.Load, and SaveContent
    /// writes them as arrays under the same names.
    /// </summary>
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> RedefinedElement
	{
		get => _redefinedElement;
		set => _redefinedElement = value;
	}

	private List<IClassifier> _redefinitionContext = new List<IClassifier>();
	public List<IClassifier> RedefinitionContext
	{
		get => _redefinitionContext;
		set => _redefinitionContext = value;
	}
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
    #endregion


    #region Element Properties
    private List<IDependency> _clientDependency = new List<IDependency>();
	public List<IDependency> ClientDependency
	{
		get => _clientDependency;
		set => _clientDependency = value;
	}

	private IStringExpression _nameExpression;
	public IStringExpression NameExpression
	{
		get => _nameExpression;
		set => _nameExpression = value;
	}

	private INamespace _namespace;
	public INamespace Namespace
	{
		get => _namespace;
		set => _namespace = value;
	}

	private string _qualifiedName;
	public string QualifiedName
	{
		get => _qualifiedName;
		set => _qualifiedName = value;
	}

	/// <summary>
	/// A reference-typed value, so it stays null unless loaded or set, and SaveContent skips it
	/// when null.
	/// </summary>
	private VisibilityKind _visibility;
	public VisibilityKind Visibility
	{
		get => _visibility;
		set => _visibility = value;
	}
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    #endregion


    #region Ownership and Reference Properties
    private List<IComment> _ownedComment = new List<IComment>();
	public List<IComment> OwnedComment
	{
		get => _ownedComment;
		set => _ownedComment = value;
	}

	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> OwnedElement
	{
		get => _ownedElement;
		set => _ownedElement = value;
	}

	private IRedefinableElement _owner;
	public IRedefinableElement Owner
	{
		get => _owner;
		set => _owner = value;
	}
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    #endregion


    /// <summary>
    /// Internal, so code outside the assembly gets nodes through Load. It sets the XmiType tag and
    /// links the node to its file and parent.
    /// </summary>
    internal MergeNode(XmiFile file, XmiElement? parent) : base(file, parent) { XmiType = XmiType.UmlMergeNode; }

    /// <summary>
    /// Loads the feature called name beneath parentXElem. A non-merge-node result from
    /// XmiElement.Load is ignored. A child element is loaded in full, while an attribute alone
    /// makes the node a reference to the attribute's value. With both present, the element is used.
    /// With neither present, the result is null.
    /// </summary>
    public static IMergeNode? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null) { return null; }
        IMergeNode? ret = XmiElement.Load(file, owner, parentXElem, name) as IMergeNode;
        if (ret == null)
        {
            // No child element and no attribute carry this name, so null is returned without
            // creating a node.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
            ret = new MergeNode(file, owner);
            // Only the attribute exists, so the node records a reference and none of its content
            // is read.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) { ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name))); }
            else { ((MergeNode)ret).LoadContent(parentXElem.Element(name)); }
        }
        return ret;
    }

    /// <summary>
    /// Loads from xelem directly. A null element gives null, and any result of XmiElement.Load that
    /// is not a merge node is replaced by a new node filled from xelem.
    /// </summary>
    public static IMergeNode? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null) { return null; }
        IMergeNode? ret = XmiElement.Load(file, owner, xelem) as IMergeNode;
        if (ret == null)
        {
            ret = new MergeNode(file, owner);
            ((MergeNode)ret).LoadContent(xelem);
        }
        return ret;
    }

    /// <summary>
    /// Reads base content first, then each feature by its XMI name, assigning new list objects for
    /// every collection.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves the node as constructed: empty lists, null references and IsLeaf
        // false.
        if (xelem == null) { return; }
        base.LoadContent(xelem);
        Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement? parent, XElement? elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement? parent, XElement? elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement? parent, XElement? elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement? parent, XElement? elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement? parent, XElement? elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement? parent, XElement? elem) => ActivityNode.Load(file, parent, elem));
        // isLeaf may come from an attribute or a child element. Its text is converted by
        // XmlUtils.GetBoolean.
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement? parent, XElement? elem) => Classifier.Load(file, parent, elem));
        ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement? elem) => Dependency.Load(file, parent, elem));
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement? elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Attributes must go out while the writer is still on the start tag. If this ran after
        // base.SaveContent or any feature element, XmlTextWriter would reject the attribute once
        // element content had been written.
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        (Activity as IXmiElement)?.Save(xw, "activity");
        SaveArray(xw, "inGroup", InGroup);
        SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        SaveArray(xw, "inPartition", InPartition);
        (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", Incoming);
        SaveArray(xw, "outgoing", Outgoing);
        SaveArray(xw, "redefinedNode", RedefinedNode);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
        (Namespace as IXmiElement)?.Save(xw, "namespace");
        // Written only when set, so a missing qualified name produces no empty element.
        if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
        // Skipped when Visibility is null, so an unset visibility writes nothing.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        (Owner as IXmiElement)?.Save(xw, "owner");
    }
}
