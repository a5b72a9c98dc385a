/*
 * Reads and writes a UML broadcast signal action as part of an XMI document. The static Load
 * overloads first ask XmiElement.Load for a matching element. Only when that yields no
 * IBroadcastSignalAction do they build a new instance, either as a reference taken from an
 * attribute value or by parsing an XElement through LoadContent. LoadContent fills the properties
 * from attributes or child elements and hands each nested element to its own type's Load.
 * SaveContent writes the properties back in the same order. The explicit interface members forward
 * to the public properties, so both views share one set of backing fields.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class BroadcastSignalAction : XmiElement, IBroadcastSignalAction
{
	/// <summary>
	/// Stamps the element kind as UmlBroadcastSignalAction. Callers outside the assembly obtain
	/// instances through the Load overloads rather than this constructor.
	/// </summary>
	internal BroadcastSignalAction(XmiFile file, XmiElement parent)
		: base(file, parent)
	{
		XmiType = XmiType.UmlBroadcastSignalAction;
	}

	/// <summary>
	/// Reads the property called name from parentXElem. It may be a child element holding a full
	/// definition or an attribute holding only a reference. The result is null when parentXElem is
	/// null, or when neither a child element nor an attribute of that name exists.
	/// </summary>
	public static IBroadcastSignalAction? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
	{
		if (parentXElem == null)
		{
			return null;
		}
		// The `as` cast turns any base result that is not an IBroadcastSignalAction into null, so
		// such a result is ignored and a fresh instance is built instead.
		var a = XmiElement.Load(file, owner, parentXElem, name) as IBroadcastSignalAction;
		if (a == null)
		{
			// This check runs before construction, so a missing property creates no empty element.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
			{
				return null;
			}
			a = new BroadcastSignalAction(file, owner!);
			// An attribute is read as a reference only when no child element of that name exists,
			// so a child element wins when both are present. For example, with name "signal",
			// `<node signal="_s1"/>` takes the reference branch with the value "_s1". `<node
			// signal="_s1"><signal .../></node>` parses the child instead.
			if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
			{
				a.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			}
			else
			{
				((BroadcastSignalAction)a).LoadContent(parentXElem.Element(name));
			}
		}
		return a;
	}

	/// <summary>
	/// Parses xelem itself rather than looking up a named child, for callers such as LoadList
	/// factories that already hold the element. A null xelem gives null, and the base lookup is
	/// tried before a new instance is built.
	/// </summary>
	public static IBroadcastSignalAction? Load(XmiFile file, XmiElement? owner, XElement? xelem)
	{
		if (xelem == null)
		{
			return null;
		}
		var a = XmiElement.Load(file, owner, xelem) as IBroadcastSignalAction;
		if (a == null)
		{
			a = new BroadcastSignalAction(file, owner!);
			((BroadcastSignalAction)a).LoadContent(xelem);
		}
		return a;
	}

	/// <summary>
	/// Returns early on null, so a partly missing document leaves the affected properties at their
	/// field defaults. base.LoadContent runs first, and then each property of this type is read by
	/// name.
	/// </summary>
	protected override void LoadContent(XElement? xelem)
	{
		if (xelem == null)
		{
			return;
		}
		base.LoadContent(xelem);
		// Single-valued properties go through the named Load overload of their type, so each one
		// accepts either an attribute reference or a nested element.
		Signal = Uml.Signal.Load(File, this, xelem, "signal");
		// LoadList collects the entries named "argument" and runs the delegate on each one. @file
		// is escaped because file is a contextual keyword. Inside the body, the plain `file` is
		// the same parameter, meaning the XmiFile handed in by LoadList, not this.File.
		Argument = XmiElement.LoadList<IInputPin>(File, this, xelem, "argument", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return InputPin.Load(file, parent, elem)!;
		});
		OnPort = Uml.Port.Load(File, this, xelem, "onPort");
		Context = Uml.Classifier.Load(File, this, xelem, "context");
		Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return InputPin.Load(file, parent, elem)!;
		});
		// The flag may appear as an attribute or as a child element. XmlUtils turns the text into
		// a bool.
		IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
		LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.Constraint.Load(file, parent, elem)!;
		});
		LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.Constraint.Load(file, parent, elem)!;
		});
		Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return OutputPin.Load(file, parent, elem)!;
		});
		Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ExceptionHandler.Load(file, parent, elem)!;
		});
		// Activity, InStructuredNode, Namespace and Owner are single references. The edge, group,
		// region and partition memberships are lists filled by LoadList.
		Activity = Uml.Activity.Load(File, this, xelem, "activity");
		InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ActivityGroup.Load(file, parent, elem)!;
		});
		InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return InterruptibleActivityRegion.Load(file, parent, elem)!;
		});
		InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ActivityPartition.Load(file, parent, elem)!;
		});
		InStructuredNode = Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
		Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ActivityEdge.Load(file, parent, elem)!;
		});
		Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ActivityEdge.Load(file, parent, elem)!;
		});
		RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return ActivityNode.Load(file, parent, elem)!;
		});
		// IsLeaf is read the same way as IsLocallyReentrant. SaveContent writes both flags as
		// attributes.
		IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
		RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.RedefinableElement.Load(file, parent, elem)!;
		});
		RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.Classifier.Load(file, parent, elem)!;
		});
		ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.Dependency.Load(file, parent, elem)!;
		});
		// Name and QualifiedName are plain strings taken from an attribute or a child element.
		// They are not parsed into model objects.
		Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.Comment.Load(file, parent, elem)!;
		});
		// OwnedElement and Owner are typed as IRedefinableElement, so their entries are built by
		// RedefinableElement.Load.
		OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate (XmiFile @file, XmiElement parent, XElement elem)
		{
			return Uml.RedefinableElement.Load(file, parent, elem)!;
		});
		Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
	}

	/// <summary>
	/// Writes the flags, then the base content, then the child elements, in the same property order
	/// LoadContent reads them.
	/// </summary>
	public override void SaveContent(XmlTextWriter xw)
	{
		// The two flags are written before base.SaveContent and any child element because an
		// XmlTextWriter accepts attributes only while the start tag is still open. Once element
		// content has started, writing an attribute throws.
		xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
		xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
		base.SaveContent(xw);
		// Optional single values are written only when non-null. List properties go through
		// SaveArray under the same names that LoadContent reads.
		Signal?.Save(xw, "signal");
		SaveArray(xw, "argument", Argument);
		OnPort?.Save(xw, "onPort");
		Context?.Save(xw, "context");
		SaveArray(xw, "input", Input);
		SaveArray(xw, "localPostcondition", LocalPostcondition);
		SaveArray(xw, "localPrecondition", LocalPrecondition);
		SaveArray(xw, "output", Output);
		SaveArray(xw, "handler", Handler);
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
		// QualifiedName is written as a child element, never as an attribute. LoadContent's
		// attribute-or-element lookup reads it back either way.
		if (QualifiedName != null)
		{
			xw.WriteElementString("qualifiedName", QualifiedName);
		}
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		SaveArray(xw, "ownedElement", OwnedElement);
		Owner?.Save(xw, "owner");
	}

	/// <summary>
	/// A null single-valued field means the property was absent on load and is skipped on save.
	/// </summary>
	private ISignal? _signal;

	/// <summary>
	/// List fields start as empty lists, so the getters return a usable list until a setter assigns
	/// something else.
	/// </summary>
	private List<IInputPin> _argument = [];

	private IPort? _onPort;

	private IClassifier? _context;

	private List<IInputPin> _input = [];

	/// <summary>
	/// Both bool fields default to false when never set and are always written by SaveContent.
	/// </summary>
	private bool _isLocallyReentrant;

	private List<IConstraint> _localPostcondition = [];

	private List<IConstraint> _localPrecondition = [];

	private List<IOutputPin> _output = [];

	private List<IExceptionHandler> _handler = [];

	private IActivity? _activity;

	private List<IActivityGroup> _inGroup = [];

	private List<IInterruptibleActivityRegion> _inInterruptibleRegion = [];

	private List<IActivityPartition> _inPartition = [];

	private IStructuredActivityNode? _inStructuredNode;

	private List<IActivityEdge> _incoming = [];

	private List<IActivityEdge> _outgoing = [];

	private List<IActivityNode> _redefinedNode = [];

	private bool _isLeaf;

	private List<IRedefinableElement> _redefinedElement = [];

	private List<IClassifier> _redefinitionContext = [];

	private List<IDependency> _clientDependency = [];

	private IStringExpression? _nameExpression;

	private INamespace? _namespace;

	/// <summary>
	/// A null value suppresses the qualifiedName element in SaveContent.
	/// </summary>
	private string? _qualifiedName;

	private VisibilityKind? _visibility;

	private List<IComment> _ownedComment = [];

	private List<IRedefinableElement> _ownedElement = [];

	private IRedefinableElement? _owner;

	public ISignal? Signal
	{
		get
		{
			return _signal;
		}
		set
		{
			_signal = value;
		}
	}

	/// <summary>
	/// The setter replaces the list object rather than copying into it. Code that kept the old list
	/// no longer sees this element's contents.
	/// </summary>
	public List<IInputPin> Argument
	{
		get
		{
			return _argument;
		}
		set
		{
			_argument = value;
		}
	}

	public IPort? OnPort
	{
		get
		{
			return _onPort;
		}
		set
		{
			_onPort = value;
		}
	}

	public IClassifier? Context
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

	public IActivity? Activity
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

	public IStructuredActivityNode? InStructuredNode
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

	public IStringExpression? NameExpression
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

	public INamespace? Namespace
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

	public string? QualifiedName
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

	public VisibilityKind? Visibility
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

	public IRedefinableElement? Owner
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
	/// Explicit IInvocationAction members forward to the public properties. Setting through either
	/// view changes the same field.
	/// </summary>
	List<IInputPin> IInvocationAction.Argument
	{
		get
		{
			return Argument;
		}
		set
		{
			Argument = value;
		}
	}

	IPort? IInvocationAction.OnPort
	{
		get
		{
			return OnPort;
		}
		set
		{
			OnPort = value;
		}
	}

	/// <summary>
	/// IAction members forward to the same public properties, so Context, Input, the conditions and
	/// Output each have one backing field.
	/// </summary>
	IClassifier? IAction.Context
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

	/// <summary>
	/// IExecutableNode.Handler shares _handler, which LoadContent fills from "handler" entries.
	/// </summary>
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

	/// <summary>
	/// IActivityNode members forward to the public activity-node properties. Assigning through the
	/// interface updates what SaveContent writes.
	/// </summary>
	IActivity? IActivityNode.Activity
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

	IStructuredActivityNode? IActivityNode.InStructuredNode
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

	/// <summary>
	/// IRedefinableElement.IsLeaf maps to _isLeaf, which SaveContent emits as the isLeaf attribute.
	/// </summary>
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
	/// Name has no backing field in this type. The interface member forwards to the Name property
	/// that LoadContent assigns.
	/// </summary>
	string? INamedElement.Name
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

	IStringExpression? INamedElement.NameExpression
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

	INamespace? INamedElement.Namespace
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

	string? INamedElement.QualifiedName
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

	VisibilityKind? INamedElement.Visibility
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

	/// <summary>
	/// IElement members forward to OwnedComment, OwnedElement and Owner. These are written last by
	/// SaveContent.
	/// </summary>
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

	/// <summary>
	/// Owner is typed as IRedefinableElement here as well, matching what LoadContent builds from
	/// the "owner" entry.
	/// </summary>
	IRedefinableElement? IElement.Owner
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
}
