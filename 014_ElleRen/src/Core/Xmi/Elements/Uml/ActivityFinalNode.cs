/*
 * Holds the data of a UML activity final node that is read from and written to XMI, with one
 * backing field per property and an explicit interface member forwarding to each public property.
 * The constructor tags the instance with XmiType.UmlActivityFinalNode. The static Load overloads
 * reuse what XmiElement.Load returns, or build a node and fill it from a child element, a
 * reference attribute, or the element itself. LoadContent reads the base content and then every
 * member with this node as owner; for example, incoming and outgoing edges are built through
 * ActivityEdge.Load. SaveContent writes isLeaf first, then the base content and the members.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Every IActivityNode, IRedefinableElement, INamedElement and IElement member is implemented
/// twice: once as a public property and once explicitly. The explicit one only forwards, so there
/// is a single field per member.
/// </summary>
public class ActivityFinalNode : XmiElement, IActivityFinalNode
    {
        #region Properties
        private IActivity _activity;
        public IActivity Activity
        {
            get => _activity;
            set => _activity = value;
        }
        /// <summary>
        /// Forwards to the public Activity, so a caller using IActivityNode and one using the class
        /// see the same _activity value.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get => Activity;
            set => Activity = value;
        }

        private List<IActivityGroup> _inGroup = new();
        public List<IActivityGroup> InGroup
        {
            get => _inGroup;
            set => _inGroup = value;
        }
        List<IActivityGroup> IActivityNode.InGroup
        {
            get => InGroup;
            set => InGroup = value;
        }

        /// <summary>
        /// Unlike ActivityEdge, a node keeps a list of interruptible regions it belongs to, not a
        /// single one. The list starts empty, like every list field here.
        /// </summary>
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new();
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

        private List<IActivityPartition> _inPartition = new();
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

        /// <summary>
        /// Incoming and Outgoing hold edge objects produced by ActivityEdge.Load. Nothing in this
        /// class sets the edges' Source or Target, so the two sides are kept in sync only as far as
        /// the loaded XMI is.
        /// </summary>
        private List<IActivityEdge> _incoming = new();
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

        private List<IActivityEdge> _outgoing = new();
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

        /// <summary>
        /// RedefinedNode entries come from ActivityNode.Load, not from this class's Load, so they
        /// may be any activity node type that call yields.
        /// </summary>
        private List<IActivityNode> _redefinedNode = new();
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

        private List<IRedefinableElement> _redefinedElement = new();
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

        private List<IClassifier> _redefinitionContext = new();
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

        private List<IDependency> _clientDependency = new();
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
        /// Forwards to the inherited Name, which LoadContent fills from the "name" entry. The class
        /// declares no Name field of its own.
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

        private List<IComment> _ownedComment = new();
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

        private List<IRedefinableElement> _ownedElement = new();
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
        #endregion

        #region Constructors
        /// <summary>
        /// Internal, so outside the assembly instances come only from the Load overloads. XmiType
        /// is set after the base constructor, so the tag is in place before any Load overload calls
        /// LoadContent.
        /// </summary>
        internal ActivityFinalNode(XmiFile file, XmiElement parent):
            base(file, parent)
        {
            XmiType = XmiType.UmlActivityFinalNode;
        }

        /// <summary>
        /// Resolves the member called name under parentXElem. Whatever XmiElement.Load yields is
        /// returned if it is an IActivityFinalNode; otherwise a new node is built here. Returns
        /// null when parentXElem is null.
        /// </summary>
        public static IActivityFinalNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            var me = XmiElement.Load(file, owner, parentXElem, name) as IActivityFinalNode;
            if (me == null)
            {
                // Neither a child element nor an attribute with this name means the member is
                // absent, so null is returned and no empty node is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                me = new ActivityFinalNode(file, owner);
                // A lone attribute is treated as a reference and passed to
                // SetReferenceFromAttribute. Example: name "redefinedNode" on <x
                // redefinedNode="n1"/> stores the reference "n1". When a child element exists, it
                // is loaded with LoadContent even if the attribute is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    me.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    (me as ActivityFinalNode).LoadContent(parentXElem.Element(name));
            }

            return me;
        }
        /// <summary>
        /// Loads a node from xelem itself, as used for entries of a list. There is no name check
        /// here: any non-null xelem that XmiElement.Load does not resolve becomes a new node filled
        /// from xelem.
        /// </summary>
        public static IActivityFinalNode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var me = XmiElement.Load(file, owner, xelem) as IActivityFinalNode;
            if (me == null)
            {
                me = new ActivityFinalNode(file, owner);
                (me as ActivityFinalNode).LoadContent(xelem);
            }

            return me;
        }

        /// <summary>
        /// Fills every property from xelem in a fixed order and replaces the initial empty lists
        /// with whatever LoadList returns. A null xelem returns at once and keeps the current
        /// values.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            // The base content is read first, so base-level data is set before the nested Load
            // calls get this node as their owner.
            base.LoadContent(xelem);
            Activity = Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList(File, this, xelem, "inGroup",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion",
                (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList(File, this, xelem, "inPartition",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            // Incoming and outgoing entries use ActivityEdge's three-argument Load. Each edge is
            // created with this node as its parent, and its own LoadContent then runs on that
            // entry.
            Incoming = LoadList(File, this, xelem, "incoming",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList(File, this, xelem, "outgoing",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode",
                (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            // The isLeaf text goes through XmlUtils.GetBoolean. SaveContent writes the same flag
            // back through BooleanToString as an attribute.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
                (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
                (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList(File, this, xelem, "clientDependency",
                (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList(File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the content of an element the caller has already opened. Single-valued members
        /// are written only when non-null, and every list member goes through SaveArray.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // The attribute must come before base.SaveContent and every child element.
            // XmlTextWriter throws if an attribute is written after element content has started.
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());

            base.SaveContent(xw);
            Activity?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            // The edges are handed to SaveArray just like the other lists. They are written as
            // part of this node, next to the other member lists.
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Only a null QualifiedName is skipped. An empty string is still written as an empty
            // qualifiedName element.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, matching its position as the last member read in LoadContent.
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
