/*
 * Holds one UML add-variable-value action that is read from and written back to an XMI document.
 * The static Load overloads first ask the base XmiElement.Load for an element. When that yields
 * nothing of this type, they build a new instance and fill it through LoadContent, which reads
 * each property from an attribute or child element of the same name. SaveContent writes the three
 * boolean flags as attributes, calls the base save, then writes each reference and list as child
 * elements. The explicit interface members forward to the public properties, so every interface
 * view reads and writes the same backing fields and lists.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
	using ElleRen.Core.Xmi.Elements;
	using GarreTix.Common.Utils;
	using XmlUtils = GarreTix.Common.Utils.XmlUtils;

	public class AddVariableValueAction : XmiElement, IAddVariableValueAction
	{
		/// <summary>
		/// Backing fields for the single-valued properties; the list-valued properties are
		/// auto-properties instead, each initialised to an empty list.
		/// </summary>
		private IInputPin _insertAt;
		private bool _isReplaceAll;
		private IInputPin _value;
		private IVariable _variable;
		private IClassifier _context;
		private bool _isLocallyReentrant;
		private IActivity _activity;
		private IStructuredActivityNode _inStructuredNode;
		private bool _isLeaf;
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private IRedefinableElement _owner;

		/// <summary>
		/// Internal, so code outside the assembly gets instances only through the Load overloads;
		/// XmiType is set here so every instance carries this kind whichever path created it.
		/// </summary>
		internal AddVariableValueAction(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlAddVariableValueAction;
		}

		/// <summary>
		/// Resolves the member called name under parentXElem rather than parsing parentXElem
		/// itself. It returns null when parentXElem is null, or when the base lookup finds nothing
		/// of this type and there is neither a child element nor an attribute called name.
		/// </summary>
		public static IAddVariableValueAction Load(XmiFile file, XmiElement owner,
			System.Xml.Linq.XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			// The as cast turns a base result of some other element type into null, which sends
			// control into the fallback below.
			IAddVariableValueAction ret =
				XmiElement.Load(file, owner, parentXElem, name) as IAddVariableValueAction;
			if (ret == null)
			{
				if (parentXElem.Element(name) == null &&
					parentXElem.Attribute(name) == null)
					return null;
				else
				{
					ret = new AddVariableValueAction(file, owner);
					// A child element wins over an attribute of the same name. Only when the
					// element is absent and the attribute exists is the attribute text stored as a
					// reference through SetReferenceFromAttribute, and no content is parsed. For
					// example, an attribute value with no matching child element gives an instance
					// holding just that reference, with all lists still empty.
					if (parentXElem.Element(name) == null &&
						parentXElem.Attribute(name) != null)
						ret.SetReferenceFromAttribute(
							XmlUtils.GetValue(parentXElem.Attribute(name)));
					else
						((AddVariableValueAction)ret).LoadContent(parentXElem.Element(name));
				}
			}
			return ret;
		}

		/// <summary>
		/// Here xelem is this action's own element, so there is no attribute-reference case: a
		/// fallback instance always loads its content from xelem.
		/// </summary>
		public static IAddVariableValueAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
		{
			if (xelem == null)
				return null;
			IAddVariableValueAction ret =
				XmiElement.Load(file, owner, xelem) as IAddVariableValueAction;
			if (ret == null)
			{
				ret = new AddVariableValueAction(file, owner);
				((AddVariableValueAction)ret).LoadContent(xelem);
			}
			return ret;
		}

		/// <summary>
		/// Calls base.LoadContent first so that inherited data is read before this class's members.
		/// Each boolean goes through XmlUtils.GetBoolean on the attribute-or-element text. Each
		/// list property is reassigned with whatever XmiElement.LoadList returns, replacing the
		/// empty list from its initialiser.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			// Single references use the four-argument Load of their type, passing this as owner,
			// so the same element-or-attribute-reference rule as in this class's named Load
			// applies to them.
			InsertAt = InputPin.Load(File, this, xelem, "insertAt");
			IsReplaceAll = XmlUtils.GetBoolean(
				XmlUtils.GetAttributeOrElementValue(xelem, "isReplaceAll"));
			Value = InputPin.Load(File, this, xelem, "value");
			Variable = ElleRen.Core.Xmi.Elements.Uml.Variable.Load(File, this, xelem, "variable");
			Context = Classifier.Load(File, this, xelem, "context");

			// Each lambda hands one matched XML element to the three-argument Load of the item
			// type, which parses that element directly.
			Input = XmiElement.LoadList(File, this, xelem, "input",
				(file, parent, elem) => InputPin.Load(file, parent, elem));
			IsLocallyReentrant = XmlUtils.GetBoolean(
				XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition",
				(file, parent, elem) => Constraint.Load(file, parent, elem));
			LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition",
				(file, parent, elem) => Constraint.Load(file, parent, elem));
			Output = XmiElement.LoadList(File, this, xelem, "output",
				(file, parent, elem) => OutputPin.Load(file, parent, elem));
			Handler = XmiElement.LoadList(File, this, xelem, "handler",
				(file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = XmiElement.LoadList(File, this, xelem, "inGroup",
				(file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion",
				(file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = XmiElement.LoadList(File, this, xelem, "inPartition",
				(file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList(File, this, xelem, "incoming",
				(file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing",
				(file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode",
				(file, parent, elem) => ActivityNode.Load(file, parent, elem));
			IsLeaf = XmlUtils.GetBoolean(
				XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement",
				(file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext",
				(file, parent, elem) => Classifier.Load(file, parent, elem));
			ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",
				(file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings taken from either an attribute or a child
			// element.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",
				(file, parent, elem) => Comment.Load(file, parent, elem));
			// OwnedElement items are built with RedefinableElement.Load, matching the list's
			// declared item type.
			OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",
				(file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// XmlTextWriter accepts attributes only while the start tag is still open, so the three
		/// flags are written before base.SaveContent and every child element; moving them after any
		/// element content would make the writer throw. The flags are always written, including
		/// when false.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			xw.WriteAttributeString("isReplaceAll",
				GarreTix.Common.Utils.XmlUtils.BooleanToString(_isReplaceAll));
			xw.WriteAttributeString("isLocallyReentrant",
				GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
			xw.WriteAttributeString("isLeaf",
				GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			// Null single references are skipped by the ?. call, so an unset member produces no
			// element at all; lists are written through SaveArray under the same names LoadContent
			// reads.
			InsertAt?.Save(xw, "insertAt");
			Value?.Save(xw, "value");
			Variable?.Save(xw, "variable");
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
			// QualifiedName is written as a child element only when it is non-null. LoadContent
			// reads it through GetAttributeOrElementValue, which accepts the element form, so the
			// value survives a save and reload.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			// Visibility is written through VisibilityKind's own Save under the element name
			// visibility, which LoadContent reads back with VisibilityKind.Load.
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}

		/// <summary>
		/// The plain properties keep no invariants: setters accept any value, including null, and
		/// LoadContent overwrites each one.
		/// </summary>
		public IInputPin InsertAt
		{
			get { return _insertAt; }
			set { _insertAt = value; }
		}

		public bool IsReplaceAll
		{
			get { return _isReplaceAll; }
			set { _isReplaceAll = value; }
		}

		public IInputPin Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public IVariable Variable
		{
			get { return _variable; }
			set { _variable = value; }
		}

		public IClassifier Context
		{
			get { return _context; }
			set { _context = value; }
		}

		/// <summary>
		/// Starts as an empty list so callers can add items without a null check. The setter still
		/// accepts null, and LoadContent replaces the list wholesale.
		/// </summary>
		public System.Collections.Generic.List<IInputPin> Input { get; set; } = new System.Collections.Generic.List<IInputPin>();

		public bool IsLocallyReentrant
		{
			get { return _isLocallyReentrant; }
			set { _isLocallyReentrant = value; }
		}

		public System.Collections.Generic.List<IConstraint> LocalPostcondition { get; set; } = new System.Collections.Generic.List<IConstraint>();

		public System.Collections.Generic.List<IConstraint> LocalPrecondition { get; set; } = new System.Collections.Generic.List<IConstraint>();

		public System.Collections.Generic.List<IOutputPin> Output { get; set; } = new System.Collections.Generic.List<IOutputPin>();

		public System.Collections.Generic.List<IExceptionHandler> Handler { get; set; } = new System.Collections.Generic.List<IExceptionHandler>();

		public IActivity Activity
		{
			get { return _activity; }
			set { _activity = value; }
		}

		public System.Collections.Generic.List<IActivityGroup> InGroup { get; set; } = new System.Collections.Generic.List<IActivityGroup>();

		public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; } = new System.Collections.Generic.List<IInterruptibleActivityRegion>();

		public System.Collections.Generic.List<IActivityPartition> InPartition { get; set; } = new System.Collections.Generic.List<IActivityPartition>();

		public IStructuredActivityNode InStructuredNode
		{
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}

		public System.Collections.Generic.List<IActivityEdge> Incoming { get; set; } = new System.Collections.Generic.List<IActivityEdge>();

		public System.Collections.Generic.List<IActivityEdge> Outgoing { get; set; } = new System.Collections.Generic.List<IActivityEdge>();

		public System.Collections.Generic.List<IActivityNode> RedefinedNode { get; set; } = new System.Collections.Generic.List<IActivityNode>();

		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}

		public System.Collections.Generic.List<IRedefinableElement> RedefinedElement { get; set; } = new System.Collections.Generic.List<IRedefinableElement>();

		public System.Collections.Generic.List<IClassifier> RedefinitionContext { get; set; } = new System.Collections.Generic.List<IClassifier>();

		public System.Collections.Generic.List<IDependency> ClientDependency { get; set; } = new System.Collections.Generic.List<IDependency>();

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

		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		public System.Collections.Generic.List<IComment> OwnedComment { get; set; } = new System.Collections.Generic.List<IComment>();

		public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get; set; } = new System.Collections.Generic.List<IRedefinableElement>();

		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// The explicit interface members from here on only forward to the public properties.
		/// Reading or writing through IWriteVariableAction, IAction, IActivityNode,
		/// IRedefinableElement, INamedElement or IElement therefore touches the same storage as the
		/// class members, and a list handed out by any of them is the same instance.
		/// </summary>
		IInputPin IWriteVariableAction.Value
		{
			get
			{
				return Value;
			}

			set
			{
				Value = value;
			}
		}

		/// <summary>
		/// this.Variable selects the property rather than the Variable type, which LoadContent has
		/// to reach by its full name.
		/// </summary>
		IVariable IVariableAction.Variable
		{
			get
			{
				return this.Variable;
			}

			set
			{
				this.Variable = value;
			}
		}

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

		System.Collections.Generic.List<IInputPin> IAction.Input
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

		System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition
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

		System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition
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

		System.Collections.Generic.List<IOutputPin> IAction.Output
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

		System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler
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
		/// Forwards to the Activity property; LoadContent spells out the full type name to reach
		/// the Activity class.
		/// </summary>
		IActivity IActivityNode.Activity
		{
			get
			{
				return this.Activity;
			}

			set
			{
				this.Activity = value;
			}
		}

		System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup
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

		System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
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

		System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition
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

		System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming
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

		System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing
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

		System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode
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

		System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement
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

		System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext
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

		System.Collections.Generic.List<IDependency> INamedElement.ClientDependency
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
		/// Forwards to the Name member this class inherits, since no Name is declared in this
		/// class.
		/// </summary>
		string INamedElement.Name
		{
			get
			{
				return this.Name;
			}

			set
			{
				this.Name = value;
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
				return this.Namespace;
			}

			set
			{
				this.Namespace = value;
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

		System.Collections.Generic.List<IComment> IElement.OwnedComment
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

		/// <summary>
		/// The list type is IRedefinableElement, the same type LoadContent fills it with.
		/// </summary>
		System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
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
		/// Owner here is the owning element loaded from the owner attribute or element, separate
		/// from the parent XmiElement passed to the constructor.
		/// </summary>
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
	}
}
