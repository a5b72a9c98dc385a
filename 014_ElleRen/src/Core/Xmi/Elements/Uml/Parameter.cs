/*
 * Models a UML parameter as an XMI element that combines multiplicity, typing, naming,
 * connectability and template-parameter roles. It stores the parameter's default text and value,
 * direction, effect, exception and stream flags, owning operation and parameter sets, and
 * multiplicity bounds. It also stores the connector ends, type, namespace data and ownership
 * links. Static Load overloads build an instance either from a named member of a parent element or
 * from an element directly, then fill it through LoadContent. SaveContent writes flags as
 * attributes and everything else as child elements. The explicit interface members route through
 * the public properties, so every interface sees the same state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Parameter : 
XmiElement, IParameter, IMultiplicityElement, IElement, IXmiElement, IConnectableElement, ITypedElement, INamedElement, IParameterableElement
{
private List<IParameterSet> _parameterSet = new List<IParameterSet>();
private string _default;
private IValueSpecification _defaultValue;
private ParameterDirectionKind _direction;
private ParameterEffectKind _effect;
private bool _isException;
private bool _isStream;
private IOperation _operation;
private bool _isOrdered;
/// <summary>
/// Starts as true, and LoadContent passes the same default when reading isUnique.
/// </summary>
private bool _isUnique = true;
/// <summary>
/// Lower is a plain int, while Upper is nullable, so an absent upper bound stays distinguishable
/// from any number.
/// </summary>
private int _lower;
private IValueSpecification _lowerValue;
private int? _upper;
private IValueSpecification _upperValue;
private List<IConnectorEnd> _end = new List<IConnectorEnd>();
private IConnectableElementTemplateParameter _templateParameter;
private List<IComment> _ownedComment = new List<IComment>();
private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
private IRedefinableElement _owner;
private IType _type;
private ITemplateParameter _owningTemplateParameter;
private List<IDependency> _clientDependency = new List<IDependency>();
private IStringExpression _nameExpression;
private INamespace _namespace;
private string _qualifiedName;
private VisibilityKind _visibility;

public string Default { get
	{
		return this._default;
	} set
	{
		this._default = value;
	} }
public IValueSpecification DefaultValue { get
	{
		return this._defaultValue;
	} set
	{
		this._defaultValue = value;
	} }
public ParameterDirectionKind Direction { get
	{
		return this._direction;
	} set
	{
		this._direction = value;
	} }
public ParameterEffectKind Effect { get
	{
		return this._effect;
	} set
	{
		this._effect = value;
	} }
public bool IsException { get
	{
		return this._isException;
	} set
	{
		this._isException = value;
	} }
public bool IsStream { get
	{
		return this._isStream;
	} set
	{
		this._isStream = value;
	} }
public IOperation Operation { get
	{
		return this._operation;
	} set
	{
		this._operation = value;
	} }
public List<IParameterSet> ParameterSet { get
	{
		return this._parameterSet;
	} set
	{
		this._parameterSet = value;
	} }
public bool IsOrdered { get
	{
		return this._isOrdered;
	} set
	{
		this._isOrdered = value;
	} }
public bool IsUnique { get
	{
		return this._isUnique;
	} set
	{
		this._isUnique = value;
	} }
public int Lower { get
	{
		return this._lower;
	} set
	{
		this._lower = value;
	} }
public IValueSpecification LowerValue { get
	{
		return this._lowerValue;
	} set
	{
		this._lowerValue = value;
	} }
public int? Upper { get
	{
		return this._upper;
	} set
	{
		this._upper = value;
	} }
public IValueSpecification UpperValue { get
	{
		return this._upperValue;
	} set
	{
		this._upperValue = value;
	} }
public List<IConnectorEnd> End { get
	{
		return this._end;
	} set
	{
		this._end = value;
	} }
public IConnectableElementTemplateParameter TemplateParameter { get
	{
		return this._templateParameter;
	} set
	{
		this._templateParameter = value;
	} }
public List<IComment> OwnedComment { get
	{
		return this._ownedComment;
	} set
	{
		this._ownedComment = value;
	} }
public List<IRedefinableElement> OwnedElement { get
	{
		return this._ownedElement;
	} set
	{
		this._ownedElement = value;
	} }
public IRedefinableElement Owner { get
	{
		return this._owner;
	} set
	{
		this._owner = value;
	} }
public IType Type { get
	{
		return this._type;
	} set
	{
		this._type = value;
	} }
public ITemplateParameter OwningTemplateParameter { get
	{
		return this._owningTemplateParameter;
	} set
	{
		this._owningTemplateParameter = value;
	} }
public List<IDependency> ClientDependency { get
	{
		return this._clientDependency;
	} set
	{
		this._clientDependency = value;
	} }
public IStringExpression NameExpression { get
	{
		return this._nameExpression;
	} set
	{
		this._nameExpression = value;
	} }
public INamespace Namespace { get
	{
		return this._namespace;
	} set
	{
		this._namespace = value;
	} }
public string QualifiedName { get
	{
		return this._qualifiedName;
	} set
	{
		this._qualifiedName = value;
	} }
public VisibilityKind Visibility { get
	{
		return this._visibility;
	} set
	{
		this._visibility = value;
	} }
/// <summary>
/// Each interface member reads and writes through the public property, so there is a single backing
/// field per member.
/// </summary>
bool IMultiplicityElement.IsOrdered { get
	{
		return this.IsOrdered;
	} set
	{
		this.IsOrdered = value;
	} }
bool IMultiplicityElement.IsUnique { get
	{
		return this.IsUnique;
	} set
	{
		this.IsUnique = value;
	} }
int IMultiplicityElement.Lower { get
	{
		return this.Lower;
	} set
	{
		this.Lower = value;
	} }
IValueSpecification IMultiplicityElement.LowerValue { get
	{
		return this.LowerValue;
	} set
	{
		this.LowerValue = value;
	} }
int? IMultiplicityElement.Upper { get
	{
		return this.Upper;
	} set
	{
		this.Upper = value;
	} }
IValueSpecification IMultiplicityElement.UpperValue { get
	{
		return this.UpperValue;
	} set
	{
		this.UpperValue = value;
	} }
List<IConnectorEnd> IConnectableElement.End { get
	{
		return this.End;
	} set
	{
		this.End = value;
	} }
IConnectableElementTemplateParameter IConnectableElement.TemplateParameter { get
	{
		return TemplateParameter;
	} set
	{
		TemplateParameter = value;
	} }
List<IComment> IElement.OwnedComment { get
	{
		return this.OwnedComment;
	} set
	{
		this.OwnedComment = value;
	} }
List<IRedefinableElement> IElement.OwnedElement { get
	{
		return this.OwnedElement;
	} set
	{
		this.OwnedElement = value;
	} }
IRedefinableElement IElement.Owner { get
	{
		return this.Owner;
	} set
	{
		this.Owner = value;
	} }
IType ITypedElement.Type { get
	{
		return this.Type;
	} set
	{
		this.Type = value;
	} }
ITemplateParameter IParameterableElement.OwningTemplateParameter { get
	{
		return this.OwningTemplateParameter;
	} set
	{
		this.OwningTemplateParameter = value;
	} }
/// <summary>
/// The setter casts to IConnectableElementTemplateParameter, so assigning any other
/// ITemplateParameter kind through this interface throws InvalidCastException. A null value passes
/// the cast unchanged.
/// </summary>
ITemplateParameter IParameterableElement.TemplateParameter { get
	{
		return TemplateParameter;
	} set
	{
		TemplateParameter = (IConnectableElementTemplateParameter)value;
	} }
List<IDependency> INamedElement.ClientDependency { get
	{
		return this.ClientDependency;
	} set
	{
		this.ClientDependency = value;
	} }
/// <summary>
/// Name is not declared in this class, so this maps to the Name inherited from the base.
/// </summary>
string INamedElement.Name { get
	{
		return this.Name;
	} set
	{
		this.Name = value;
	} }
IStringExpression INamedElement.NameExpression { get
	{
		return this.NameExpression;
	} set
	{
		this.NameExpression = value;
	} }
INamespace INamedElement.Namespace { get
	{
		return this.Namespace;
	} set
	{
		this.Namespace = value;
	} }
string INamedElement.QualifiedName { get
	{
		return this.QualifiedName;
	} set
	{
		this.QualifiedName = value;
	} }
VisibilityKind INamedElement.Visibility { get
	{
		return this.Visibility;
	} set
	{
		this.Visibility = value;
	} }

/// <summary>
/// Internal constructor that only marks the XMI kind; all member values come from LoadContent or
/// later assignments.
/// </summary>
internal Parameter(XmiFile file, XmiElement parent) : 
base(file, parent)
{
	this.XmiType = XmiType.UmlParameter;
}

/// <summary>
/// A null parent gives null. When the base lookup has no IParameter, the method builds one only if
/// the parent has an element or an attribute called name, and returns null otherwise.
/// </summary>
public static IParameter? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
{
	if (parentXElem is null)
	{
		return null;
	}
	IParameter? parameter = XmiElement.Load(file, owner, parentXElem, name) as IParameter;
	if (parameter == null && (parentXElem.Element(name) != null || parentXElem.Attribute(name) != null))
	{
		parameter = new Parameter(file, owner);
		// A reference attribute alone, such as type="id7", is kept as a reference, while a child
		// element with that name takes precedence and is parsed.
		if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
		{
			((XmiElement)parameter).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
		}
		else
		{
			((Parameter)parameter).LoadContent(parentXElem.Element(name));
		}
		return parameter;
	}
	return parameter;
}

/// <summary>
/// Parses any non-null xelem into a new Parameter whenever the base lookup does not already return
/// an IParameter.
/// </summary>
public static IParameter? Load(XmiFile file, XmiElement? owner, XElement? xelem)
{
	if (xelem is null)
	{
		return null;
	}
	IParameter? parameter = XmiElement.Load(file, owner, xelem) as IParameter;
	if (parameter == null)
	{
		parameter = new Parameter(file, owner);
		((Parameter)parameter).LoadContent(xelem);
	}
	return parameter;
}

/// <summary>
/// Loads the base part first, then each member by its XMI name, with this parameter passed as owner
/// to nested loads.
/// </summary>
protected override void LoadContent(XElement? xelem)
{
	if (xelem is null)
	{
		return;
	}
	base.LoadContent(xelem);
	Default = xelem.GetAttributeOrElementValue("default");
	DefaultValue = ValueSpecification.Load(base.File, this, xelem, "defaultValue");
	Direction = ParameterDirectionKind.Load(base.File, this, xelem, "direction");
	Effect = ParameterEffectKind.Load(base.File, this, xelem, "effect");
	// The boolean flags and name strings are read as values, not as nested elements, and then
	// converted.
	IsException = xelem.GetAttributeOrElementValue("isException").GetBoolean();
	IsStream = xelem.GetAttributeOrElementValue("isStream").GetBoolean();
	// These loaders are fully qualified because, inside this class, the simple names Operation,
	// ParameterSet, Type, TemplateParameter and Namespace bind to this class's own properties
	// rather than to the types.
	Operation = ElleRen.Core.Xmi.Elements.Uml.Operation.Load(base.File, this, xelem, "operation");
	ParameterSet = XmiElement.LoadList<IParameterSet>(base.File, this, xelem, "parameterSet", ElleRen.Core.Xmi.Elements.Uml.ParameterSet.Load);
	IsOrdered = xelem.GetAttributeOrElementValue("isOrdered").GetBoolean();
	// Passes true, matching the field's initial value, while the other flags pass no argument.
	IsUnique = xelem.GetAttributeOrElementValue("isUnique").GetBoolean(true);
	// Lower takes 0 as its fallback, whereas Upper takes default(int?), which is null. For
	// example, a parameter with no upper entry reloads with Upper null.
	Lower = xelem.GetAttributeOrElementValue("lower").ParseIntInvariant(0);
	LowerValue = ValueSpecification.Load(base.File, this, xelem, "lowerValue");
	Upper = xelem.GetAttributeOrElementValue("upper").ParseNullableIntInvariant(default(int?));
	UpperValue = ValueSpecification.Load(base.File, this, xelem, "upperValue");
	End = XmiElement.LoadList<IConnectorEnd>(base.File, this, xelem, "end", ConnectorEnd.Load);
	TemplateParameter = ConnectableElementTemplateParameter.Load(base.File, this, xelem, "templateParameter");
	OwnedComment = XmiElement.LoadList<IComment>(base.File, this, xelem, "ownedComment", Comment.Load);
	OwnedElement = XmiElement.LoadList<IRedefinableElement>(base.File, this, xelem, "ownedElement", RedefinableElement.Load);
	Owner = RedefinableElement.Load(base.File, this, xelem, "owner");
	Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(base.File, this, xelem, "type");
	OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(base.File, this, xelem, "owningTemplateParameter");
	ClientDependency = XmiElement.LoadList<IDependency>(base.File, this, xelem, "clientDependency", Dependency.Load);
	Name = xelem.GetAttributeOrElementValue("name");
	NameExpression = StringExpression.Load(base.File, this, xelem, "nameExpression");
	Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(base.File, this, xelem, "namespace");
	QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
	Visibility = VisibilityKind.Load(base.File, this, xelem, "visibility");
}

/// <summary>
/// The four flags are written as attributes before base.SaveContent and before any child element.
/// XmlTextWriter rejects an attribute once content has started inside the element, so moving these
/// lines lower would throw.
/// </summary>
public override void SaveContent(XmlTextWriter xw)
{
	xw.WriteAttributeString("isException", XmlUtils.BooleanToString(_isException));
	xw.WriteAttributeString("isStream", XmlUtils.BooleanToString(_isStream));
	xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
	xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
	base.SaveContent(xw);
	// Default and QualifiedName are written only when non-null, so a null string produces no
	// element at all rather than an empty one.
	if (Default != null)
	{
		xw.WriteElementString("default", Default);
	}
	DefaultValue?.Save(xw, "defaultValue");
	Direction?.Save(xw, "direction");
	Effect?.Save(xw, "effect");
	Operation?.Save(xw, "operation");
	SaveArray(xw, "parameterSet", ParameterSet);
	// Lower is always written, even when 0, and InvariantCulture keeps its digits independent of
	// the machine locale, in line with the invariant parse on load.
	xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
	LowerValue?.Save(xw, "lowerValue");
	// Upper is written only when it has a value. A parameter with Upper null saves no upper
	// element and so reloads as null.
	if (Upper.HasValue)
	{
		xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
	}
	UpperValue?.Save(xw, "upperValue");
	SaveArray(xw, "end", End);
	// Reference members are saved with null-conditional calls, so an unset member leaves no trace
	// in the output.
	TemplateParameter?.Save(xw, "templateParameter");
	SaveArray(xw, "ownedComment", OwnedComment);
	SaveArray(xw, "ownedElement", OwnedElement);
	Owner?.Save(xw, "owner");
	Type?.Save(xw, "type");
	OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
	SaveArray(xw, "clientDependency", ClientDependency);
	NameExpression?.Save(xw, "nameExpression");
	Namespace?.Save(xw, "namespace");
	if (QualifiedName != null)
	{
		xw.WriteElementString("qualifiedName", QualifiedName);
	}
	Visibility?.Save(xw, "visibility");
}
}
