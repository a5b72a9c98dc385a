/*
 * Represents a UML expansion node read from and written back to an XMI document, holding its own
 * region links plus the features it shares with object nodes, activity nodes, named elements and
 * redefinable elements. Each feature is stored once in a private field behind a public property,
 * and the explicit interface members only forward to those properties. The static Load methods
 * first ask XmiElement.Load for a matching node and build a new one only if that yields nothing
 * usable. LoadContent fills every feature from the XML element after the base class loads its own
 * part. SaveContent writes the two boolean attributes before any child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Exposes the same data through two paths, the public properties and the explicit
    /// IExpansionNode family members, so code holding either the class or an interface reads and
    /// writes the same backing fields.
    /// </summary>
    public class ExpansionNode : XmiElement, ElleRen.Core.Xmi.Elements.Uml.IExpansionNode
    {
        /// <summary>
        /// Set only through RegionAsInput; null when the XML has no "regionAsInput" entry, and then
        /// nothing is saved for it.
        /// </summary>
        private ElleRen.Core.Xmi.Elements.Uml.IExpansionRegion _regionAsInput;

        /// <summary>
        /// Filled by LoadContent from the "regionAsInput" attribute or child, with this node passed
        /// as owner of the loaded region.
        /// </summary>
        public ElleRen.Core.Xmi.Elements.Uml.IExpansionRegion RegionAsInput {
            get { return _regionAsInput; }
            set { _regionAsInput = value; }
        }

        /// <summary>
        /// Same handling as _regionAsInput, but bound to the "regionAsOutput" name on load and
        /// save.
        /// </summary>
        private ElleRen.Core.Xmi.Elements.Uml.IExpansionRegion _regionAsOutput;

        public ElleRen.Core.Xmi.Elements.Uml.IExpansionRegion RegionAsOutput {
            get { return _regionAsOutput; }
            set { _regionAsOutput = value; }
        }

        /// <summary>
        /// Inside an explicit implementation, the simple name InState binds to the public property
        /// rather than to this member, so the forwarding does not recurse; the same holds for every
        /// forwarding member below.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IState> ElleRen.Core.Xmi.Elements.Uml.IObjectNode.InState {
            get { return InState; }
            set { InState = value; }
        }
        /// <summary>
        /// Starts as an empty list, so a new node reports no states rather than null until a setter
        /// or LoadContent assigns another list.
        /// </summary>
        private List<ElleRen.Core.Xmi.Elements.Uml.IState> _inState = new List<ElleRen.Core.Xmi.Elements.Uml.IState>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IState> InState {
            get { return _inState; }
            set { _inState = value; }
        }

        /// <summary>
        /// Both this member and the public IsControlType share _isControlType, so a value set
        /// through IObjectNode shows up on the class and in the saved "isControlType" attribute.
        /// </summary>
        bool ElleRen.Core.Xmi.Elements.Uml.IObjectNode.IsControlType {
            get { return IsControlType; }
            set { IsControlType = value; }
        }
        /// <summary>
        /// Defaults to false; SaveContent always writes it as an attribute, so a node that never
        /// loaded the flag is saved as false.
        /// </summary>
        private bool _isControlType;

        public bool IsControlType {
            get { return _isControlType; }
            set { _isControlType = value; }
        }

        /// <summary>
        /// Ordering is a kind value loaded through ObjectNodeOrderingKind.Load; when it is null,
        /// SaveContent skips it.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.ObjectNodeOrderingKind ElleRen.Core.Xmi.Elements.Uml.IObjectNode.Ordering {
            get { return Ordering; }
            set { Ordering = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.ObjectNodeOrderingKind _ordering;

        public ElleRen.Core.Xmi.Elements.Uml.ObjectNodeOrderingKind Ordering {
            get { return _ordering; }
            set { _ordering = value; }
        }

        /// <summary>
        /// The selection behavior is loaded from "selection" with this node as owner and saved only
        /// when it is an IXmiElement.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IBehavior ElleRen.Core.Xmi.Elements.Uml.IObjectNode.Selection {
            get { return Selection; }
            set { Selection = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IBehavior _selection;

        public ElleRen.Core.Xmi.Elements.Uml.IBehavior Selection {
            get { return _selection; }
            set { _selection = value; }
        }

        /// <summary>
        /// UpperBound holds a value specification rather than a number; it is written back only
        /// when it is an IXmiElement.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IValueSpecification ElleRen.Core.Xmi.Elements.Uml.IObjectNode.UpperBound {
            get { return UpperBound; }
            set { UpperBound = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IValueSpecification _upperBound;

        public ElleRen.Core.Xmi.Elements.Uml.IValueSpecification UpperBound {
            get { return _upperBound; }
            set { _upperBound = value; }
        }

        /// <summary>
        /// this.Type here names the public Type property, so the explicit ITypedElement member
        /// forwards without calling itself.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IType ElleRen.Core.Xmi.Elements.Uml.ITypedElement.Type {
            get { return this.Type; }
            set { this.Type = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IType _type;

        public ElleRen.Core.Xmi.Elements.Uml.IType Type {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// The public property is declared before its field; order does not matter to the compiler,
        /// and both paths still share _activity.
        /// </summary>
        public ElleRen.Core.Xmi.Elements.Uml.IActivity Activity {
            get { return this._activity; }
            set { this._activity = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IActivity _activity;

        ElleRen.Core.Xmi.Elements.Uml.IActivity ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Activity {
            get { return this.Activity; }
            set { this.Activity = value; }
        }

        /// <summary>
        /// InGroup, InInterruptibleRegion and InPartition are separate lists, each replaced as a
        /// whole by LoadContent rather than appended to.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IActivityGroup> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InGroup {
            get { return InGroup; }
            set { InGroup = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IActivityGroup> _inGroup = new List<ElleRen.Core.Xmi.Elements.Uml.IActivityGroup>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IActivityGroup> InGroup {
            get { return _inGroup; }
            set { _inGroup = value; }
        }

        List<ElleRen.Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InInterruptibleRegion {
            get { return InInterruptibleRegion; }
            set { InInterruptibleRegion = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> _inInterruptibleRegion = new List<ElleRen.Core.Xmi.Elements.Uml.IInterruptibleActivityRegion>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IInterruptibleActivityRegion> InInterruptibleRegion {
            get { return _inInterruptibleRegion; }
            set { _inInterruptibleRegion = value; }
        }

        List<ElleRen.Core.Xmi.Elements.Uml.IActivityPartition> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InPartition {
            get { return InPartition; }
            set { InPartition = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IActivityPartition> _inPartition = new List<ElleRen.Core.Xmi.Elements.Uml.IActivityPartition>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IActivityPartition> InPartition {
            get { return _inPartition; }
            set { _inPartition = value; }
        }

        /// <summary>
        /// Unlike the group lists, the enclosing structured node is a single reference and is null
        /// when absent from the XML.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IStructuredActivityNode ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InStructuredNode {
            get { return InStructuredNode; }
            set { InStructuredNode = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IStructuredActivityNode _inStructuredNode;

        public ElleRen.Core.Xmi.Elements.Uml.IStructuredActivityNode InStructuredNode {
            get { return this._inStructuredNode; }
            set { this._inStructuredNode = value; }
        }

        /// <summary>
        /// Incoming and Outgoing hold edges loaded through ActivityEdge.Load and saved under the
        /// same names they were read from.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Incoming {
            get { return Incoming; }
            set { Incoming = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> _incoming = new List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> Incoming {
            get { return _incoming; }
            set { _incoming = value; }
        }

        List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Outgoing {
            get { return Outgoing; }
            set { Outgoing = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> _outgoing = new List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge> Outgoing {
            get { return _outgoing; }
            set { _outgoing = value; }
        }

        /// <summary>
        /// RedefinedNode is kept apart from RedefinedElement below, although both are filled and
        /// saved independently.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IActivityNode> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.RedefinedNode {
            get { return RedefinedNode; }
            set { RedefinedNode = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IActivityNode> _redefinedNode = new List<ElleRen.Core.Xmi.Elements.Uml.IActivityNode>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IActivityNode> RedefinedNode {
            get { return _redefinedNode; }
            set { _redefinedNode = value; }
        }

        /// <summary>
        /// ClientDependency entries are loaded through Dependency.Load, one per matching entry that
        /// LoadList finds.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IDependency> ElleRen.Core.Xmi.Elements.Uml.INamedElement.ClientDependency {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IDependency> _clientDependency = new List<ElleRen.Core.Xmi.Elements.Uml.IDependency>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IDependency> ClientDependency {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        /// <summary>
        /// Forwards to the Name property, which LoadContent sets from the "name" attribute or child
        /// element.
        /// </summary>
        string ElleRen.Core.Xmi.Elements.Uml.INamedElement.Name {
            get { return Name; }
            set { Name = value; }
        }

        ElleRen.Core.Xmi.Elements.Uml.IStringExpression ElleRen.Core.Xmi.Elements.Uml.INamedElement.NameExpression {
            get { return NameExpression; }
            set { NameExpression = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IStringExpression _nameExpression;

        public ElleRen.Core.Xmi.Elements.Uml.IStringExpression NameExpression {
            get { return this._nameExpression; }
            set { this._nameExpression = value; }
        }

        /// <summary>
        /// Namespace is loaded with this node as owner, so the namespace object built here refers
        /// back to this node as its owner.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.INamespace ElleRen.Core.Xmi.Elements.Uml.INamedElement.Namespace {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.INamespace _namespace;

        public ElleRen.Core.Xmi.Elements.Uml.INamespace Namespace {
            get { return this._namespace; }
            set { this._namespace = value; }
        }

        /// <summary>
        /// QualifiedName is a plain string read through GetAttributeOrElementValue and written back
        /// as a child element only when it is not null.
        /// </summary>
        string ElleRen.Core.Xmi.Elements.Uml.INamedElement.QualifiedName {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }
        private string _qualifiedName;

        public string QualifiedName {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        /// <summary>
        /// Visibility is a kind value loaded through VisibilityKind.Load and skipped on save when
        /// null.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.VisibilityKind ElleRen.Core.Xmi.Elements.Uml.INamedElement.Visibility {
            get { return Visibility; }
            set { Visibility = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.VisibilityKind _visibility;

        public ElleRen.Core.Xmi.Elements.Uml.VisibilityKind Visibility {
            get {
                return this._visibility;
            }
            set {
                this._visibility = value;
            }
        }

        /// <summary>
        /// OwnedComment, OwnedElement and RedefinedElement start as empty lists and are replaced by
        /// LoadContent.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IComment> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedComment {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IComment> _ownedComment = new List<ElleRen.Core.Xmi.Elements.Uml.IComment>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IComment> OwnedComment {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        /// <summary>
        /// Owned elements are typed as IRedefinableElement and loaded through
        /// RedefinableElement.Load.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedElement {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> _ownedElement = new List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> OwnedElement {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>
        /// Owner is loaded from the "owner" entry of this node's XML and is independent of the
        /// owner argument passed to the constructor.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement ElleRen.Core.Xmi.Elements.Uml.IElement.Owner {
            get { return Owner; }
            set { Owner = value; }
        }
        private ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement _owner;

        public ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement Owner {
            get { return this._owner; }
            set { this._owner = value; }
        }

        bool ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.IsLeaf {
            get { return IsLeaf; }
            set { IsLeaf = value; }
        }
        /// <summary>
        /// Starts as false and, like _isControlType, is always written as an attribute by
        /// SaveContent.
        /// </summary>
        private bool _isLeaf = false;

        public bool IsLeaf {
            get { return this._isLeaf; }
            set { this._isLeaf = value; }
        }

        List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinedElement {
            get { return RedefinedElement; }
            set { RedefinedElement = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> _redefinedElement = new List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> RedefinedElement {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        /// <summary>
        /// Redefinition contexts are classifiers loaded through Classifier.Load.
        /// </summary>
        List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinitionContext {
            get { return RedefinitionContext; }
            set { RedefinitionContext = value; }
        }
        private List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> _redefinitionContext = new List<ElleRen.Core.Xmi.Elements.Uml.IClassifier>();

        public List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> RedefinitionContext {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        /// <summary>
        /// Internal, so code outside the assembly gets instances through the static Load methods.
        /// </summary>
        internal ExpansionNode(ElleRen.Core.Xmi.XmiFile file, ElleRen.Core.Xmi.Elements.XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its element kind so code working on XmiElement can tell an
            // expansion node apart without a type check.
            this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlExpansionNode;
        }

        /// <summary>
        /// Loads the node stored under a named attribute or child of parentXElem and returns null
        /// when there is none.
        /// </summary>
        public static ElleRen.Core.Xmi.Elements.Uml.IExpansionNode Load(ElleRen.Core.Xmi.XmiFile file, ElleRen.Core.Xmi.Elements.XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
        {
            // A missing parent yields null instead of an exception from the Element and Attribute
            // lookups below.
            if (parentXElem == null) { return null; }
            ElleRen.Core.Xmi.Elements.Uml.IExpansionNode node;
            // The as cast turns any result that is not an IExpansionNode into null, so such a
            // result falls through to building a fresh node.
            node = (XmiElement.Load(file, owner, parentXElem, name) as ElleRen.Core.Xmi.Elements.Uml.IExpansionNode);
            if (node == null)
            {
                // If neither a child element nor an attribute has this name, there is nothing to
                // load and null is returned without creating a node.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
                // The new node takes owner as its parent, so it belongs to the caller's element
                // rather than to parentXElem.
                node = new ElleRen.Core.Xmi.Elements.Uml.ExpansionNode(file, owner);
                // An attribute is used only when no child element of the same name exists; if both
                // exist, the element wins and its content is loaded in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // The attribute's value, read through XmlUtils.GetValue, is stored as a
                    // reference to another element instead of being parsed as content.
                    node.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    (node as ExpansionNode).LoadContent(parentXElem.Element(name));
                }
            }
            return node;
        }

        /// <summary>
        /// Loads a node directly from its own element, with no attribute reference case, and
        /// returns null for a null element.
        /// </summary>
        public static ElleRen.Core.Xmi.Elements.Uml.IExpansionNode Load(ElleRen.Core.Xmi.XmiFile file, ElleRen.Core.Xmi.Elements.XmiElement owner, System.Xml.Linq.XElement xelem)
        {
            // Guards the base lookup and LoadContent from a null element.
            if (xelem == null) { return null; }
            ElleRen.Core.Xmi.Elements.Uml.IExpansionNode node;
            // As in the named overload, any non-IExpansionNode result from the base loader is
            // treated as absent.
            node = (XmiElement.Load(file, owner, xelem) as ElleRen.Core.Xmi.Elements.Uml.IExpansionNode);
            if (node == null)
            {
                // A new node is filled from xelem itself, not from a child, since xelem is the
                // node's own element here.
                node = new ElleRen.Core.Xmi.Elements.Uml.ExpansionNode(file, owner);
                (node as ExpansionNode).LoadContent(xelem);
            }
            return node;
        }

        /// <summary>
        /// Replaces every feature with what xelem holds, so calling it on a populated node
        /// overwrites earlier values.
        /// </summary>
        protected override void LoadContent(System.Xml.Linq.XElement xelem)
        {
            // A null element leaves the node unchanged, base state included.
            if (xelem == null) { return; }
            // The base class loads its part first, so inherited state is set before the features
            // below are read.
            base.LoadContent(xelem);
            // Each single-valued feature passes this node as owner and xelem as parent, so nested
            // objects are looked up by name under this element.
            this.RegionAsInput = ElleRen.Core.Xmi.Elements.Uml.ExpansionRegion.Load(this.File, this, xelem, "regionAsInput");
            this.RegionAsOutput = ElleRen.Core.Xmi.Elements.Uml.ExpansionRegion.Load(this.File, this, xelem, "regionAsOutput");
            // LoadList receives a factory lambda that builds each entry through State.Load with
            // the element LoadList hands it.
            this.InState = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IState>(this.File, this, xelem, "inState", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.State.Load(file, parent, elem));
            // The flag may come from an attribute or a child element; the text found is turned
            // into a bool by XmlUtils.GetBoolean.
            this.IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
            // Ordering is read like the element features, by name under xelem and with this node
            // as owner.
            this.Ordering = ElleRen.Core.Xmi.Elements.Uml.ObjectNodeOrderingKind.Load(this.File, this, xelem, "ordering");
            this.Selection = ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(this.File, this, xelem, "selection");
            this.UpperBound = ElleRen.Core.Xmi.Elements.Uml.ValueSpecification.Load(this.File, this, xelem, "upperBound");
            // Named arguments are used here, but the call has the same shape as the positional
            // Load calls around it.
            this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(file: this.File, owner: this, parentXElem: xelem, name: "type");
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(file: this.File, owner: this, parentXElem: xelem, name: "activity");
            this.InGroup = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IActivityGroup>(this.File, this, xelem, "inGroup", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem));
            this.InInterruptibleRegion = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IInterruptibleActivityRegion>(this.File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem));
            this.InPartition = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IActivityPartition>(this.File, this, xelem, "inPartition", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem));
            this.InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
            this.Incoming = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge>(this.File, this, xelem, "incoming", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            this.Outgoing = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IActivityEdge>(this.File, this, xelem, "outgoing", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            this.RedefinedNode = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IActivityNode>(this.File, this, xelem, "redefinedNode", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem));
            this.ClientDependency = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings, read from either an attribute or a child
            // element of that name.
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(file: this.File, owner: this, parentXElem: xelem, name: "namespace");
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded the same way as Ordering, through its kind type's Load method.
            this.Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.OwnedComment = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
            this.OwnedElement = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            // Owner comes from xelem's "owner" entry and replaces whatever owner value was set
            // before.
            this.Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
            // Parsed the same way as isControlType, so either the attribute or the element form is
            // accepted.
            this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>(this.File, this, xelem, "redefinedElement", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            this.RedefinitionContext = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<ElleRen.Core.Xmi.Elements.Uml.IClassifier>(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
        }

        /// <summary>
        /// Writes the node's content into the element the caller has already opened.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // Both boolean attributes are written first because XmlTextWriter accepts attributes
            // only before any child content; once a child element is written, WriteAttributeString
            // throws InvalidOperationException.
            xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(this._isControlType));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
            // The base content is written after the two attributes and before the features of this
            // class.
            base.SaveContent(xw);
            (this.RegionAsInput as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "regionAsInput");
            (this.RegionAsOutput as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "regionAsOutput");
            // Each list goes through SaveArray with the same name LoadContent reads, so the saved
            // layout loads back into the same properties.
            this.SaveArray(xw, "inState",this.InState);
            // The ?. skips the kind value when it is null, so an unset Ordering leaves no
            // "ordering" entry.
            this.Ordering?.Save(xw, "ordering");
            (this.Selection as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "selection");
            (this.UpperBound as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "upperBound");
            (this.Type as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "type");
            (this.Activity as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "activity");
            this.SaveArray(xw, "inGroup",this.InGroup);
            this.SaveArray(xw, "inInterruptibleRegion",this.InInterruptibleRegion);
            this.SaveArray(xw, "inPartition",this.InPartition);
            (this.InStructuredNode as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "inStructuredNode");
            this.SaveArray(xw, "incoming",this.Incoming);
            this.SaveArray(xw, "outgoing",this.Outgoing);
            this.SaveArray(xw, "redefinedNode",this.RedefinedNode);
            this.SaveArray(xw, "clientDependency",this.ClientDependency);
            (this.NameExpression as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "namespace");
            // A null QualifiedName writes nothing, while an empty string still writes an empty
            // element.
            if (this.QualifiedName != null) { xw.WriteElementString("qualifiedName", this.QualifiedName); }
            // Same null skip as Ordering, so an unset visibility is omitted from the output.
            this.Visibility?.Save(xw, "visibility");
            this.SaveArray(xw, "ownedComment",this.OwnedComment);
            this.SaveArray(xw, "ownedElement",this.OwnedElement);
            (this.Owner as ElleRen.Core.Xmi.Elements.IXmiElement)?.Save(xw, "owner");
            this.SaveArray(xw, "redefinedElement",this.RedefinedElement);
            // The redefinition contexts are the last content written; nothing follows them in this
            // element.
            this.SaveArray(xw, "redefinitionContext",this.RedefinitionContext);

        }

    }
}
