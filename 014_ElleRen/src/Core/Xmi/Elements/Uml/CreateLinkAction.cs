/*
 * Models a UML create-link action as an element that is read from and written back to an XMI
 * document. Each UML property sits in a private field behind a public property, and the explicit
 * interface implementations forward to those same properties, so every interface view reads and
 * writes one shared state. The static Load methods either return the element that XmiElement.Load
 * resolves or build a new instance and fill it through LoadContent. SaveContent writes the same
 * property names that LoadContent reads, so a loaded element can be saved back in the same shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Implements ICreateLinkAction together with its inherited interfaces (action, executable node,
/// activity node, redefinable, named element, element) by hand, with one backing field per
/// property.
/// </summary>
public class CreateLinkAction : XmiElement, ICreateLinkAction
{
	/// <summary>
	/// Every list field starts as an empty list, so a getter returns null only after a setter has
	/// assigned null; LoadContent replaces each list with a new one instead of appending to it.
	/// </summary>
	private List<ILinkEndCreationData> _endData = new List<ILinkEndCreationData>();
	private List<IInputPin> _inputValue = new List<IInputPin>();
	/// <summary>
	/// Single-reference fields default to null, and SaveContent skips any of them that are still
	/// null.
	/// </summary>
	private IClassifier _context;
	private List<IInputPin> _input = new List<IInputPin>();
	/// <summary>
	/// Both boolean fields default to false and are always written as attributes, even when false.
	/// </summary>
	private bool _isLocallyReentrant;
	private List<IConstraint> _localPostcondition = new List<IConstraint>();
	private List<IConstraint> _localPrecondition = new List<IConstraint>();
	private List<IOutputPin> _output = new List<IOutputPin>();
	private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
	private IActivity _activity;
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
	/// <summary>
	/// The qualified name is stored as given and never computed from Namespace or Name here.
	/// </summary>
	private string _qualifiedName;
	/// <summary>
	/// Visibility is saved through a null-conditional call, so a null value writes no visibility
	/// element at all.
	/// </summary>
	private VisibilityKind _visibility;
	private List<IComment> _ownedComment = new List<IComment>();
	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	private IRedefinableElement _owner;
	
	public List<ILinkEndCreationData> EndData
	{
		get
		{
			return _endData;
		}
		set
		{
			_endData = value;
		}
	}
	
	/// <summary>
	/// The getter builds a new filtered list, so adding to the returned list does not change
	/// EndData. The setter keeps only items that are also ILinkEndCreationData and drops the rest
	/// without warning: a list of three where one item is a plain ILinkEndData leaves two in
	/// EndData. Passing null makes OfType throw ArgumentNullException.
	/// </summary>
	List<ILinkEndData> ILinkAction.EndData
	{
		get
		{
			return EndData.OfType<ILinkEndData>().ToList();
		}
		set
		{
			EndData = value.OfType<ILinkEndCreationData>().ToList();
		}
	}

	/// <summary>
	/// Unlike EndData, this forwards the same list instance, so changes made through the interface
	/// show up in InputValue.
	/// </summary>
	List<IInputPin> ILinkAction.InputValue
	{
		get
		{
			return InputValue;
		}
		set
		{
			InputValue = value;
		}
	}

	public List<IInputPin> InputValue
	{
		get
		{
			return _inputValue;
		}
		set
		{
			_inputValue = value;
		}
	}
	
	public IClassifier Context
	{
		get
		{
			return _context;
		}
		set
		{
			_context = value;
		}
	}

	public List<IInputPin> Input
	{
		get
		{
			return _input;
		}
		set
		{
			_input = value;
		}
	}

	public bool IsLocallyReentrant
	{
		get
		{
			return _isLocallyReentrant;
		}
		set
		{
			_isLocallyReentrant = value;
		}
	}

	public List<IConstraint> LocalPostcondition
	{
		get
		{
			return _localPostcondition;
		}
		set
		{
			_localPostcondition = value;
		}
	}

	public List<IConstraint> LocalPrecondition
	{
		get
		{
			return _localPrecondition;
		}
		set
		{
			_localPrecondition = value;
		}
	}

	public List<IOutputPin> Output
	{
		get
		{
			return _output;
		}
		set
		{
			_output = value;
		}
	}

	public List<IExceptionHandler> Handler
	{
		get
		{
			return _handler;
		}
		set
		{
			_handler = value;
		}
	}

	public IActivity Activity
	{
		get
		{
			return _activity;
		}
		set
		{
			_activity = value;
		}
	}

	public List<IActivityGroup> InGroup
	{
		get
		{
			return _inGroup;
		}
		set
		{
			_inGroup = value;
		}
	}

	public List<IInterruptibleActivityRegion> InInterruptibleRegion
	{
		get
		{
			return _inInterruptibleRegion;
		}
		set
		{
			_inInterruptibleRegion = value;
		}
	}

	public List<IActivityPartition> InPartition
	{
		get
		{
			return _inPartition;
		}
		set
		{
			_inPartition = value;
		}
	}

	public IStructuredActivityNode InStructuredNode
	{
		get
		{
			return _inStructuredNode;
		}
		set
		{
			_inStructuredNode = value;
		}
	}

	public List<IActivityEdge> Incoming
	{
		get
		{
			return _incoming;
		}
		set
		{
			_incoming = value;
		}
	}

	public List<IActivityEdge> Outgoing
	{
		get
		{
			return _outgoing;
		}
		set
		{
			_outgoing = value;
		}
	}

	public List<IActivityNode> RedefinedNode
	{
		get
		{
			return _redefinedNode;
		}
		set
		{
			_redefinedNode = value;
		}
	}

	public bool IsLeaf
	{
		get
		{
			return _isLeaf;
		}
		set
		{
			_isLeaf = value;
		}
	}
	
	public List<IRedefinableElement> RedefinedElement
	{
		get
		{
			return _redefinedElement;
		}
		set
		{
			_redefinedElement = value;
		}
	}

	public List<IClassifier> RedefinitionContext
	{
		get
		{
			return _redefinitionContext;
		}
		set
		{
			_redefinitionContext = value;
		}
	}

	public List<IDependency> ClientDependency
	{
		get
		{
			return _clientDependency;
		}
		set
		{
			_clientDependency = value;
		}
	}

	public IStringExpression NameExpression
	{
		get
		{
			return _nameExpression;
		}
		set
		{
			_nameExpression = value;
		}
	}

	public INamespace Namespace
	{
		get
		{
			return _namespace;
		}
		set
		{
			_namespace = value;
		}
	}

	public string QualifiedName
	{
		get
		{
			return _qualifiedName;
		}
		set
		{
			_qualifiedName = value;
		}
	}

	public VisibilityKind Visibility
	{
		get
		{
			return _visibility;
		}
		set
		{
			_visibility = value;
		}
	}

	public List<IComment> OwnedComment
	{
		get
		{
			return _ownedComment;
		}
		set
		{
			_ownedComment = value;
		}
	}

	public List<IRedefinableElement> OwnedElement
	{
		get
		{
			return _ownedElement;
		}
		set
		{
			_ownedElement = value;
		}
	}

	public IRedefinableElement Owner
	{
		get
		{
			return _owner;
		}
		set
		{
			_owner = value;
		}
	}

	/// <summary>
	/// From here on, each explicit interface member only forwards to the public property of the
	/// same name, so both access paths share one field.
	/// </summary>
	IClassifier IAction.Context
	{
		get
		{
			return Context;
		}
		set
		{
			Context = value;
		}
	}

	List<IInputPin> IAction.Input
	{
		get
		{
			return Input;
		}
		set
		{
			Input = value;
		}
	}

	bool IAction.IsLocallyReentrant
	{
		get
		{
			return IsLocallyReentrant;
		}
		set
		{
			IsLocallyReentrant = value;
		}
	}

	List<IConstraint> IAction.LocalPostcondition
	{
		get
		{
			return LocalPostcondition;
		}
		set
		{
			LocalPostcondition = value;
		}
	}

	List<IConstraint> IAction.LocalPrecondition
	{
		get
		{
			return LocalPrecondition;
		}
		set
		{
			LocalPrecondition = value;
		}
	}

	List<IOutputPin> IAction.Output
	{
		get
		{
			return Output;
		}
		set
		{
			Output = value;
		}
	}

	List<IExceptionHandler> IExecutableNode.Handler
	{
		get
		{
			return Handler;
		}
		set
		{
			Handler = value;
		}
	}

	IActivity IActivityNode.Activity
	{
		get
		{
			return Activity;
		}
		set
		{
			Activity = value;
		}
	}

	List<IActivityGroup> IActivityNode.InGroup
	{
		get
		{
			return InGroup;
		}
		set
		{
			InGroup = value;
		}
	}

	List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
	{
		get
		{
			return InInterruptibleRegion;
		}
		set
		{
			InInterruptibleRegion = value;
		}
	}

	List<IActivityPartition> IActivityNode.InPartition
	{
		get
		{
			return InPartition;
		}
		set
		{
			InPartition = value;
		}
	}

	IStructuredActivityNode IActivityNode.InStructuredNode
	{
		get
		{
			return InStructuredNode;
		}
		set
		{
			InStructuredNode = value;
		}
	}

	List<IActivityEdge> IActivityNode.Incoming
	{
		get
		{
			return Incoming;
		}
		set
		{
			Incoming = value;
		}
	}

	List<IActivityEdge> IActivityNode.Outgoing
	{
		get
		{
			return Outgoing;
		}
		set
		{
			Outgoing = value;
		}
	}

	List<IActivityNode> IActivityNode.RedefinedNode
	{
		get
		{
			return RedefinedNode;
		}
		set
		{
			RedefinedNode = value;
		}
	}

	bool IRedefinableElement.IsLeaf
	{
		get
		{
			return IsLeaf;
		}
		set
		{
			IsLeaf = value;
		}
	}

	List<IRedefinableElement> IRedefinableElement.RedefinedElement
	{
		get
		{
			return RedefinedElement;
		}
		set
		{
			RedefinedElement = value;
		}
	}

	List<IClassifier> IRedefinableElement.RedefinitionContext
	{
		get
		{
			return RedefinitionContext;
		}
		set
		{
			RedefinitionContext = value;
		}
	}

	List<IDependency> INamedElement.ClientDependency
	{
		get
		{
			return ClientDependency;
		}
		set
		{
			ClientDependency = value;
		}
	}

	/// <summary>
	/// Forwards to the Name member this class inherits, which LoadContent fills from the name
	/// attribute or element.
	/// </summary>
	string INamedElement.Name
	{
		get
		{
			return Name;
		}
		set
		{
			Name = value;
		}
	}

	IStringExpression INamedElement.NameExpression
	{
		get
		{
			return NameExpression;
		}
		set
		{
			NameExpression = value;
		}
	}

	INamespace INamedElement.Namespace
	{
		get
		{
			return Namespace;
		}
		set
		{
			Namespace = value;
		}
	}

	string INamedElement.QualifiedName
	{
		get
		{
			return QualifiedName;
		}
		set
		{
			QualifiedName = value;
		}
	}

	VisibilityKind INamedElement.Visibility
	{
		get
		{
			return Visibility;
		}
		set
		{
			Visibility = value;
		}
	}

	List<IComment> IElement.OwnedComment
	{
		get
		{
			return OwnedComment;
		}
		set
		{
			OwnedComment = value;
		}
	}

	List<IRedefinableElement> IElement.OwnedElement
	{
		get
		{
			return OwnedElement;
		}
		set
		{
			OwnedElement = value;
		}
	}

	IRedefinableElement IElement.Owner
	{
		get
		{
			return Owner;
		}
		set
		{
			Owner = value;
		}
	}
	
	/// <summary>
	/// Internal, so instances are created through the static Load methods; setting XmiType marks
	/// the element as a UML create-link action.
	/// </summary>
	internal CreateLinkAction(XmiFile file, XmiElement parent)
		: base(file, parent)
	{
		XmiType = XmiType.UmlCreateLinkAction;
	}
	
	/// <summary>
	/// Resolves a property named name on parentXElem. It returns null when parentXElem is null, and
	/// also when XmiElement.Load yields nothing castable to ICreateLinkAction and there is neither
	/// a child element nor an attribute with that name.
	/// </summary>
	public static ICreateLinkAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
	{
		if (parentXElem == null)
			return null;

		// The as cast turns a resolved element of another type into null, so that case falls
		// through to building a new instance.
		ICreateLinkAction ret = XmiElement.Load(file, owner, parentXElem, name) as ICreateLinkAction;
		if (ret == null)
		{
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				return null;
				
			ret = new CreateLinkAction(file, owner) as ICreateLinkAction;
			// When a child element exists it wins, even if an attribute of the same name is also
			// present. Only an attribute with no child element is treated as a reference, stored
			// through SetReferenceFromAttribute without loading any content.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
			else
				((CreateLinkAction)ret).LoadContent(parentXElem.Element(name));
		}
		return ret;
	}
	
	/// <summary>
	/// Loads from the element itself rather than from a named child; it returns null only for a
	/// null xelem, and otherwise a new instance is filled from xelem when XmiElement.Load gives no
	/// ICreateLinkAction.
	/// </summary>
	public static ICreateLinkAction Load(XmiFile file, XmiElement owner, XElement xelem)
	{
		if (xelem == null)
			return null;
			
		ICreateLinkAction ret = XmiElement.Load(file, owner, xelem) as ICreateLinkAction;
		if (ret == null)
		{
			ret = new CreateLinkAction(file, owner);
			((CreateLinkAction)ret).LoadContent(xelem);
		}
			
		return ret;
	}
	
	/// <summary>
	/// A null xelem leaves the object unchanged. base.LoadContent runs first, and then every
	/// property is read in turn with this as the parent of the loaded children.
	/// </summary>
	protected override void LoadContent(XElement xelem)
	{
		if (xelem == null)
			return;
			
		base.LoadContent(xelem);
		// LoadList is given a factory for each child element it finds under the name endData, so
		// the element type of the list is fixed by the lambda, not by the XML.
		EndData = LoadList(File, this, xelem,  "endData", (file, parent, elem) => LinkEndCreationData.Load(file, parent, elem));
		InputValue = LoadList(File, this, xelem,  "inputValue", (file, parent, elem) => InputPin.Load(file, parent, elem));
		Context = Classifier.Load(File, this, xelem,  "context");
		Input = LoadList(File, this, xelem,  "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
		// Reads the flag from either an attribute or a child element, so it accepts both forms,
		// while SaveContent always writes it as an attribute.
		IsLocallyReentrant = xelem.GetAttributeOrElementValue("isLocallyReentrant").GetBoolean();
		LocalPostcondition = LoadList(File, this, xelem,  "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
		LocalPrecondition = LoadList(File, this, xelem,  "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
		Output = LoadList(File, this, xelem,  "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
		Handler = LoadList(File, this, xelem,  "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
		// Fully qualified because the Activity property of this class hides the Activity type name
		// inside the class body.
		Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
		InGroup = LoadList(File, this, xelem,  "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
		InInterruptibleRegion = LoadList(File, this, xelem,  "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
		InPartition = LoadList(File, this, xelem,  "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
		// Qualified for the same reason as Activity: the InStructuredNode loader type is named
		// through its namespace.
		InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
		Incoming = LoadList(File, this, xelem,  "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
		Outgoing = LoadList(File, this, xelem,  "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
		RedefinedNode = LoadList(File, this, xelem,  "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
		IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
		RedefinedElement = LoadList(File, this, xelem,  "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		RedefinitionContext = LoadList(File, this, xelem,  "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		ClientDependency = LoadList(File, this, xelem,  "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
		// Name and qualifiedName are plain strings read directly, not loaded as elements.
		Name = xelem.GetAttributeOrElementValue("name");
		NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
		// Qualified because the Namespace property hides the Namespace type name here.
		Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
		Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = LoadList(File, this, xelem,  "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
		OwnedElement = LoadList(File, this, xelem,  "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
		// Owner is loaded through the RedefinableElement loader, matching the declared
		// IRedefinableElement type of the field.
		Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
	}

	/// <summary>
	/// Writes this element's content into an element that the caller has already opened; the
	/// element names used match those LoadContent reads.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		// The two flags go out before base.SaveContent and before any child element, because
		// XmlTextWriter only accepts attributes on an element before its content starts.
		xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
		xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
		base.SaveContent(xw);
		// SaveArray writes each list under the given name; the order below follows the order of
		// LoadContent.
		SaveArray(xw, "endData", EndData);
		// The single references after each list, such as Context, are saved with a
		// null-conditional call, so an unset reference writes nothing.
		SaveArray(xw, "inputValue", InputValue);
		((IXmiElement)Context)?.Save(xw, "context");
		SaveArray(xw, "input", Input);
		SaveArray(xw, "localPostcondition", LocalPostcondition);
		SaveArray(xw, "localPrecondition", LocalPrecondition);
		SaveArray(xw, "output", Output);
		SaveArray(xw, "handler", Handler);
		((IXmiElement)Activity)?.Save(xw, "activity");
		SaveArray(xw, "inGroup", InGroup);
		SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
		SaveArray(xw, "inPartition", InPartition);
		((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
		SaveArray(xw, "incoming", Incoming);
		SaveArray(xw, "outgoing", Outgoing);
		SaveArray(xw, "redefinedNode", RedefinedNode);
		SaveArray(xw, "redefinedElement", RedefinedElement);
		SaveArray(xw, "redefinitionContext", RedefinitionContext);
		SaveArray(xw, "clientDependency", ClientDependency);
		((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
		((IXmiElement)Namespace)?.Save(xw, "namespace");
		// A null qualified name is skipped, but an empty string is still written as an empty
		// element.
		if (QualifiedName != null)
			xw.WriteElementString("qualifiedName", QualifiedName);
		// Visibility has its own Save method and is written only when it is not null.
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		// OwnedElement and Owner are written last, in the same order LoadContent reads them.
		SaveArray(xw, "ownedElement", OwnedElement);
		((IXmiElement)Owner)?.Save(xw, "owner");
	}
}
