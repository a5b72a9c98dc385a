/*
 * Reads a UML flow-final node from an XMI document and writes it back out. The Load overloads
 * first try the shared XmiElement.Load and cast the result to IFlowFinalNode. Only when that gives
 * nothing do they build a new FlowFinalNode, then either record an attribute reference or parse
 * the element through LoadContent. LoadContent fills every feature by handing the matching
 * attribute or child element to the Load of the related element type, and SaveContent writes the
 * same features back in a fixed order. The public properties wrap backing fields, and the explicit
 * interface members forward to those properties, so both routes read and write the same state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;
#nullable disable

namespace ElleRen.Core.Xmi.Elements.Uml
{
	#region FlowFinalNode

	public class FlowFinalNode: XmiElement, IFlowFinalNode
	{
		#region Private Fields
		/// <summary>
		/// The list fields start empty, so a node built in code and never loaded exposes lists that
		/// can be added to instead of null.
		/// </summary>
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		#endregion

		#region Constructor
		/// <summary>
		/// Internal, so instances come from the Load methods inside this assembly. Tagging XmiType
		/// here marks every instance as a flow-final node from construction on.
		/// </summary>
		internal FlowFinalNode(XmiFile file, XmiElement parent): base(file, parent)
		{
			XmiType = XmiType.UmlFlowFinalNode;
		}
		#endregion

		#region Xmi Deserialization
		/// <summary>
		/// Finds the feature called name under parentXElem. For example, name "owner" matches
		/// either an owner child element or an owner attribute on parentXElem. Returns null when
		/// parentXElem is null or when neither form is present.
		/// </summary>
		public new static IFlowFinalNode? Load(XmiFile file, XmiElement owner, XElement? parentXElem, String name)
		{
			if (parentXElem == null) return null;
			// The as-cast gives null both when the shared loader finds nothing and when it returns
			// an element of another kind. In both cases a fresh FlowFinalNode is built below.
			IFlowFinalNode? elem = XmiElement.Load(file, owner, parentXElem, name) as IFlowFinalNode;
			if (elem == null)
			{
				// Neither a child element nor an attribute carries this name, so there is nothing
				// to load.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				elem = new FlowFinalNode(file, owner);
				// An attribute with no child element of the same name is taken as a reference and
				// stored through SetReferenceFromAttribute. If a child element exists, it is
				// parsed instead, even when an attribute of that name is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) elem.SetReferenceFromAttribute(parentXElem.Attribute(name)!.GetValue());
				else ((FlowFinalNode)elem).LoadContent(parentXElem.Element(name));
			}
			return elem;
		}

		/// <summary>
		/// Loads from xelem itself rather than searching a parent by name, so there is no
		/// attribute-reference path here.
		/// </summary>
		public new static IFlowFinalNode? Load(XmiFile file, XmiElement owner, XElement? xelem)
		{
			if (xelem == null) return null;
			IFlowFinalNode? elem = XmiElement.Load(file, owner, xelem) as IFlowFinalNode;
			if (elem == null)
			{
				elem = new FlowFinalNode(file, owner);
				((FlowFinalNode)elem).LoadContent(xelem);
			}
			return elem;
		}

		/// <summary>
		/// Fills the node's features from xelem, with the inherited part loaded by base.LoadContent
		/// first. A null element leaves the node unchanged.
		/// </summary>
		protected override void LoadContent(XElement? xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			// Each list feature goes through LoadList with a factory lambda. The lambda decides
			// which element type's Load parses each entry, here ActivityGroup for inGroup.
			InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
			InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
			InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
			Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
			RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
			// GetAttributeOrElementValue accepts isLeaf as either an attribute or a child element.
			// GetBoolean then turns that text into the stored flag.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
			// Name is not declared in this class; the inherited property is assigned here from the
			// name attribute or child element.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
			// Owned elements and the owner below are parsed as RedefinableElement, matching the
			// IRedefinableElement type of these properties.
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
		#endregion

		#region Xmi Serialization
		/// <summary>
		/// isLeaf is written before base.SaveContent and before any child element. XmlTextWriter
		/// only accepts attributes while the current start tag is still open, and it throws once
		/// element content has been written.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			// Single-valued features that are null are skipped by the null-conditional call, so no
			// empty element is emitted for them.
			Activity?.Save(xw, "activity");
			// SaveArray writes a list feature under the given element name. The names match those
			// read in LoadContent, so saved output can be loaded again.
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
			// qualifiedName is written as a child element rather than an attribute. LoadContent
			// reads it through GetAttributeOrElementValue, so either form loads back.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
		#endregion

		#region Public Properties
		//ActivityNode
		private IActivity? _activity;
		/// <summary>
		/// Plain pass-through to the backing field, with no validation or change notification. The
		/// other properties in this region follow the same pattern.
		/// </summary>
		public IActivity? Activity
		{
			get { return _activity; }
			set { _activity = value; }
		}

		/// <summary>
		/// The setter stores the given list reference itself. A caller that keeps its list and
		/// later changes it also changes this node's InGroup.
		/// </summary>
		public List<IActivityGroup> InGroup
		{
			get { return _inGroup; }
			set { _inGroup = value; }
		}

		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get { return _inInterruptibleRegion; }
			set { _inInterruptibleRegion = value; }
		}

		public List<IActivityPartition> InPartition
		{
			get { return _inPartition; }
			set { _inPartition = value; }
		}

		private IStructuredActivityNode? _inStructuredNode;
		public IStructuredActivityNode? InStructuredNode
		{
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}

		public List<IActivityEdge> Incoming
		{
			get { return _incoming; }
			set { _incoming = value; }
		}

		public List<IActivityEdge> Outgoing
		{
			get { return _outgoing; }
			set { _outgoing = value; }
		}

		public List<IActivityNode> RedefinedNode
		{
			get { return _redefinedNode; }
			set { _redefinedNode = value; }
		}

		//RedefinableElement
		private bool _isLeaf;
		/// <summary>
		/// Backing flag for isLeaf. It is set in LoadContent and written as an attribute at the top
		/// of SaveContent.
		/// </summary>
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}

		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}

		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}

		//NamedElement
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		private IStringExpression? _nameExpression;
		public IStringExpression? NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		private INamespace? _namespace;
		public INamespace? Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}

		private String? _qualifiedName;
		public String? QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		private VisibilityKind? _visibility;
		/// <summary>
		/// Visibility is held as a VisibilityKind element loaded and saved like the other
		/// single-valued features, not as a plain enum value.
		/// </summary>
		public VisibilityKind? Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		//Element
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		private IRedefinableElement? _owner;
		/// <summary>
		/// Owner shares its type with the OwnedElement entries, and LoadContent fills both through
		/// RedefinableElement.Load.
		/// </summary>
		public IRedefinableElement? Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion

		#region Explicit Interface Members
		#region IActivityNode
		/// <summary>
		/// The explicit interface members forward to the public properties, so reading or writing
		/// through IActivityNode hits the same backing fields as direct class access.
		/// </summary>
		IActivity? IActivityNode.Activity
		{
			get { return Activity; }
			set { Activity = value; }
		}

		List<IActivityGroup> IActivityNode.InGroup
		{
			get { return InGroup; }
			set { InGroup = value; }
		}

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get { return InInterruptibleRegion; }
			set { InInterruptibleRegion = value; }
		}

		List<IActivityPartition> IActivityNode.InPartition
		{
			get { return InPartition; }
			set { InPartition = value; }
		}

		IStructuredActivityNode? IActivityNode.InStructuredNode
		{
			get { return InStructuredNode; }
			set { InStructuredNode = value; }
		}

		List<IActivityEdge> IActivityNode.Incoming
		{
			get { return Incoming; }
			set { Incoming = value; }
		}

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get { return Outgoing; }
			set { Outgoing = value; }
		}

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get { return RedefinedNode; }
			set { RedefinedNode = value; }
		}
		#endregion

		#region IRedefinableElement
		/// <summary>
		/// IRedefinableElement access to IsLeaf goes through the public property and therefore
		/// reaches the same _isLeaf that SaveContent writes.
		/// </summary>
		bool IRedefinableElement.IsLeaf
		{
			get { return IsLeaf; }
			set { IsLeaf = value; }
		}

		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return RedefinedElement; }
			set { RedefinedElement = value; }
		}

		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return RedefinitionContext; }
			set { RedefinitionContext = value; }
		}
		#endregion

		#region INamedElement
		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}

		/// <summary>
		/// Forwards to the inherited Name property, which LoadContent fills from the name attribute
		/// or child element.
		/// </summary>
		String? INamedElement.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		IStringExpression? INamedElement.NameExpression
		{
			get { return NameExpression; }
			set { NameExpression = value; }
		}

		INamespace? INamedElement.Namespace
		{
			get { return Namespace; }
			set { Namespace = value; }
		}

		String? INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}

		VisibilityKind? INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}
		#endregion
		#region IElement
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

		/// <summary>
		/// IElement.Owner exposes the same IRedefinableElement stored by the public Owner property.
		/// Setting it through the interface changes what SaveContent writes under owner.
		/// </summary>
		IRedefinableElement? IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		#endregion
		#endregion
	}
	#endregion
}
