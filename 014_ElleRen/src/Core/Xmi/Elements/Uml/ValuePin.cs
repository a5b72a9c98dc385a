/*
 * Models a UML value pin that is read from and written back to an XMI document. The two static
 * Load overloads first try XmiElement.Load and return its result when it is already an IValuePin;
 * otherwise they build a new ValuePin and either make it a reference from an attribute or fill it
 * through LoadContent. LoadContent runs the base loader first and then reads every property from
 * attributes, child elements or lists. SaveContent writes the boolean flags as attributes, then
 * calls the base save, then writes each set property as a child element. The explicit interface
 * members forward to the public properties, so every interface view reads and writes the same
 * backing fields.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class ValuePin : XmiElement, IValuePin
{
	/// <summary>
	/// Internal, so pins are created only inside this assembly, in practice through the Load
	/// overloads below.
	/// </summary>
	internal ValuePin([NotNull] XmiFile file, XmiElement parent) : base(file, parent)
	{
		// Tags the instance with the value pin kind right at construction, before any content is
		// loaded.
		XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlValuePin;
	}

	#region Properties

	private IValueSpecification _value;
	public IValueSpecification Value { get { return _value; } set { _value = value; } }

	private bool _isControl;
	public bool IsControl { get { return _isControl; } set { _isControl = value; } }

	/// <summary>
	/// List properties start empty rather than null, so a pin that was never loaded can still be
	/// enumerated and saved; LoadContent later replaces each list with the result of LoadList.
	/// </summary>
	public List<IState> InState { get; set; } = new List<IState>();

	private bool _isControlType;
	public bool IsControlType { get { return _isControlType; } set { _isControlType = value; } }

	private ObjectNodeOrderingKind _ordering;
	public ObjectNodeOrderingKind Ordering { get { return _ordering; } set { _ordering = value; } }

	private IBehavior _selection;
	public IBehavior Selection { get { return _selection; } set { _selection = value; } }

	private IValueSpecification _upperBound;
	public IValueSpecification UpperBound { get { return _upperBound; } set { _upperBound = value; } }

	private bool _isOrdered;
	public bool IsOrdered { get { return _isOrdered; } set { _isOrdered = value; } }

	/// <summary>
	/// Defaults to true, matching the true default that LoadContent passes for a missing isUnique
	/// value, so a fresh pin and a loaded pin without that value agree.
	/// </summary>
	private bool _isUnique = true;
	public bool IsUnique { get { return _isUnique; } set { _isUnique = value; } }

	private int _lower;
	public int Lower { get { return _lower; } set { _lower = value; } }

	private IValueSpecification _lowerValue;
	public IValueSpecification LowerValue { get { return _lowerValue; } set { _lowerValue = value; } }

	/// <summary>
	/// Null means no upper value was given; SaveContent then writes no upper element.
	/// </summary>
	private int? _upper;
	public int? Upper { get { return _upper; } set { _upper = value; } }

	private IValueSpecification _upperValue;
	public IValueSpecification UpperValue { get { return _upperValue; } set { _upperValue = value; } }

	private IType _type;
	public IType Type { get { return _type; } set { _type = value; } }

	private IActivity _activity;
	public IActivity Activity { get { return _activity; } set { _activity = value; } }

	public List<IActivityGroup> InGroup { get; set; } = new List<IActivityGroup>();

	public List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; } = new List<IInterruptibleActivityRegion>();

	public List<IActivityPartition> InPartition { get; set; } = new List<IActivityPartition>();

	private IStructuredActivityNode _inStructuredNode;
	public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }

	public List<IActivityEdge> Incoming { get; set; } = new List<IActivityEdge>();

	public List<IActivityEdge> Outgoing { get; set; } = new List<IActivityEdge>();

	public List<IActivityNode> RedefinedNode { get; set; } = new List<IActivityNode>();

	public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

	private IStringExpression _nameExpression;
	public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

	private INamespace _namespace;
	public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

	private string _qualifiedName;
	public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

	private VisibilityKind _visibility;
	public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }

	public List<IComment> OwnedComment { get; set; } = new List<IComment>();

	public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

	private IRedefinableElement _owner;
	public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

	private bool _isLeaf;
	public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

	public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

	public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();



	#endregion

	#region Explicit Interface Implementations

	/// <summary>
	/// Each explicit member only forwards to the public property of the same name, so a value set
	/// through IPin, IObjectNode, IMultiplicityElement or any other interface lands in the same
	/// field.
	/// </summary>
	bool IPin.IsControl { get {return IsControl;  } set {IsControl = value; } }
	List<IState> IObjectNode.InState { get {return InState;  } set {InState = value; } }
	bool IObjectNode.IsControlType { get {return IsControlType;  } set {IsControlType = value; } }
	ObjectNodeOrderingKind IObjectNode.Ordering { get {return Ordering;  } set {Ordering = value; } }
	IBehavior IObjectNode.Selection { get {return Selection;  } set {Selection = value; } }
	IValueSpecification IObjectNode.UpperBound { get {return UpperBound;  } set {UpperBound = value; } }
	bool IMultiplicityElement.IsOrdered { get {return IsOrdered;  } set {IsOrdered = value; } }
	bool IMultiplicityElement.IsUnique { get {return IsUnique;  } set {IsUnique = value; } }
	int IMultiplicityElement.Lower { get {return Lower;  } set {Lower = value; } }
	IValueSpecification IMultiplicityElement.LowerValue { get {return LowerValue;  } set {LowerValue = value; } }
	int? IMultiplicityElement.Upper { get {return Upper;  } set {Upper = value; } }
	IValueSpecification IMultiplicityElement.UpperValue { get {return UpperValue;  } set {UpperValue = value; } }
	IType ITypedElement.Type { get { return Type; } set { Type = value; } }
	IActivity IActivityNode.Activity { get { return Activity; } set { Activity = value; } }
	List<IActivityGroup> IActivityNode.InGroup { get {return InGroup;  } set {InGroup = value; } }
	List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get {return InInterruptibleRegion;  } set {InInterruptibleRegion = value; } }
	List<IActivityPartition> IActivityNode.InPartition { get {return InPartition;  } set {InPartition = value; } }
	IStructuredActivityNode IActivityNode.InStructuredNode { get {return InStructuredNode;  } set {InStructuredNode = value; } }
	List<IActivityEdge> IActivityNode.Incoming { get {return Incoming;  } set {Incoming = value; } }
	List<IActivityEdge> IActivityNode.Outgoing { get {return Outgoing;  } set {Outgoing = value; } }
	List<IActivityNode> IActivityNode.RedefinedNode { get {return RedefinedNode;  } set {RedefinedNode = value; } }
	List<IDependency> INamedElement.ClientDependency { get {return ClientDependency;  } set {ClientDependency = value; } }
	/// <summary>
	/// Name is not declared in this class; it forwards to the inherited Name property that
	/// LoadContent also sets.
	/// </summary>
	string INamedElement.Name { get {return Name;  } set {Name = value; } }
	IStringExpression INamedElement.NameExpression { get {return NameExpression;  } set {NameExpression = value; } }
	INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
	string INamedElement.QualifiedName { get {return QualifiedName;  } set {QualifiedName = value; } }
	VisibilityKind INamedElement.Visibility { get {return Visibility;  } set {Visibility = value; } }
	List<IComment> IElement.OwnedComment { get {return OwnedComment;  } set {OwnedComment = value; } }
	List<IRedefinableElement> IElement.OwnedElement { get {return OwnedElement;  } set {OwnedElement = value; } }
	IRedefinableElement IElement.Owner { get {return Owner;  } set {Owner = value; } }
	bool IRedefinableElement.IsLeaf { get {return IsLeaf;  } set {IsLeaf = value; } }
	List<IRedefinableElement> IRedefinableElement.RedefinedElement { get {return RedefinedElement;  } set {RedefinedElement = value; } }
	List<IClassifier> IRedefinableElement.RedefinitionContext { get {return RedefinitionContext;  } set {RedefinitionContext = value; } }

	#endregion

	#region Load Functions

	/// <summary>
	/// Loads the pin stored under the child element or attribute called name inside parentXElem,
	/// and returns null at once when parentXElem is null.
	/// </summary>
	[return: NotNullIfNotNull(nameof(parentXElem))]
	public static IValuePin Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		if (parentXElem == null)
			return null;

		// A result from the base lookup that is already an IValuePin is returned as is, and its
		// content is not read again here.
		if (!(XmiElement.Load(file, owner, parentXElem, name) is IValuePin ret))
		{
			// When parentXElem has neither a child element nor an attribute with that name, there
			// is nothing to load and null is returned.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
			ret = new ValuePin(file, owner);
			// An attribute alone makes the pin a reference built from the attribute's value. When
			// a child element exists, its content is loaded even if an attribute of the same name
			// is also present, so the element wins.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((ValuePin)ret).LoadContent(parentXElem.Element(name));
		}
		return ret;
	}

	/// <summary>
	/// Loads a pin from xelem itself rather than from a named child, and returns null for a null
	/// xelem.
	/// </summary>
	[return: NotNullIfNotNull(nameof(xelem))]
	public static IValuePin Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;

		// Only when the base lookup does not give an IValuePin is a new pin created and filled
		// from xelem.
		if (!(XmiElement.Load(file, owner, xelem) is IValuePin ret))
		{
			ret = new ValuePin(file, owner);
			((ValuePin)ret).LoadContent(xelem);
		}
		return ret;
	}
	/// <summary>
	/// Fills this pin from xelem; a null element leaves every property unchanged.
	/// </summary>
	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null)
			return;
		// Base content is loaded first, and the properties specific to this class are read after
		// it.
		base.LoadContent(xelem);
		Value = ValueSpecification.Load(File, this, xelem, "value");
		IsControl = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControl"));
		// LoadList reads the inState entries and passes each one to the given lambda, which turns
		// it into a state.
		InState = LoadList<IState>(File, this, xelem, "inState", (file, parent, elem) =>
		{
			return State.Load(file, parent, elem);
		});
		IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
		Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
		Selection = Behavior.Load(File, this, xelem, "selection");
		UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
		IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
		// The second argument makes a missing isUnique count as true instead of using the plain
		// default.
		IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
		// GetAttributeOrElementValue accepts lower either as an attribute or as a child element,
		// so the lower element that SaveContent writes is read back here; a missing value becomes
		// 0.
		Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
		LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
		// A missing upper stays null, so a pin saved without an upper element reloads with Upper
		// still null.
		Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
		UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
		Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
		Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
		InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) =>
		{
			return ActivityGroup.Load(file, parent, elem);
		});
		InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) =>
		{
			return InterruptibleActivityRegion.Load(file, parent, elem);
		});
		InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) =>
		{
			return ActivityPartition.Load(file, parent, elem);
		});
		InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
		Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) =>
		{
			return ActivityEdge.Load(file, parent, elem);
		});
		Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) =>
		{
			return ActivityEdge.Load(file, parent, elem);
		});
		RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) =>
		{
			return ActivityNode.Load(file, parent, elem);
		});
		ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) =>
		{
			return Dependency.Load(file, parent, elem);
		});
		// Name and QualifiedName are read as plain strings, unlike the other properties, which go
		// through their own Load methods.
		Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) =>
		{
			return Comment.Load(file, parent, elem);
		});
		OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) =>
		{
			return RedefinableElement.Load(file, parent, elem);
		});
		// Owner is loaded as a redefinable element, the same type that the IElement.Owner member
		// exposes.
		Owner = RedefinableElement.Load(File, this, xelem, "owner");
		IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
		RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) =>
		{
			return RedefinableElement.Load(file, parent, elem);
		});
		RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) =>
		{
			return Classifier.Load(file, parent, elem);
		});
	}
	#endregion

	#region Save Functions
	/// <summary>
	/// The flag attributes come first because an XmlTextWriter accepts attributes for the current
	/// element only before any child content is written, and the base save or the child elements
	/// that follow could start that content.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		xw.WriteAttributeString("isControl", XmlUtils.BooleanToString(this._isControl));
		xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(this._isControlType));
		xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(this._isOrdered));
		xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(this._isUnique));
		xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
		base.SaveContent(xw);
		((IXmiElement)Value)?.Save(xw, "value");
		// SaveArray writes each list under its own name, using the same names that LoadContent
		// passes to LoadList.
		SaveArray(xw, "inState", InState);
		Ordering?.Save(xw, "ordering");
		((IXmiElement)Selection)?.Save(xw, "selection");
		((IXmiElement)UpperBound)?.Save(xw, "upperBound");
		// Lower is always written, even when it is 0, and the invariant culture keeps the text
		// independent of the current culture; for example Lower = 1 is written as the element
		// lower with the text 1.
		xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
		((IXmiElement)LowerValue)?.Save(xw, "lowerValue");
		// Upper is written only when it has a value. For example Upper = 5 produces the element
		// upper with the text 5, while null writes nothing and reloads as null through the default
		// in LoadContent.
		if (Upper != null)
			xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
		((IXmiElement)UpperValue)?.Save(xw, "upperValue");
		((IXmiElement)Type)?.Save(xw, "type");
		((IXmiElement)Activity)?.Save(xw, "activity");
		SaveArray(xw, "inGroup", InGroup);
		SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
		SaveArray(xw, "inPartition", InPartition);
		((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
		SaveArray(xw, "incoming", Incoming);
		SaveArray(xw, "outgoing", Outgoing);
		SaveArray(xw, "redefinedNode", RedefinedNode);
		SaveArray(xw, "clientDependency", ClientDependency);
		((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
		((IXmiElement)Namespace)?.Save(xw, "namespace");
		// QualifiedName is written only when it is not null, so an unset name adds no empty
		// element.
		if (QualifiedName != null)
			xw.WriteElementString("qualifiedName", QualifiedName);
		// Visibility and Ordering are saved through their own Save methods and are skipped when
		// null.
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		((IXmiElement)Owner)?.Save(xw, "owner");
		SaveArray(xw, "redefinedElement", RedefinedElement);
		SaveArray(xw, "redefinitionContext", RedefinitionContext);
	}
	#endregion
}
