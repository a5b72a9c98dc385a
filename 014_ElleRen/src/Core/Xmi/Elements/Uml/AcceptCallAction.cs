/*
 * Holds the properties of one UML accept-call action and moves them between XML and objects. The
 * static Load methods return whatever the base loader yields when it is an IAcceptCallAction;
 * otherwise they construct a new instance and fill it through LoadContent from one XML element,
 * or, for an attribute-only entry, via SetReferenceFromAttribute. SaveContent writes the same
 * properties back out, attributes first and then child elements. Each public property wraps one
 * private field, and the explicit interface properties forward to the public ones, so every access
 * path reads and writes the same state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class AcceptCallAction : XmiElement, IAcceptCallAction
	{
		#region Private Fields

		/// <summary>
		/// Single-valued references start null and stay null unless LoadContent or a setter assigns
		/// them; SaveContent skips any that are still null.
		/// </summary>
		private IOutputPin _returnInformation;
		/// <summary>
		/// Every list field starts as an empty list, so a freshly constructed instance has no null
		/// collections before LoadContent runs; LoadContent then replaces each list with the one
		/// LoadList returns.
		/// </summary>
		private List<IOutputPin> _result = new List<IOutputPin>();
		private List<ITrigger> _trigger = new List<ITrigger>();
		private bool _isUnmarshall;
		private IClassifier _context;
		private List<IInputPin> _input = new List<IInputPin>();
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
		private string _qualifiedName;
		/// <summary>
		/// VisibilityKind is used as a reference type here (it has a static Load and is saved
		/// through ?.), so this field starts null rather than at an enum default.
		/// </summary>
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#endregion

		#region Public Properties

		/// <summary>
		/// Public setters replace the whole field, including list fields, so callers can swap in a
		/// different list or null; nothing here guards against a null list.
		/// </summary>
		public IOutputPin ReturnInformation { get => _returnInformation; set => _returnInformation = value; }
		public bool IsUnmarshall { get => _isUnmarshall; set => _isUnmarshall = value; }
		public List<IOutputPin> Result { get => _result; set => _result = value; }
		public List<ITrigger> Trigger { get => _trigger; set => _trigger = value; }
		public IClassifier Context { get => _context; set => _context = value; }
		public List<IInputPin> Input { get => _input; set => _input = value; }
		public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
		public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
		public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
		public List<IOutputPin> Output { get => _output; set => _output = value; }
		public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
		public IActivity Activity { get => _activity; set => _activity = value; }
		public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
		public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
		public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
		public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
		public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
		public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
		public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
		public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
		public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
		public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
		public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
		public INamespace Namespace { get => _namespace; set => _namespace = value; }
		public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
		public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		#region Interface Properties

		/// <summary>
		/// Explicit implementations of the base interfaces that IAcceptCallAction brings in; each
		/// one forwards to the matching public property, so a caller typed as IAction,
		/// IActivityNode and so on sees the same fields as a caller using the class directly.
		/// </summary>
		bool IAcceptEventAction.IsUnmarshall { get => IsUnmarshall; set => IsUnmarshall = value; }
		List<IOutputPin> IAcceptEventAction.Result { get => Result; set => Result = value; }
		List<ITrigger> IAcceptEventAction.Trigger { get => Trigger; set => Trigger = value; }
		IClassifier IAction.Context { get => Context; set => Context = value; }
		List<IInputPin> IAction.Input { get => Input; set => Input = value; }
		bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
		List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
		List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
		List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
		List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
		IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
		List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
		List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
		IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
		List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
		List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
		List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }
		bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
		List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		/// <summary>
		/// Name has no field in this class; this forwards to the inherited Name that LoadContent
		/// also assigns.
		/// </summary>
		string INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		#endregion

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Internal so that instances come from the static Load methods; the XmiType tag set here
		/// marks the object's kind for the rest of the XMI code.
		/// </summary>
		internal AcceptCallAction(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlAcceptCallAction;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Loads the property called name from parentXElem, which may be a child element holding
		/// the full content or an attribute holding a reference.
		/// </summary>
		public static IAcceptCallAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A null parent gives null, so callers can chain loads without checking first.
			if (parentXElem == null)
				return null;

			// The as cast turns any non-matching result from the base loader into null, which
			// sends control to the local construction path below.
			IAcceptCallAction result = XmiElement.Load(file, owner, parentXElem, name) as IAcceptCallAction;
			if (result == null)
			{
				// With neither a child element nor an attribute of that name, the property is
				// absent and null is returned instead of an empty object.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				result = new AcceptCallAction(file, owner);
				// Only the attribute-only case is treated as a reference; when a child element
				// exists it wins even if an attribute of the same name is also present, and its
				// content is parsed in full.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((AcceptCallAction)result).LoadContent(parentXElem.Element(name));
			}
			return result;
		}

		/// <summary>
		/// Variant for callers that already hold the element itself rather than a parent and a
		/// property name; it never takes the reference path.
		/// </summary>
		public static IAcceptCallAction Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			// Same fallback as above: a new instance is built and filled only when the base loader
			// does not yield an IAcceptCallAction.
			IAcceptCallAction result = XmiElement.Load(file, owner, xelem) as IAcceptCallAction;
			if (result == null)
			{
				result = new AcceptCallAction(file, owner);
				((AcceptCallAction)result).LoadContent(xelem);
			}
			return result;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Fills every property from xelem, passing this as the owner so that nested objects built
		/// by the loaders are parented to this action.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves all properties at their constructor defaults.
			if (xelem == null)
				return;

			// The base content is read before the properties declared here are assigned.
			base.LoadContent(xelem);
			ReturnInformation = OutputPin.Load(File, this, xelem, "returnInformation");
			// Boolean flags are read with GetAttributeOrElementValue, so each may be written
			// either as an attribute or as a child element.
			IsUnmarshall = xelem.GetAttributeOrElementValue("isUnmarshall").GetBoolean();
			// Each list is read by LoadList with the item type's own Load method as the per-item
			// loader; the result replaces the empty list set at construction.
			Result = LoadList<IOutputPin>(File, this, xelem, "result", OutputPin.Load);
			Trigger = LoadList<ITrigger>(File, this, xelem, "trigger", Uml.Trigger.Load);
			Context = Classifier.Load(File, this, xelem, "context");
			Input = LoadList<IInputPin>(File, this, xelem, "input", InputPin.Load);
			IsLocallyReentrant = xelem.GetAttributeOrElementValue("isLocallyReentrant").GetBoolean();
			LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", Constraint.Load);
			LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", Constraint.Load);
			Output = LoadList<IOutputPin>(File, this, xelem, "output", OutputPin.Load);
			Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", ExceptionHandler.Load);
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", ActivityGroup.Load);
			InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", InterruptibleActivityRegion.Load);
			InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", ActivityPartition.Load);
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", ActivityEdge.Load);
			Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", ActivityEdge.Load);
			RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", ActivityNode.Load);
			IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", RedefinableElement.Load);
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", Classifier.Load);
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", Dependency.Load);
			// Name and QualifiedName are plain strings read the same way as the flags, not objects
			// built by a Load method.
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			// Visibility is loaded as an object through VisibilityKind.Load, which is why it is
			// saved later through ?. like the other references.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", Comment.Load);
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", RedefinableElement.Load);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Writes the content of this action into the element that the XmlTextWriter currently has
		/// open.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// The three flags must be written while the writer is still in the start tag. An
			// XmlTextWriter rejects attributes once element content has begun, so they come before
			// base.SaveContent and before every child element.
			xw.WriteAttributeString("isUnmarshall", _isUnmarshall.BooleanToString());
			xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
			xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());

			// After the attributes, the base content is written first and then the properties in
			// the same order LoadContent reads them.
			base.SaveContent(xw);
			// Null single references are skipped, so loading the output again leaves those
			// properties null, as they were.
			ReturnInformation?.Save(xw, "returnInformation");
			SaveArray(xw, "result", Result);
			SaveArray(xw, "trigger", Trigger);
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
			// QualifiedName is written as an element, never as an attribute, and is omitted when
			// null; LoadContent accepts either form.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// Owner is written last, matching its position at the end of LoadContent.
			Owner?.Save(xw, "owner");
		}

		#endregion
	}
}
