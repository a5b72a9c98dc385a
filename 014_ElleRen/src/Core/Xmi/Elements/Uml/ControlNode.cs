/*
 * Holds a UML control node in memory and converts it between XMI and objects. Each static Load
 * overload first asks XmiElement.Load for an existing IControlNode. It builds a new ControlNode
 * only when that returns none. A new node is either filled by LoadContent from a child element or
 * made into a reference from an attribute value. LoadContent reads every property after the base
 * content, and SaveContent writes them back in a fixed order, with isLeaf first as an attribute.
 * The explicit interface properties forward to the public ones, so every access path reads and
 * writes the same fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class ControlNode : XmiElement, IControlNode
{
	#region Members

	private IActivity _activity;
	/// <summary>
	/// Lists start empty, so a node made by the constructor alone has no null collections.
	/// LoadContent and the setters replace the whole list rather than adding to it.
	/// </summary>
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
	private VisibilityKind _visibility;
	private List<IComment> _ownedComment = new List<IComment>();
	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	private IRedefinableElement _owner;

	#endregion Members

	#region Properties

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

	#endregion Properties

	#region Interface Properties

	IActivity IActivityNode.Activity
	{
		get => Activity;
		set => Activity = value;
	}

	List<IActivityGroup> IActivityNode.InGroup
	{
		get => InGroup;
		set => InGroup = value;
	}

	List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
	{
		get => InInterruptibleRegion;
		set => InInterruptibleRegion = value;
	}

	List<IActivityPartition> IActivityNode.InPartition
	{
		get => InPartition;
		set => InPartition = value;
	}

	IStructuredActivityNode IActivityNode.InStructuredNode
	{
		get => InStructuredNode;
		set => InStructuredNode = value;
	}

	List<IActivityEdge> IActivityNode.Incoming
	{
		get => Incoming;
		set => Incoming = value;
	}

	List<IActivityEdge> IActivityNode.Outgoing
	{
		get => Outgoing;
		set => Outgoing = value;
	}

	List<IActivityNode> IActivityNode.RedefinedNode
	{
		get => RedefinedNode;
		set => RedefinedNode = value;
	}

	bool IRedefinableElement.IsLeaf
	{
		get => IsLeaf;
		set => IsLeaf = value;
	}

	List<IRedefinableElement> IRedefinableElement.RedefinedElement
	{
		get => RedefinedElement;
		set => RedefinedElement = value;
	}

	List<IClassifier> IRedefinableElement.RedefinitionContext
	{
		get => RedefinitionContext;
		set => RedefinitionContext = value;
	}

	List<IDependency> INamedElement.ClientDependency
	{
		get => ClientDependency;
		set => ClientDependency = value;
	}

	/// <summary>
	/// Name has no field in this class; it forwards to the inherited Name property, which
	/// LoadContent sets from a name attribute or element.
	/// </summary>
	string INamedElement.Name
	{
		get => Name;
		set => Name = value;
	}

	IStringExpression INamedElement.NameExpression
	{
		get => NameExpression;
		set => NameExpression = value;
	}

	INamespace INamedElement.Namespace
	{
		get => Namespace;
		set => Namespace = value;
	}

	string INamedElement.QualifiedName
	{
		get => QualifiedName;
		set => QualifiedName = value;
	}

	VisibilityKind INamedElement.Visibility
	{
		get => Visibility;
		set => Visibility = value;
	}

	List<IComment> IElement.OwnedComment
	{
		get => OwnedComment;
		set => OwnedComment = value;
	}

	List<IRedefinableElement> IElement.OwnedElement
	{
		get => OwnedElement;
		set => OwnedElement = value;
	}

	IRedefinableElement IElement.Owner
	{
		get => Owner;
		set => Owner = value;
	}

	#endregion Interface Properties

	#region Constructors

	/// <summary>
	/// Does nothing beyond the base constructor, so the fields keep their initial values until
	/// LoadContent or the setters run.
	/// </summary>
	public ControlNode(XmiFile file, XmiElement parent) : base(file, parent)
	{
	}

	#endregion Constructors

	#region Methods

	public static new IControlNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		// A null parent returns null rather than throwing, so callers can pass an optional element
		// straight through.
		if (parentXElem == null)
		{
			return null;
		}

		// XmiElement.Load is tried first. A result that is not an IControlNode counts as none and
		// falls through to building a new node.
		IControlNode value = XmiElement.Load(file, owner, parentXElem, name) as IControlNode;
		if (value is null)
		{
			XElement xelem = parentXElem.Element(name);
			// With neither a child element nor an attribute called name, the property is absent
			// and null is returned.
			if (xelem is null &&
				parentXElem.Attribute(name) is null)
			{
				return null;
			}
			value = new ControlNode(file, owner);
			// Attribute only, as in <x node="n1"/> for name "node": the new node gets a reference
			// from the attribute value "n1" instead of loaded content. When a child element exists
			// it wins, even if an attribute of the same name is also present.
			if (xelem is null &&
				parentXElem.Attribute(name) is not null)
			{
				value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			}
			else
			{
				(value as ControlNode)?.LoadContent(parentXElem.Element(name));
			}
		}

		return value;
	}

	public static new IControlNode Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
		{
			return null;
		}

		// Unlike the named overload, this one receives the element itself, so a non-null element
		// always yields a node. That node is either the one XmiElement.Load returns or a new one
		// filled from xelem.
		IControlNode value = XmiElement.Load(file, owner, xelem) as IControlNode;
		if (value is null)
		{
			value = new ControlNode(file, owner);
			(value as ControlNode)?.LoadContent(xelem);
		}

		return value;
	}

	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null)
		{
			return;
		}

		// Base content loads first. The assignments below then overwrite each property wholesale,
		// so earlier values, including the initial empty lists, are replaced by whatever the Load
		// and LoadList calls return.
		base.LoadContent(xelem);

		// Each single reference is loaded by its own type's Load under its XMI name, with this
		// node passed as the parent.
		Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
		// Collections go through LoadList with a factory for the element type; the same factory
		// shape repeats for every list below.
		InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup",
			(XmiFile file, XmiElement parent, XElement elem) => ActivityGroup.Load(file, parent, elem));
		InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion",
			(XmiFile file, XmiElement parent, XElement elem) => InterruptibleActivityRegion.Load(file, parent, elem));
		InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition",
			(XmiFile file, XmiElement parent, XElement elem) => ActivityPartition.Load(file, parent, elem));
		InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
		Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming",
			(XmiFile file, XmiElement parent, XElement elem) => ActivityEdge.Load(file, parent, elem));
		Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing",
			(XmiFile file, XmiElement parent, XElement elem) => ActivityEdge.Load(file, parent, elem));
		RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode",
			(XmiFile file, XmiElement parent, XElement elem) => ActivityNode.Load(file, parent, elem));
		// isLeaf may come from an attribute or a child element, but SaveContent always writes it
		// back as an attribute.
		IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
		RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
			(XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
		RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
			(XmiFile file, XmiElement parent, XElement elem) => Classifier.Load(file, parent, elem));
		ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency",
			(XmiFile file, XmiElement parent, XElement elem) => Dependency.Load(file, parent, elem));
		Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		// qualifiedName is accepted as an attribute or an element but is saved only as an element.
		QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment",
			(XmiFile file, XmiElement parent, XElement elem) => Comment.Load(file, parent, elem));
		OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
			(XmiFile file, XmiElement parent, XElement elem) => RedefinableElement.Load(file, parent, elem));
		Owner = RedefinableElement.Load(File, this, xelem, "owner");
	}

	public override void SaveContent(XmlTextWriter xw)
	{
		// Must stay before base.SaveContent and the element writes. XmlTextWriter accepts
		// attributes only while the start tag is still open and throws once element content has
		// been written.
		xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

		base.SaveContent(xw);

		// Single references are skipped when null, so an absent property writes nothing rather
		// than an empty element. Lists go through SaveArray whatever their contents.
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
		// Null means no element is written; an empty string still produces an empty qualifiedName
		// element.
		if (QualifiedName != null)
		{
			xw.WriteElementString("qualifiedName", QualifiedName);
		}

		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		Owner?.Save(xw, "owner");
	}

	#endregion Methods
}
