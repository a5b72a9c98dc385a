/*
 * Models a UML accept-event action in an XMI document. It holds the action's pins, triggers,
 * constraints, activity membership, edges, redefinition data and naming data, reads them from XML
 * and writes them back. The static Load overloads first ask XmiElement.Load for an element and
 * build a new AcceptEventAction only when that yields nothing of this type. A new element is
 * filled either by LoadContent from a child element or by SetReferenceFromAttribute from an
 * attribute value. Every property is stored in one private field, and the public accessors and the
 * explicit interface accessors share that field.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements IAcceptEventAction on top of XmiElement. The explicit interface members further
    /// down route the action, activity-node, redefinable, named and element views to the same
    /// public properties.
    /// </summary>
    public class AcceptEventAction : XmiElement, IAcceptEventAction
    {
        #region Private fields

        /// <summary>
        /// Every collection field starts as an empty list, so an element that was constructed but
        /// never loaded still gives callers and SaveArray non-null lists.
        /// </summary>
        private List<IOutputPin> _result = new List<IOutputPin>();
        private List<ITrigger> _trigger = new List<ITrigger>();
        /// <summary>
        /// Flags default to false until LoadContent assigns them from the XML.
        /// </summary>
        private bool _isUnmarshall;
        /// <summary>
        /// Single-valued references stay null unless LoadContent sets them; SaveContent skips any
        /// that are still null.
        /// </summary>
        private IClassifier _context;
        private List<IInputPin> _input = new List<IInputPin>();
        private bool _isLocallyReentrant;
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        private List<IOutputPin> _output = new List<IOutputPin>();
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        private IActivity _activity;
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
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Stored exactly as read from the XML; nothing in this class builds it from Namespace and
        /// Name.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Loaded through VisibilityKind.Load and saved behind a null check, so it can be null when
        /// nothing was loaded for it.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Owned elements and the owner are typed as IRedefinableElement and are loaded through
        /// RedefinableElement.Load.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion // Private fields

        #region Public Accessors

        public bool IsUnmarshall
        {
            get { return _isUnmarshall; }
            set { _isUnmarshall = value; }
        }
        /// <summary>
        /// Setters swap the whole list reference rather than copying items, so a caller holding the
        /// old list no longer sees this element's contents after a set.
        /// </summary>
        public List<IOutputPin> Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public List<ITrigger> Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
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
        public List<IExceptionHandler> Handler
        {
            get { return _handler; }
            set { _handler = value; }
        }
        public IActivity Activity
        {
            get { return _activity; }
            set { _activity = value; }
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
        #endregion

        #region Interface Accessors

        /// <summary>
        /// Explicit implementations forward to the public properties. Reading or writing through
        /// IAction, IActivityNode, IExecutableNode or the other interfaces therefore touches the
        /// same fields as the class-level accessors.
        /// </summary>
        IClassifier IAction.Context
        {
            get { return this.Context; }
            set { this.Context = value; }
        }

        List<IInputPin> IAction.Input
        {
            get { return this.Input; }
            set { this.Input = value; }
        }
        bool IAction.IsLocallyReentrant
        {
            get { return this.IsLocallyReentrant; }
            set { this.IsLocallyReentrant = value; }
        }
        List<IConstraint> IAction.LocalPostcondition
        {
            get { return this.LocalPostcondition; }
            set { this.LocalPostcondition = value; }
        }
        List<IConstraint> IAction.LocalPrecondition
        {
            get { return this.LocalPrecondition; }
            set { this.LocalPrecondition = value; }
        }
        List<IOutputPin> IAction.Output
        {
            get { return this.Output; }
            set { this.Output = value; }
        }
        List<IExceptionHandler> IExecutableNode.Handler
        {
            get { return this.Handler; }
            set { this.Handler = value; }
        }
        IActivity IActivityNode.Activity
        {
            get { return this.Activity; }
            set { this.Activity = value; }
        }

        List<IActivityGroup> IActivityNode.InGroup
        {
            get { return this.InGroup; }
            set { this.InGroup = value; }
        }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get { return this.InInterruptibleRegion; }
            set { this.InInterruptibleRegion = value; }
        }
        List<IActivityPartition> IActivityNode.InPartition
        {
            get { return this.InPartition; }
            set { this.InPartition = value; }
        }
        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get { return this.InStructuredNode; }
            set { this.InStructuredNode = value; }
        }
        List<IActivityEdge> IActivityNode.Incoming
        {
            get { return this.Incoming; }
            set { this.Incoming = value; }
        }
        List<IActivityEdge> IActivityNode.Outgoing
        {
            get { return this.Outgoing; }
            set { this.Outgoing = value; }
        }
        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get { return this.RedefinedNode; }
            set { this.RedefinedNode = value; }
        }
        bool IRedefinableElement.IsLeaf
        {
            get { return this.IsLeaf; }
            set { this.IsLeaf = value; }
        }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get { return this.RedefinedElement; }
            set { this.RedefinedElement = value; }
        }
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get { return this.RedefinitionContext; }
            set { this.RedefinitionContext = value; }
        }
        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }
        /// <summary>
        /// Name has no field in this class; it forwards to the Name member inherited from the base
        /// class.
        /// </summary>
        string INamedElement.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }
        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }
        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }
        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }
        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }
        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Internal, so code outside the assembly cannot construct this directly and goes through
        /// the static Load methods instead. The XmiType value marks the element's kind for the base
        /// class.
        /// </summary>
        internal AcceptEventAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlAcceptEventAction;
        }
        #endregion // Constructor

        #region Load Methods

        /// <summary>
        /// Loads the member called name of parentXElem, which may appear as a child element or as
        /// an attribute. Returns null when parentXElem is null. It also returns null when
        /// XmiElement.Load yields nothing usable and parentXElem has neither a child element nor an
        /// attribute with that name.
        /// </summary>
        public new static IAcceptEventAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The as-cast turns a result of some other element type into null, so that case falls
            // through to building a fresh AcceptEventAction.
            var elem = XmiElement.Load(file, owner, parentXElem, name) as IAcceptEventAction;
            if (elem == null)
            {
                // Checked before construction, so an absent member yields null rather than an
                // empty action.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                elem = new AcceptEventAction(file, owner);
                // An attribute with no child element is treated as a reference: its value goes to
                // SetReferenceFromAttribute and no content is read. When a child element exists it
                // wins, even if an attribute of the same name is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((AcceptEventAction)elem).LoadContent(parentXElem.Element(name));
                }
            }
            return elem;
        }

        /// <summary>
        /// Loads from xelem itself rather than from a named member of a parent. Because xelem is
        /// known to exist, a new element is always built when XmiElement.Load gives nothing of this
        /// type.
        /// </summary>
        public new static IAcceptEventAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var elem = XmiElement.Load(file, owner, xelem) as IAcceptEventAction;
            if (elem == null)
            {
                elem = new AcceptEventAction(file, owner);
                ((AcceptEventAction)elem).LoadContent(xelem);
            }
            return elem;
        }

        /// <summary>
        /// Fills every property from xelem, and each child is created with this element as its
        /// parent. The base content is read first. Each list property is replaced by the list that
        /// LoadList returns, not merged into the existing one, so a second call keeps only the
        /// second read.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            // Each boolean may come from an attribute or from a child element of the same name,
            // since GetAttributeOrElementValue accepts either form. XmlUtils.GetBoolean then turns
            // that string into the flag.
            IsUnmarshall = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnmarshall"));
            // The lambda adapts the element type's own Load to the factory shape that LoadList
            // expects, with this element passed in as the parent.
            Result = LoadList<IOutputPin>(File, this, xelem, "result", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            // Fully qualified because inside this class the simple name Trigger binds to the
            // List<ITrigger> property, which has no Load member.
            Trigger = LoadList<ITrigger>(File, this, xelem, "trigger", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Trigger.Load(file, parent, elem));
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            // Qualified for the same reason as Trigger: the Activity property, typed IActivity,
            // would hide the Activity type here.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is read here even though its storage belongs to the base class.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Qualified because the Namespace property would otherwise hide the Namespace type.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded with the same file, parent, element and member-name arguments
            // as the element references.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        #endregion

        
        #region Write Methods

        /// <summary>
        /// Writes the three boolean flags as attributes before anything else, because XmlTextWriter
        /// throws if an attribute is requested after element content has started. The base content
        /// follows, and then each member is written in a fixed order.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isUnmarshall", XmlUtils.BooleanToString(_isUnmarshall));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // The base content comes after the flags. Moving it earlier would put the flag
            // attributes after whatever the base writes, which fails if that output includes child
            // elements.
            base.SaveContent(xw);
        
            // SaveArray is given the public property, so a list replaced through a setter is the
            // one that gets written.
            SaveArray(xw, "result", this.Result);
            SaveArray(xw, "trigger", this.Trigger);
            ((IXmiElement)this.Context)?.Save(xw, "context");
            SaveArray(xw, "input", this.Input);
            SaveArray(xw, "localPostcondition", this.LocalPostcondition);
            SaveArray(xw, "localPrecondition", this.LocalPrecondition);
            SaveArray(xw, "output", this.Output);
            SaveArray(xw, "handler", this.Handler);
            ((IXmiElement)this.Activity)?.Save(xw, "activity");
            SaveArray(xw, "inGroup", this.InGroup);
            SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
            SaveArray(xw, "inPartition", this.InPartition);
            ((IXmiElement)this.InStructuredNode)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", this.Incoming);
            SaveArray(xw, "outgoing", this.Outgoing);
            SaveArray(xw, "redefinedNode", this.RedefinedNode);
            SaveArray(xw, "redefinedElement", this.RedefinedElement);
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            SaveArray(xw, "clientDependency", this.ClientDependency);
            ((IXmiElement)this.NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)this.Namespace)?.Save(xw, "namespace");
            // QualifiedName is written as a child element, which LoadContent can read back because
            // it accepts either form; a null value writes nothing.
            if (this.QualifiedName != null)
                xw.WriteElementString("qualifiedName", this.QualifiedName);
            // Visibility is saved through its own Save method, with the same null skip as the
            // references.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            ((IXmiElement)this.Owner)?.Save(xw, "owner");
        }
        #endregion // Write Methods
    }
}
