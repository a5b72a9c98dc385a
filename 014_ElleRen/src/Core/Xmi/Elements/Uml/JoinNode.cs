/*
 * Represents a UML join node that is read from and written back to an XMI document. The two static
 * Load overloads first try XmiElement.Load for the XML. If that gives no IJoinNode, they build a
 * new node and fill it through LoadContent, which runs the base loader and then reads each UML
 * property by its XMI name. SaveContent mirrors this: it writes two boolean attributes, then the
 * base content, then each reference or list as a named child, skipping null references. Each
 * explicitly implemented interface member forwards to the matching public property, so both views
 * read and write one backing field.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class JoinNode : XmiElement, IJoinNode
	{
		#region Properties

		/// <summary>
		/// Starts true, the same fallback LoadContent uses when the XML gives no isCombineDuplicate
		/// value, so a freshly constructed node and one loaded without the flag agree.
		/// </summary>
		private bool _isCombineDuplicate = true;
		public bool IsCombineDuplicate 
		{
			get => _isCombineDuplicate;
			set => _isCombineDuplicate = value;
		}	

		private IValueSpecification _joinSpec;
		public IValueSpecification JoinSpec 
		{
			get => _joinSpec;
			set => _joinSpec = value;
		}	

		private IActivity _activity;
		public IActivity Activity 
		{
			get => _activity;
			set => _activity = value;
		}	

        /// <summary>
        /// Forwards to the public Activity property, as every explicit member below does for its
        /// own property, so assigning through IActivityNode or through the class changes the same
        /// field.
        /// </summary>
        IActivity IActivityNode.Activity
        {
			get => Activity;
			set => Activity = value;
        }

        /// <summary>
        /// List fields start empty, so a node built by the constructor exposes no null lists until
        /// a setter replaces one; LoadContent replaces each with what LoadList returns.
        /// </summary>
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		public List<IActivityGroup> InGroup 
		{
			get => _inGroup;
			set => _inGroup = value;
		}	

        List<IActivityGroup> IActivityNode.InGroup
        {
			get => this.InGroup;
			set => this.InGroup = value;
        }

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		public List<IInterruptibleActivityRegion> InInterruptibleRegion 
		{
			get => _inInterruptibleRegion;
			set => _inInterruptibleRegion = value;
		}	

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
			get => InInterruptibleRegion;
			set => InInterruptibleRegion = value;
        }

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		public List<IActivityPartition> InPartition 
		{
			get => _inPartition;
			set => _inPartition = value;
		}	

        List<IActivityPartition> IActivityNode.InPartition
        {
			get => InPartition;
			set => InPartition = value;
        }

        private IStructuredActivityNode _inStructuredNode;
		public IStructuredActivityNode InStructuredNode 
		{
			get => _inStructuredNode;
			set => _inStructuredNode = value;
		}	

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
			get => InStructuredNode;
			set => InStructuredNode = value;
        }

        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		public List<IActivityEdge> Incoming 
		{
			get => _incoming;
			set => _incoming = value;
		}	

        List<IActivityEdge> IActivityNode.Incoming
        {
			get => Incoming;
			set => Incoming = value;
        }

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		public List<IActivityEdge> Outgoing 
		{
			get => _outgoing;
			set => _outgoing = value;
		}	

        List<IActivityEdge> IActivityNode.Outgoing
        {
			get => Outgoing;
			set => Outgoing = value;
        }

        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		public List<IActivityNode> RedefinedNode 
		{
			get => _redefinedNode;
			set => _redefinedNode = value;
		}	

        List<IActivityNode> IActivityNode.RedefinedNode
        {
			get => RedefinedNode;
			set => RedefinedNode = value;
        }

        private bool _isLeaf;
		public bool IsLeaf 
		{
			get => _isLeaf;
			set => _isLeaf = value;
		}	

        bool IRedefinableElement.IsLeaf
        {
			get => IsLeaf;
			set => IsLeaf = value;
        }

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RedefinedElement 
		{
			get => _redefinedElement;
			set => _redefinedElement = value;
		}	

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
			get => RedefinedElement;
			set => RedefinedElement = value;
        }

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		public List<IClassifier> RedefinitionContext 
		{
			get => _redefinitionContext;
			set => _redefinitionContext = value;
		}	

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
			get => RedefinitionContext;
			set => RedefinitionContext = value;
        }

        private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency 
		{
			get => _clientDependency;
			set => _clientDependency = value;
		}	

        List<IDependency> INamedElement.ClientDependency
        {
			get => ClientDependency;
			set => ClientDependency = value;
        }

        /// <summary>
        /// There is no Name field in this class; this exposes the Name member inherited from
        /// XmiElement through INamedElement.
        /// </summary>
        string INamedElement.Name
        {
			get => Name;
			set => Name = value;
        }

        private IStringExpression _nameExpression;
		public IStringExpression NameExpression 
		{
			get => _nameExpression;
			set => _nameExpression = value;
		}	

        IStringExpression INamedElement.NameExpression
        {
			get => NameExpression;
			set => NameExpression = value;
        }

        private INamespace _namespace;
		public INamespace Namespace 
		{
			get => _namespace;
			set => _namespace = value;
		}	

        INamespace INamedElement.Namespace
        {
			get => Namespace;
			set => Namespace = value;
        }

        private string _qualifiedName;
		public string QualifiedName 
		{
			get => _qualifiedName;
			set => _qualifiedName = value;
		}	

        string INamedElement.QualifiedName
        {
			get => QualifiedName;
			set => QualifiedName = value;
        }

        private VisibilityKind _visibility;
		public VisibilityKind Visibility 
		{
			get => _visibility;
			set => _visibility = value;
		}	

        VisibilityKind INamedElement.Visibility
        {
			get => Visibility;
			set => Visibility = value;
        }

        private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment 
		{
			get => _ownedComment;
			set => _ownedComment = value;
		}	

        List<IComment> IElement.OwnedComment
        {
			get => OwnedComment;
			set => OwnedComment = value;
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement 
		{
			get => _ownedElement;
			set => _ownedElement = value;
		}	

        List<IRedefinableElement> IElement.OwnedElement
        {
			get => OwnedElement;
			set => OwnedElement = value;
        }

        private IRedefinableElement _owner;
		public IRedefinableElement Owner 
		{
			get => _owner;
			set => _owner = value;
		}	

        IRedefinableElement IElement.Owner
        {
			get => Owner;
			set => Owner = value;
        }

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Internal, so code outside the assembly gets instances through the static Load methods;
		/// every property stays at its field default until LoadContent or a setter runs.
		/// </summary>
		internal JoinNode(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlJoinNode;
		}

		/// <summary>
		/// Loads the property called name from under parentXElem. With only an attribute such as
		/// joinNode="x", the result is a new, unfilled node whose reference is set from "x". With a
		/// child element joinNode, it is a new node filled from that element. With neither, it is
		/// null. When both exist the element wins, because the reference branch requires the
		/// element to be absent.
		/// </summary>
		public static IJoinNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// The as-cast turns a result that is not an IJoinNode into null, which sends control
			// to the fallback that builds a JoinNode here.
			IJoinNode elem = XmiElement.Load(file, owner, parentXElem, name) as IJoinNode;

			if (elem == null) 
			{
				// Returning here keeps an absent property null instead of creating an empty node.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				elem = new JoinNode(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) 
					elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((JoinNode)elem).LoadContent(parentXElem.Element(name));
			}
			return elem;
		}

		/// <summary>
		/// For when xelem is the join node element itself rather than its parent; there is no
		/// reference branch, so a node the base loader does not supply is always filled from
		/// xelem's content.
		/// </summary>
		public static IJoinNode Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			IJoinNode elem = XmiElement.Load(file, owner, xelem) as IJoinNode;

			if (elem == null) 
			{
				elem = new JoinNode(file, owner);
				((JoinNode)elem).LoadContent(xelem);
			}
			return elem;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Every property below is assigned outright from xelem, so earlier values are not kept: a
		/// missing reference becomes whatever its Load returns for an absent name, which for
		/// JoinNode-style loaders is null.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// Runs before the reads below, so for any member the base also sets, such as Name, the
			// value read afterwards here is the one that remains.
			base.LoadContent(xelem);

            // GetBoolean(true) falls back to true, matching the field initializer; isLeaf below is
            // read with no explicit fallback.
            IsCombineDuplicate = xelem.GetAttributeOrElementValue("isCombineDuplicate").GetBoolean(true);
            JoinSpec = ValueSpecification.Load(File, this, xelem, "joinSpec");
            Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            // LoadList is given a per-item loader; each lambda calls the element-form Load
            // overload of the item type with the file and parent that LoadList passes in.
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

		/// <summary>
		/// Output order is attributes, then base content, then child elements; the two booleans are
		/// written every time, even at their defaults.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmlTextWriter accepts attributes only while the current start tag is still open, so
			// these two must come before base.SaveContent and the child elements that follow.
			xw.WriteAttributeString("isCombineDuplicate", _isCombineDuplicate.BooleanToString());
			xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());

			base.SaveContent(xw);
			// Null-conditional saves write no element for an absent reference.
			JoinSpec?.Save(xw, "joinSpec");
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
			// QualifiedName is written as a child element and only when set; Name is not written
			// by this method.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}

		#endregion Methods
	}

}
