/*
 * Holds one UML action element's properties in memory and moves them between an XMI document and
 * this object. The static Load overloads first ask the shared XmiElement.Load for an existing
 * element. When that yields nothing of this type, they build a new instance and either record an
 * attribute reference or fill the instance through LoadContent, which reads every property under
 * its XMI name. SaveContent writes the properties back under the same names: two boolean
 * attributes first, then the base content, then child elements and lists. Each explicit interface
 * member forwards to the matching public property, so every view of the object shares one backing
 * field.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Linq;

	using GarreTix;
	using GarreTix.Common.Utils;

	using ElleRen.Core;
	using ElleRen.Core.Xmi;
	using ElleRen.Core.Xmi.Elements;

	/// <summary>
	/// The class implements the action interface and, through explicit members below, the IAction,
	/// IExecutableNode, IActivityNode, IRedefinableElement, INamedElement and IElement members.
	/// Every property is a plain read/write wrapper with no validation, so any value, including
	/// null, is stored as given.
	/// </summary>
	public class ReadLinkObjectEndQualifierAction : XmiElement, IReadLinkObjectEndQualifierAction
	{
		/// <summary>
		/// Loaded from the "object" name in LoadContent and saved as an "object" child element only
		/// when it is non-null.
		/// </summary>
		private IInputPin _object;
		public IInputPin Object
		{
			get { return _object; }
			set { _object = value; }
		}

		private IProperty _qualifier;
		public IProperty Qualifier
		{
			get { return _qualifier; }
			set { _qualifier = value; }
		}

		private IOutputPin _result;
		public IOutputPin Result
		{
			get { return _result; }
			set { _result = value; }
		}

		private IClassifier _context;
		public IClassifier Context
		{
			get { return _context; }
			set { _context = value; }
		}

		/// <summary>
		/// Every list field starts as an empty list, so a fresh instance can be enumerated or added
		/// to before any load. The setters replace the whole list, and LoadContent assigns a new
		/// list to each property, so a list reference taken before loading no longer belongs to
		/// this object afterwards.
		/// </summary>
		private List<IInputPin> _input = new List<IInputPin>();
		public List<IInputPin> Input
		{
			get { return _input; }
			set { _input = value; }
		}

		/// <summary>
		/// Defaults to false. LoadContent fills it from "isLocallyReentrant", and SaveContent
		/// always writes it as an attribute, even when false.
		/// </summary>
		private bool _isLocallyReentrant;
		public bool IsLocallyReentrant
		{
			get { return _isLocallyReentrant; }
			set { _isLocallyReentrant = value; }
		}

		private List<IConstraint> _localPostcondition = new List<IConstraint>();
		public List<IConstraint> LocalPostcondition
		{
			get { return _localPostcondition; }
			set { _localPostcondition = value; }
		}

		private List<IConstraint> _localPrecondition = new List<IConstraint>();
		public List<IConstraint> LocalPrecondition
		{
			get { return _localPrecondition; }
			set { _localPrecondition = value; }
		}

		private List<IOutputPin> _output = new List<IOutputPin>();
		public List<IOutputPin> Output
		{
			get { return _output; }
			set { _output = value; }
		}

		private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
		public List<IExceptionHandler> Handler
		{
			get { return _handler; }
			set { _handler = value; }
		}

		private IActivity _activity;
		public IActivity Activity
		{
			get { return _activity; }
			set { _activity = value; }
		}

		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		public List<IActivityGroup> InGroup
		{
			get { return _inGroup; }
			set { _inGroup = value; }
		}

		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get { return _inInterruptibleRegion; }
			set { _inInterruptibleRegion = value; }
		}

		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		public List<IActivityPartition> InPartition
		{
			get { return _inPartition; }
			set { _inPartition = value; }
		}

		private IStructuredActivityNode _inStructuredNode;
		public IStructuredActivityNode InStructuredNode
		{
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}

		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		public List<IActivityEdge> Incoming
		{
			get { return _incoming; }
			set { _incoming = value; }
		}

		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		public List<IActivityEdge> Outgoing
		{
			get { return _outgoing; }
			set { _outgoing = value; }
		}

		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		public List<IActivityNode> RedefinedNode
		{
			get { return _redefinedNode; }
			set { _redefinedNode = value; }
		}

		private bool _isLeaf;
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}

		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}

		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}

		private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		private IStringExpression _nameExpression;
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		private INamespace _namespace;
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		/// <summary>
		/// Stored as plain text and not computed from Namespace and Name. SaveContent writes it
		/// only when it is non-null.
		/// </summary>
		private string _qualifiedName;
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		/// <summary>
		/// VisibilityKind has its own static Load and an instance Save, and SaveContent compares it
		/// with null, so this field can be null and is then skipped on save.
		/// </summary>
		private VisibilityKind _visibility;
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		/// <summary>
		/// Both OwnedElement and Owner are typed as IRedefinableElement, and LoadContent fills them
		/// through RedefinableElement.Load.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		private IRedefinableElement _owner;
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		#region Explicit Implementations for Context

		/// <summary>
		/// This explicit member and all those below forward to the public property of the same name
		/// instead of touching fields. Setting a value through an interface reference therefore
		/// updates the same backing field that the class property and SaveContent use.
		/// </summary>
		IClassifier IAction.Context
		{
			get { return Context; }
			set { Context = value; }
		}

		#endregion Explicit Implementations for Context

		#region Explicit Implementations for Input

		List<IInputPin> IAction.Input
		{
			get { return Input; }
			set { Input = value; }
		}

		#endregion Explicit Implementations for Input

		#region Explicit Implementations for IsLocallyReentrant

		bool IAction.IsLocallyReentrant
		{
			get { return IsLocallyReentrant; }
			set { IsLocallyReentrant = value; }
		}

		#endregion Explicit Implementations for IsLocallyReentrant

		#region Explicit Implementations for LocalPostcondition

		List<IConstraint> IAction.LocalPostcondition
		{
			get { return LocalPostcondition; }
			set { LocalPostcondition = value; }
		}

		#endregion Explicit Implementations for LocalPostcondition

		#region Explicit Implementations for LocalPrecondition

		List<IConstraint> IAction.LocalPrecondition
		{
			get { return LocalPrecondition; }
			set { LocalPrecondition = value; }
		}

		#endregion Explicit Implementations for LocalPrecondition

		#region Explicit Implementations for Output

		List<IOutputPin> IAction.Output
		{
			get { return Output; }
			set { Output = value; }
		}

		#endregion Explicit Implementations for Output

		#region Explicit Implementations for Handler

		List<IExceptionHandler> IExecutableNode.Handler
		{
			get { return Handler; }
			set { Handler = value; }
		}

		#endregion Explicit Implementations for Handler

		#region Explicit Implementations for Activity

		/// <summary>
		/// The explicit this qualifier makes the forward go to the property. Inside this class the
		/// bare name Activity names that property, not the Activity type.
		/// </summary>
		IActivity IActivityNode.Activity
		{
			get { return this.Activity; }
			set { this.Activity = value; }
		}

		#endregion Explicit Implementations for Activity

		#region Explicit Implementations for InGroup

		List<IActivityGroup> IActivityNode.InGroup
		{
			get { return InGroup; }
			set { InGroup = value; }
		}

		#endregion Explicit Implementations for InGroup

		#region Explicit Implementations for InInterruptibleRegion

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get { return InInterruptibleRegion; }
			set { InInterruptibleRegion = value; }
		}

		#endregion Explicit Implementations for InInterruptibleRegion

		#region Explicit Implementations for InPartition

		List<IActivityPartition> IActivityNode.InPartition
		{
			get { return InPartition; }
			set { InPartition = value; }
		}

		#endregion Explicit Implementations for InPartition

		#region Explicit Implementations for InStructuredNode

		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get { return InStructuredNode; }
			set { InStructuredNode = value; }
		}

		#endregion Explicit Implementations for InStructuredNode

		#region Explicit Implementations for Incoming

		List<IActivityEdge> IActivityNode.Incoming
		{
			get { return Incoming; }
			set { Incoming = value; }
		}

		#endregion Explicit Implementations for Incoming

		#region Explicit Implementations for Outgoing

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get { return Outgoing; }
			set { Outgoing = value; }
		}

		#endregion Explicit Implementations for Outgoing

		#region Explicit Implementations for RedefinedNode

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get { return RedefinedNode; }
			set { RedefinedNode = value; }
		}

		#endregion Explicit Implementations for RedefinedNode

		#region Explicit Implementations for IsLeaf

		bool IRedefinableElement.IsLeaf
		{
			get { return IsLeaf; }
			set { IsLeaf = value; }
		}

		#endregion Explicit Implementations for IsLeaf

		#region Explicit Implementations for RedefinedElement

		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return RedefinedElement; }
			set { RedefinedElement = value; }
		}

		#endregion Explicit Implementations for RedefinedElement

		#region Explicit Implementations for RedefinitionContext

		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return RedefinitionContext; }
			set { RedefinitionContext = value; }
		}

		#endregion Explicit Implementations for RedefinitionContext

		#region Explicit Implementations for ClientDependency

		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}

		#endregion Explicit Implementations for ClientDependency

		#region Explicit Implementations for Name

		/// <summary>
		/// No Name field is declared in this class. The forward reaches a Name member that comes
		/// through the base type, which LoadContent also sets.
		/// </summary>
		string INamedElement.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		#endregion Explicit Implementations for Name

		#region Explicit Implementations for NameExpression

		IStringExpression INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}

		#endregion Explicit Implementations for NameExpression

		#region Explicit Implementations for Namespace

		/// <summary>
		/// Namespace also names both a property here and a type in this namespace, so the forward
		/// spells out this.
		/// </summary>
		INamespace INamedElement.Namespace
		{
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}

		#endregion Explicit Implementations for Namespace

		#region Explicit Implementations for QualifiedName

		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}

		#endregion Explicit Implementations for QualifiedName

		#region Explicit Implementations for Visibility

		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}

		#endregion Explicit Implementations for Visibility

		#region Explicit Implementations for OwnedComment

		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}

		#endregion Explicit Implementations for OwnedComment

		#region Explicit Implementations for OwnedElement

		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}

		#endregion Explicit Implementations for OwnedElement

		#region Explicit Implementations for Owner

		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}

		#endregion Explicit Implementations for Owner

		/// <summary>
		/// Internal, so only code in this assembly can create instances, normally the Load methods.
		/// The XmiType tag identifies the concrete element kind to the shared XmiElement code.
		/// </summary>
		internal ReadLinkObjectEndQualifierAction(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			this.XmiType = XmiType.UmlReadLinkObjectEndQualifierAction;
		}

		/// <summary>
		/// Resolves the member called name under parentXElem. A null parent returns null. The base
		/// lookup runs first, and the as cast turns a result of another element type into null,
		/// which falls through to building a new instance. Example: for &lt;node object="x"/&gt;
		/// with name "object", only the attribute exists, so "x" is stored as a reference. For
		/// &lt;node&gt;&lt;object .../&gt;&lt;/node&gt;, the child element is loaded as content,
		/// and it also wins when both forms are present.
		/// </summary>
		public static new IReadLinkObjectEndQualifierAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			// The base call receives the member name and the parent, so any match comes from
			// shared XmiElement logic that this class does not see.
			IReadLinkObjectEndQualifierAction value = XmiElement.Load(file, owner, parentXElem, name) as IReadLinkObjectEndQualifierAction;
			if (value == null)
			{
				// With neither a child element nor an attribute of that name, the member is absent
				// and null is returned instead of an empty instance.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
				{
					return null;
				}

				value = new ReadLinkObjectEndQualifierAction(file, owner);
				// The attribute path applies only when there is no child element. A child element
				// always takes precedence over an attribute.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					(value as ReadLinkObjectEndQualifierAction).LoadContent(parentXElem.Element(name));
				}
			}

			return value;
		}

		/// <summary>
		/// Loads from the element itself, with no name lookup and no attribute-reference path.
		/// LoadList uses this overload for each item in a list.
		/// </summary>
		public static new IReadLinkObjectEndQualifierAction Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			// Only when the base lookup gives nothing of this type is a new instance created and
			// filled from xelem.
			IReadLinkObjectEndQualifierAction value = XmiElement.Load(file, owner, xelem) as IReadLinkObjectEndQualifierAction;
			if (value == null)
			{
				value = new ReadLinkObjectEndQualifierAction(file, owner);
				(value as ReadLinkObjectEndQualifierAction).LoadContent(xelem);
			}

			return value;
		}

		/// <summary>
		/// Fills every property from xelem. The base content loads first, so inherited data is in
		/// place before this class reads its own members. Each call passes this as the owner, so
		/// the loaded children are parented to this element.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			base.LoadContent(xelem);

			// Single-valued members use the named Load overload, which returns null when the name
			// is missing and otherwise either a reference or loaded content.
			this.Object = InputPin.Load(File, this, xelem, "object");
			this.Qualifier = Property.Load(File, this, xelem, "qualifier");
			this.Result = OutputPin.Load(File, this, xelem, "result");
			this.Context = Classifier.Load(File, this, xelem, "context");
			// Each list is built by LoadList for the given name. The lambda chooses the unnamed
			// Load overload to turn each matching item into the element type.
			this.Input = XmiElement.LoadList(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
			// GetAttributeOrElementValue accepts the value written either as an attribute or as a
			// child element. SaveContent always writes it as an attribute.
			this.IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			this.LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			this.LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			this.Output = XmiElement.LoadList(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			this.Handler = XmiElement.LoadList(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			// The full namespace is needed here because the bare name Activity inside this class
			// means the IActivity property, which has no static Load. The same applies to
			// Namespace below.
			this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
			this.InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			this.InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			this.InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			this.InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			this.Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			this.Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			this.RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			this.RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			this.RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
			this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are read as raw strings with no conversion.
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility uses its own named Load, like the element-typed members.
			this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// The two boolean attributes are written before base.SaveContent and before any child
		/// element. XmlWriter accepts attributes only while the start tag is still open and rejects
		/// them once child content has started. The element names match those that LoadContent
		/// reads, so saved output can be loaded again.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
			xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
			base.SaveContent(xw);

			// Casting to IXmiElement gives access to Save(xw, name). A null member writes nothing,
			// which LoadContent then reads back as absent.
			if (((IXmiElement)Object) != null)
			{
				(Object as IXmiElement).Save(xw, "object");
			}

			if (((IXmiElement)Qualifier) != null)
			{
				(Qualifier as IXmiElement).Save(xw, "qualifier");
			}

			if (((IXmiElement)Result) != null)
			{
				(Result as IXmiElement).Save(xw, "result");
			}

			if (((IXmiElement)Context) != null)
			{
				(Context as IXmiElement).Save(xw, "context");
			}

			// Lists are written with SaveArray under the same names that LoadContent passes to
			// LoadList.
			SaveArray(xw, "input", Input);
			SaveArray(xw, "localPostcondition", LocalPostcondition);
			SaveArray(xw, "localPrecondition", LocalPrecondition);
			SaveArray(xw, "output", Output);
			SaveArray(xw, "handler", Handler);

			if (((IXmiElement)this.Activity) != null)
			{
				(this.Activity as IXmiElement).Save(xw, "activity");
			}

			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);

			if (((IXmiElement)InStructuredNode) != null)
			{
				(InStructuredNode as IXmiElement).Save(xw, "inStructuredNode");
			}

			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);

			if (((IXmiElement)NameExpression) != null)
			{
				(NameExpression as IXmiElement).Save(xw, "nameExpression");
			}

			if (((IXmiElement)this.Namespace) != null)
			{
				(this.Namespace as IXmiElement).Save(xw, "namespace");
			}

			// Written as a child element. LoadContent's GetAttributeOrElementValue reads it back
			// from this element form as well as from an attribute.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}

			// Visibility saves itself through its own Save method under "visibility", matching the
			// name that LoadContent reads.
			if (Visibility != null)
			{
				Visibility.Save(xw, "visibility");
			}

			// OwnedComment and OwnedElement use the same SaveArray path as the other lists, so
			// empty lists are left to SaveArray's handling.
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);

			// Owner is the last member written, and like the other single members it is skipped
			// when null.
			if (((IXmiElement)Owner) != null)
			{
				(Owner as IXmiElement).Save(xw, "owner");
			}
		}
	}
}
