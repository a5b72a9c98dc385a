/*
 * Represents a UML decision node that is read from and written back to XMI. It holds its decision
 * input behavior and flow, its activity and group membership, its incoming and outgoing edges, and
 * the named and redefinable element data. The static Load overloads are the entry points. Each
 * first takes an IDecisionNode from XmiElement.Load. Only when there is none does it build a new
 * node, then either pass an attribute value to SetReferenceFromAttribute or fill the node through
 * LoadContent. LoadContent runs the base loader and then reads each property by its XMI name.
 * SaveContent writes the same names back, with isLeaf first as an attribute.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class DecisionNode : XmiElement, IDecisionNode
    {
        /// <summary>
        /// LoadContent sets this from the decisionInput entry through Behavior.Load, with this node
        /// as owner. When it is null, SaveContent writes nothing for it.
        /// </summary>
        public IBehavior DecisionInput
        {
            get { return _decisionInput; }
            set { _decisionInput = value; }
        }

        public IObjectFlow DecisionInputFlow
        {
            get { return _decisionInputFlow; }
            set { _decisionInputFlow = value; }
        }

        public IActivity Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }

        /// <summary>
        /// LoadContent replaces this list with the value from XmiElement.LoadList instead of adding
        /// to the existing list, and the setter swaps the reference without copying items.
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

        public IStructuredActivityNode InStructuredNode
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

        /// <summary>
        /// Defaults to false. LoadContent parses it with XmlUtils.GetBoolean, and SaveContent
        /// writes it as an attribute on every call, even when false.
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

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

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

        /// <summary>
        /// Stored as given, not built from Namespace and Name. SaveContent writes it only when it
        /// is non-null.
        /// </summary>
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

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// The explicit interface members from here on forward to the public properties. The same
        /// backing fields are read and written whether the node is used through IActivityNode,
        /// IRedefinableElement, INamedElement, IElement or directly.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get => Activity;
            set => Activity = value;
        }

        List<IActivityGroup> IActivityNode.InGroup
        {
            get
            {
                return this.InGroup;
            }
            set
            {
                this.InGroup = value;
            }
        }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get
            {
                return this.InInterruptibleRegion;
            }
            set
            {
                this.InInterruptibleRegion = value;
            }
        }

        List<IActivityPartition> IActivityNode.InPartition
        {
            get
            {
                return this.InPartition;
            }
            set
            {
                this.InPartition = value;
            }
        }

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get => InStructuredNode;
            set => InStructuredNode = value;
        }

        List<IActivityEdge> IActivityNode.Incoming
        {
            get
            {
                return this.Incoming;
            }
            set
            {
                this.Incoming = value;
            }
        }

        List<IActivityEdge> IActivityNode.Outgoing
        {
            get
            {
                return this.Outgoing;
            }
            set
            {
                this.Outgoing = value;
            }
        }

        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get
            {
                return this.RedefinedNode;
            }
            set
            {
                this.RedefinedNode = value;
            }
        }

        bool IRedefinableElement.IsLeaf
        {
            get => IsLeaf;
            set => IsLeaf = value;
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return this.RedefinedElement;
            }
            set
            {
                this.RedefinedElement = value;
            }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return this.RedefinitionContext;
            }
            set
            {
                this.RedefinitionContext = value;
            }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return this.ClientDependency;
            }
            set
            {
                this.ClientDependency = value;
            }
        }

        /// <summary>
        /// Name has no field in this class: this forwards to the inherited Name, which LoadContent
        /// sets from the name attribute or element.
        /// </summary>
        System.String INamedElement.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }

        INamespace INamedElement.Namespace
        {
            get => Namespace;
            set => Namespace = value;
        }

        System.String INamedElement.QualifiedName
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

        List<IComment> IElement.OwnedComment
        {
            get
            {
                return this.OwnedComment;
            }
            set
            {
                this.OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return this.OwnedElement;
            }
            set
            {
                this.OwnedElement = value;
            }
        }

        IRedefinableElement IElement.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        /// <summary>
        /// Collection fields start as empty lists, so a node that is constructed but not yet loaded
        /// exposes non-null lists. Single references and QualifiedName start as null.
        /// </summary>
        IBehavior _decisionInput;
        IObjectFlow _decisionInputFlow;
        IActivity _activity;
        List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        IStructuredActivityNode _inStructuredNode;
        List<IActivityEdge> _incoming = new List<IActivityEdge>();
        List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        bool _isLeaf;
        List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        List<IClassifier> _redefinitionContext = new List<IClassifier>();
        List<IDependency> _clientDependency = new List<IDependency>();
        IStringExpression _nameExpression;
        INamespace _namespace;
        string _qualifiedName;
        VisibilityKind _visibility;
        List<IComment> _ownedComment = new List<IComment>();
        List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        IRedefinableElement _owner;

        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains nodes through the
        /// static Load methods. The XmiType tag marks the element kind as UmlDecisionNode.
        /// </summary>
        internal DecisionNode(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = global::ElleRen.Core.Xmi.Elements.XmiType.UmlDecisionNode;
        }

        /// <summary>
        /// Loads the node stored under name on parentXElem, either as a child element or as an
        /// attribute. Example: the parent has an attribute name="n1" and no child of that name, and
        /// XmiElement.Load yields no IDecisionNode. The code then creates a node and hands "n1" to
        /// SetReferenceFromAttribute, and LoadContent is never called.
        /// </summary>
        public static IDecisionNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            // The result is used only if it is an IDecisionNode. Any other element type becomes
            // null through the as cast, and the code falls through to building a new node. A
            // reused result is returned as is, without LoadContent.
            IDecisionNode loadedElement = XmiElement.Load(file, owner, parentXElem, name) as IDecisionNode;
            if (loadedElement == null)
            {
                // When the name is neither a child element nor an attribute, the method returns
                // null, so an absent optional entry leaves the caller's property null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                loadedElement = new DecisionNode(file, owner);

                // A child element takes precedence. The attribute is used only when no child of
                // that name exists; otherwise LoadContent reads the child's content.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    loadedElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((DecisionNode)loadedElement).LoadContent(parentXElem.Element(name));
                }
            }

            return loadedElement;
        }

        /// <summary>
        /// Loads from an element that is already selected, which is how the LoadList item factories
        /// call it. Unlike the named overload there is no attribute case, and a newly built node
        /// always goes through LoadContent.
        /// </summary>
        public static IDecisionNode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IDecisionNode loadedElement = XmiElement.Load(file, owner, xelem) as IDecisionNode;
            if (loadedElement == null)
            {
                loadedElement = new DecisionNode(file, owner);

                ((DecisionNode)loadedElement).LoadContent(xelem);
            }

            return loadedElement;
        }

        /// <summary>
        /// Order matters: base.LoadContent runs first, then each property is read by its XMI name.
        /// Single references go through their own type's Load with this node as owner, and lists go
        /// through XmiElement.LoadList with a factory for each item.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property as it was.
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            DecisionInput = Behavior.Load(File, this, xelem, "decisionInput");
            DecisionInputFlow = ObjectFlow.Load(File, this, xelem, "decisionInputFlow");
            Activity = global::ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            // Each lambda adapts one type's three-argument Load to the factory shape that LoadList
            // expects, so list items are built the same way as a directly loaded element.
            InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            // GetAttributeOrElementValue accepts isLeaf either as an attribute or as a child
            // element. SaveContent writes it as an attribute, so a saved node reloads the same
            // flag.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = global::ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            // Read from an attribute or an element, while SaveContent writes qualifiedName as an
            // element, so a saved value comes back unchanged on reload.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Begins by writing an attribute, so the writer must be positioned inside an open start
        /// tag when this is called.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only before any content of the current element.
            // isLeaf therefore goes ahead of base.SaveContent and all child entries; writing it
            // later would make the writer throw once content exists.
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);

            // Single references are written through their own Save under their XMI name, and only
            // when they are non-null.
            DecisionInput?.Save(xw, "decisionInput");
            DecisionInputFlow?.Save(xw, "decisionInputFlow");
            Activity?.Save(xw, "activity");
            // Every list is passed to SaveArray, empty or not; what an empty list produces is
            // decided there.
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
            // Only null is skipped; any other string, including an empty one, produces a
            // qualifiedName child element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
