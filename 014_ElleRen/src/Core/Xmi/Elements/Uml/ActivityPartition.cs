using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>   Defines the ActivityPartition Element from the Uml metamodel. </summary>
    public class ActivityPartition : XmiElement, IActivityPartition
    {
        #region Constructors

        /// <summary>   Initializes a new instance of the ActivityPartition class. </summary>
        /// <param name="file">   File that contains this ActivityPartition </param>
        /// <param name="parent"> Parent of this ActivityPartition element </param>
        internal ActivityPartition(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags this instance with the partition type. The constructor is internal, so code
            // outside the assembly gets instances through Load.
            XmiType = XmiType.UmlActivityPartition;
        }

        #endregion Constructors

        #region Attributes

        /// <summary>
        /// Lists start empty so a partition that has not been loaded has no null collections. The
        /// setters still store whatever they are given, null included.
        /// </summary>
        private System.Collections.Generic.List<IActivityEdge> _edge = new System.Collections.Generic.List<IActivityEdge>();
        private bool _isDimension;
        private bool _isExternal;
        private System.Collections.Generic.List<IActivityNode> _node = new System.Collections.Generic.List<IActivityNode>();
        private IRedefinableElement _represents;
        private System.Collections.Generic.List<IActivityPartition> _subpartition = new System.Collections.Generic.List<IActivityPartition>();
        private IActivityPartition _superPartition;

        #endregion Attributes

        #region Properties

        /// <summary>   Gets or sets the Edge. </summary>
        /// <value> Edge from Uml standard. </value>
        public List<IActivityEdge> Edge
        {
            get { return _edge; }
            set { _edge = value; }
        }

        /// <summary>   Gets or sets the IsDimension. </summary>
        /// <value> IsDimension from Uml standard. </value>
        public bool IsDimension
        {
            get { return _isDimension; }
            set { _isDimension = value; }
        }

        /// <summary>   Gets or sets the IsExternal. </summary>
        /// <value> IsExternal from Uml standard. </value>
        public bool IsExternal
        {
            get { return _isExternal; }
            set { _isExternal = value; }
        }

        /// <summary>   Gets or sets the Node. </summary>
        /// <value> Node from Uml standard. </value>
        public List<IActivityNode> Node
        {
            get { return _node; }
            set { _node = value; }
        }

        /// <summary>   Gets or sets the Represents. </summary>
        /// <value> Represents from Uml standard. </value>
        public IRedefinableElement Represents
        {
            get { return _represents; }
            set { _represents = value; }
        }

        /// <summary>   Gets or sets the Subpartition. </summary>
        /// <value> Subpartition from Uml standard. </value>
        public List<IActivityPartition> Subpartition
        {
            get { return _subpartition; }
            set { _subpartition = value; }
        }

        /// <summary>   Gets or sets the SuperPartition. </summary>
        /// <value> SuperPartition from Uml standard. </value>
        public IActivityPartition SuperPartition
        {
            get { return _superPartition; }
            set { _superPartition = value; }
        }

        #endregion Properties

        #region Operations

        /// <summary>   Loads the ActivityPartition from the provided Xml Element. </summary>
        /// <param name="file">     XmiFile that owns this ActivityPartition </param>
        /// <param name="owner">    XmiElement that owns this ActivityPartition element </param>
        /// <param name="parentXElem"> Xml parent Element </param>
        /// <param name="name">     Name of the Element </param>
        /// <returns>   ActivityPartition, if load succeeds; otherwise null </returns>
        public static IActivityPartition Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // Without a parent element there is nothing to look up, so null means "not present".
            if (parentXElem == null)
                return null;
            // The shared loader's result is kept only if it is a partition. With `as`, any other
            // type becomes null, and the code falls back to building a new partition below.
            IActivityPartition element = XmiElement.Load(file, owner, parentXElem, name) as IActivityPartition;
            if (element == null)
            {
                var child = parentXElem.Element(name);
                // Returns null only when the name matches neither a child element nor an
                // attribute. A partition is never created for an absent property.
                if (child == null && parentXElem.Attribute(name) == null)
                    return null;
                element = new ActivityPartition(file, owner);
                // If both a child element and an attribute carry the name, the child element wins.
                // An attribute alone yields a partition that holds only a reference, with no
                // content loaded.
                if (child == null)
                    element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((ActivityPartition)element).LoadContent(child);
            }
            return element;
        }

        /// <summary>   Loads the ActivityPartition from the provided Xml Element. </summary>
        /// <param name="file">   XmiFile that owns this ActivityPartition </param>
        /// <param name="owner">  XmiElement that owns this ActivityPartition element </param>
        /// <param name="xelem"> Xml Element with this ActivityPartition </param>
        /// <returns>  ActivityPartition, if load succeeds; otherwise null </returns>
        public static IActivityPartition Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            // Unlike the named overload, this one always yields a partition for a non-null
            // element. It builds one from the element's own content when the shared loader gives
            // nothing usable.
            IActivityPartition element = XmiElement.Load(file, owner, xelem) as IActivityPartition;
            if (element == null)
            {
                element = new ActivityPartition(file, owner);
                ((ActivityPartition)element).LoadContent(xelem);
            }
            return element;
        }

        /// <summary>  Loads the content of this element from the provided Xml Element. </summary>
        /// <param name="xelem"> Xml Element from which to load this ActivityPartition </param>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property as it was, including the empty lists from
            // construction.
            if (xelem == null)
                return;
            // Base content is loaded first, so the members below overwrite anything the base sets
            // for the same names.
            base.LoadContent(xelem);
            // Every list property is replaced by the list LoadList returns, not filled in place. A
            // list reference taken before loading no longer reflects this element afterwards.
            Edge = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "edge", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityEdge.Load(file, parent, elem); });
            // Booleans are accepted from either an attribute or a child element, but SaveContent
            // always writes them back as attributes.
            IsDimension = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDimension"));
            IsExternal = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isExternal"));
            Node = XmiElement.LoadList<IActivityNode>(File, this, xelem, "node", delegate(XmiFile file, XmiElement parent, XElement elem) { return ActivityNode.Load(file, parent, elem); });
            Represents = RedefinableElement.Load(File, this, xelem, "represents");
            // Nested partitions go through the three-argument Load with this partition as parent.
            // Nesting depth therefore follows the XML, one level per recursive call.
            Subpartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "subpartition", delegate(XmiFile file, XmiElement parent, XElement elem) { return Load(file, parent, elem); });
            // SuperPartition uses the named overload, so it may come back as a reference-only
            // partition read from an attribute.
            SuperPartition = Load(File, this, xelem, "superPartition");
            // ContainedEdge and ContainedNode are separate stores from Edge and Node. Each is read
            // from its own XML name, and setting one never changes the other.
            ContainedEdge = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "containedEdge", delegate (XmiFile file, XmiElement parent, XElement elem) { return ActivityEdge.Load(file, parent, elem); });
            ContainedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "containedNode", delegate (XmiFile file, XmiElement parent, XElement elem) { return ActivityNode.Load(file, parent, elem); });
            InActivity = Activity.Load(File, this, xelem, "inActivity");
            Subgroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "subgroup", delegate (XmiFile file, XmiElement parent, XElement elem) { return ActivityGroup.Load(file, parent, elem); });
            SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", delegate (XmiFile file, XmiElement parent, XElement elem) { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings read from an attribute or an element of
            // that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", delegate (XmiFile file, XmiElement parent, XElement elem) { return Comment.Load(file, parent, elem); });
            // Owned elements are loaded as redefinable elements with this partition as their
            // parent.
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate (XmiFile file, XmiElement parent, XElement elem) { return RedefinableElement.Load(file, parent, elem); });
            // Owner is loaded last and independently of the parent passed to the constructor. The
            // two can differ if the XML says so.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>  Saves the content of this element to the provided Xml. </summary>
        /// <param name="xw"> Xml to which to save this ActivityPartition </param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both flags are written first because the writer cannot add attributes to the current
            // element once child content has started. Any new attribute must also go above the
            // first element write. The flags are always written, even when false.
            xw.WriteAttributeString("isDimension", XmlUtils.BooleanToString(_isDimension));
            xw.WriteAttributeString("isExternal", XmlUtils.BooleanToString(_isExternal));
            // Base content is written after this element's attributes and before its child
            // elements, keeping all attributes ahead of content.
            base.SaveContent(xw);
            // Collections are written in the same order LoadContent reads them.
            SaveArray(xw, "edge", Edge);
            SaveArray(xw, "node", Node);
            // Single-valued references that are null are omitted. Reading that output back leaves
            // the property null, because the named Load returns null when nothing matches.
            Represents?.Save(xw, "represents");
            SaveArray(xw, "subpartition", Subpartition);
            SuperPartition?.Save(xw, "superPartition");
            SaveArray(xw, "containedEdge", ContainedEdge);
            SaveArray(xw, "containedNode", ContainedNode);
            InActivity?.Save(xw, "inActivity");
            SaveArray(xw, "subgroup", Subgroup);
            SuperGroup?.Save(xw, "superGroup");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Only null is skipped. An empty qualified name still produces an empty element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion Operations

        #region IActivityGroup

        private System.Collections.Generic.List<IActivityEdge> _containedEdge = new System.Collections.Generic.List<IActivityEdge>();
        private System.Collections.Generic.List<IActivityNode> _containedNode = new System.Collections.Generic.List<IActivityNode>();
        private IActivity _inActivity;
        private System.Collections.Generic.List<IActivityGroup> _subgroup = new System.Collections.Generic.List<IActivityGroup>();
        private IActivityGroup _superGroup;

        /// <summary>   Gets or sets the ContainedEdge. </summary>
        public List<IActivityEdge> ContainedEdge
        {
            get { return _containedEdge; }
            set { _containedEdge = value; }
        }

        /// <summary>   Gets or sets the ContainedNode. </summary>
        public List<IActivityNode> ContainedNode
        {
            get { return _containedNode; }
            set { _containedNode = value; }
        }

        /// <summary>   Gets or sets the InActivity. </summary>
        public IActivity InActivity
        {
            get { return _inActivity; }
            set { _inActivity = value; }
        }

        /// <summary>   Gets or sets the Subgroup. </summary>
        public List<IActivityGroup> Subgroup
        {
            get { return _subgroup; }
            set { _subgroup = value; }
        }

        /// <summary>   Gets or sets the SuperGroup. </summary>
        public IActivityGroup SuperGroup
        {
            get { return _superGroup; }
            set { _superGroup = value; }
        }

        /// <summary>   Gets or sets the ContainedEdge. </summary>
        List<IActivityEdge> IActivityGroup.ContainedEdge
        {
            // The explicit interface members forward to the public properties, so both views read
            // and write the same field.
            get { return ContainedEdge; }
            set { ContainedEdge = value; }
        }

        /// <summary>   Gets or sets the ContainedNode. </summary>
        List<IActivityNode> IActivityGroup.ContainedNode
        {
            get { return ContainedNode; }
            set { ContainedNode = value; }
        }

        /// <summary>   Gets or sets the InActivity. </summary>
        IActivity IActivityGroup.InActivity
        {
            get { return InActivity; }
            set { InActivity = value; }
        }

        /// <summary>   Gets or sets the Subgroup. </summary>
        List<IActivityGroup> IActivityGroup.Subgroup
        {
            get { return Subgroup; }
            set { Subgroup = value; }
        }

        /// <summary>   Gets or sets the SuperGroup. </summary>
        IActivityGroup IActivityGroup.SuperGroup
        {
            get { return SuperGroup; }
            set { SuperGroup = value; }
        }

        #endregion IActivityGroup
        #region INamedElement

        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;

        /// <summary>   Gets or sets the ClientDependency. </summary>
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        /// <summary>   Gets or sets the NameExpression. </summary>
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        /// <summary>   Gets or sets the Namespace. </summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>   Gets or sets the QualifiedName. </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        /// <summary>   Gets or sets the Visibility. </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>   Gets or sets the ClientDependency. </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>   Gets or sets the Name. </summary>
        string INamedElement.Name
        {
            // Name is not declared in this class, so this forwards to the inherited member.
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>   Gets or sets the NameExpression. </summary>
        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }

        /// <summary>   Gets or sets the Namespace. </summary>
        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

        /// <summary>   Gets or sets the QualifiedName. </summary>
        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }

        /// <summary>   Gets or sets the Visibility. </summary>
        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        #endregion INamedElement

        #region IElement

        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private IRedefinableElement _owner;

        /// <summary>   Gets or sets the OwnedComment. </summary>
        public System.Collections.Generic.List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        /// <summary>   Gets or sets the OwnedElement. </summary>
        public System.Collections.Generic.List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>   Gets or sets the Owner. </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>   Gets or sets the ownedComment. </summary>
        System.Collections.Generic.List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }

        /// <summary>   Gets or sets the OwnedElement. </summary>
        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
        {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }

        /// <summary>   Gets or sets the Owner. </summary>
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        #endregion IElement
    }
}
