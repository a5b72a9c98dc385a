/*
 * Reads and writes a UML information flow element in an XMI document. The two static Load methods
 * first ask the base XmiElement lookup for an existing IInformationFlow. If there is none, they
 * build a new instance and either fill it through LoadContent from XML or turn it into a reference
 * from an attribute value. LoadContent replaces each related-element list and single reference in
 * turn. SaveContent writes the same members back to an XmlTextWriter in the same order. Explicit
 * interface members forward to the public properties, so both views share one set of backing
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Implements IInformationFlow on top of XmiElement. Its state is a set of mutable lists and single
/// references, with no checks or derived values between them; for example, RelatedElement is stored
/// independently and is not computed from Source and Target.
/// </summary>
public class InformationFlow : XmiElement, IInformationFlow
{
	/// <summary>
	/// Backing fields for the single-valued members, null until LoadContent or a setter assigns
	/// them. The XMI load and save paths treat null as absent.
	/// </summary>
	private VisibilityKind _visibility;
	private IRedefinableElement _owner;
	private ITemplateParameter _owningTemplateParameter;
	private ITemplateParameter _templateParameter;
	private IStringExpression _nameExpression;
	private INamespace _namespace;
	private string _qualifiedName;

	/// <summary>
	/// Each list property starts as an empty list, so a new element can be appended to without null
	/// checks. The getter returns the live list and the setter swaps the reference without copying,
	/// so callers that keep a list share it with this element.
	/// </summary>
	private List<IClassifier> _conveyed = new List<IClassifier>();
	public List<IClassifier> Conveyed
	{
		get { return _conveyed; }
		set { _conveyed = value; }
	}

	private List<INamedElement> _informationSource = new List<INamedElement>();
	public List<INamedElement> InformationSource
	{
		get { return _informationSource; }
		set { _informationSource = value; }
	}

	private List<INamedElement> _informationTarget = new List<INamedElement>();
	public List<INamedElement> InformationTarget
	{
		get { return _informationTarget; }
		set { _informationTarget = value; }
	}

	private List<IRelationship> _realization = new List<IRelationship>();
	public List<IRelationship> Realization
	{
		get { return _realization; }
		set { _realization = value; }
	}

	private List<IActivityEdge> _realizingActivityEdge = new List<IActivityEdge>();
	public List<IActivityEdge> RealizingActivityEdge
	{
		get { return _realizingActivityEdge; }
		set { _realizingActivityEdge = value; }
	}

	private List<IConnector> _realizingConnector = new List<IConnector>();
	public List<IConnector> RealizingConnector
	{
		get { return _realizingConnector; }
		set { _realizingConnector = value; }
	}

	private List<IMessage> _realizingMessage = new List<IMessage>();
	public List<IMessage> RealizingMessage
	{
		get { return _realizingMessage; }
		set { _realizingMessage = value; }
	}

	/// <summary>
	/// Source and Target are also exposed through IDirectedRelationship further down; both paths
	/// reach these same fields.
	/// </summary>
	private List<IRedefinableElement> _source = new List<IRedefinableElement>();
	public List<IRedefinableElement> Source
	{
		get { return _source; }
		set { _source = value; }
	}

	private List<IRedefinableElement> _target = new List<IRedefinableElement>();
	public List<IRedefinableElement> Target
	{
		get { return _target; }
		set { _target = value; }
	}

	public VisibilityKind Visibility
	{
		get { return _visibility; }
		set { _visibility = value; }
	}

	private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> RelatedElement
	{
		get { return _relatedElement; }
		set { _relatedElement = value; }
	}

	private List<IComment> _ownedComment = new List<IComment>();
	public List<IComment> OwnedComment
	{
		get { return _ownedComment; }
		set { _ownedComment = value; }
	}

	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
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

	public ITemplateParameter OwningTemplateParameter
	{
		get { return _owningTemplateParameter; }
		set { _owningTemplateParameter = value; }
	}

	public ITemplateParameter TemplateParameter
	{
		get { return _templateParameter; }
		set { _templateParameter = value; }
	}

	private List<IDependency> _clientDependency = new List<IDependency>();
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
	
	// Explicit interface implementations
	List<IRedefinableElement> IDirectedRelationship.Source
	{
		// Each explicit member calls the matching public property rather than the field. Reads and
		// writes through an interface therefore behave exactly like direct ones.
		get { return Source; }
		set { Source = value; }
	}

	List<IRedefinableElement> IDirectedRelationship.Target
	{
		get { return Target; }
		set { Target = value; }
	}

	List<IRedefinableElement> IRelationship.RelatedElement
	{
		get { return RelatedElement; }
		set { RelatedElement = value; }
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

	ITemplateParameter IParameterableElement.OwningTemplateParameter
	{
		get { return OwningTemplateParameter; }
		set { OwningTemplateParameter = value; }
	}

	ITemplateParameter IParameterableElement.TemplateParameter
	{
		get { return TemplateParameter; }
		set { TemplateParameter = value; }
	}

	List<IDependency> INamedElement.ClientDependency
	{
		get { return ClientDependency; }
		set { ClientDependency = value; }
	}

	/// <summary>
	/// Name has no field here; it forwards to the Name inherited from XmiElement, which LoadContent
	/// sets.
	/// </summary>
	string INamedElement.Name { get => Name; set => Name = value; }

	IStringExpression INamedElement.NameExpression
	{
		get { return NameExpression; }
		set { NameExpression = value; }
	}

	INamespace INamedElement.Namespace
	{
		get { return Namespace; }
		set { Namespace = value; }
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
	
	// Constructor
	internal InformationFlow(XmiFile file, XmiElement parent) : base(file, parent)
	{
		// Tags the instance with its XMI type after the base constructor has run. The constructor
		// is internal, so outside code gets instances through the static Load methods.
		XmiType = XmiType.UmlInformationFlow;
	}

	// Static Load methods
	public static IInformationFlow Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		// A missing parent element yields null rather than an exception, so callers can pass
		// optional XML straight in.
		if (parentXElem == null) return null;

		// The base lookup may return null or an element of another type; the `as` cast turns both
		// cases into null, and either way a new InformationFlow is built.
		var iinformationFlow = XmiElement.Load(file, owner, parentXElem, name) as IInformationFlow;
		if (iinformationFlow == null)
		{
			// Returns null when the parent has neither a child element nor an attribute called
			// name, so no empty object is created for absent data.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
			iinformationFlow = new InformationFlow(file, owner);

			// An attribute alone makes this a reference via SetReferenceFromAttribute. Given both
			// a child element and an attribute with the same name, the element wins and its
			// content is loaded.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				iinformationFlow.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((InformationFlow)iinformationFlow).LoadContent(parentXElem.Element(name));
		}
		return iinformationFlow;
	}

	public static IInformationFlow Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		// Unlike the overload above, this takes the element itself, so there is no attribute or
		// reference case. Any non-null element missed by the lookup is loaded as full content.
		if (xelem == null) return null;

		var iinformationFlow = XmiElement.Load(file, owner, xelem) as IInformationFlow;
		if (iinformationFlow == null)
		{
			iinformationFlow = new InformationFlow(file, owner);
			((InformationFlow)iinformationFlow).LoadContent(xelem);
		}
		return iinformationFlow;
	}

	// LoadContent
	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null) return;

		// Base content is loaded first, before this type's own members are read.
		base.LoadContent(xelem);

		// Each LoadList call assigns a new list. Anything held in these properties before
		// LoadContent is replaced rather than merged. Each entry is built by the given
		// element-type loader with this flow as its parent.
		Conveyed = LoadList<IClassifier>(File, this, xelem, "conveyed", (file, parent, elem) => Classifier.Load(file, parent, elem));
		InformationSource = LoadList<INamedElement>(File, this, xelem, "informationSource", (file, parent, elem) => NamedElement.Load(file, parent, elem));
		InformationTarget = LoadList<INamedElement>(File, this, xelem, "informationTarget", (file, parent, elem) => NamedElement.Load(file, parent, elem));
		Realization = LoadList<IRelationship>(File, this, xelem, "realization", (file, parent, elem) => Relationship.Load(file, parent, elem));
		RealizingActivityEdge = LoadList<IActivityEdge>(File, this, xelem, "realizingActivityEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
		RealizingConnector = LoadList<IConnector>(File, this, xelem, "realizingConnector", (file, parent, elem) => Connector.Load(file, parent, elem));
		RealizingMessage = LoadList<IMessage>(File, this, xelem, "realizingMessage", (file, parent, elem) => Message.Load(file, parent, elem));
		Source = LoadList<IRedefinableElement>(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		Target = LoadList<IRedefinableElement>(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		// Visibility comes from VisibilityKind.Load and may be null if the XML has no visibility;
		// SaveContent then skips it.
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		RelatedElement = LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
		OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		Owner = RedefinableElement.Load(File, this, xelem, "owner");
		OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
		// Name and QualifiedName are plain strings read from an attribute or child element of the
		// same name, with no further parsing.
		Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
	}

	// SaveContent
	public override void SaveContent(XmlTextWriter xw)
	{
		// Base content is written first, then members in the same order LoadContent reads them.
		base.SaveContent(xw);
		
		SaveArray(xw, "conveyed", Conveyed);
		SaveArray(xw, "informationSource", InformationSource);
		SaveArray(xw, "informationTarget", InformationTarget);
		SaveArray(xw, "realization", Realization);
		SaveArray(xw, "realizingActivityEdge", RealizingActivityEdge);
		SaveArray(xw, "realizingConnector", RealizingConnector);
		SaveArray(xw, "realizingMessage", RealizingMessage);
		SaveArray(xw, "source", Source);
		SaveArray(xw, "target", Target);
		// This and the single references below are written only when non-null. The IXmiElement
		// casts leave null as null but throw InvalidCastException for a non-null object that does
		// not implement IXmiElement.
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "relatedElement", RelatedElement);
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		((IXmiElement)Owner)?.Save(xw, "owner");
		((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
		((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
		SaveArray(xw, "clientDependency", ClientDependency);
		((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
		((IXmiElement)Namespace)?.Save(xw, "namespace");
		// QualifiedName is always written as a child element, even though loading also accepts it
		// as an attribute.
		if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
	}
}
