/*
 * Reads and writes a UML ConsiderIgnoreFragment as an XMI element, keeping each metamodel
 * attribute in its own field. Callers obtain instances through the two static Load methods,
 * because the constructor is internal. Both Load methods first ask the shared XmiElement loader
 * for an existing result, and build a new object from the XML only when that yields nothing of
 * this type. LoadContent then fills every property from child elements or attributes. SaveContent
 * writes the inherited content first and then each property in a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Represents the UML 2.5.1 metamodel class ConsiderIgnoreFragment.
/// </summary>
public class ConsiderIgnoreFragment : XmiElement, IConsiderIgnoreFragment, ICombinedFragment
{
	/// <summary>
	/// This atrribute represent the metamodel attribute message.
	/// </summary>
	private List<INamedElement> _message = [];
	/// <summary>
	/// The setter swaps in the whole list rather than merging into it, so the assignments in
	/// LoadContent discard any items added before the load.
	/// </summary>
	public List<INamedElement> Message { get => _message; set => _message = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute cfragmentGate.
	/// </summary>
	private List<IGate> _cfragmentGate = [];
	public List<IGate> CfragmentGate { get => _cfragmentGate; set => _cfragmentGate = value; }
	/// <summary>
	/// Explicit interface members forward to the public properties, so the class view and the
	/// ICombinedFragment, IInteractionFragment, INamedElement and IElement views read and write the
	/// same backing field.
	/// </summary>
	List<IGate> ICombinedFragment.CfragmentGate { get => CfragmentGate; set => CfragmentGate = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute interactionOperator.
	/// </summary>
	private InteractionOperatorKind _interactionOperator;
	public InteractionOperatorKind InteractionOperator { get => _interactionOperator; set => _interactionOperator = value; }
	InteractionOperatorKind ICombinedFragment.InteractionOperator { get => InteractionOperator; set => InteractionOperator = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute operand.
	/// </summary>
	private List<IInteractionOperand> _operand = [];
	public List<IInteractionOperand> Operand { get => _operand; set => _operand = value; }
	List<IInteractionOperand> ICombinedFragment.Operand { get => Operand; set => Operand = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute covered.
	/// </summary>
	private List<ILifeline> _covered = [];
	public List<ILifeline> Covered { get => _covered; set => _covered = value; }
	List<ILifeline> IInteractionFragment.Covered { get => Covered; set => Covered = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute enclosingInteraction.
	/// </summary>
	private IInteraction? _enclosingInteraction;
	public IInteraction? EnclosingInteraction { get => _enclosingInteraction; set => _enclosingInteraction = value; }
	IInteraction? IInteractionFragment.EnclosingInteraction { get => EnclosingInteraction; set => EnclosingInteraction = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute enclosingOperand.
	/// </summary>
	private IInteractionOperand? _enclosingOperand;
	public IInteractionOperand? EnclosingOperand { get => _enclosingOperand; set => _enclosingOperand = value; }
	IInteractionOperand? IInteractionFragment.EnclosingOperand { get => EnclosingOperand; set => EnclosingOperand = value; }

	/// <summary>
	/// This atrribute represent the metamodel attribute generalOrdering.
	/// </summary>
	private List<IGeneralOrdering> _generalOrdering = [];
	public List<IGeneralOrdering> GeneralOrdering { get => _generalOrdering; set => _generalOrdering = value; }
	List<IGeneralOrdering> IInteractionFragment.GeneralOrdering { get => GeneralOrdering; set => GeneralOrdering = value; }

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
	private VisibilityKind? _visibility;
	public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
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
	/// Setting XmiType here tags every instance, whether loaded or referenced, as a UML
	/// ConsiderIgnoreFragment.
	/// </summary>
	internal ConsiderIgnoreFragment(XmiFile file, XmiElement parent) : base(file, parent)
	{
		XmiType = XmiType.UmlConsiderIgnoreFragment;
	}

	/// <summary>
	/// Resolves the property called name on parentXElem. It returns null when parentXElem is null
	/// or holds neither a child element nor an attribute of that name. An attribute alone yields a
	/// reference object, and a child element yields a fully loaded object.
	/// </summary>
	public static IConsiderIgnoreFragment? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
	{
		if (parentXElem == null)
			return null;
		// The as cast turns a result of some other type into null, which sends it down the path
		// that builds a fresh instance.
		var res = XmiElement.Load(file, owner, parentXElem, name) as IConsiderIgnoreFragment;
		if (res == null)
		{
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
			res = new ConsiderIgnoreFragment(file, owner);
			// A child element takes precedence over an attribute. For example, <x
			// enclosingOperand="id1"/> sets a reference from "id1", while <x
			// enclosingOperand="id1"><enclosingOperand .../></x> loads the child's content and
			// ignores the attribute.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				res.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((ConsiderIgnoreFragment)res).LoadContent(parentXElem.Element(name));
		}
		return res;
	}

	/// <summary>
	/// Unlike the name-based overload, xelem is itself the element to read, so there is no
	/// attribute-reference path. Any non-null xelem the shared loader does not resolve becomes a
	/// new, fully loaded instance.
	/// </summary>
	public static IConsiderIgnoreFragment? Load(XmiFile file, XmiElement? owner, XElement? xelem)
	{
		if (xelem == null)
			return null;
		var res = XmiElement.Load(file, owner, xelem) as IConsiderIgnoreFragment;
		if (res == null)
		{
			res = new ConsiderIgnoreFragment(file, owner);
			((ConsiderIgnoreFragment)res).LoadContent(xelem);
		}
		return res;
	}

	/// <summary>
	/// A null element leaves every property at its current value. Otherwise each property is
	/// overwritten, so absent XML content replaces earlier values with whatever the loaders return.
	/// </summary>
	protected override void LoadContent(XElement? xelem)
	{
		if (xelem == null)
			return;

		// The inherited content is read before this class's own properties, which are all filled
		// afterwards.
		base.LoadContent(xelem);

		// Each lambda converts one matched XML element into an item, with this object passed as
		// the parent of every loaded child.
		Message = LoadList<INamedElement>(File, this, xelem, "message", (XmiFile file, XmiElement parent, XElement? elem) => NamedElement.Load(file, parent, elem));
		CfragmentGate = LoadList<IGate>(File, this, xelem, "cfragmentGate", (XmiFile file, XmiElement parent, XElement? elem) => Gate.Load(file, parent, elem));
		// The null-forgiving operator only silences the nullable warning, and the result is stored
		// as returned.
		InteractionOperator = InteractionOperatorKind.Load(File, this, xelem, "interactionOperator")!;
		Operand = LoadList<IInteractionOperand>(File, this, xelem, "operand", (XmiFile file, XmiElement parent, XElement? elem) => InteractionOperand.Load(file, parent, elem));
		Covered = LoadList<ILifeline>(File, this, xelem, "covered", (XmiFile file, XmiElement parent, XElement? elem) => Lifeline.Load(file, parent, elem));
		EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
		EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
		// The class names are qualified with Elements.Uml. Inside this class, the bare names
		// GeneralOrdering and Namespace would bind to the properties of those names, not to the
		// loader classes.
		GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (XmiFile file, XmiElement parent, XElement? elem) => Elements.Uml.GeneralOrdering.Load(file, parent, elem));
		ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement? elem) => Dependency.Load(file, parent, elem));
		// Name and QualifiedName are read as plain strings rather than through element loaders.
		Name = xelem.GetAttributeOrElementValue("name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement? elem) => Comment.Load(file, parent, elem));
		OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
		Owner = RedefinableElement.Load(File, this, xelem, "owner");
	}

	/// <summary>
	/// The inherited content is written first, and the properties follow in the same order
	/// LoadContent reads them. A reload therefore meets the properties in a predictable sequence.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		base.SaveContent(xw);

		SaveArray(xw, "message", Message);
		SaveArray(xw, "cfragmentGate", CfragmentGate);
		// The null-conditional calls skip a property that is null, so no empty element is written
		// for it.
		InteractionOperator?.Save(xw, "interactionOperator");
		SaveArray(xw, "operand", Operand);
		SaveArray(xw, "covered", Covered);
		EnclosingInteraction?.Save(xw, "enclosingInteraction");
		EnclosingOperand?.Save(xw, "enclosingOperand");
		SaveArray(xw, "generalOrdering", GeneralOrdering);
		SaveArray(xw, "clientDependency", ClientDependency);
		NameExpression?.Save(xw, "nameExpression");
		Namespace?.Save(xw, "namespace");
		// QualifiedName has no loader type, so it is written as a simple child element holding the
		// text.
		if (QualifiedName != null)
			xw.WriteElementString("qualifiedName", QualifiedName);
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		Owner?.Save(xw, "owner");
	}
}
