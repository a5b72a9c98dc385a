/*
 * Maps one UML protocol transition between its XMI form and an object graph. The two static Load
 * overloads either return an element that XmiElement.Load already produced or create a new
 * instance, which then fills itself through LoadContent. SaveContent writes the same properties
 * back out through an XmlTextWriter. Each property keeps one private backing field, and the
 * explicit interface members forward to the public properties, so reading or writing through
 * ITransition, INamespace, INamedElement or IElement touches the same state. Reads accept most
 * scalar values as either an attribute or a child element, while SaveContent writes isLeaf as an
 * attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;

// ReSharper disable InconsistentNaming

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Carries the protocol-specific pre- and post-conditions and referred operations alongside the
/// general transition, namespace and naming data. List properties start as empty lists, IsLeaf
/// starts false, and every other member starts as null until LoadContent or a caller sets it.
/// </summary>
public class ProtocolTransition : XmiElement, IProtocolTransition
{
	private IConstraint _postCondition;
	public IConstraint PostCondition { get { return this._postCondition; } set { this._postCondition = value; } }
	private IConstraint _preCondition;
	public IConstraint PreCondition { get { return this._preCondition; } set { this._preCondition = value; } }
	/// <summary>
	/// Starts empty so a fresh instance can be filled by hand, but LoadContent assigns a new list
	/// object instead of filling this one, so a list reference taken before loading no longer
	/// belongs to the instance afterwards.
	/// </summary>
	private List<IOperation> _referred = new List<IOperation>();
	public List<IOperation> Referred { get { return this._referred; } set { this._referred = value; } }
	private IRegion _container;
	public IRegion Container { get { return this._container; } set { this._container = value; } }
	private IBehavior _effect;
	public IBehavior Effect { get { return this._effect; } set { this._effect = value; } }
	private IConstraint _guard;
	public IConstraint Guard { get { return this._guard; } set { this._guard = value; } }
	private TransitionKind _kind;
	public TransitionKind Kind { get { return this._kind; } set { this._kind = value; } }
	private ITransition _redefinedTransition;
	public ITransition RedefinedTransition { get { return this._redefinedTransition; } set { this._redefinedTransition = value; } }
	private IClassifier _redefinitionContext;
	public IClassifier RedefinitionContext { get { return this._redefinitionContext; } set { this._redefinitionContext = value; } }
	private IVertex _source;
	public IVertex Source { get { return this._source; } set { this._source = value; } }
	private IVertex _target;
	public IVertex Target { get { return this._target; } set { this._target = value; } }
	private List<ITrigger> _trigger = new List<ITrigger>();
	public List<ITrigger> Trigger { get { return this._trigger; } set { this._trigger = value; } }
	private List<IElementImport> _elementImport = new List<IElementImport>();
	public List<IElementImport> ElementImport { get { return this._elementImport; } set { this._elementImport = value; } }
	private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
	public List<IPackageableElement> ImportedMember { get { return this._importedMember; } set { this._importedMember = value; } }
	private List<INamedElement> _member = new List<INamedElement>();
	public List<INamedElement> Member { get { return this._member; } set { this._member = value; } }
	private List<INamedElement> _ownedMember = new List<INamedElement>();
	public List<INamedElement> OwnedMember { get { return this._ownedMember; } set { this._ownedMember = value; } }
	private List<IConstraint> _ownedRule = new List<IConstraint>();
	public List<IConstraint> OwnedRule { get { return this._ownedRule; } set { this._ownedRule = value; } }
	private List<IPackageImport> _packageImport = new List<IPackageImport>();
	public List<IPackageImport> PackageImport { get { return this._packageImport; } set { this._packageImport = value; } }
	private bool _isLeaf;
	public bool IsLeaf { get { return this._isLeaf; } set { this._isLeaf = value; } }
	private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> RedefinedElement { get { return this._redefinedElement; } set { this._redefinedElement = value; } }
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
	/// <summary>
	/// The explicit implementations below only forward to the public properties, so each interface
	/// view shares the public properties' backing fields.
	/// </summary>
	IRegion ITransition.Container { get { return this.Container; } set { this.Container = value; }}
	IBehavior ITransition.Effect { get { return this.Effect; } set { this.Effect = value; }}
	IConstraint ITransition.Guard { get { return this.Guard; } set { this.Guard = value; }}
	TransitionKind ITransition.Kind { get { return this.Kind; } set { this.Kind = value; }}
	ITransition ITransition.RedefinedTransition { get { return this.RedefinedTransition; } set { this.RedefinedTransition = value; }}
	IClassifier ITransition.RedefinitionContext { get { return this.RedefinitionContext; } set { this.RedefinitionContext = value; }}
	IVertex ITransition.Source { get { return this.Source; } set { this.Source = value; }}
	IVertex ITransition.Target { get { return this.Target; } set { this.Target = value; }}
	List<ITrigger> ITransition.Trigger { get { return this.Trigger; } set { this.Trigger = value; }}
	List<IElementImport> INamespace.ElementImport { get { return this.ElementImport; } set { this.ElementImport = value; }}
	List<IPackageableElement> INamespace.ImportedMember { get { return this.ImportedMember; } set { this.ImportedMember = value; }}
	List<INamedElement> INamespace.Member { get { return this.Member; } set { this.Member = value; }}
	List<INamedElement> INamespace.OwnedMember { get { return this.OwnedMember; } set { this.OwnedMember = value; }}
	List<IConstraint> INamespace.OwnedRule { get { return this.OwnedRule; } set { this.OwnedRule = value; }}
	List<IPackageImport> INamespace.PackageImport { get { return this.PackageImport; } set { this.PackageImport = value; }}
	bool IRedefinableElement.IsLeaf { get { return this.IsLeaf; } set { this.IsLeaf = value; }}
	List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return this.RedefinedElement; } set { this.RedefinedElement = value; }}
	/// <summary>
	/// IRedefinableElement expects a list while this class stores a single classifier. The getter
	/// therefore builds a new one-item list on every call, holding null when nothing is set, and
	/// any edits to that list are lost. The setter keeps only the first item: for example, [A, B]
	/// stores A and drops B, an empty list stores null, and a null list makes FirstOrDefault throw
	/// ArgumentNullException.
	/// </summary>
	List<IClassifier> IRedefinableElement.RedefinitionContext { get { return [this.RedefinitionContext]; } set { this.RedefinitionContext = value.FirstOrDefault(); }}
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
	/// Sets the XMI type tag; every property keeps its default until LoadContent runs.
	/// </summary>
	internal ProtocolTransition(XmiFile file, XmiElement parent) : base(file, parent)
	{
		this.XmiType = XmiType.UmlProtocolTransition;
	}

	/// <summary>
	/// Resolves the member called name under parentXElem. A result from XmiElement.Load wins;
	/// otherwise an attribute alone becomes a reference through SetReferenceFromAttribute, and a
	/// child element is parsed in full. Returns null when parentXElem is null or neither form is
	/// present.
	/// </summary>
	public static IProtocolTransition Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		if (parentXElem == null) return null;
		// The as cast turns a result of another element type into null, so that case falls through
		// and builds a fresh ProtocolTransition instead of failing.
		IProtocolTransition result = XmiElement.Load(file, owner, parentXElem, name) as IProtocolTransition;
		if (result != null)
			return result;
		// Absent optional members stay null instead of producing an empty transition.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
		result = new ProtocolTransition(file, owner);
		// When both an element and an attribute carry the name, the element wins and its content
		// is loaded; the attribute value is used only when the element is missing.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
			result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
		else ((ProtocolTransition)result).LoadContent(parentXElem.Element(name));
		return result;
	}
	/// <summary>
	/// Overload for an element that is itself the transition, the same shape LoadContent's LoadList
	/// callbacks use for other types; unlike the named form, it never treats its input as a
	/// reference.
	/// </summary>
	public static IProtocolTransition Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null) return null;
		// Same fall-through as the named overload when the existing element has another type.
		IProtocolTransition result = XmiElement.Load(file, owner, xelem) as IProtocolTransition;
		if (result != null)
			return result;
		result = new ProtocolTransition(file, owner);
		((ProtocolTransition)result).LoadContent(xelem);
		return result;
	}

	/// <summary>
	/// Reads base content first and then every property from xelem, passing this as owner so nested
	/// elements are created under this transition. Each line assigns unconditionally, so a member
	/// absent from xelem takes whatever its loader returns for a missing name and overwrites any
	/// earlier value.
	/// </summary>
	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null) return;
		base.LoadContent(xelem);
		this.PostCondition = Constraint.Load(this.File, this, xelem, "postCondition");
		this.PreCondition = Constraint.Load(this.File, this, xelem, "preCondition");
		// Each list item is built by the item type's three-argument Load, receiving the same file
		// and this as parent.
		this.Referred = LoadList(this.File, this, xelem, "referred", (file, parent, elem) => Operation.Load(file, parent, elem));
		this.Container = Region.Load(this.File, this, xelem, "container");
		this.Effect = Behavior.Load(this.File, this, xelem, "effect");
		this.Guard = Constraint.Load(this.File, this, xelem, "guard");
		this.Kind = TransitionKind.Load(this.File, this, xelem, "kind");
		this.RedefinedTransition = Transition.Load(this.File, this, xelem, "redefinedTransition");
		this.RedefinitionContext = Classifier.Load(this.File, this, xelem, "redefinitionContext");
		this.Source = Vertex.Load(this.File, this, xelem, "source");
		this.Target = Vertex.Load(this.File, this, xelem, "target");
		this.Trigger = LoadList(this.File, this, xelem, "trigger", (file, parent, elem) => Uml.Trigger.Load(file, parent, elem));
		this.ElementImport = LoadList(this.File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
		this.ImportedMember = LoadList(this.File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
		this.Member = LoadList(this.File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
		this.OwnedMember = LoadList(this.File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
		this.OwnedRule = LoadList(this.File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
		this.PackageImport = LoadList(this.File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
		// The text may come from an attribute or a child element and is converted by
		// XmlUtils.GetBoolean.
		this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
		this.RedefinedElement = LoadList(this.File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		this.ClientDependency = LoadList(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
		// Stored in the inherited Name property, which the INamedElement.Name forwarder also
		// reads.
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
	/// Writes into the element the writer currently has open. A single-valued member is skipped
	/// when it is null, and a reference member is also skipped when its value does not implement
	/// IXmiElement.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		// Written before base.SaveContent and all child output because XmlTextWriter accepts
		// attributes only while the start tag is still open; writing it after any element would
		// throw InvalidOperationException.
		xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
		base.SaveContent(xw);
		(this.PostCondition as IXmiElement)?.Save(xw, "postCondition");
		(this.PreCondition as IXmiElement)?.Save(xw, "preCondition");
		// The order of these calls sets the order of the child elements in the output.
		this.SaveArray(xw, "referred", this.Referred);
		(this.Container as IXmiElement)?.Save(xw, "container");
		(this.Effect as IXmiElement)?.Save(xw, "effect");
		(this.Guard as IXmiElement)?.Save(xw, "guard");
		// Kind and Visibility are saved through their own Save method rather than as IXmiElement,
		// and nothing is written when they are null.
		this.Kind?.Save(xw, "kind");
		(this.RedefinedTransition as IXmiElement)?.Save(xw, "redefinedTransition");
		(this.RedefinitionContext as IXmiElement)?.Save(xw, "redefinitionContext");
		(this.Source as IXmiElement)?.Save(xw, "source");
		(this.Target as IXmiElement)?.Save(xw, "target");
		this.SaveArray(xw, "trigger", this.Trigger);
		this.SaveArray(xw, "elementImport", this.ElementImport);
		this.SaveArray(xw, "importedMember", this.ImportedMember);
		this.SaveArray(xw, "member", this.Member);
		this.SaveArray(xw, "ownedMember", this.OwnedMember);
		this.SaveArray(xw, "ownedRule", this.OwnedRule);
		this.SaveArray(xw, "packageImport", this.PackageImport);
		this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
		this.SaveArray(xw, "clientDependency", this.ClientDependency);
		(this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
		(this.Namespace as IXmiElement)?.Save(xw, "namespace");
		// Written as a text element only when set, although LoadContent also accepts it from an
		// attribute.
		if (this.QualifiedName != null)
			xw.WriteElementString("qualifiedName", this.QualifiedName);
		this.Visibility?.Save(xw, "visibility");
		this.SaveArray(xw, "ownedComment", this.OwnedComment);
		this.SaveArray(xw, "ownedElement", this.OwnedElement);
		(this.Owner as IXmiElement)?.Save(xw, "owner");
	}
}
