/*
 * Represents a UML clear-association action as an XMI element: each feature of the action,
 * activity-node, redefinable and named-element interfaces lives in one private field behind a
 * public property. The explicit interface properties forward to those public properties, so both
 * views read and write the same fields. Reading starts in either static Load overload, which tries
 * XmiElement.Load first and otherwise builds a new instance and fills it through LoadContent.
 * SaveContent writes the two boolean flags as attributes before calling the base, then writes
 * every non-null reference and each list as named child content.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Base-class state such as File, Name and XmiType comes from XmiElement; this class adds only
    /// the clear-association features and the UML features it has to carry for its interfaces.
    /// </summary>
    public class ClearAssociationAction : XmiElement, IClearAssociationAction
    {
        #region IClearAssociationAction

        /// <summary>
        /// Set by LoadContent from the "association" attribute or child, and written back under the
        /// same name by SaveContent.
        /// </summary>
        private IAssociation _association;

        public IAssociation Association
        {
            get
            {
                return _association;
            }
            set
            {
                _association = value;
            }
        }

        /// <summary>
        /// The input pin named "object"; it is kept apart from the Input list, and LoadContent and
        /// SaveContent handle it separately from that list.
        /// </summary>
        private IInputPin _object;

        public IInputPin Object
        {
            get
            {
                return _object;
            }
            set
            {
                _object = value;
            }
        }

        #endregion

        #region IAction

        private IClassifier _context;

        public IClassifier Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        /// Every list field starts as an empty list, so a freshly constructed instance has no null
        /// lists unless a setter assigns null.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();

        public List<IInputPin> Input
        {
            get
            {
                return _input;
            }
            set
            {
                _input = value;
            }
        }

        /// <summary>
        /// Stored as a plain bool, so it is always written as an attribute and defaults to false
        /// until LoadContent reads a value.
        /// </summary>
        private bool _isLocallyReentrant;

        public bool IsLocallyReentrant
        {
            get
            {
                return _isLocallyReentrant;
            }
            set
            {
                _isLocallyReentrant = value;
            }
        }

        private List<IConstraint> _localPostcondition = new List<IConstraint>();

        public List<IConstraint> LocalPostcondition
        {
            get
            {
                return _localPostcondition;
            }
            set
            {
                _localPostcondition = value;
            }
        }

        private List<IConstraint> _localPrecondition = new List<IConstraint>();

        public List<IConstraint> LocalPrecondition
        {
            get
            {
                return _localPrecondition;
            }
            set
            {
                _localPrecondition = value;
            }
        }

        private List<IOutputPin> _output = new List<IOutputPin>();

        public List<IOutputPin> Output
        {
            get
            {
                return _output;
            }
            set
            {
                _output = value;
            }
        }

        #endregion

        #region IExecutableNode

        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

        public List<IExceptionHandler> Handler
        {
            get
            {
                return _handler;
            }
            set
            {
                _handler = value;
            }
        }

        #endregion

        #region IActivityNode

        private IActivity _activity;

        public IActivity Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
            }
        }

        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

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

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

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

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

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

        private IStructuredActivityNode _inStructuredNode;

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

        private List<IActivityEdge> _incoming = new List<IActivityEdge>();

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

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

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

        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

        public List<IActivityNode> RedefinedNode
        {
            get
            {
                return _redefinedNode;
            }
            set
            {
                _redefinedNode = value;
            }
        }

        #endregion

        #region IRedefinableElement

        /// <summary>
        /// Like IsLocallyReentrant, this is written unconditionally as an attribute in SaveContent.
        /// </summary>
        private bool _isLeaf;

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

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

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

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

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

        #endregion

        #region INamedElement

        private List<IDependency> _clientDependency = new List<IDependency>();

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

        private IStringExpression _nameExpression;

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

        private INamespace _namespace;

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

        /// <summary>
        /// Held as a plain string that is assigned, not computed from Namespace and Name;
        /// SaveContent writes it only when it is non-null.
        /// </summary>
        private string _qualifiedName;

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

        private VisibilityKind _visibility;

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

        #endregion

        #region IElement

        private List<IComment> _ownedComment = new List<IComment>();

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

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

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

        private IRedefinableElement _owner;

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

        #endregion

        #region IAction Explicit Properties

        /// <summary>
        /// These explicit implementations add no state of their own; each one forwards to the
        /// matching public property, so a value set through an interface reference lands in the
        /// same private field.
        /// </summary>
        IClassifier IAction.Context { get { return Context; } set { Context = value; } }

        List<IInputPin> IAction.Input { get { return Input; } set { Input = value; } }

        bool IAction.IsLocallyReentrant { get { return IsLocallyReentrant; } set { IsLocallyReentrant = value; } }

        List<IConstraint> IAction.LocalPostcondition { get { return LocalPostcondition; } set { LocalPostcondition = value; } }

        List<IConstraint> IAction.LocalPrecondition { get { return LocalPrecondition; } set { LocalPrecondition = value; } }

        List<IOutputPin> IAction.Output { get { return Output; } set { Output = value; } }

        #endregion

        #region IExecutableNode Explicit Properties

        List<IExceptionHandler> IExecutableNode.Handler { get { return Handler; } set { Handler = value; } }

        #endregion

        #region IActivityNode Explicit Properties

        /// <summary>
        /// "this." makes Activity bind to the property here, because the same simple name is also a
        /// type in this namespace.
        /// </summary>
        IActivity IActivityNode.Activity { get { return this.Activity; } set { this.Activity = value; } }

        List<IActivityGroup> IActivityNode.InGroup { get { return InGroup; } set { InGroup = value; } }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get { return InInterruptibleRegion; } set { InInterruptibleRegion = value; } }

        List<IActivityPartition> IActivityNode.InPartition { get { return InPartition; } set { InPartition = value; } }

        IStructuredActivityNode IActivityNode.InStructuredNode { get { return InStructuredNode; } set { InStructuredNode = value; } }

        List<IActivityEdge> IActivityNode.Incoming { get { return Incoming; } set { Incoming = value; } }

        List<IActivityEdge> IActivityNode.Outgoing { get { return Outgoing; } set { Outgoing = value; } }

        List<IActivityNode> IActivityNode.RedefinedNode { get { return RedefinedNode; } set { RedefinedNode = value; } }

        #endregion

        #region IRedefinableElement Explicit Properties

        bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }

        List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }

        #endregion

        #region INamedElement Explicit Properties

        List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }

        /// <summary>
        /// Name is not declared in this class; this forwards to the Name inherited from the base
        /// element.
        /// </summary>
        string INamedElement.Name { get { return Name; } set { Name = value; } }

        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }

        INamespace INamedElement.Namespace { get { return this.Namespace; } set { this.Namespace = value; } }

        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }

        VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }

        #endregion

        #region IElement Explicit Properties

        List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }

        List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }

        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is internal, so outside the assembly instances come from the static Load
        /// methods; XmiType is set after the base constructor has run.
        /// </summary>
        internal ClearAssociationAction(XmiFile file, XmiElement parent) : base(file, parent) { XmiType = XmiType.UmlClearAssociationAction; }

        #endregion

        #region Save and Load

        /// <summary>
        /// Looks up the feature called name on a parent element. If XmiElement.Load returns nothing
        /// that implements this interface, including a non-null object of another type, a new
        /// instance is built.
        /// </summary>
        public static IClearAssociationAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name) {
            // A null parent yields null before any lookup takes place.
            if (parentXElem == null) { return null; }
            IClearAssociationAction Instance = XmiElement.Load(file, owner, parentXElem, name) as IClearAssociationAction;
            if (Instance == null) {
                // When the parent has neither a child element nor an attribute with this name, the
                // feature is absent and null is returned.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null)) { return null; }
                Instance = new ClearAssociationAction(file, owner);
                // Only an attribute, for example association="a1" with no association child, gives
                // an instance whose content is left unloaded; the attribute value "a1" is passed
                // to SetReferenceFromAttribute.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null)) {
                    // XmlUtils.GetValue reads the attribute's text before it is passed on as the
                    // reference.
                    Instance.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else {
                    ((ClearAssociationAction)Instance).LoadContent(parentXElem.Element(name));
                }
            }
            // If a child element exists, it wins even when an attribute of the same name is also
            // present, and its content is loaded in full.
            return Instance;
        }

        /// <summary>
        /// Used when the caller already holds the element itself, for example as a LoadList item.
        /// Unlike the named overload, there is no reference-by-attribute path: a new instance
        /// always loads its content from xelem.
        /// </summary>
        public static IClearAssociationAction Load(XmiFile file, XmiElement owner, XElement xelem) {
            if (xelem == null) { return null; }
            IClearAssociationAction Instance = XmiElement.Load(file, owner, xelem) as IClearAssociationAction;
            if (Instance == null) {
                Instance = new ClearAssociationAction(file, owner);
                ((ClearAssociationAction)Instance).LoadContent(xelem);
            }
            // Either the result of XmiElement.Load or the newly filled instance is returned; only
            // a null xelem yields null.
            return Instance;
        }

        /// <summary>
        /// Fills every feature from xelem. Each list property is replaced by the list LoadList
        /// returns, so a list obtained from a getter before loading is no longer the one the
        /// element holds.
        /// </summary>
        protected override void LoadContent(XElement xelem) {
            // A null element leaves every field unchanged, including the initial empty lists.
            if (xelem == null) { return; }
            // Base content is read first, so fields kept in the base are in place before any
            // feature loader receives this as its parent.
            base.LoadContent(xelem);
            // The loader type is named in full because, inside this class, Association, Activity
            // and Namespace resolve to the properties of those names and not to the types.
            this.Association = ElleRen.Core.Xmi.Elements.Uml.Association.Load(File, this, xelem, "association") as IAssociation;
            // "this." keeps Object bound to the pin property; the named Load overload reads the
            // element or attribute called "object".
            this.Object = InputPin.Load(File, this, xelem, "object") as IInputPin;
            Context = Classifier.Load(File, this, xelem, "context") as IClassifier;
            // Each lambda adapts the element-based Load overload to the delegate LoadList expects
            // and passes on the file and parent it is given.
            Input = LoadList(File, this, xelem, "input", (file2, parent, elem) => InputPin.Load(file2, parent, elem));
            // GetAttributeOrElementValue accepts the flag from either an attribute or a child
            // element; GetBoolean turns that text into the bool.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", (file2, parent, elem) => Constraint.Load(file2, parent, elem));
            LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", (file2, parent, elem) => Constraint.Load(file2, parent, elem));
            Output = LoadList(File, this, xelem, "output", (file2, parent, elem) => OutputPin.Load(file2, parent, elem));
            Handler = LoadList(File, this, xelem, "handler", (file2, parent, elem) => ExceptionHandler.Load(file2, parent, elem));
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity") as IActivity;
            InGroup = LoadList(File, this, xelem, "inGroup", (file2, parent, elem) => ActivityGroup.Load(file2, parent, elem));
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (file2, parent, elem) => InterruptibleActivityRegion.Load(file2, parent, elem));
            InPartition = LoadList(File, this, xelem, "inPartition", (file2, parent, elem) => ActivityPartition.Load(file2, parent, elem));
            // Single-valued references use the named Load overload, so each one may arrive as a
            // full child element or only as a reference attribute.
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode") as IStructuredActivityNode;
            Incoming = LoadList(File, this, xelem, "incoming", (file2, parent, elem) => ActivityEdge.Load(file2, parent, elem));
            Outgoing = LoadList(File, this, xelem, "outgoing", (file2, parent, elem) => ActivityEdge.Load(file2, parent, elem));
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (file2, parent, elem) => ActivityNode.Load(file2, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file2, parent, elem) => RedefinableElement.Load(file2, parent, elem));
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file2, parent, elem) => Classifier.Load(file2, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file2, parent, elem) => Dependency.Load(file2, parent, elem));
            // Name and QualifiedName are read as plain text from an attribute or a child element,
            // and are not loaded as elements.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression") as IStringExpression;
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace") as INamespace;
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // VisibilityKind has its own Load taking the same file, parent, element and name
            // arguments as the element loaders.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file2, parent, elem) => Comment.Load(file2, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file2, parent, elem) => RedefinableElement.Load(file2, parent, elem));
            // Owner is the last feature read, after OwnedElement, and follows the same
            // named-lookup rules as the other single references.
            Owner = RedefinableElement.Load(File, this, xelem, "owner") as IRedefinableElement;
        }

        /// <summary>
        /// Writes this element's content into an already open element of xw; the caller is expected
        /// to have written the start tag.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw) {
            // XmlTextWriter accepts attributes only while the start tag is still open, so both
            // flags have to come before base.SaveContent and any child writes here.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Whatever the base writes comes next, before any of this class's child content.
            base.SaveContent(xw);
            (this.Association as IXmiElement)?.Save(xw, "association");
            (Object as IXmiElement)?.Save(xw, "object");
            (Context as IXmiElement)?.Save(xw, "context");
            // Lists are written through SaveArray under the same names LoadContent reads, so a
            // saved element can be read back feature by feature.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            // The order of writes follows the order of reads in LoadContent; LoadContent looks
            // each feature up by name, so that order is kept for readability and not for
            // correctness.
            SaveArray(xw, "handler", Handler);
            (this.Activity as IXmiElement)?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            // SaveArray is called for every list even when it is empty.
            SaveArray(xw, "clientDependency", ClientDependency);
            (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // QualifiedName goes out as a child element and is skipped when null; LoadContent
            // accepts either form, so it round-trips.
            if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
            // Visibility is saved only when it is non-null, under the "visibility" name that
            // VisibilityKind.Load reads.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            // OwnedElement and Owner come last, matching the end of LoadContent.
            SaveArray(xw, "ownedElement", OwnedElement);
            (Owner as IXmiElement)?.Save(xw, "owner");
        }

        #endregion

    }
}
