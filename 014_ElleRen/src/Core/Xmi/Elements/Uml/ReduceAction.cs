/*
 * Represents a UML reduce action as an XMI element: it holds the action's own collection pin,
 * reducer behavior and result pin, plus the action, activity-node, redefinable, named-element and
 * element features it inherits. Most features are a private field behind a public property, and
 * where an interface declares the same feature, an explicit implementation forwards to that public
 * property, so the class and its interfaces read and write one shared value. The two static Load
 * overloads first defer to XmiElement.Load, and only when that yields no IReduceAction do they
 * build a new instance and fill it through LoadContent or from a reference attribute. LoadContent
 * reads every feature by its XMI name after the base content, while SaveContent writes the three
 * booleans as attributes first, then base content, then child elements in a fixed order.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Reduce an input collection to a result value by iteratively combining pairs of values.
	/// </summary>
	public class ReduceAction : XmiElement, IReduceAction
	{
		#region Properties

		// Collection: Collection [1..1] {subsets Action::input, Element::ownedElement}
		private IInputPin _collection;
		/// <summary>
		/// The input pin supplying the collection to be reduced; it is read from the "collection"
		/// attribute or element and saved as a child element of that name, or not written at all
		/// when null.
		/// </summary>
		public IInputPin Collection
		{
			get { return _collection; }
			set { _collection = value; }
		}

		// IsOrdered: Boolean = false
		private bool _isOrdered;
		/// <summary>
		/// Read by LoadContent from an attribute or element named "isOrdered"; SaveContent always
		/// writes it as an attribute, so a false value still appears in the output.
		/// </summary>
		public bool IsOrdered
		{
			get { return _isOrdered; }
			set { _isOrdered = value; }
		}

		// Reducer: Behavior [1..1] {subsets Element::ownedElement}
		private IBehavior _reducer;
		/// <summary>
		/// The behavior applied to combine values; loaded from and saved under "reducer", and
		/// skipped on save when null.
		/// </summary>
		public IBehavior Reducer
		{
			get { return _reducer; }
			set { _reducer = value; }
		}

		// Result: OutputPin [1..1] {subsets Action::output, Element::ownedElement}
		private IOutputPin _result;
		/// <summary>
		/// The output pin receiving the reduced value; loaded from and saved under "result".
		/// </summary>
		public IOutputPin Result
		{
			get { return _result; }
			set { _result = value; }
		}

		// Context: Classifier [1..1] {redefines (references Element::owner), subsets Action::context}
		private IClassifier _context;
		/// <summary>
		/// Forwards to the public Context, so a caller holding IAction and a caller holding
		/// ReduceAction see the same _context field.
		/// </summary>
		IClassifier IAction.Context
		{
			get { return Context; }
			set { Context = value; }
		}
		/// <summary>
		/// Declared with new, so it hides the inherited member of the same name; code typed as the
		/// base class will not reach this field.
		/// </summary>
		new public IClassifier Context
		{
			get { return _context; }
			set { _context = value; }
		}

		// Input: InputPin [0..*] {redefines Action::input, subsets Element::ownedElement}
		private List<IInputPin> _input = new List<IInputPin>();
		/// <summary>
		/// Setting through the interface replaces the whole list object rather than its contents,
		/// exactly as the public setter does.
		/// </summary>
		List<IInputPin> IAction.Input
		{
			get { return Input; }
			set { Input = value; }
		}
		/// <summary>
		/// Starts as an empty list, so it is never null until a setter or LoadContent assigns
		/// something else; LoadContent replaces it with whatever LoadList returns for "input".
		/// </summary>
		new public List<IInputPin> Input
		{
			get { return _input; }
			set { _input = value; }
		}

		// IsLocallyReentrant: Boolean = true [redefines (references Action::isLocallyReentrant)]
		private bool _isLocallyReentrant;
		bool IAction.IsLocallyReentrant
		{
			get { return IsLocallyReentrant; }
			set { IsLocallyReentrant = value; }
		}
		/// <summary>
		/// Backing field starts false; LoadContent overwrites it with whatever XmlUtils.GetBoolean
		/// returns for "isLocallyReentrant", and SaveContent always writes it as an attribute.
		/// </summary>
		new public bool IsLocallyReentrant
		{
			get { return _isLocallyReentrant; }
			set { _isLocallyReentrant = value; }
		}

		// LocalPostcondition: Constraint [0..*] {redefines (references Action::localPostcondition), subsets Element::ownedElement}
		private List<IConstraint> _localPostcondition = new List<IConstraint>();
		List<IConstraint> IAction.LocalPostcondition
		{
			get { return LocalPostcondition; }
			set { LocalPostcondition = value; }
		}
		new public List<IConstraint> LocalPostcondition
		{
			get { return _localPostcondition; }
			set { _localPostcondition = value; }
		}

		// LocalPrecondition: Constraint [0..*] {redefines (references Action::localPrecondition), subsets Element::ownedElement}
		private List<IConstraint> _localPrecondition = new List<IConstraint>();
		List<IConstraint> IAction.LocalPrecondition
		{
			get { return LocalPrecondition; }
			set { LocalPrecondition = value; }
		}
		new public List<IConstraint> LocalPrecondition
		{
			get { return _localPrecondition; }
			set { _localPrecondition = value; }
		}

		// Output: OutputPin [0..*] {redefines Action::output, subsets Element::ownedElement}
		private List<IOutputPin> _output = new List<IOutputPin>();
		List<IOutputPin> IAction.Output
		{
			get { return Output; }
			set { Output = value; }
		}
		new public List<IOutputPin> Output
		{
			get { return _output; }
			set { _output = value; }
		}

		// Handler: ExceptionHandler [0..*] {redefines (references ExecutableNode::handler), subsets Element::ownedElement}
		private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
		/// <summary>
		/// The exception handlers live under IExecutableNode rather than IAction, so this
		/// forwarding property serves that interface.
		/// </summary>
		List<IExceptionHandler> IExecutableNode.Handler
		{
			get { return Handler; }
			set { Handler = value; }
		}
		new public List<IExceptionHandler> Handler
		{
			get { return _handler; }
			set { _handler = value; }
		}

		// Activity: Activity [0..1] {redefines ActivityNode::activity}
		private IActivity _activity;
		IActivity IActivityNode.Activity
		{
			get { return Activity; }
			set { Activity = value; }
		}
		/// <summary>
		/// Loaded from and saved under "activity"; skipped on save when null.
		/// </summary>
		new public IActivity Activity
		{
			get { return _activity; }
			set { _activity = value; }
		}

		// InGroup: ActivityGroup [0..*] {redefines ActivityNode::inGroup, subsets Element::owner}
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		List<IActivityGroup> IActivityNode.InGroup
		{
			get { return InGroup; }
			set { InGroup = value; }
		}
		new public List<IActivityGroup> InGroup
		{
			get { return _inGroup; }
			set { _inGroup = value; }
		}

		// InInterruptibleRegion: InterruptibleActivityRegion [0..*] {redefines ActivityNode::inInterruptibleRegion, subsets Element::owner}
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get { return InInterruptibleRegion; }
			set { InInterruptibleRegion = value; }
		}
		new public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get { return _inInterruptibleRegion; }
			set { _inInterruptibleRegion = value; }
		}

		// InPartition: ActivityPartition [0..*] {redefines ActivityNode::inPartition}
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		List<IActivityPartition> IActivityNode.InPartition
		{
			get { return InPartition; }
			set { InPartition = value; }
		}
		new public List<IActivityPartition> InPartition
		{
			get { return _inPartition; }
			set { _inPartition = value; }
		}

		// InStructuredNode: StructuredActivityNode [0..1] {redefines ActivityNode::inStructuredNode, subsets Element::owner}
		private IStructuredActivityNode _inStructuredNode;
		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get { return InStructuredNode; }
			set { InStructuredNode = value; }
		}
		/// <summary>
		/// A single optional owner node, loaded from and saved under "inStructuredNode".
		/// </summary>
		new public IStructuredActivityNode InStructuredNode
		{
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}

		// Incoming: ActivityEdge [0..*] {redefines (references ActivityNode::incoming), subsets ActivityNode::activity}
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		List<IActivityEdge> IActivityNode.Incoming
		{
			get { return Incoming; }
			set { Incoming = value; }
		}
		/// <summary>
		/// Incoming and Outgoing are separate lists of the same edge type, filled from the
		/// "incoming" and "outgoing" names respectively.
		/// </summary>
		new public List<IActivityEdge> Incoming
		{
			get { return _incoming; }
			set { _incoming = value; }
		}

		// Outgoing: ActivityEdge [0..*] {redefines (references ActivityNode::outgoing), subsets ActivityNode::activity}
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		List<IActivityEdge> IActivityNode.Outgoing
		{
			get { return Outgoing; }
			set { Outgoing = value; }
		}
		new public List<IActivityEdge> Outgoing
		{
			get { return _outgoing; }
			set { _outgoing = value; }
		}

		// RedefinedNode: ActivityNode [0..*] {redefines (references ActivityNode::redefinedNode), subsets ActivityNode::redefinedElement}
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get { return RedefinedNode; }
			set { RedefinedNode = value; }
		}
		new public List<IActivityNode> RedefinedNode
		{
			get { return _redefinedNode; }
			set { _redefinedNode = value; }
		}

		// IsLeaf: Boolean = false {redefines (references RedefinableElement::isLeaf)}
		private bool _isLeaf;
		bool IRedefinableElement.IsLeaf
		{
			get { return IsLeaf; }
			set { IsLeaf = value; }
		}
		/// <summary>
		/// Backing field starts false; loaded from "isLeaf" and always written as an attribute.
		/// </summary>
		new public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}

		// RedefinedElement: RedefinableElement [0..*] {redefines (references RedefinableElement::redefinedElement)}
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return RedefinedElement; }
			set { RedefinedElement = value; }
		}
		new public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}

		// RedefinitionContext: Classifier [*] {redefines (references RedefinableElement::redefinitionContext)}
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return RedefinitionContext; }
			set { RedefinitionContext = value; }
		}
		new public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}

		// ClientDependency: Dependency [0..*] {redefines (references NamedElement::clientDependency), subsets Element::ownedElement}
		private List<IDependency> _clientDependency = new List<IDependency>();
		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}
		new public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		// Name: String [0..1]
		string INamedElement.Name
		{
			// No Name field is declared here, so this forwards to the Name member reached through
			// the base class; LoadContent fills it from the "name" attribute or element as a plain
			// string.
			get { return Name; }
			set { Name = value; }
		}

		// NameExpression: StringExpression [0..1] = null
		private IStringExpression _nameExpression;
		IStringExpression INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}
		new public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		// Namespace: Namespace [0..1] = null {redefines Element::owner, subsets NamedElement::namespace}
		private INamespace _namespace;
		INamespace INamedElement.Namespace
		{
			get { return Namespace; }
			set { Namespace = value; }
		}
		/// <summary>
		/// Loaded from and saved under "namespace"; skipped on save when null.
		/// </summary>
		new public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		// QualifiedName: String [0..1] = null {readOnly}
		private string _qualifiedName;
		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}
		/// <summary>
		/// Held as a plain string; SaveContent writes it as element text rather than through a Save
		/// call.
		/// </summary>
		new public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		// Visibility: VisibilityKind [0..1] = "public" {readOnly}
		private VisibilityKind _visibility;
		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}
		/// <summary>
		/// Loaded through VisibilityKind.Load from "visibility" and saved under the same name.
		/// </summary>
		new public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		// OwnedComment: Comment [*] {redefines (references Element::ownedComment)}
		private List<IComment> _ownedComment = new List<IComment>();
		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}
		new public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		// OwnedElement: Element [*] {redefines (references RedefinableElement::ownedElement)}
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}
		new public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		// Owner: Element [0..1] = null {redefines (references RedefinableElement::owner)}
		private IRedefinableElement _owner;
		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		/// <summary>
		/// The single owning element, loaded from and saved under "owner".
		/// </summary>
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Create a new instance of the ReduceAction class
		/// </summary>
		internal ReduceAction(XmiFile file, XmiElement parent) : base(file, parent)
		{
			// Tags the instance with its UML kind; the constructor is internal, so code outside
			// the assembly obtains instances through Load.
			XmiType = XmiType.UmlReduceAction;
		}

		/// <summary>
		/// Load an XmiElement with the specified name from the XElement
		/// </summary>
		/// <param name="file"></param>
		/// <param name="owner"></param>
		/// <param name="parentXElem"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		new public static IReduceAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A missing parent yields null at once, before XmiElement.Load is called.
			if (parentXElem == null)
			{
				return null;
			}

			// The general loader gets the first chance; if it returns an object that is not an
			// IReduceAction, the as cast gives null and a new ReduceAction is built below.
			IReduceAction element = XmiElement.Load(file, owner, parentXElem, name) as IReduceAction;
			if (element == null)
			{
				// With neither a child element nor an attribute called name there is nothing to
				// read, so null is returned.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				// The new instance is created with owner as its parent before its content is read.
				element = new ReduceAction(file, owner);
				// An attribute alone is treated as a reference, e.g. name "reducer" with
				// reducer="x1" and no <reducer> child; when a child element exists, its content is
				// loaded even if an attribute of the same name is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((ReduceAction)element).LoadContent(parentXElem.Element(name));
			}

			return element;
		}

		/// <summary>
		/// Load an XmiElement from the XElement
		/// </summary>
		/// <param name="file"></param>
		/// <param name="owner"></param>
		/// <param name="xelem"></param>
		/// <returns></returns>
		new public static IReduceAction Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			// A null element yields null at once, before XmiElement.Load is called.
			if (xelem == null)
			{
				return null;
			}

			// Same order as the named overload: the general loader first, and a new instance only
			// when it yields no IReduceAction.
			IReduceAction element = XmiElement.Load(file, owner, xelem) as IReduceAction;
			if (element == null)
			{
				// Here xelem itself is the element's content, so no attribute-reference branch is
				// needed.
				element = new ReduceAction(file, owner);
				((ReduceAction)element).LoadContent(xelem);
			}

			return element;
		}


		#endregion

		#region XmiElement methods

		/// <summary>
		/// Load the content of this element from the XElement
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves every property at its current value.
			if (xelem == null)
				return;

			// Base content is read first; every assignment below then sets this class's own
			// properties.
			base.LoadContent(xelem);

			// Passing this as the owner makes each loaded child point back to this action.
			Collection = InputPin.Load(File, this, xelem, "collection");
			// GetAttributeOrElementValue finds the value whether it was written as an attribute or
			// as a child element, and GetBoolean converts it.
			IsOrdered = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			Reducer = Behavior.Load(File, this, xelem, "reducer");
			Result = OutputPin.Load(File, this, xelem, "result");
			Context = Classifier.Load(File, this, xelem, "context");
			// LoadList reads every child named "input" and builds each one through the given
			// factory, so each list property below is replaced by a freshly built list.
			Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
			IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Read as raw text from an attribute or element named "name".
			Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility goes through VisibilityKind.Load rather than a plain string read.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			// Owner is read last, after all other features.
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Save the content of this element to the XmlTextWriter
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmlTextWriter accepts attributes only while the element's start tag is still open,
			// so these three are written before any child content.
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
			xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

			// Base content follows the attributes and comes before this class's own child
			// elements.
			base.SaveContent(xw);

			// Each single-valued feature uses ?. so a null value writes nothing, not an empty
			// element.
			Collection?.Save(xw, "collection");
			Reducer?.Save(xw, "reducer");
			Result?.Save(xw, "result");
			Context?.Save(xw, "context");
			// SaveArray writes each list under the given element name; the order of these calls
			// sets the order of elements in the output.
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
			
			// Qualifiedname
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName); 			
			// Written after qualifiedName and before the comment and element lists, keeping the
			// output order fixed.
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// The owner is written last, matching the order LoadContent reads it.
			Owner?.Save(xw, "owner");
		}

		#endregion
	}
}
