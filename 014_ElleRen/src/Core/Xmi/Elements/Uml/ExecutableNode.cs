/*
 * Reads and writes one UML executable activity node in an XMI file, keeping every UML property the
 * node carries in its own backing field. The static Load methods first ask the shared
 * XmiElement.Load for an element; only when that yields nothing usable as an IExecutableNode do
 * they build a new ExecutableNode. That new node either becomes a reference taken from an
 * attribute or fills itself through LoadContent. SaveContent later writes the same properties back
 * to an XmlTextWriter, and the explicit interface properties forward to the public ones so both
 * access paths share one set of fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ExecutableNode : XmiElement,
		IExecutableNode,
		IActivityNode,
		IRedefinableElement,
		INamedElement,
		IElement,
		IXmiElement
	{//Class
		#region Private Variables
		/// <summary>
		/// Every list field starts empty, so a node built by the constructor alone has no null
		/// collections. The setters accept any value, though, and LoadContent replaces each list
		/// with whatever LoadList returns.
		/// </summary>
		private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
		private IActivity _activity;
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion =
			new List<IInterruptibleActivityRegion>();
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		private IStructuredActivityNode _inStructuredNode;
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		/// <summary>
		/// Defaults to false until LoadContent reads isLeaf, and SaveContent writes it out even
		/// when it is still false.
		/// </summary>
		private bool _isLeaf;
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		#endregion
		#region Public Properties
		public List<IExceptionHandler> Handler
		{
			get
			{return _handler;}
			set
			{_handler = value;}
		}

		public IActivity Activity
		{
			get
			{return _activity;}
			set
			{_activity = value;}
		}

		public List<IActivityGroup> InGroup
		{
			get
			{return _inGroup;}
			set
			{_inGroup = value;}
		}

		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get
			{return _inInterruptibleRegion;}
			set
			{_inInterruptibleRegion = value;}
		}

		public List<IActivityPartition> InPartition
		{
			get
			{return _inPartition;}
			set
			{_inPartition = value;}
		}

		public IStructuredActivityNode InStructuredNode
		{
			get
			{return _inStructuredNode;}
			set
			{_inStructuredNode = value;}
		}

		public List<IActivityEdge> Incoming
		{
			get
			{return _incoming;}
			set
			{_incoming = value;}
		}

		public List<IActivityEdge> Outgoing
		{
			get
			{return _outgoing;}
			set
			{_outgoing = value;}
		}

		public List<IActivityNode> RedefinedNode
		{
			get
			{return _redefinedNode;}
			set
			{_redefinedNode = value;}
		}

		public bool IsLeaf
		{
			get
			{return _isLeaf;}
			set
			{_isLeaf = value;}
		}

		public List<IRedefinableElement> RedefinedElement
		{
			get
			{return _redefinedElement;}
			set
			{_redefinedElement = value;}
		}

		public List<IClassifier> RedefinitionContext
		{
			get
			{return _redefinitionContext;}
			set
			{_redefinitionContext = value;}
		}

		public List<IDependency> ClientDependency
		{
			get
			{return _clientDependency;}
			set
			{_clientDependency = value;}
		}

		public IStringExpression NameExpression
		{
			get
			{return _nameExpression;}
			set
			{_nameExpression = value;}
		}

		public INamespace Namespace
		{
			get
			{return _namespace;}
			set
			{_namespace = value;}
		}

		public string QualifiedName
		{
			get
			{return _qualifiedName;}
			set
			{_qualifiedName = value;}
		}

		public VisibilityKind Visibility
		{
			get
			{return _visibility;}
			set
			{_visibility = value;}
		}

		public List<IComment> OwnedComment
		{
			get
			{return _ownedComment;}
			set
			{_ownedComment = value;}
		}

		public List<IRedefinableElement> OwnedElement
		{
			get
			{return _ownedElement;}
			set
			{_ownedElement = value;}
		}

		public IRedefinableElement Owner
		{
			get
			{return _owner;}
			set
			{_owner = value;}
		}
		#endregion
		#region Explicit Interface Properties
		/// <summary>
		/// Each explicit interface member forwards to the matching public property rather than to
		/// the field. A value set through IActivityNode or INamedElement therefore lands in the
		/// same field that SaveContent writes.
		/// </summary>
		IActivity IActivityNode.Activity
		{
			get
			{return Activity;}
			set
			{Activity=value;}
		}

		List<IActivityGroup> IActivityNode.InGroup
		{
			get
			{return InGroup;}
			set
			{InGroup=value;}
		}

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get
			{return InInterruptibleRegion;}
			set
			{InInterruptibleRegion=value;}
		}

		List<IActivityPartition> IActivityNode.InPartition
		{
			get
			{return InPartition;}
			set
			{InPartition=value;}
		}

		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get
			{return InStructuredNode;}
			set
			{InStructuredNode=value;}
		}

		List<IActivityEdge> IActivityNode.Incoming
		{
			get
			{return Incoming;}
			set
			{Incoming=value;}
		}

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get
			{return Outgoing;}
			set
			{Outgoing=value;}
		}

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get
			{return RedefinedNode;}
			set
			{RedefinedNode=value;}
		}

		bool IRedefinableElement.IsLeaf
		{
			get
			{return IsLeaf;}
			set
			{IsLeaf=value;}
		}

		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get
			{return RedefinedElement;}
			set
			{RedefinedElement=value;}
		}

		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get
			{return RedefinitionContext;}
			set
			{RedefinitionContext=value;}
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get
			{return ClientDependency;}
			set
			{ClientDependency=value;}
		}

		/// <summary>
		/// Name is the inherited property. LoadContent fills it from a name attribute or element,
		/// and this forwarder exposes it through INamedElement.
		/// </summary>
		string INamedElement.Name
		{
			get
			{return Name;}
			set
			{Name=value;}
		}

		IStringExpression INamedElement.NameExpression
		{
			get
			{return NameExpression;}
			set
			{NameExpression=value;}
		}

		INamespace INamedElement.Namespace
		{
			get
			{return Namespace;}
			set
			{Namespace=value;}
		}

		string INamedElement.QualifiedName
		{
			get
			{return QualifiedName;}
			set
			{QualifiedName=value;}
		}

		VisibilityKind INamedElement.Visibility
		{
			get
			{return Visibility;}
			set
			{Visibility=value;}
		}

		List<IComment> IElement.OwnedComment
		{
			get
			{return OwnedComment;}
			set
			{OwnedComment=value;}
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get
			{return OwnedElement;}
			set
			{OwnedElement=value;}
		}

		IRedefinableElement IElement.Owner
		{
			get
			{return Owner;}
			set
			{Owner=value;}
		}
		#endregion
		/// <summary>
		/// Only hands file and parent to the base class. All XML-derived state is filled later,
		/// either by LoadContent or by SetReferenceFromAttribute in the static Load.
		/// </summary>
		public ExecutableNode(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}
		#region Static Loads

		/// <summary>
		/// Resolves the member called name under parentXElem in a fixed order. It returns null for
		/// a null parent, then uses XmiElement.Load's result when that casts to IExecutableNode,
		/// then returns null if there is neither a child element nor an attribute with that name.
		/// When both exist, the child element wins. For example, a parent carrying only
		/// redefinedNode="n1" yields a node whose reference is set from the value n1.
		/// </summary>
		public static IExecutableNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if(parentXElem == null) return null;
			IExecutableNode node = XmiElement.Load(file, owner, parentXElem, name) as IExecutableNode;
			if(node != null)
				return node;
			if(parentXElem.Element(name) == null
				&& parentXElem.Attribute(name) == null)
				return null;
			node = new ExecutableNode(file, owner);
			// The attribute form holds only a reference value, so the node gets
			// SetReferenceFromAttribute instead of LoadContent. Its properties stay at their
			// constructor defaults.
			if(parentXElem.Element(name) == null
				&& parentXElem.Attribute(name) != null)
				((ExecutableNode)node).SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
			else
				((ExecutableNode)node).LoadContent(parentXElem.Element(name));
			return node;
		}// Load

		/// <summary>
		/// Works on the element itself instead of looking it up by name, so there is no attribute
		/// or reference path here. A fresh node always reads its content from xelem.
		/// </summary>
		public static IExecutableNode Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if(xelem == null) return null;
			IExecutableNode node = XmiElement.Load(file, owner, xelem) as IExecutableNode;
			if(node != null)
				return node;
			// The as-cast yields null for an element that exists but is not an IExecutableNode,
			// and in that case a separate ExecutableNode is built here from the same xelem.
			node = new ExecutableNode(file, owner);
			((ExecutableNode)node).LoadContent(xelem);
			return node;
		}// Load
		#endregion

		#region Content Loading and Saving
		/// <summary>
		/// Loads the Content of this XmiElement from the XmiFile into various object variables.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{//LoadContent
			// A missing element leaves every property untouched, including the empty lists set by
			// the field initializers.
			if(xelem == null)
				return;
			// The base content is loaded first, so inherited state is in place before the
			// properties below are read.
			base.LoadContent(xelem);
			#region Local Variable Loading
			// Each list goes through LoadList with a delegate that calls the element type's own
			// Load for each item. Here each item becomes an ExceptionHandler.
			Handler = LoadList(File, this, xelem, "handler",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ExceptionHandler.Load(file, parent, elem);});

			// Single-valued members are looked up by tag name through the target type's static
			// Load. Null leaves the property null, and SaveContent then skips that member.
			Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");

			InGroup = LoadList(File, this, xelem, "inGroup",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ActivityGroup.Load(file, parent, elem);});

			InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return InterruptibleActivityRegion.Load(file, parent, elem);});

			InPartition = LoadList(File, this, xelem, "inPartition",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ActivityPartition.Load(file, parent, elem);});

			InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");

			Incoming = LoadList(File, this, xelem, "incoming",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ActivityEdge.Load(file, parent, elem);});

			// Incoming and outgoing share the same ActivityEdge loader. Only the tag name tells
			// the two directions apart.
			Outgoing = LoadList(File, this, xelem, "outgoing",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ActivityEdge.Load(file, parent, elem);});

			RedefinedNode = LoadList(File, this, xelem, "redefinedNode",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return ActivityNode.Load(file, parent, elem);});

			// isLeaf may appear as an attribute or as a child element. GetAttributeOrElementValue
			// accepts either, and GetBoolean turns the text into the flag.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));

			RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return RedefinableElement.Load(file, parent, elem);});

			RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return Classifier.Load(file, parent, elem);});

			ClientDependency = LoadList(File, this, xelem, "clientDependency",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return Dependency.Load(file, parent, elem);});

			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

			NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");

			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

			// QualifiedName is read as plain text rather than computed from Namespace and Name.
			// Whatever the file holds is kept as-is.
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");

			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

			OwnedComment = LoadList(File, this, xelem, "ownedComment",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return Comment.Load(file, parent, elem);});

			OwnedElement = LoadList(File, this, xelem, "ownedElement",
				delegate(XmiFile file, XmiElement parent, XElement elem)
				{return RedefinableElement.Load(file, parent, elem);});

			// Owner is loaded as a RedefinableElement. The OwnedElement list just above uses the
			// same loader for each of its items.
			Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");

			#endregion
		}//LoadContent
		/// <summary>
		/// Writes this node's properties into the element the caller has already opened. The
		/// element and property names match those LoadContent reads, so a saved node loads back
		/// into the same fields.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// isLeaf must be written before base.SaveContent and every nested write. XmlTextWriter
			// only accepts attributes while the start tag is still open, and any child content
			// closes that tag.
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			#region Local Variable Saving
			// List members go through SaveArray under the same tag names LoadContent uses.
			// Single-valued members are written only when they are not null, so an absent member
			// leaves no tag.
			SaveArray(xw, "handler", Handler);
			if(Activity != null) Activity.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			if(InStructuredNode != null) InStructuredNode.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			if(NameExpression != null) NameExpression.Save(xw, "nameExpression");
			if(Namespace != null) Namespace.Save(xw, "namespace");
			// QualifiedName is saved as a child element, not an attribute. That still loads back,
			// because LoadContent reads it with GetAttributeOrElementValue.
			if(QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			if(Visibility != null) Visibility.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// Owner is written last, after the lists. Write order does not matter on load, since
			// LoadContent looks every member up by name.
			if(Owner != null) Owner.Save(xw, "owner");
			#endregion
		}
		#endregion

	}//Class

}//Namespace
