/*
 * Models a UML data store node that is read from and written back to XMI, holding each
 * object-node, activity-node, named-element and redefinable-element property in its own field. The
 * two static Load overloads either return an element the base XmiElement.Load resolves or build a
 * new DataStoreNode, which then fills itself through LoadContent or becomes a reference taken from
 * an attribute value. LoadContent reads every property from attributes or child elements after the
 * base class loads its part. SaveContent writes the two booleans as attributes first, then the
 * base content, then each property as child elements, skipping null references.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements IDataStoreNode through public properties, with explicit interface members that
    /// forward to them, so both views read and write the same backing fields.
    /// </summary>
    public class DataStoreNode : XmiElement, IDataStoreNode
    {
        /// <summary>
        /// Scalar and single-reference fields start at their type defaults (false or null) until
        /// LoadContent or a setter fills them.
        /// </summary>
        private bool _isControlType;
        private ObjectNodeOrderingKind _ordering;
        private IBehavior _selection;
        private IValueSpecification _upperBound;
        private IType _type;
        private IActivity _activity;
        private IStructuredActivityNode _inStructuredNode;
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private IRedefinableElement _owner;
        private bool _isLeaf;

        /// <summary>
        /// The list-valued getters return the list instance itself, not a copy, so callers that add
        /// to it change this node, and a setter given null leaves the property null.
        /// </summary>
        public List<IState> InState { get => _inState; set => _inState = value; }
        public bool IsControlType { get => _isControlType; set => _isControlType = value; }
        public ObjectNodeOrderingKind Ordering { get => _ordering; set => _ordering = value; }
        public IBehavior Selection { get => _selection; set => _selection = value; }
        public IValueSpecification UpperBound { get => _upperBound; set => _upperBound = value; }
        public IType Type { get => _type; set => _type = value; }
        public IActivity Activity { get => _activity; set => _activity = value; }
        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }

        // Explicit IObjectNode properties
        List<IState> IObjectNode.InState { get => InState; set => InState = value; }
        /// <summary>
        /// Each explicit member calls the public property rather than the field, so any later logic
        /// added to a public accessor also applies when the node is used through an interface.
        /// </summary>
        bool IObjectNode.IsControlType { get => IsControlType; set => IsControlType = value; }
        ObjectNodeOrderingKind IObjectNode.Ordering { get => Ordering; set => Ordering = value; }
        IBehavior IObjectNode.Selection { get => Selection; set => Selection = value; }
        IValueSpecification IObjectNode.UpperBound { get => UpperBound; set => UpperBound = value; }

        // Explicit ITypedElement properties
        IType ITypedElement.Type { get => Type; set => Type = value; }

        // Explicit IActivityNode properties
        IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
        List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
        List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
        IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
        List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
        List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
        List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

        // Explicit INamedElement properties
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// Name has no backing field in this class; it resolves to the inherited member, which
        /// LoadContent also assigns.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        // Explicit IElement properties
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        // Explicit IRedefinableElement properties
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

        /// <summary>
        /// These list fields are declared after the properties but are still initialised when the
        /// object is created, so a freshly constructed node exposes empty lists rather than null.
        /// </summary>
        private List<IState> _inState = new List<IState>();
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        /// <summary>
        /// Internal, so outside this assembly nodes come only from the static Load methods.
        /// </summary>
        internal DataStoreNode(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its XMI kind right after the base constructor has run.
            XmiType = XmiType.UmlDataStoreNode;
        }

        /// <summary>
        /// Resolves a property named name on parentXElem into a data store node, with null meaning
        /// that property is absent.
        /// </summary>
        public static IDataStoreNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The as cast turns both a null result and an element of some other kind into null,
            // and either case falls through to build a new node below.
            var result = XmiElement.Load(file, owner, parentXElem, name) as IDataStoreNode;
            if (result == null)
            {
                // With neither a child element nor an attribute of that name there is nothing to
                // load, so null is returned instead of an empty node.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new DataStoreNode(file, owner);
                // The child element wins when both exist: only an attribute with no same-named
                // element is treated as a reference value, otherwise the child element's content
                // is loaded.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((DataStoreNode)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }

        /// <summary>
        /// Overload for when the caller has already located the element itself, so no name lookup
        /// or attribute-reference branch is needed.
        /// </summary>
        public static IDataStoreNode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            // If the base loader yields a data store node it is returned as is, and LoadContent is
            // not run a second time.
            var result = XmiElement.Load(file, owner, xelem) as IDataStoreNode;
            if (result == null)
            {
                result = new DataStoreNode(file, owner);
                ((DataStoreNode)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Fills every property from xelem; a null element leaves the node unchanged.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            // The base content is loaded first, before any of this class's properties are read.
            base.LoadContent(xelem);
            // Each lambda adapts a type-specific Load to the delegate shape LoadList expects,
            // binding every child item to this node as its parent.
            InState = XmiElement.LoadList(File, this, xelem, "inState", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return State.Load(file, parent, elem);
            });
            // The value may come from either an attribute or a child element, so XMI using either
            // form loads the same way.
            IsControlType = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
            Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
            // The this casts pick the XmiElement-typed owner parameter of the Load overloads.
            Selection = Behavior.Load(File, (XmiElement)this, xelem, "selection");
            UpperBound = ValueSpecification.Load(File, (XmiElement)this, xelem, "upperBound");
            Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, (XmiElement)this, xelem, "type");
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, (XmiElement)this, xelem, "activity");
            InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityGroup.Load(file, parent, elem);
            });
            InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return InterruptibleActivityRegion.Load(file, parent, elem);
            });
            InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityPartition.Load(file, parent, elem);
            });
            InStructuredNode = StructuredActivityNode.Load(File, (XmiElement)this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityEdge.Load(file, parent, elem);
            });
            Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityEdge.Load(file, parent, elem);
            });
            RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityNode.Load(file, parent, elem);
            });
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Dependency.Load(file, parent, elem);
            });
            // Name and QualifiedName are read as plain strings rather than as loaded elements.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, (XmiElement)this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, (XmiElement)this, xelem, "namespace");
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Comment.Load(file, parent, elem);
            });
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return RedefinableElement.Load(file, parent, elem);
            });
            // Owner is loaded like the other references under the owner name.
            Owner = RedefinableElement.Load(File, (XmiElement)this, xelem, "owner");
            IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return RedefinableElement.Load(file, parent, elem);
            });
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Classifier.Load(file, parent, elem);
            });
        }

        /// <summary>
        /// Writes this node's content into the element the caller has already opened.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open, so both
            // booleans are written before base.SaveContent and any child element, and they are
            // always emitted, false included.
            xw.WriteAttributeString("isControlType", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isControlType));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            // Child content is written roughly in the order LoadContent reads it; because loading
            // looks up attributes and elements by name, this order does not affect reloading.
            SaveArray(xw, "inState", InState);
            // Ordering and Visibility have their own Save method, and ?. skips them when null.
            Ordering?.Save(xw, "ordering");
            ((IXmiElement)Selection)?.Save(xw, "selection");
            ((IXmiElement)UpperBound)?.Save(xw, "upperBound");
            ((IXmiElement)Type)?.Save(xw, "type");
            ((IXmiElement)Activity)?.Save(xw, "activity");
            // Lists go through SaveArray under the same names LoadContent reads back.
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            ((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when set; LoadContent accepts
            // either form, so it round-trips.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // Visibility uses the same null-skipping Save pattern as Ordering.
            Visibility?.Save(xw, "visibility");
            // Owned comments and owned elements are saved as arrays like the other lists.
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            // The redefinition lists come last, after Owner, and close the element content this
            // method writes.
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
        }
    }
}
