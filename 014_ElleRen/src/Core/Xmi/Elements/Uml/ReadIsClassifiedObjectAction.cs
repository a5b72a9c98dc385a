/*
 * Models a UML ReadIsClassifiedObjectAction that is read from and written back to an XMI document.
 * The two static Load overloads either return an element already produced by XmiElement.Load or
 * build a new instance and fill it through LoadContent. LoadContent reads every property by name
 * from the attributes or child elements of one XML node. SaveContent writes the three boolean
 * flags as attributes, then base content, then single references and lists as child elements. The
 * explicit interface members forward to the public properties, so the class view and every
 * interface view share one set of backing state.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Holds the data for one read-is-classified-object action: the classifier being tested, the
    /// object pin, the result pin and the inherited action, activity-node and named-element
    /// features. It carries no behaviour beyond loading and saving.
    /// </summary>
    public class ReadIsClassifiedObjectAction : XmiElement, IReadIsClassifiedObjectAction
    {
        /// <summary>
        /// Every list field starts as an empty list, so a freshly constructed element never hands
        /// out a null collection. The public setters and LoadContent replace these references
        /// outright, so after a load each list is whatever XmiElement.LoadList returned.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();

        private List<IConstraint> _localPostcondition = new List<IConstraint>();

        private List<IConstraint> _localPrecondition = new List<IConstraint>();

        private List<IOutputPin> _output = new List<IOutputPin>();

        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

        private List<IActivityEdge> _incoming = new List<IActivityEdge>();

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        private List<IDependency> _clientDependency = new List<IDependency>();

        private List<IComment> _ownedComment = new List<IComment>();

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        /// <summary>
        /// Internal, so outside code obtains instances through the static Load methods; both
        /// overloads construct through here when nothing usable was found.
        /// </summary>
        internal ReadIsClassifiedObjectAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Records the element kind on the base class at construction, before any content is
            // loaded.
            XmiType = Xmi.Elements.XmiType.UmlReadIsClassifiedObjectAction;
        }

        public IClassifier Classifier { get; set; }

        /// <summary>
        /// Plain flag loaded from "isDirect" and always written back as an attribute, even when
        /// false.
        /// </summary>
        public bool IsDirect { get; set; }

        public IInputPin Object { get; set; }

        public IOutputPin Result { get; set; }

        public IClassifier Context { get; set; }

        /// <summary>
        /// The setter stores the given list reference without copying, so the caller and this
        /// element share the same list afterwards; a null assigned here is kept as null.
        /// </summary>
        public List<IInputPin> Input
        {
            get { return _input; }
            set { _input = value; }
        }

        public bool IsLocallyReentrant { get; set; }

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

        public IActivity Activity { get; set; }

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

        public IStructuredActivityNode InStructuredNode { get; set; }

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

        public bool IsLeaf { get; set; }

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

        public IStringExpression NameExpression { get; set; }

        public INamespace Namespace { get; set; }

        public string QualifiedName { get; set; }

        public VisibilityKind Visibility { get; set; }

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

        public IRedefinableElement Owner { get; set; }

        /// <summary>
        /// Explicit implementations for the inherited interfaces; each one forwards to the matching
        /// public property, so a value set through an interface is the same value seen on the class
        /// and written by SaveContent.
        /// </summary>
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

        List<IConstraint> IAction.LocalPostcondition
        {
            get { return LocalPostcondition; }
            set { LocalPostcondition = value; }
        }

        List<IConstraint> IAction.LocalPrecondition
        {
            get { return LocalPrecondition; }
            set { LocalPrecondition = value; }
        }

        List<IOutputPin> IAction.Output
        {
            get { return Output; }
            set { Output = value; }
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

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// This class declares no Name of its own; this member reads and writes the inherited Name,
        /// which LoadContent fills from the "name" attribute or element.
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

        /// <summary>
        /// Resolves the feature called name under parentXElem. A null parent yields null. Otherwise
        /// XmiElement.Load is tried first. If that gives nothing of this type and the parent has
        /// neither a child element nor an attribute with that name, the result is null. An
        /// attribute alone is treated as a reference to an element defined elsewhere. A child
        /// element is parsed in place. For example, &lt;x classifier="a1"/&gt; takes the reference
        /// path, while &lt;x&gt;&lt;classifier .../&gt;&lt;/x&gt; is loaded through LoadContent.
        /// </summary>
        public static IReadIsClassifiedObjectAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // The as-cast turns a result of some other element type into null, so such a result
            // falls through to building a new instance rather than being returned.
            var xmiElement = XmiElement.Load(file, owner, parentXElem, name) as IReadIsClassifiedObjectAction;
            if (xmiElement == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                xmiElement = new ReadIsClassifiedObjectAction(file, owner);
                // When both a child element and an attribute carry the name, the child element
                // wins and the attribute value is ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    xmiElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ReadIsClassifiedObjectAction)xmiElement).LoadContent(parentXElem.Element(name));
                }
            }
            return xmiElement;
        }

        /// <summary>
        /// Overload for a node that has already been located. There is no reference branch here: if
        /// XmiElement.Load gives nothing usable, the node itself is parsed as a new instance.
        /// </summary>
        public static IReadIsClassifiedObjectAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            var xmiElement = XmiElement.Load(file, owner, xelem) as IReadIsClassifiedObjectAction;
            if (xmiElement == null)
            {
                xmiElement = new ReadIsClassifiedObjectAction(file, owner);
                ((ReadIsClassifiedObjectAction)xmiElement).LoadContent(xelem);
            }
            return xmiElement;
        }

        /// <summary>
        /// Populates every property from one XML node; a null node leaves the instance unchanged.
        /// Each feature is looked up by its own name on that same node, and `this` is passed as
        /// parent to each nested loader, so loaded children are owned by this action.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            // Base content is read before this type's own features, so anything the base class
            // sets up is in place before the nested loaders receive `this` as parent.
            base.LoadContent(xelem);
            Classifier = Uml.Classifier.Load(File, this, xelem, "classifier");
            // GetAttributeOrElementValue accepts the flag either as an attribute or as a child
            // element, so both XMI spellings load the same way.
            IsDirect = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDirect"));
            Object = InputPin.Load(File, this, xelem, "object");
            Result = OutputPin.Load(File, this, xelem, "result");
            Context = Uml.Classifier.Load(File, this, xelem, "context");
            // LoadList gathers the children with this name, and the lambda picks the concrete
            // loader for each one; here every "input" child becomes an InputPin. The returned list
            // replaces the field.
            Input = XmiElement.LoadList(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); });
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            Output = XmiElement.LoadList(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => { return OutputPin.Load(file, parent, elem); });
            Handler = XmiElement.LoadList(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => { return ExceptionHandler.Load(file, parent, elem); });
            // Single-valued references use the named Load overload above, so each can appear
            // either as an inline child element or as an attribute holding a reference.
            Activity = Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            // RedefinedElement and OwnedElement both use RedefinableElement.Load, so their members
            // are typed as redefinable elements whatever the XML holds.
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings, read from whichever of the attribute or
            // the child element is present, with no element lookup or reference resolution.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility goes through VisibilityKind.Load rather than an XmiElement loader, and
            // SaveContent writes it through its own Save method.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            // Owner is read last, after all other features of this node.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// XmlTextWriter accepts attributes only while the start tag is still open, so the three
        /// booleans are written before base.SaveContent and before any child element. Moving them
        /// after a child write would make the writer throw or give malformed output. Each single
        /// reference is cast to IXmiElement and skipped when null or when it does not implement
        /// that interface.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            xw.WriteAttributeString("isDirect", XmlUtils.BooleanToString(IsDirect));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(IsLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(IsLeaf));
            base.SaveContent(xw);
            (Classifier as IXmiElement)?.Save(xw, "classifier");
            (Object as IXmiElement)?.Save(xw, "object");
            (Result as IXmiElement)?.Save(xw, "result");
            (Context as IXmiElement)?.Save(xw, "context");
            // Lists are written through the SaveArray extension under the same names LoadContent
            // reads, so a saved element can be loaded back by the same lookups.
            this.SaveArray(xw, "input", Input);
            this.SaveArray(xw, "localPostcondition", LocalPostcondition);
            this.SaveArray(xw, "localPrecondition", LocalPrecondition);
            this.SaveArray(xw, "output", Output);
            this.SaveArray(xw, "handler", Handler);
            (Activity as IXmiElement)?.Save(xw, "activity");
            this.SaveArray(xw, "inGroup", InGroup);
            this.SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            this.SaveArray(xw, "inPartition", InPartition);
            (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
            this.SaveArray(xw, "incoming", Incoming);
            this.SaveArray(xw, "outgoing", Outgoing);
            this.SaveArray(xw, "redefinedNode", RedefinedNode);
            this.SaveArray(xw, "redefinedElement", RedefinedElement);
            this.SaveArray(xw, "redefinitionContext", RedefinitionContext);
            this.SaveArray(xw, "clientDependency", ClientDependency);
            (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (Namespace as IXmiElement)?.Save(xw, "namespace");
            // A null QualifiedName is left out entirely. A non-null value is always written as a
            // child element, even if it was loaded from an attribute; LoadContent reads either
            // form.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // The null-conditional call skips a missing visibility instead of failing.
            Visibility?.Save(xw, "visibility");
            this.SaveArray(xw, "ownedComment", OwnedComment);
            // Child elements follow the same order as LoadContent, ending with ownedComment,
            // ownedElement and then owner.
            this.SaveArray(xw, "ownedElement", OwnedElement);
            (Owner as IXmiElement)?.Save(xw, "owner");
        }
    }
}
