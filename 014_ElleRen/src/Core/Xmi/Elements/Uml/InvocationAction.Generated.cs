/*
 * Holds a UML invocation action read from an XMI document and writes it back out. The two static
 * Load methods first ask XmiElement.Load for a matching element, and only if that gives nothing of
 * this type do they build a new InvocationAction and fill it through LoadContent. LoadContent
 * reads each property from an attribute or child element named after it. SaveContent goes the
 * other way: it writes the two boolean flags as attributes, lets the base class write its part,
 * then emits each list and single reference as child content. The explicit interface members
 * forward to the public properties, so every access path reads and writes the same fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>Represents the UML InvocationAction concrete class.</summary>
	public class InvocationAction : XmiElement, IInvocationAction
	{
		/// <summary>
		/// Collection fields start as empty lists, so an instance built by the constructor alone
		/// can be walked without null checks. LoadContent and the public setters replace these list
		/// objects instead of adding to them.
		/// </summary>
		private System.Collections.Generic.List<IInputPin> _argument = new System.Collections.Generic.List<IInputPin>();
		private IPort _onPort;
		private IClassifier _context;
		private System.Collections.Generic.List<IInputPin> _input = new System.Collections.Generic.List<IInputPin>();
		/// <summary>
		/// This flag and _isLeaf are the only plain value fields; SaveContent always writes both as
		/// attributes, even when they are false.
		/// </summary>
		private bool _isLocallyReentrant;
		private System.Collections.Generic.List<IConstraint> _localPostcondition = new System.Collections.Generic.List<IConstraint>();
		private System.Collections.Generic.List<IConstraint> _localPrecondition = new System.Collections.Generic.List<IConstraint>();
		private System.Collections.Generic.List<IOutputPin> _output = new System.Collections.Generic.List<IOutputPin>();
		private System.Collections.Generic.List<IExceptionHandler> _handler = new System.Collections.Generic.List<IExceptionHandler>();
		private IActivity _activity;
		private System.Collections.Generic.List<IActivityGroup> _inGroup = new System.Collections.Generic.List<IActivityGroup>();
		private System.Collections.Generic.List<IInterruptibleActivityRegion> _inInterruptibleRegion = new System.Collections.Generic.List<IInterruptibleActivityRegion>();
		private System.Collections.Generic.List<IActivityPartition> _inPartition = new System.Collections.Generic.List<IActivityPartition>();
		private IStructuredActivityNode _inStructuredNode;
		private System.Collections.Generic.List<IActivityEdge> _incoming = new System.Collections.Generic.List<IActivityEdge>();
		private System.Collections.Generic.List<IActivityEdge> _outgoing = new System.Collections.Generic.List<IActivityEdge>();
		private System.Collections.Generic.List<IActivityNode> _redefinedNode = new System.Collections.Generic.List<IActivityNode>();
		private bool _isLeaf;
		private System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
		private System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();
		private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		/// <summary>
		/// Kept exactly as read or assigned; nothing in this class computes it from _namespace or
		/// the element's name.
		/// </summary>
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
		private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
		private IRedefinableElement _owner;

		/// <summary>
		/// Each public property passes straight through to its field, and the setters store
		/// whatever reference they are given, including null.
		/// </summary>
		public System.Collections.Generic.List<IInputPin> Argument { get => _argument; set => _argument = value; }
		public IPort OnPort { get => _onPort; set => _onPort = value; }
		public IClassifier Context { get => _context; set => _context = value; }
		public System.Collections.Generic.List<IInputPin> Input { get => _input; set => _input = value; }
		public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
		public System.Collections.Generic.List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
		public System.Collections.Generic.List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
		public System.Collections.Generic.List<IOutputPin> Output { get => _output; set => _output = value; }
		public System.Collections.Generic.List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
		public IActivity Activity { get => _activity; set => _activity = value; }
		public System.Collections.Generic.List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
		public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
		public System.Collections.Generic.List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
		public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
		public System.Collections.Generic.List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
		public System.Collections.Generic.List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
		public System.Collections.Generic.List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
		public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
		public System.Collections.Generic.List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
		public System.Collections.Generic.List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
		public System.Collections.Generic.List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
		public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
		public INamespace Namespace { get => _namespace; set => _namespace = value; }
		public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
		public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
		public System.Collections.Generic.List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		/// <summary>
		/// These explicit implementations only forward to the public properties above, so a caller
		/// using IAction, IActivityNode or IElement sees the same data as a caller using the class.
		/// </summary>
		IClassifier IAction.Context { get => this.Context; set => this.Context = value; }
		System.Collections.Generic.List<IInputPin> IAction.Input { get => this.Input; set => this.Input = value; }
		bool IAction.IsLocallyReentrant { get => this.IsLocallyReentrant; set => this.IsLocallyReentrant = value; }
		System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition { get => this.LocalPostcondition; set => this.LocalPostcondition = value; }
		System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition { get => this.LocalPrecondition; set => this.LocalPrecondition = value; }
		System.Collections.Generic.List<IOutputPin> IAction.Output { get => this.Output; set => this.Output = value; }
		System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler { get => this.Handler; set => this.Handler = value; }
		IActivity IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
		System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup { get => this.InGroup; set => this.InGroup = value; }
		System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => this.InInterruptibleRegion; set => this.InInterruptibleRegion = value; }
		System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition { get => this.InPartition; set => this.InPartition = value; }
		IStructuredActivityNode IActivityNode.InStructuredNode { get => this.InStructuredNode; set => this.InStructuredNode = value; }
		System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming { get => this.Incoming; set => this.Incoming = value; }
		System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing { get => this.Outgoing; set => this.Outgoing = value; }
		System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode { get => this.RedefinedNode; set => this.RedefinedNode = value; }
		bool IRedefinableElement.IsLeaf { get => this.IsLeaf; set => this.IsLeaf = value; }
		System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }
		System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }
		System.Collections.Generic.List<IDependency> INamedElement.ClientDependency { get => this.ClientDependency; set => this.ClientDependency = value; }
		/// <summary>
		/// Name is not declared in this class, so this forwards to the Name member inherited from
		/// the base class.
		/// </summary>
		string INamedElement.Name { get => this.Name; set => this.Name = value; }
		IStringExpression INamedElement.NameExpression { get => this.NameExpression; set => this.NameExpression = value; }
		INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
		string INamedElement.QualifiedName { get => this.QualifiedName; set => this.QualifiedName = value; }
		VisibilityKind INamedElement.Visibility { get => this.Visibility; set => this.Visibility = value; }
		System.Collections.Generic.List<IComment> IElement.OwnedComment { get => this.OwnedComment; set => this.OwnedComment = value; }
		System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement { get => this.OwnedElement; set => this.OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => this.Owner; set => this.Owner = value; }
		/// <summary>
		/// Loads the action that sits under parentXElem as a child element or attribute called
		/// name. The result is either an element returned by XmiElement.Load, a reference built
		/// from an attribute value, or a fully loaded new instance.
		/// </summary>
		public static IInvocationAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// The "as" cast yields null both when the base loader found nothing and when it found
			// an element of another type, and both cases fall through to building a new instance.
			IInvocationAction fooA = XmiElement.Load(file, owner, parentXElem, name) as IInvocationAction;
			
			if (fooA == null)
			{
				// With neither a child element nor an attribute of that name there is nothing to
				// load, so null is returned and no instance is created.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				fooA = new InvocationAction(file, owner);
				// An attribute with no child element is taken as a reference. For name "x", a
				// parent carrying x="abc" and no <x> child gets a new instance whose reference is
				// set from "abc". If an <x> child exists, it is loaded as content even when the
				// attribute is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					fooA.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
				else (fooA as InvocationAction).LoadContent(parentXElem.Element(name));
			}
			return fooA;
		}
		/// <summary>
		/// Loads from an element that is itself the action, so no name lookup is needed; only a
		/// null element returns null.
		/// </summary>
		public static IInvocationAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
		{
			if (xelem == null) return null;
			IInvocationAction fooA = XmiElement.Load(file, owner, xelem) as IInvocationAction;
			
			if (fooA == null)
			{
				// No presence check is needed here, because the caller passed the element
				// directly.
				fooA = new InvocationAction(file, owner);
				(fooA as InvocationAction).LoadContent(xelem);
			}
			return fooA;
		}
		/// <summary>
		/// Adds nothing beyond the base constructor; every property keeps its default until
		/// LoadContent or a setter runs.
		/// </summary>
		public InvocationAction(XmiFile file, XmiElement parent) : base(file, parent)
		{
		}

		/// <summary>
		/// Fills every property from xelem. Each assignment overwrites the current value, so a
		/// property whose element or attribute is missing takes whatever the loader returns for
		/// that case.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement xelem)
		{
			if (xelem == null) return;
			// The base class reads its own part of the element first, then this method reads the
			// members declared here.
			base.LoadContent(xelem);
			
			// Each list is loaded by tag name through LoadList, with a lambda that tells it which
			// concrete type's Load to call for each matching element.
			Argument = XmiElement.LoadList<IInputPin>(File, this, xelem, "argument", (file, parent, elem) => InputPin.Load(file, parent, elem));
			// A single reference is loaded through that type's own Load, using the same
			// element-or-attribute lookup by name as the first Load method above.
			OnPort = ElleRen.Core.Xmi.Elements.Uml.Port.Load(File, (XmiElement) this, xelem, "onPort");
			Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, (XmiElement) this, xelem, "context");
			Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
			// A boolean can come from either an attribute or a child element;
			// GetAttributeOrElementValue picks whichever is present before GetBoolean converts it.
			IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, (XmiElement) this, xelem, "activity");
			InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, (XmiElement) this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and qualifiedName are read as plain strings with the same attribute-or-element
			// lookup, not loaded as elements.
			Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, (XmiElement) this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, (XmiElement) this, xelem, "namespace");
			QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility goes through VisibilityKind.Load, matching the null-conditional Save call
			// used for it in SaveContent.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, (XmiElement) this, xelem, "owner");
			
		}

		/// <summary>
		/// Writes this action's content into the element that xw currently has open.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			// The two flags are written before base.SaveContent and before any child element,
			// because an XmlTextWriter only accepts attributes while the start tag is still open.
			// Moving these lines below the child writes would make the writer throw.
			xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
			xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			
			// SaveArray writes each list under its tag name, the same names LoadContent reads
			// back.
			SaveArray(xw, "argument", Argument);
			((IXmiElement) OnPort)?.Save(xw, "onPort");
			((IXmiElement) Context)?.Save(xw, "context");
			SaveArray(xw, "input", Input);
			SaveArray(xw, "localPostcondition", LocalPostcondition);
			SaveArray(xw, "localPrecondition", LocalPrecondition);
			SaveArray(xw, "output", Output);
			SaveArray(xw, "handler", Handler);
			((IXmiElement) Activity)?.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			((IXmiElement) InStructuredNode)?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement) NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement) Namespace)?.Save(xw, "namespace");
			// qualifiedName is written as a child element only when it is set. LoadContent accepts
			// it as either an attribute or an element, so this form reads back into the same
			// property.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			// A null Visibility is skipped instead of written, the same way the single references
			// around it are skipped through "?.".
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement) Owner)?.Save(xw, "owner");
			
		}
		
	}
}
