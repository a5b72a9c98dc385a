/*
 * Holds one activity node of an XMI model in memory and reads it from, or writes it back to, XML.
 * The static Load methods first try XmiElement.Load and keep its result when that is an
 * IActivityNode. Otherwise they create a new ActivityNode and either parse its element through
 * LoadContent or, when only an attribute is present, store a reference through
 * SetReferenceFromAttribute. LoadContent reads every member with the node as parent, including
 * edges, groups, partitions and redefinition data. SaveContent writes the isLeaf attribute first,
 * then the base content and the members under the same names. The explicit interface members
 * forward to the public properties, so interface callers and direct callers share one set of
 * fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using GarreTix.Common.Utils;

    public class ActivityNode: XmiElement, IActivityNode
    {
        /// <summary>
        /// List fields begin empty rather than null, so a node built by hand can be filled at once.
        /// LoadContent replaces each of these lists with the one it loads.
        /// </summary>
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

        /// <summary>
        /// Single-valued links like this one stay null until LoadContent finds them. SaveContent
        /// skips them while they are null.
        /// </summary>
        private IStructuredActivityNode _inStructuredNode;

        private List<IActivityEdge> _incoming = new List<IActivityEdge>();

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

        /// <summary>
        /// Defaults to false. LoadContent overwrites it from the isLeaf attribute or element, and
        /// SaveContent always writes it as an attribute.
        /// </summary>
        private bool _isLeaf;

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        private List<IDependency> _clientDependency = new List<IDependency>();

        private IStringExpression _nameExpression;

        private INamespace _namespace;

        /// <summary>
        /// Stored as text only and not derived from Namespace or Name.
        /// </summary>
        private string _qualifiedName;

        private VisibilityKind _visibility;

        private List<IComment> _ownedComment = new List<IComment>();

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        private IRedefinableElement _owner;

        /// <summary>
        /// The static Load methods pass their owner argument as parent, which links a loaded node
        /// to the element that requested it.
        /// </summary>
        public ActivityNode(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// An auto-property with no named backing field. Inside this class, a plain Activity means
        /// this property, which is why LoadContent qualifies the type name when calling
        /// Activity.Load.
        /// </summary>
        public IActivity Activity { get; set; }

        public List<IActivityGroup> InGroup
        {
            get
            {
                return _inGroup;
            }

            set
            {
                _inGroup = value;
            }
        }

        public List<IInterruptibleActivityRegion> InInterruptibleRegion
        {
            get
            {
                return _inInterruptibleRegion;
            }

            set
            {
                _inInterruptibleRegion = value;
            }
        }

        public List<IActivityPartition> InPartition
        {
            get
            {
                return _inPartition;
            }

            set
            {
                _inPartition = value;
            }
        }

        public IStructuredActivityNode InStructuredNode
        {
            get
            {
                return _inStructuredNode;
            }

            set
            {
                _inStructuredNode = value;
            }
        }

        /// <summary>
        /// Incoming and Outgoing are loaded independently from their own XML entries. Nothing here
        /// checks them against the edges' own ends.
        /// </summary>
        public List<IActivityEdge> Incoming
        {
            get
            {
                return _incoming;
            }

            set
            {
                _incoming = value;
            }
        }

        public List<IActivityEdge> Outgoing
        {
            get
            {
                return _outgoing;
            }

            set
            {
                _outgoing = value;
            }
        }

        public List<IActivityNode> RedefinedNode
        {
            get
            {
                return _redefinedNode;
            }

            // Assigning replaces the list reference, so lists obtained earlier from the getter are
            // detached from the node.
            set
            {
                _redefinedNode = value;
            }
        }

        public bool IsLeaf
        {
            get
            {
                return _isLeaf;
            }
            set
            {
                _isLeaf = value;
            }
        }

        public List<IRedefinableElement> RedefinedElement
        {
            get
            {
                return _redefinedElement;
            }

            set
            {
                _redefinedElement = value;
            }
        }

        public List<IClassifier> RedefinitionContext
        {
            get
            {
                return _redefinitionContext;
            }

            set
            {
                _redefinitionContext = value;
            }
        }

        public List<IDependency> ClientDependency
        {
            get
            {
                return _clientDependency;
            }

            set
            {
                _clientDependency = value;
            }
        }

        public IStringExpression NameExpression
        {
            get
            {
                return _nameExpression;
            }
            set
            {
                _nameExpression = value;
            }
        }

        public INamespace Namespace
        {
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
            }
        }

        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }

        public VisibilityKind Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        public List<IComment> OwnedComment
        {
            get
            {
                return _ownedComment;
            }
            set
            {
                _ownedComment = value;
            }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }

        public IRedefinableElement Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        /// <summary>
        /// Explicit IRedefinableElement members forward to IsLeaf, RedefinedElement and
        /// RedefinitionContext, so both views read and write the same fields.
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get
            {
                return IsLeaf;
            }

            set
            {
                IsLeaf = value;
            }
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return RedefinedElement;
            }

            set
            {
                RedefinedElement = value;
            }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return RedefinitionContext;
            }

            set
            {
                RedefinitionContext = value;
            }
        }

        /// <summary>
        /// INamedElement members forward to the public properties. Name is the only one whose
        /// public property is not declared in this class.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }

            set
            {
                ClientDependency = value;
            }
        }

        string INamedElement.Name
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
            get
            {
                return NameExpression;
            }

            set
            {
                NameExpression = value;
            }
        }

        INamespace INamedElement.Namespace
        {
            get
            {
                return Namespace;
            }

            set
            {
                Namespace = value;
            }
        }

        string INamedElement.QualifiedName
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

        /// <summary>
        /// IElement members forward to OwnedComment, OwnedElement and Owner in the same way.
        /// </summary>
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }

            set
            {
                OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }

            set
            {
                OwnedElement = value;
            }
        }

        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }

            set
            {
                Owner = value;
            }
        }

        /// <summary>
        /// Loads the member called name from inside parentXElem. A child element is parsed in full,
        /// while an attribute on its own becomes a reference. For example, a parent with only
        /// redefinedNode="n1" and name "redefinedNode" yields a new node whose reference is set
        /// from "n1".
        /// </summary>
        public static IActivityNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // The as cast turns both "nothing resolved" and "resolved to another type" into null,
            // so either case goes on to build a fresh node.
            IActivityNode activityNode = XmiElement.Load(file, owner, parentXElem, name) as IActivityNode;
            if (activityNode == null)
            {
                // With no child and no attribute of this name, the member is absent and null comes
                // back without creating anything.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                activityNode = new ActivityNode(file, owner);
                // The attribute path is taken only when no child element exists. A child element
                // takes precedence over an attribute of the same name.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    activityNode.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ActivityNode)activityNode).LoadContent(parentXElem.Element(name));
                }
            }

            return activityNode;
        }

        /// <summary>
        /// Takes the node's own element rather than its parent, as used for each item of a list.
        /// Without the attribute case, an unresolved element is always parsed as content.
        /// </summary>
        public static IActivityNode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            IActivityNode activityNode = XmiElement.Load(file, owner, xelem) as IActivityNode;
            if (activityNode == null)
            {
                activityNode = new ActivityNode(file, owner);
                ((ActivityNode)activityNode).LoadContent(xelem);
            }

            return activityNode;
        }

        /// <summary>
        /// Returns quietly on null, so a missing element leaves every member at its current value.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            // The base content is read before the node's own members.
            base.LoadContent(xelem);
            // Each member below is loaded with this node as parent, so nested elements point back
            // to it.
            Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => { return ActivityPartition.Load(file, parent, elem); });
            // A single structured node is looked up by the named overload, so it may be either a
            // child element or an attribute reference.
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            // Redefined nodes recurse through the element overload, once per listed element.
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => { return Load(file, parent, elem); });
            // isLeaf may appear as an attribute or a child element. Its text is converted by
            // XmlUtils.GetBoolean.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Fully qualified because, inside this class, a plain Namespace refers to the property
            // and not to the type.
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            // QualifiedName, like Name, accepts either an attribute or an element.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the same members that LoadContent reads, under the same names, so a saved node
        /// can be loaded again.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlWriter accepts attributes only before any child content of the current element,
            // so isLeaf is written before everything else. It reads the field directly rather than
            // through the property.
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base content follows the attribute and comes before this node's members.
            base.SaveContent(xw);
            ((IXmiElement)Activity)?.Save(xw, "activity");
            // Collections are written through SaveArray under the same names that LoadList reads.
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            ((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            // Single-valued members around here are cast to IXmiElement and saved with a
            // null-conditional call, so a null member produces no output.
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // Written only when set, as an element. LoadContent accepts this form as well as an
            // attribute.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // A null Visibility is skipped rather than written empty.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
