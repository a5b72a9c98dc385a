using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Runtime;
using System;
using System.Xml;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Resources;
using GarreTix.Common;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// A read link object end action retrieves an end object from a link object.
	/// </summary>
	public class ReadLinkObjectEndAction : XmiElement, IReadLinkObjectEndAction ,IAction
	{
		


		#region IReadLinkObjectEndAction Members

		/// <summary>
		/// End
		/// CD   - ReadLinkObjectEndAction 
		/// EA - The end for which the object is read.
		/// </summary>
		private IProperty _end;
		public IProperty End
		{
			get { return _end; }
			set { _end = value; }
		}
		
		/// <summary>
		/// Object
		/// CD   - ReadLinkObjectEndAction 
		/// EA - The object input of the action
		/// </summary>
		private IInputPin _object;
		public IInputPin Object
		{
			get { return _object; }
			set { _object = value; }
		}
		
		/// <summary>
		/// Result
		/// CD   - ReadLinkObjectEndAction 
		/// EA - The result of the action
		/// </summary>
		private IOutputPin _result;
		public IOutputPin Result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		#endregion
		
		#region IAction Members

		/// <summary>
		/// Context
		/// CD   - Action 
		/// EA - The classifier that owns the behavior of which this action is a selectively invocable part. 
		/// </summary>
		private IClassifier _context;
		public IClassifier Context
		{
			get { return _context; }
			set { _context = value; }
		}
		
		/// <summary>
		/// Each list starts empty rather than null, so a new instance can be enumerated or saved
		/// without checks. The setter does not guard against null.
		/// </summary>
		private List<IInputPin> _input = new List<IInputPin>();
		/// <summary>
		/// Input
		/// CD   - Action 
		/// EA - The ordered set of input argument pins. 
		/// </summary>
		public List<IInputPin> Input
		{
			get { return _input; }
			set { _input = value; }
		}
		
		/// <summary>
		/// IsLocallyReentrant
		/// CD   - Action 
		/// EA - If TRUE, the action can begin a new, concurrent execution while an earlier execution of the action is ongoing. 
		///     
		/// If FALSE, the action must wait until the previous execution completes to begin a new one. 
		/// </summary>
		private bool _isLocallyReentrant;
		/// <summary>
		/// The UML default is false, and a new instance starts with false.
		/// </summary>
		public bool IsLocallyReentrant
		{
			get { return _isLocallyReentrant; }
			set { _isLocallyReentrant = value; }
		}
		
		private List<IConstraint> _localPostcondition = new List<IConstraint>();
		/// <summary>
		/// LocalPostcondition
		/// CD   - Action 
		/// EA - Constraint that must be satisfied when execution of the action is completed. 
		/// </summary>
		public List<IConstraint> LocalPostcondition
		{
			get { return _localPostcondition; }
			set { _localPostcondition = value; }
		}
		
		private List<IConstraint> _localPrecondition = new List<IConstraint>();
		/// <summary>
		/// LocalPrecondition
		/// CD   - Action 
		/// EA - Constraint that must be satisfied when execution of the action is started. 
		/// </summary>
		public List<IConstraint> LocalPrecondition
		{
			get { return _localPrecondition; }
			set { _localPrecondition = value; }
		}
		
		private List<IOutputPin> _output = new List<IOutputPin>();
		/// <summary>
		/// Output
		/// CD   - Action 
		/// EA - The ordered set of output argument pins onto which the results of the action are placed. 
		/// </summary>
		public List<IOutputPin> Output
		{
			get { return _output; }
			set { _output = value; }
		}
		
		#endregion
		
		#region IExecutableNode Members

		private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
		/// <summary>
		/// Handler
		/// CD   - ExecutableNode 
		/// EA - A set of exception handlers that are examined if an exception propagates to the outer level of the node execution. 
		/// </summary>
		public List<IExceptionHandler> Handler
		{
			get { return _handler; }
			set { _handler = value; }
		}
		
		#endregion
		
		#region IActivityNode Members

		/// <summary>
		/// Activity
		/// CD   - ActivityNode 
		/// EA - The activity containing the node. 
		/// </summary>
		IActivity IActivityNode.Activity
		{
			get { return this.Activity; }
			set { this.Activity = value; }
		}
		private IActivity _activity;
		public IActivity Activity
		{
			get { return _activity; }
			set { _activity = value; }
		}
		
		/// <summary>
		/// InGroup
		/// CD   - ActivityNode 
		/// </summary>
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		public List<IActivityGroup> InGroup
		{
			get { return _inGroup; }
			set { _inGroup = value; }
		}
		
		/// <summary>
		/// InInterruptibleRegion
		/// CD   - ActivityNode 
		/// EA - The interruptible regions immediately containing the node. 
		/// </summary>
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get { return _inInterruptibleRegion; }
			set { _inInterruptibleRegion = value; }
		}
		
		/// <summary>
		/// InPartition
		/// CD   - ActivityNode 
		/// EA - The partitions immediately containing the node. 
		/// </summary>
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		public List<IActivityPartition> InPartition
		{
			get { return _inPartition; }
			set { _inPartition = value; }
		}
		
		/// <summary>
		/// Structured node
		/// CD   - ActivityNode 
		/// EA - The structured activity node that most immediately contains this node. (e.g. loop node or sequence node)
		/// </summary>
		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get { return InStructuredNode; }
			set { InStructuredNode = value; }
		}
		private IStructuredActivityNode _inStructuredNode;
		public IStructuredActivityNode InStructuredNode
		{
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}
		
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		/// <summary>
		/// Incoming
		/// CD   - ActivityNode 
		/// EA - Edges that have the node as target.
		/// </summary>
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
		/// <summary>
		/// RedefinedNode
		/// CD   - ActivityNode 
		/// EA - The set of activity nodes that this particular node redefines. 
		/// </summary>
		public List<IActivityNode> RedefinedNode
		{
			get { return _redefinedNode; }
			set { _redefinedNode = value; }
		}
		
		#endregion
		
		#region IRedefinableElement Members

		/// <summary>
		/// IsLeaf
		/// CD   - RedefinableElement 
		/// EA - Indicates whether it is possible to further redefine a RedefinableElement. 
		///     
		/// If the value is true, then it is not possible to further redefine the RedefinableElement. 
		/// Note that this property is preserved through package merge operations; that is, 
		/// if a RedefinableElement, which is a leaf, is merged with a matching RedefinableElement, 
		/// then the merged RedefinableElement will also be a leaf. 
		/// </summary>
		private bool _isLeaf;
		/// <summary>
		/// A new instance starts with false. On load, the value comes from the isLeaf attribute or
		/// element.
		/// </summary>
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}
		
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		/// <summary>
		/// RedefinedElement
		/// CD   - RedefinableElement 
		/// EA - The redefinable element that is being redefined by this element. 
		/// </summary>
		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}
		
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		/// <summary>
		/// RedefinitionContext
		/// CD   - RedefinableElement 
		/// EA - References the contexts that this element may be redefined from. 
		/// </summary>
		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}
		
		#endregion
		
		#region INamedElement Members

		/// <summary>
		/// ClientDependency
		/// CD   - NamedElement 
		/// EA - Indicates the dependencies that reference the client.
		/// </summary>
		private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}
		
		/// <summary>
		/// Name
		/// CD   - NamedElement 
		/// EA - The name of the <seealso cref="NamedElement" />.
		/// </summary>
		string INamedElement.Name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
		
		/// <summary>
		/// NameExpression
		/// CD   - NamedElement 
		/// EA - The string expression used to define the name of this <seealso cref="NamedElement" />.
		/// </summary>
		private IStringExpression _nameExpression;
		/// <summary>
		/// The interface view and the public property share the _nameExpression field.
		/// </summary>
		IStringExpression INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}
		
		/// <summary>
		/// Namespace
		/// CD   - NamedElement 
		/// EA - The <seealso cref="Namespace" /> that owns the element. If the element is not owned by a
		/// <seealso cref="Namespace" />, the value is null.
		/// </summary>
		INamespace INamedElement.Namespace
		{
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}
		private INamespace _namespace;
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}
		
		/// <summary>
		/// QualifiedName
		/// CD   - NamedElement 
		/// EA - The fully qualified name of the <seealso cref="NamedElement" />. The name for a <seealso cref="NamedElement" />
		/// is composed of the names of each of its owning <seealso cref="Namespace" />s, concatenated
		/// into a single string by using the '::' symbol to separate each namespace name.
		/// </summary>
		private string _qualifiedName;
		/// <summary>
		/// The interface view and the public property share the _qualifiedName field.
		/// </summary>
		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}
		
		/// <summary>
		/// Visibility
		/// CD   - NamedElement 
		/// EA - The <seealso cref="VisibilityKind" /> of this <seealso cref="NamedElement" />.
		/// </summary>
		private VisibilityKind _visibility;
		/// <summary>
		/// The interface view and the public property share the _visibility field.
		/// </summary>
		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		
		#endregion
		
		#region IElement Members

		private List<IComment> _ownedComment = new List<IComment>();
		/// <summary>
		/// OwnedComment
		/// CD   - Element 
		/// EA - The Comments owned by this element. 
		/// </summary>
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}
		
		/// <summary>
		/// Owned elements are kept as IRedefinableElement and loaded through
		/// RedefinableElement.Load, matching the item type of this list.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		/// <summary>
		/// OwnedElement
		/// CD   - Element 
		/// EA - The elements owned by this element.
		/// </summary>
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		/// <summary>
		/// Owner
		/// CD   - Element 
		/// EA - The element that owns this element. 
		/// </summary>
		private IRedefinableElement _owner;
		/// <summary>
		/// The owner is loaded and saved as a member value of its own. It is kept apart from the
		/// owner passed to the constructor.
		/// </summary>
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		
		#endregion

		#region Constructor
		/// <summary>
		/// Instances are created only inside this assembly, through the Load methods. The type tag
		/// set here identifies the element kind to the shared XMI code.
		/// </summary>
		internal ReadLinkObjectEndAction(XmiFile file, XmiElement parent)
			: base((XmiFile)file, (XmiElement)parent)
		{
			XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlReadLinkObjectEndAction;
		}
		#endregion

		#region Load / Save - #
		/// <summary>
		/// Loads the member named by name from a parent element. If XmiElement.Load already yields
		/// an IReadLinkObjectEndAction, that instance is returned as is and its content is not read
		/// again. Otherwise a new instance is built from the child element or the attribute of that
		/// name. It returns null when the parent is null or neither form is present.
		/// </summary>
		public static IReadLinkObjectEndAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			// The as cast turns a result of any other element type into null. That case falls
			// through to building a new instance here.
			IReadLinkObjectEndAction retVal = XmiElement.Load((XmiFile)file, (XmiElement)owner, (XElement)parentXElem, (string)name) as IReadLinkObjectEndAction;
			if (retVal == null)
			{
				// Both the element and the attribute must be missing before null is returned.
				// Either form alone is enough to produce an instance.
				if ((parentXElem.Element((XName)name) == null) && (parentXElem.Attribute((XName)name) == null))
					return null;
				retVal = new ReadLinkObjectEndAction(file, owner);
				// An attribute with no matching child element is taken as a reference to an
				// element defined elsewhere, so only the reference is set and no content is
				// loaded. When a child element exists, its content is loaded, even if an attribute
				// of the same name is also present.
				if ((parentXElem.Element((XName)name) == null) && (parentXElem.Attribute((XName)name) != null))
					retVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute((XName)name)));
				else
					((ReadLinkObjectEndAction)retVal).LoadContent((XElement)parentXElem.Element((XName)name)); 
			}
			return retVal;
		}
		/// <summary>
		/// Loads from the element itself, not from a named child. As with the named overload, an
		/// instance returned by XmiElement.Load is kept without reloading its content.
		/// </summary>
		public static IReadLinkObjectEndAction Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			IReadLinkObjectEndAction retVal = XmiElement.Load((XmiFile)file, (XmiElement)owner, (XElement)xelem) as IReadLinkObjectEndAction;
			if (retVal == null)
			{ 
				retVal = new ReadLinkObjectEndAction(file, owner);
				((ReadLinkObjectEndAction)retVal).LoadContent((XElement)xelem);
			}
			return retVal;
		}
		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves every member at its initial value. The lists stay empty, and
			// the references and flags keep their defaults.
			if (xelem == null)
				return;

			// Inherited content is read before this class's members.
			base.LoadContent(xelem);

			// End, Object and Result are each read from a child element or an attribute of that
			// name. A missing one stays null.
			End = Property.Load(File, this, xelem, "end");
			Object = InputPin.Load(File, this, xelem, "object");
			Result = OutputPin.Load(File, this, xelem, "result");
			Context = Classifier.Load(File, this, xelem, "context");
			// LoadList assigns a new list through the setter instead of filling the existing one.
			// Code that kept a reference to the old Input list will not see the loaded pins. The
			// same applies to every list loaded below.
			Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", delegate(XmiFile file, XmiElement parent, XElement elem) { return InputPin.Load(file, parent, elem); });
			// The flag is accepted in either attribute or element form. SaveContent writes it back
			// only as an attribute.
			IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", delegate(XmiFile file, XmiElement parent, XElement elem) { return Constraint.Load(file, parent, elem); });
			LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", delegate(XmiFile file, XmiElement parent, XElement elem) { return Constraint.Load(file, parent, elem); });
			Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", delegate(XmiFile file, XmiElement parent, XElement elem) { return OutputPin.Load(file, parent, elem); });
			Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", delegate(XmiFile file, XmiElement parent, XElement elem) { return ExceptionHandler.Load(file, parent, elem); });
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityGroup.Load(file, parent, elem); });
			InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", delegate(XmiFile file, XmiElement parent, XElement elem) { return InterruptibleActivityRegion.Load(file, parent, elem); });
			InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityPartition.Load(file, parent, elem); });
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityEdge.Load(file, parent, elem); });
			Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityEdge.Load(file, parent, elem); });
			RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityNode.Load(file, parent, elem); });
			IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", delegate(XmiFile file, XmiElement parent, XElement elem) { return RedefinableElement.Load(file, parent, elem); });
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", delegate(XmiFile file, XmiElement parent, XElement elem) { return Classifier.Load(file, parent, elem); });
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", delegate(XmiFile file, XmiElement parent, XElement elem) { return Dependency.Load(file, parent, elem); });
			// The name is read from either an attribute or a child element of that name.
			Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			// The qualified name is read from either form. It is written back only as an element,
			// and only when it is not null.
			QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility is loaded like the other single-valued members. If it is absent, it is
			// null, and the null-conditional in SaveContent writes nothing for it.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", delegate(XmiFile file, XmiElement parent, XElement elem) { return Comment.Load(file, parent, elem); });
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate(XmiFile file, XmiElement parent, XElement elem) { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
		
		public override void SaveContent (XmlTextWriter xw)
		{
			// Both attributes are written before base.SaveContent and before any child element.
			// Once a child element has been written, the writer has closed the start tag, and
			// later attribute writes are no longer valid. Any new attribute belongs in this
			// leading block.
			xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
			xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			// The null-conditional skips single-valued members that are not set. Nothing is
			// written for them, so on reload the matching Load call finds neither element nor
			// attribute and returns null again.
			End?.Save (xw ,"end");
			Object?.Save (xw ,"object");
			Result?.Save (xw ,"result");
			Context?.Save (xw ,"context");
			// The order of the saves here sets the order of the child elements in the output. The
			// loaders look members up by name, so that order does not matter when reading.
			SaveArray<IInputPin>(xw, "input", Input);
			SaveArray<IConstraint>(xw, "localPostcondition", LocalPostcondition);
			SaveArray<IConstraint>(xw, "localPrecondition", LocalPrecondition);
			SaveArray<IOutputPin>(xw, "output", Output);
			SaveArray<IExceptionHandler>(xw, "handler", Handler);
			Activity?.Save (xw ,"activity");
			SaveArray<IActivityGroup>(xw, "inGroup", InGroup);
			SaveArray<IInterruptibleActivityRegion>(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray<IActivityPartition>(xw, "inPartition", InPartition);
			InStructuredNode?.Save (xw ,"inStructuredNode");
			SaveArray<IActivityEdge>(xw, "incoming", Incoming);
			SaveArray<IActivityEdge>(xw, "outgoing", Outgoing);
			SaveArray<IActivityNode>(xw, "redefinedNode", RedefinedNode);
			SaveArray<IRedefinableElement>(xw, "redefinedElement", RedefinedElement);
			SaveArray<IClassifier>(xw, "redefinitionContext", RedefinitionContext);
			SaveArray<IDependency>(xw, "clientDependency", ClientDependency);
			NameExpression?.Save (xw ,"nameExpression");
			Namespace?.Save (xw ,"namespace");
			// A null qualified name writes nothing. An empty string still writes an empty element.
			if (_qualifiedName != null)
				xw.WriteElementString("qualifiedName", _qualifiedName);
			Visibility?.Save (xw ,"visibility");
			SaveArray<IComment>(xw, "ownedComment", OwnedComment);
			SaveArray<IRedefinableElement>(xw, "ownedElement", OwnedElement);
			Owner?.Save (xw ,"owner");
		}

		#endregion
	}
}
