/*
 * Maps a UML central buffer node between XMI XML and an in-memory object whose properties cover
 * the object-node, activity-node, named-element, element and redefinable-element facets it
 * implements. Each static Load overload first asks XmiElement.Load for a result. Only when that
 * yields nothing usable as ICentralBufferNode does it build a new node and fill it through
 * LoadContent. LoadContent runs the base loader, then reassigns every property from an attribute
 * or child element of the same name, passing this node as owner to each nested loader. SaveContent
 * writes the two boolean flags as attributes, then the base content, then each nested value or
 * list as a child.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class CentralBufferNode : XmiElement, ICentralBufferNode
	{
		#region Member Variables
		
		/// <summary>
		/// The collection fields start as empty lists, so a node built by the constructor alone
		/// exposes empty lists, not null, until LoadContent replaces them with whatever LoadList
		/// returns.
		/// </summary>
		private List<IState> _inState = new List<IState>();
		private bool _isControlType;
		private ObjectNodeOrderingKind _ordering;
		private IBehavior _selection;
		private IValueSpecification _upperBound;
		private IType _type;
		private IActivity _activity;
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		private IStructuredActivityNode _inStructuredNode;
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		private bool _isLeaf;
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		
		#endregion
		#region Interfaces
		#region IObjectNode
		/// <summary>
		/// Each collection setter swaps the backing list itself, so code holding the list from an
		/// earlier get keeps the old instance and no longer sees this node's contents.
		/// </summary>
		public List<IState> InState { get { return _inState; } set { _inState = value; } }
		public bool IsControlType { get { return _isControlType; } set { _isControlType = value; } }
		public ObjectNodeOrderingKind Ordering { get { return _ordering; } set { _ordering = value; } }
		public IBehavior Selection { get { return _selection; } set { _selection = value; } }
		public IValueSpecification UpperBound { get { return _upperBound; } set { _upperBound = value; } }
		#endregion
		#region ITypedElement
		public IType Type { get { return _type; } set { _type = value; } }
		#endregion
		#region IActivityNode
		public IActivity Activity { get { return _activity; } set { _activity = value; } }
		public List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }
		public List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }
		public List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }
		public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }
		public List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }
		public List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }
		public List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }
		#endregion
		#region INamedElement
		public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
		public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
		public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
		public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
		#endregion
		#region IElement
		public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
		public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
		public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
		#endregion
		#region IRedefinableElement
		public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
		public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
		public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
		#endregion
		#endregion
		/// <summary>
		/// Internal, so code outside the assembly obtains nodes through Load. It only sets the
		/// XmiType tag for a central buffer node and leaves every other property at its field
		/// default.
		/// </summary>
		internal CentralBufferNode(XmiFile file, XmiElement parent) : base(file, parent)
		{ XmiType = XmiType.UmlCentralBufferNode; }

		/// <summary>
		/// Resolves the child called name under parentXElem. Returns null when parentXElem is null,
		/// or when the lookup fails and parentXElem has neither a child element nor an attribute
		/// with that name.
		/// </summary>
		public static ICentralBufferNode? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			// The as cast also turns a result of some other element type into null, which sends
			// that case down the path that constructs a new node.
			var element = XmiElement.Load(file, owner, parentXElem, name) as ICentralBufferNode;
			if (element == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				element = new CentralBufferNode(file, owner);
				// A child element wins over an attribute of the same name. Only when the element
				// is absent and the attribute present is the attribute's value passed to
				// SetReferenceFromAttribute. For example, selection="id1" on the parent takes the
				// reference branch, while a nested selection element is parsed as content.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((CentralBufferNode)element).LoadContent(parentXElem.Element(name));
			}
			return element;
		}

		/// <summary>
		/// Overload for callers that already hold the node's own XML element, as the LoadList
		/// callbacks do. A null element gives null, and there is no attribute-reference path.
		/// </summary>
		public static ICentralBufferNode? Load(XmiFile file, XmiElement? owner, XElement? xelem)
		{
			if (xelem == null)
				return null;
			var element = XmiElement.Load(file, owner, xelem) as ICentralBufferNode;
			if (element == null)
			{
				element = new CentralBufferNode(file, owner);
				((CentralBufferNode)element).LoadContent(xelem);
			}
			return element;
		}

		/// <summary>
		/// Overwrites every property, so list contents from before the call are discarded rather
		/// than merged. A null element leaves the node unchanged.
		/// </summary>
		protected override void LoadContent(XElement? xelem)
		{
			if (xelem == null)
				return;
			// Base content loads first, so whatever it sets is in place before this class reads
			// its own properties.
			base.LoadContent(xelem);
			InState = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IState>(File, this, xelem, "inState", (file, parent, elem) => State.Load(file, parent, elem));
			// GetAttributeOrElementValue accepts the flag as either an attribute or a child
			// element. SaveContent always writes it as an attribute, so either form loads but only
			// the attribute form is written back.
			IsControlType = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
			Ordering = ElleRen.Core.Xmi.Elements.Uml.ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
			Selection = ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "selection");
			UpperBound = ElleRen.Core.Xmi.Elements.Uml.ValueSpecification.Load(File, this, xelem, "upperBound");
			Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			ClientDependency = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name is inherited rather than declared here, and is read as a plain string rather
			// than through a nested loader. This class's SaveContent does not write it.
			Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
			IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		}
		/// <summary>
		/// XmlWriter accepts attributes only before any child content of the current element. That
		/// is why the two flags are written first, ahead of base.SaveContent and the nested saves
		/// that emit child elements.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(_isControlType));
			xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			SaveArray(xw, "inState", InState);
			// Each single-valued property is written only when set, so a null property produces no
			// child element at all.
			Ordering?.Save(xw, "ordering");
			Selection?.Save(xw, "selection");
			UpperBound?.Save(xw, "upperBound");
			Type?.Save(xw, "type");
			Activity?.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			InStructuredNode?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName goes out as a child element, which LoadContent accepts as well as an
			// attribute. A null value writes nothing.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
		}
	}
}
