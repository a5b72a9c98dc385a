/*
 * Represents a conditional node that is read from an XMI document and written back to it, holding
 * every attribute and association its interfaces expose as a plain field with a matching property.
 * Loading starts in one of the two static Load overloads. Each first asks the shared
 * XmiElement.Load for an existing IConditionalNode, and otherwise builds a new node and fills it
 * through LoadContent, or records only a reference id when the XML merely points at another
 * element. LoadContent reads each property by its XML name, and SaveContent writes them out again,
 * boolean flags as attributes and the rest as child elements after the base content. The explicit
 * interface members all forward to the public properties, so every view of the node shares the
 * same backing fields.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
	/// uml.xsd
    /// M3 complex type for ConditionalNode
    /// </summary>
    public class ConditionalNode : XmiElement, IConditionalNode
    {
        /// <summary>
        /// Each list field starts as an empty list, so a node that is built but never loaded still
        /// returns non-null collections. LoadContent and the setters replace these lists outright
        /// instead of adding to them, so a reference kept to an earlier list no longer reflects the
        /// node after a reload or a set.
        /// </summary>
        private List<IClause> _clause = new List<IClause>();
        /// <summary>
        /// The five boolean fields stay false until LoadContent assigns them from the XML.
        /// SaveContent writes all five straight from these fields, not through the properties.
        /// </summary>
        private bool _isAssured;
        private bool _isDeterminate;
        private List<IOutputPin> _result = new List<IOutputPin>();
        /// <summary>
        /// Single-valued associations such as this one stay null when nothing is loaded or the XML
        /// lacks them. SaveContent skips each one that is null, so no empty element is written for
        /// it.
        /// </summary>
        private IActivity _activity;
        private List<IActivityEdge> _edge = new List<IActivityEdge>();
        private bool _mustIsolate;
        private List<IActivityNode> _node = new List<IActivityNode>();
        private List<IInputPin> _structuredNodeInput = new List<IInputPin>();
        private List<IOutputPin> _structuredNodeOutput = new List<IOutputPin>();
        private List<IVariable> _variable = new List<IVariable>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<IActivityEdge> _containedEdge = new List<IActivityEdge>();
        private List<IActivityNode> _containedNode = new List<IActivityNode>();
        private IActivity _inActivity;
        private List<IActivityGroup> _subgroup = new List<IActivityGroup>();
        private IActivityGroup _superGroup;
        private IClassifier _context;
        private List<IInputPin> _input = new List<IInputPin>();
        private bool _isLocallyReentrant;
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        private List<IOutputPin> _output = new List<IOutputPin>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// The qualified name is kept as plain text read from the XML and is not built from
        /// Namespace and Name. SaveContent emits it only when it is non-null.
        /// </summary>
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Owned elements and the owner are both typed as IRedefinableElement here, and LoadContent
        /// loads them through RedefinableElement.Load to match that type.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        private IStructuredActivityNode _inStructuredNode;
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        #region Constructors

        /// <summary>
        /// Being internal, the constructor is reachable only within this assembly, as in the static
        /// Load methods below. It only tags the element kind and leaves all content to LoadContent
        /// or the property setters.
        /// </summary>
        internal ConditionalNode(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // The kind is set before any content is loaded, so code working through the XmiElement
            // base can tell what this element is as soon as it exists.
            XmiType = XmiType.UmlConditionalNode;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The public properties are plain pass-throughs to their fields, with no validation or
        /// change notification. A setter accepts null and replaces the whole list, so code that
        /// iterates a list property has to cope with null if a caller assigns it.
        /// </summary>
        public List<IClause> Clause
        {
            get { return _clause; }
            set { _clause = value; }
        }

        public bool IsAssured
        {
            get { return _isAssured; }
            set { _isAssured = value; }
        }

        public bool IsDeterminate
        {
            get { return _isDeterminate; }
            set { _isDeterminate = value; }
        }

        public List<IOutputPin> Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Activity and InActivity are separate fields with separate XML names ("activity" and
        /// "inActivity"), even though both hold an IActivity and are loaded through the same
        /// Activity.Load overload.
        /// </summary>
        public IActivity Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }

        public List<IActivityEdge> Edge
        {
            get { return _edge; }
            set { _edge = value; }
        }

        /// <summary>
        /// The explicit IStructuredActivityNode members go back through the public properties
        /// rather than the fields. A change made through the class or through the interface is
        /// therefore seen by the other, and any logic later added to a public setter also applies
        /// on the interface path.
        /// </summary>
        System.Collections.Generic.List<IActivityEdge> IStructuredActivityNode.Edge
        {
            get { return Edge; }
            set { Edge = value; }
        }

        public bool MustIsolate
        {
            get { return _mustIsolate; }
            set { _mustIsolate = value; }
        }

        bool IStructuredActivityNode.MustIsolate
        {
            get { return MustIsolate; }
            set { MustIsolate = value; }
        }

        /// <summary>
        /// Node and ContainedNode are independent lists with their own fields and XML names;
        /// setting one does not touch the other.
        /// </summary>
        public List<IActivityNode> Node
        {
            get { return _node; }
            set { _node = value; }
        }

        System.Collections.Generic.List<IActivityNode> IStructuredActivityNode.Node
        {
            get { return Node; }
            set { Node = value; }
        }

        public List<IInputPin> StructuredNodeInput
        {
            get { return _structuredNodeInput; }
            set { _structuredNodeInput = value; }
        }

        System.Collections.Generic.List<IInputPin> IStructuredActivityNode.StructuredNodeInput
        {
            get { return StructuredNodeInput; }
            set { StructuredNodeInput = value; }
        }

        public List<IOutputPin> StructuredNodeOutput
        {
            get { return _structuredNodeOutput; }
            set { _structuredNodeOutput = value; }
        }

        System.Collections.Generic.List<IOutputPin> IStructuredActivityNode.StructuredNodeOutput
        {
            get { return StructuredNodeOutput; }
            set { StructuredNodeOutput = value; }
        }

        public List<IVariable> Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        public List<IActivityEdge> ContainedEdge
        {
            get { return _containedEdge; }
            set { _containedEdge = value; }
        }

        public List<IActivityNode> ContainedNode
        {
            get { return _containedNode; }
            set { _containedNode = value; }
        }

        public IActivity InActivity
        {
            get { return _inActivity; }
            set { _inActivity = value; }
        }

        public List<IActivityGroup> Subgroup
        {
            get { return _subgroup; }
            set { _subgroup = value; }
        }

        public IActivityGroup SuperGroup
        {
            get { return _superGroup; }
            set { _superGroup = value; }
        }

        public IClassifier Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public List<IInputPin> Input
        {
            get { return _input; }
            set { _input = value; }
        }

        public bool IsLocallyReentrant
        {
            get { return _isLocallyReentrant; }
            set { _isLocallyReentrant = value; }
        }

        public List<IConstraint> LocalPostcondition
        {
            get { return _localPostcondition; }
            set { _localPostcondition = value; }
        }

        public List<IConstraint> LocalPrecondition
        {
            get { return _localPrecondition; }
            set { _localPrecondition = value; }
        }

        public List<IOutputPin> Output
        {
            get { return _output; }
            set { _output = value; }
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

        public List<IExceptionHandler> Handler
        {
            get { return _handler; }
            set { _handler = value; }
        }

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

        // Explicitly implemented members
        List<IElementImport> INamespace.ElementImport
        {
            get { return ElementImport; }
            set { ElementImport = value; }
        }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get { return ImportedMember; }
            set { ImportedMember = value; }
        }

        List<INamedElement> INamespace.Member
        {
            get { return Member; }
            set { Member = value; }
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get { return OwnedMember; }
            set { OwnedMember = value; }
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get { return OwnedRule; }
            set { OwnedRule = value; }
        }

        List<IPackageImport> INamespace.PackageImport
        {
            get { return PackageImport; }
            set { PackageImport = value; }
        }

        /// <summary>
        /// IStructuredActivityNode.Variable sits apart from the other structured-node members but
        /// forwards the same way, to Variable and its single field.
        /// </summary>
        List<IVariable> IStructuredActivityNode.Variable
        {
            get { return Variable; }
            set { Variable = value; }
        }

        List<IActivityEdge> IActivityGroup.ContainedEdge
        {
            get { return ContainedEdge; }
            set { ContainedEdge = value; }
        }

        List<IActivityNode> IActivityGroup.ContainedNode
        {
            get { return ContainedNode; }
            set { ContainedNode = value; }
        }

        IActivity IActivityGroup.InActivity
        {
            get { return InActivity; }
            set { InActivity = value; }
        }

        List<IActivityGroup> IActivityGroup.Subgroup
        {
            get { return Subgroup; }
            set { Subgroup = value; }
        }

        IActivityGroup IActivityGroup.SuperGroup
        {
            get { return SuperGroup; }
            set { SuperGroup = value; }
        }

        IClassifier IAction.Context
        {
            get { return Context; }
            set { Context = value; }
        }

        List<IInputPin> IAction.Input
        {
            get { return Input; }
            set { Input = value; }
        }

        bool IAction.IsLocallyReentrant
        {
            get { return IsLocallyReentrant; }
            set { IsLocallyReentrant = value; }
        }

        System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition
        {
            get { return LocalPostcondition; }
            set { LocalPostcondition = value; }
        }

        System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition
        {
            get { return LocalPrecondition; }
            set { LocalPrecondition = value; }
        }

        List<IOutputPin> IAction.Output
        {
            get { return Output; }
            set { Output = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so reads and writes through INamedElement go to the
        /// inherited Name member; LoadContent assigns it from the "name" attribute or element.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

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

        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        List<IExceptionHandler> IExecutableNode.Handler
        {
            get { return Handler; }
            set { Handler = value; }
        }

        IActivity IActivityNode.Activity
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

        IStructuredActivityNode IActivityNode.InStructuredNode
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

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the node stored under a named entry of parentXElem, where name is tried both as a
        /// child element name and as an attribute name. It returns null when parentXElem is null or
        /// neither form is present. It returns whatever IConditionalNode XmiElement.Load yields for
        /// that name, and otherwise builds a new node owned by owner.
        /// </summary>
        public static IConditionalNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // The as cast turns a result of any other element type into null. In that case a fresh
            // ConditionalNode is built and returned instead of the other object.
            IConditionalNode element = XmiElement.Load(file, owner, parentXElem, name) as IConditionalNode;
            if (element == null)
            {
                // The node could be a reference attribute only.  Make sure we're creating a node where
                // we actually have content
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                // The new node is created with owner as its parent before deciding whether it is a
                // reference or has content, so both branches return a node attached to the same
                // owner.
                element = new ConditionalNode(file, owner);

                // Determine whether this was a reference only
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // This element is only a reference and does not contain any values
                    // Keep track of the reference id so we can replace any references to this
                    // element later
                    element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    // Load the node contents - create the object and populate it with xml data
                    ((ConditionalNode)element).LoadContent(parentXElem.Element(name));
                }
            }

            return element;
        }

        /// <summary>
        /// Loads a node from an element that itself holds the content. Unlike the named overload it
        /// has no reference-only path, and for a non-null xelem it never returns null: it returns
        /// either the existing IConditionalNode or a newly filled one.
        /// </summary>
        public static IConditionalNode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            // An existing IConditionalNode from XmiElement.Load is reused as it is, and
            // LoadContent is not run on it again.
            IConditionalNode element = XmiElement.Load(file, owner, xelem) as IConditionalNode;
            if (element == null)
            {
                element = new ConditionalNode(file, owner);
                ((ConditionalNode)element).LoadContent(xelem);
            }

            return element;
        }

        /// <summary>
        /// Fills every property from xelem, reading each by its XML name through the
        /// attribute-or-element helpers or through the Load method of the property's element type.
        /// A null xelem leaves the node unchanged. Each property is assigned rather than merged, so
        /// calling this again on a loaded node replaces every earlier value with what the new XML
        /// holds.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }

            // Base content is loaded first. The remaining assignments each look up their own name
            // in xelem, so their relative order does not decide which XML node a property comes
            // from.
            base.LoadContent(xelem);
            // LoadList takes the child name and a delegate that turns one matching XElement into
            // an element. Each delegate here calls the element-content Load overload of the target
            // type, using the file and parent that LoadList passes in.
            Clause = LoadList<IClause>(File, this, xelem, "clause", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ElleRen.Core.Xmi.Elements.Uml.Clause.Load(file, parent, elem); });
            // GetAttributeOrElementValue accepts a flag either as an attribute or as a child
            // element, so flags that SaveContent wrote as attributes can be read back here.
            IsAssured = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAssured"));
            IsDeterminate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDeterminate"));
            Result = LoadList<IOutputPin>(File, this, xelem, "result", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return OutputPin.Load(file, parent, elem); });
            // Single references use the four-argument Load overload of their target type, with
            // this node as owner and the XML name as the last argument, the same shape as the
            // named overload of this class.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            Edge = LoadList<IActivityEdge>(File, this, xelem, "edge", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityEdge.Load(file, parent, elem); });
            MustIsolate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "mustIsolate"));
            Node = LoadList<IActivityNode>(File, this, xelem, "node", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityNode.Load(file, parent, elem); });
            StructuredNodeInput = LoadList<IInputPin>(File, this, xelem, "structuredNodeInput", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return InputPin.Load(file, parent, elem); });
            StructuredNodeOutput = LoadList<IOutputPin>(File, this, xelem, "structuredNodeOutput", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return OutputPin.Load(file, parent, elem); });
            Variable = LoadList<IVariable>(File, this, xelem, "variable", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ElleRen.Core.Xmi.Elements.Uml.Variable.Load(file, parent, elem); });
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return PackageableElement.Load(file, parent, elem); });
            Member = LoadList<INamedElement>(File, this, xelem, "member", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Constraint.Load(file, parent, elem); });
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            // ContainedEdge and ContainedNode are read from their own names and are not filled
            // from Edge or Node, so the two pairs stay separate lists even when they hold the same
            // items.
            ContainedEdge = LoadList<IActivityEdge>(File, this, xelem, "containedEdge", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityEdge.Load(file, parent, elem); });
            ContainedNode = LoadList<IActivityNode>(File, this, xelem, "containedNode", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityNode.Load(file, parent, elem); });
            InActivity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "inActivity");
            Subgroup = LoadList<IActivityGroup>(File, this, xelem, "subgroup", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityGroup.Load(file, parent, elem); });
            SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return InputPin.Load(file, parent, elem); });
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Constraint.Load(file, parent, elem); });
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Constraint.Load(file, parent, elem); });
            Output = LoadList<IOutputPin>(File, this, xelem, "output", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return OutputPin.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are read as raw strings; QualifiedName is not recomputed from
            // Namespace and Name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as an element object through VisibilityKind.Load, so it can be
            // null, and SaveContent writes it only when it is non-null.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return RedefinableElement.Load(file, parent, elem); });
            // Owner is read from an "owner" entry in this node's own XML, with this node passed as
            // the parent. It is not taken from the owner argument given to the static Load
            // methods, and the two can differ.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ExceptionHandler.Load(file, parent, elem); });
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return ActivityNode.Load(file, parent, elem); });
            // IsLeaf is read the same way as the other four flags and written back as an attribute
            // by SaveContent.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", delegate(XmiFile file, XmiElement parent, XElement elem)
                { return Classifier.Load(file, parent, elem); });
        }

        /// <summary>
        /// Writes this node's content into an element the caller has already opened on xw. The five
        /// boolean flags come first as attributes, then the base content, then each list and single
        /// reference as child elements.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // These attribute writes must come before base.SaveContent and before every child
            // element, because XmlTextWriter throws InvalidOperationException when an attribute is
            // written after element content has started.
            xw.WriteAttributeString("isAssured", XmlUtils.BooleanToString(_isAssured));
            xw.WriteAttributeString("isDeterminate", XmlUtils.BooleanToString(_isDeterminate));
            xw.WriteAttributeString("mustIsolate", XmlUtils.BooleanToString(_mustIsolate));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            // SaveArray takes the element name and the list for each collection. Every list is
            // written under the same name LoadContent reads, so a saved node can be loaded back by
            // name.
            SaveArray(xw, "clause", Clause);
            SaveArray(xw, "result", Result);
            (Activity)?.Save(xw, "activity");
            SaveArray(xw, "edge", Edge);
            SaveArray(xw, "node", Node);
            SaveArray(xw, "structuredNodeInput", StructuredNodeInput);
            SaveArray(xw, "structuredNodeOutput", StructuredNodeOutput);
            SaveArray(xw, "variable", Variable);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            SaveArray(xw, "containedEdge", ContainedEdge);
            SaveArray(xw, "containedNode", ContainedNode);
            InActivity?.Save(xw, "inActivity");
            SaveArray(xw, "subgroup", Subgroup);
            SuperGroup?.Save(xw, "superGroup");
            Context?.Save(xw, "context");
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is the only plain string saved in this method, and it is written as a
            // child element. LoadContent reads it back through the attribute-or-element helper, so
            // that form loads again.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written under "owner" from the Owner property, the same name LoadContent
            // reads it from.
            Owner?.Save(xw, "owner");
            SaveArray(xw, "handler", Handler);
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            // The write order here does not have to match the load order, because LoadContent
            // looks up each value by name rather than by position.
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
        }

        #endregion Methods
    }
}
