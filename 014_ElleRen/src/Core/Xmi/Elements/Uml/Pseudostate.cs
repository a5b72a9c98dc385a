/*
 * Maps a UML pseudostate between XMI and objects. Two Load overloads either reuse an element from
 * XmiElement.Load or build one and call LoadContent, and SaveContent writes the members back after
 * the base content. PseudostateKind is a set of named kind objects: every instance registers
 * itself in a shared static list, and Parse and Load turn stored text back into one of those
 * registered instances.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Holds the kind, owning state or state machine, region, incoming and outgoing transitions and
/// naming data; the interface members forward to these public properties.
/// </summary>
public class Pseudostate : XmiElement, IPseudostate
{
	private PseudostateKind _kind;
	public PseudostateKind Kind { get { return this._kind; } set { this._kind = value; } }
	private IState _state;
	public IState State { get { return this._state; } set { this._state = value; } }
	private IStateMachine _stateMachine;
	public IStateMachine StateMachine { get { return this._stateMachine; } set { this._stateMachine = value; } }
	private IRegion _container;
	public IRegion Container { get { return this._container; } set { this._container = value; } }
	/// <summary>
	/// LoadContent replaces this list object rather than filling it.
	/// </summary>
	private List<ITransition> _incoming = new List<ITransition>();
	public List<ITransition> Incoming { get { return this._incoming; } set { this._incoming = value; } }
	private List<ITransition> _outgoing = new List<ITransition>();
	public List<ITransition> Outgoing { get { return this._outgoing; } set { this._outgoing = value; } }
	private List<IDependency> _clientDependency = new List<IDependency>();
	public List<IDependency> ClientDependency { get { return this._clientDependency; } set { this._clientDependency = value; } }
	private IStringExpression _nameExpression;
	public IStringExpression NameExpression { get { return this._nameExpression; } set { this._nameExpression = value; } }
	private INamespace _namespace;
	public INamespace Namespace { get { return this._namespace; } set { this._namespace = value; } }
	private string _qualifiedName;
	public string QualifiedName { get { return this._qualifiedName; } set { this._qualifiedName = value; } }
	private VisibilityKind _visibility;
	public VisibilityKind Visibility { get { return this._visibility; } set { this._visibility = value; } }
	private List<IComment> _ownedComment = new List<IComment>();
	public List<IComment> OwnedComment { get { return this._ownedComment; } set { this._ownedComment = value; } }
	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> OwnedElement { get { return this._ownedElement; } set { this._ownedElement = value; } }
	private IRedefinableElement _owner;
	public IRedefinableElement Owner { get { return this._owner; } set { this._owner = value; } }
	IRegion IVertex.Container { get { return this.Container; } set { this.Container = value; }}
	List<ITransition> IVertex.Incoming { get { return this.Incoming; } set { this.Incoming = value; }}
	List<ITransition> IVertex.Outgoing { get { return this.Outgoing; } set { this.Outgoing = value; }}
	List<IDependency> INamedElement.ClientDependency { get { return this.ClientDependency; } set { this.ClientDependency = value; }}
	string INamedElement.Name { get { return this.Name; } set { this.Name = value; }}
	IStringExpression INamedElement.NameExpression { get { return this.NameExpression; } set { this.NameExpression = value; }}
	INamespace INamedElement.Namespace { get { return this.Namespace; } set { this.Namespace = value; }}
	string INamedElement.QualifiedName { get { return this.QualifiedName; } set { this.QualifiedName = value; }}
	VisibilityKind INamedElement.Visibility { get { return this.Visibility; } set { this.Visibility = value; }}
	List<IComment> IElement.OwnedComment { get { return this.OwnedComment; } set { this.OwnedComment = value; }}
	List<IRedefinableElement> IElement.OwnedElement { get { return this.OwnedElement; } set { this.OwnedElement = value; }}
	IRedefinableElement IElement.Owner { get { return this.Owner; } set { this.Owner = value; }}

	/// <summary>
	/// Sets the XMI type tag; properties stay at their defaults until LoadContent runs.
	/// </summary>
	internal Pseudostate(XmiFile file, XmiElement parent) : base(file, parent)
	{
		this.XmiType = XmiType.UmlPseudostate;
	}

	/// <summary>
	/// Follows the same lookup order as ProtocolTransition.Load: an existing element first, then
	/// null when the name is absent, then a reference for an attribute, otherwise full parsing.
	/// </summary>
	public static IPseudostate Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		if (parentXElem == null) return null;
		IPseudostate result = XmiElement.Load(file, owner, parentXElem, name) as IPseudostate;
		if (result != null)
			return result;
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
		result = new Pseudostate(file, owner);
		// A child element takes precedence over an attribute with the same name.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
			result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
		else ((Pseudostate)result).LoadContent(parentXElem.Element(name));
		return result;
	}
	public static IPseudostate Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null) return null;
		IPseudostate result = XmiElement.Load(file, owner, xelem) as IPseudostate;
		if (result != null)
			return result;
		result = new Pseudostate(file, owner);
		((Pseudostate)result).LoadContent(xelem);
		return result;
	}

	/// <summary>
	/// Reads base content first and then assigns each property from xelem with this as owner,
	/// overwriting any earlier value.
	/// </summary>
	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null) return;
		base.LoadContent(xelem);
		// Kind text that matches no registered name yields null here, because Parse returns null
		// on no match.
		this.Kind = PseudostateKind.Load(this.File, this, xelem, "kind");
		this.State = Uml.State.Load(this.File, this, xelem, "state");
		this.StateMachine = Uml.StateMachine.Load(this.File, this, xelem, "stateMachine");
		this.Container = Region.Load(this.File, this, xelem, "container");
		this.Incoming = LoadList(this.File, this, xelem, "incoming", (file, parent, elem) => Transition.Load(file, parent, elem));
		this.Outgoing = LoadList(this.File, this, xelem, "outgoing", (file, parent, elem) => Transition.Load(file, parent, elem));
		this.ClientDependency = LoadList(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
		this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
		this.Namespace = Uml.Namespace.Load(this.File, this, xelem, "namespace");
		this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
		this.OwnedComment = LoadList(this.File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
		this.OwnedElement = LoadList(this.File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
	}
	/// <summary>
	/// No attribute is written here, so base.SaveContent goes first; null members and
	/// non-IXmiElement references are skipped.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		base.SaveContent(xw);
		this.Kind?.Save(xw, "kind");
		(this.State as IXmiElement)?.Save(xw, "state");
		(this.StateMachine as IXmiElement)?.Save(xw, "stateMachine");
		(this.Container as IXmiElement)?.Save(xw, "container");
		this.SaveArray(xw, "incoming", this.Incoming);
		this.SaveArray(xw, "outgoing", this.Outgoing);
		this.SaveArray(xw, "clientDependency", this.ClientDependency);
		(this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
		(this.Namespace as IXmiElement)?.Save(xw, "namespace");
		if (this.QualifiedName != null)
			xw.WriteElementString("qualifiedName", this.QualifiedName);
		this.Visibility?.Save(xw, "visibility");
		this.SaveArray(xw, "ownedComment", this.OwnedComment);
		this.SaveArray(xw, "ownedElement", this.OwnedElement);
		(this.Owner as IXmiElement)?.Save(xw, "owner");
	}
}

/// <summary>
/// Used like an enumeration: values are shared instances compared by reference, and Parse maps
/// stored text back to the registered instance.
/// </summary>
public class PseudostateKind
{
	private string name;
	public string Name { get { return this.name; } }

	/// <summary>
	/// Adds the new instance to items before storing its name, so every kind, including one built
	/// by outside code through this public constructor, can be found by Parse. A duplicate name is
	/// registered too, but Parse returns the earlier one.
	/// </summary>
	public PseudostateKind(string name)
	{
		items.Add(this);
		this.name = name;
	}

	/// <summary>
	/// Must stay declared above the static fields below. Static initializers run in textual order,
	/// and each constructor call adds to this list, so moving it lower would leave it null during
	/// those calls and make type initialization fail with a NullReferenceException.
	/// </summary>
	static private List<PseudostateKind> items = new List<PseudostateKind>();
	public static readonly PseudostateKind Initial = new PseudostateKind("initial");
	public static readonly PseudostateKind DeepHistory = new PseudostateKind("deepHistory");
	public static readonly PseudostateKind ShallowHistory = new PseudostateKind("shallowHistory");
	public static readonly PseudostateKind Join = new PseudostateKind("join");
	public static readonly PseudostateKind Fork = new PseudostateKind("fork");
	public static readonly PseudostateKind Junction = new PseudostateKind("junction");
	public static readonly PseudostateKind Choice = new PseudostateKind("choice");
	public static readonly PseudostateKind EntryPoint = new PseudostateKind("entryPoint");
	public static readonly PseudostateKind ExitPoint = new PseudostateKind("exitPoint");
	public static readonly PseudostateKind Terminate = new PseudostateKind("terminate");

	/// <summary>
	/// Trims the input, then compares it with exact, case-sensitive equality against the registered
	/// names in creation order. For example, " choice " becomes "choice" and returns Choice, while
	/// "Choice", an unknown name or null input returns null.
	/// </summary>
	public static PseudostateKind Parse(string name)
	{
		if (name == null) return null;
		name = name.Trim();
		foreach (PseudostateKind item in items)
		{
			if (item.name == name)
				return item;
		}
		return null;
	}
	/// <summary>
	/// Reads the text under name from an attribute or a child element and resolves it through
	/// Parse.
	/// </summary>
	public static PseudostateKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
    {
        return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
    }
	/// <summary>
	/// Always writes a child element holding the name, even though Load would also accept an
	/// attribute.
	/// </summary>
	public void Save(XmlTextWriter xw, string elementName)
	{
		xw.WriteElementString(elementName, this.name);
	}
}
