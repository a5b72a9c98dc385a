/*
 * Reads and writes a UML Constraint as an XMI element, holding its metamodel attributes in
 * separate fields. Instances come only from the two static Load methods. These first ask the
 * shared XmiElement loader for a result and otherwise build an object, either as a reference from
 * an attribute or by reading a child element through LoadContent. SaveContent mirrors LoadContent,
 * emitting the inherited content first and then each property in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Represents the UML 2.5.1 metamodel class Constraint.
/// </summary>
public class Constraint : XmiElement, IConstraint
{
	/// <summary>
	/// This atrribute represent the metamodel attribute constrainedElement.
	/// </summary>
	private List<IRedefinableElement> _constrainedElement = [];
	/// <summary>
	/// ConstrainedElement, Context, Specification and Visibility are public members without
	/// explicit interface forwarders.
	/// </summary>
	public List<IRedefinableElement> ConstrainedElement { get => _constrainedElement; set => _constrainedElement = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute context.
	/// </summary>
	private INamespace? _context;
	public INamespace? Context { get => _context; set => _context = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute specification.
	/// </summary>
	private IValueSpecification? _specification;
	public IValueSpecification? Specification { get => _specification; set => _specification = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute visibility.
	/// </summary>
	private VisibilityKind? _visibility;
	public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute owningTemplateParameter.
	/// </summary>
	private ITemplateParameter? _owningTemplateParameter;
	public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
	/// <summary>
	/// The explicit IParameterableElement and INamedElement members forward to the public
	/// properties, so either view shares one backing field.
	/// </summary>
	ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute templateParameter.
	/// </summary>
	private ITemplateParameter? _templateParameter;
	public ITemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
	ITemplateParameter? IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute clientDependency.
	/// </summary>
	private List<IDependency> _clientDependency = [];
	public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
	List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute name.
	/// </summary>
	string? INamedElement.Name { get => Name; set => Name = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute nameExpression.
	/// </summary>
	private IStringExpression? _nameExpression;
	public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
	IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute namespace.
	/// </summary>
	private INamespace? _namespace;
	public INamespace? Namespace { get => _namespace; set => _namespace = value; }
	INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute qualifiedName.
	/// </summary>
	private string? _qualifiedName;
	public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
	string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute visibility.
	/// </summary>
	VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute ownedComment.
	/// </summary>
	private List<IComment> _ownedComment = [];
	public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
	List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute ownedElement.
	/// </summary>
	private List<IRedefinableElement> _ownedElement = [];
	public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
	List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute owner.
	/// </summary>
	private IRedefinableElement? _owner;
	public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
	IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

	/// <summary>
	/// The constructor is internal, so outside code obtains instances through Load. XmiType marks
	/// each instance as a UML Constraint.
	/// </summary>
	internal Constraint(XmiFile file, XmiElement parent) : base(file, parent)
	{
		XmiType = XmiType.UmlConstraint;
	}

	/// <summary>
	/// Returns null when parentXElem is null, or when it has neither a child element nor an
	/// attribute named name. With both present, the child element is loaded and the attribute is
	/// ignored.
	/// </summary>
	public static IConstraint? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
	{
		if (parentXElem == null)
			return null;
		// A result that is not an IConstraint becomes null through the as cast and is replaced by
		// a new Constraint.
		var res = XmiElement.Load(file, owner, parentXElem, name) as IConstraint;
		if (res == null)
		{
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
			res = new Constraint(file, owner);
			// The attribute-only form, such as <x specification="id1"/>, produces a Constraint
			// whose reference is set from "id1" instead of a loaded body.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				res.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((Constraint)res).LoadContent(parentXElem.Element(name));
		}
		return res;
	}

	/// <summary>
	/// xelem is the Constraint's own element, so any non-null element that the shared loader does
	/// not resolve is read fully into a new instance.
	/// </summary>
	public static IConstraint? Load(XmiFile file, XmiElement? owner, XElement? xelem)
	{
		if (xelem == null)
			return null;
		var res = XmiElement.Load(file, owner, xelem) as IConstraint;
		if (res == null)
		{
			res = new Constraint(file, owner);
			((Constraint)res).LoadContent(xelem);
		}
		return res;
	}

	/// <summary>
	/// A null element returns before anything is touched. Otherwise every property below is
	/// reassigned, including lists, which replace the previous list object.
	/// </summary>
	protected override void LoadContent(XElement? xelem)
	{
		if (xelem == null)
			return;

		// The inherited content is read before the Constraint-specific properties.
		base.LoadContent(xelem);

		ConstrainedElement = LoadList<IRedefinableElement>(File, this, xelem, "constrainedElement", (XmiFile file, XmiElement parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
		// Context and Namespace use the same loader but read different names, so the two can hold
		// different namespaces.
		Context = Elements.Uml.Namespace.Load(File, this, xelem, "context");
		Specification = ValueSpecification.Load(File, this, xelem, "specification");
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		// Elements.Uml.TemplateParameter must be fully qualified, because the bare name resolves
		// to the TemplateParameter property of this class, whose type is ITemplateParameter.
		OwningTemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		TemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement? elem) => Dependency.Load(file, parent, elem));
		// Name and QualifiedName are read as strings by the extension method instead of through an
		// element loader.
		Name = xelem.GetAttributeOrElementValue("name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
		OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement? elem) => Comment.Load(file, parent, elem));
		OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
		Owner = RedefinableElement.Load(File, this, xelem, "owner");
	}

	/// <summary>
	/// The write order follows LoadContent after the base content. Single-valued properties that
	/// are null are skipped, while lists are always handed to SaveArray.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		base.SaveContent(xw);

		SaveArray(xw, "constrainedElement", ConstrainedElement);
		Context?.Save(xw, "context");
		Specification?.Save(xw, "specification");
		Visibility?.Save(xw, "visibility");
		OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
		TemplateParameter?.Save(xw, "templateParameter");
		SaveArray(xw, "clientDependency", ClientDependency);
		NameExpression?.Save(xw, "nameExpression");
		Namespace?.Save(xw, "namespace");
		// QualifiedName is written as a text child element only when set, so a null value leaves
		// no element behind.
		if (QualifiedName != null)
			xw.WriteElementString("qualifiedName", QualifiedName);
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		Owner?.Save(xw, "owner");
	}
}
