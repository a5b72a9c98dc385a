/*
 * Represents a UML send-signal action read from an XMI document and writes it back out. The two
 * static Load overloads first ask XmiElement.Load for an already-resolved element. Only when that
 * gives no ISendSignalAction do they build a new instance and fill it through LoadContent, which
 * reads every property from a child element or attribute of the same name. SaveContent reverses
 * this: it writes the two boolean attributes, then the base content, then each single-valued child
 * and each list under its XMI name. The explicit interface members forward to the public
 * properties, so every interface view shares one set of backing fields.
 */
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements ISendSignalAction together with the inherited action, node, redefinable, named
    /// and element interfaces. Its state is read by LoadContent and written by SaveContent.
    /// </summary>
    public class SendSignalAction : XmiElement, ISendSignalAction
    {
        #region Fields
        /// <summary>
        /// Every field backs both a public property and its explicit interface counterpart. A
        /// change made through either view is therefore seen by the other.
        /// </summary>
        private ISignal _signal;
        private IInputPin _target;
        /// <summary>
        /// List fields start as empty lists, so an instance that never ran LoadContent still
        /// exposes non-null collections. LoadContent replaces each of these lists with whatever
        /// LoadList returns.
        /// </summary>
        private List<IInputPin> _argument = new List<IInputPin>();
        private IPort _onPort;
        private IClassifier _context;
        private List<IInputPin> _input = new List<IInputPin>();
        /// <summary>
        /// Has no initializer, so it is false until LoadContent reads isLocallyReentrant.
        /// </summary>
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
        /// Stays null unless a qualifiedName value is loaded or set, and SaveContent writes it only
        /// when it is non-null.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Has no initializer, so Visibility is null on a fresh instance; SaveContent relies on the
        /// null-conditional call to skip it.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        /// <summary>
        /// Typed as IRedefinableElement rather than a general element type, matching the
        /// IElement.Owner member it backs.
        /// </summary>
        private IRedefinableElement _owner;
        #endregion
        #region Properties
        /// <summary>
        /// Setters store the given reference as is, including replacing a whole list. Code that
        /// keeps a list from an earlier get may then hold a list the object no longer uses.
        /// </summary>
        public ISignal Signal { get => _signal; set => _signal = value; }
        public IInputPin Target { get => _target; set => _target = value; }
        public List<IInputPin> Argument { get => _argument; set => _argument = value; }
        public IPort OnPort { get => _onPort; set => _onPort = value; }
        public IClassifier Context { get => _context; set => _context = value; }
        public List<IInputPin> Input { get => _input; set => _input = value; }
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        public List<IOutputPin> Output { get => _output; set => _output = value; }
        public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
        public IActivity Activity { get => _activity; set => _activity = value; }
        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        /// <summary>
        /// Explicit implementations satisfy the inherited interfaces by forwarding to the public
        /// properties, so no second copy of state exists.
        /// </summary>
        List<IInputPin> IInvocationAction.Argument { get => Argument; set => Argument = value; }
        IPort IInvocationAction.OnPort { get => OnPort; set => OnPort = value; }
        IClassifier IAction.Context { get => Context; set => Context = value; }
        List<IInputPin> IAction.Input { get => Input; set => Input = value; }
        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
        List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
        List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
        List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
        List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
        /// <summary>
        /// Qualified with this for readability; plain Activity would bind to the same property,
        /// since inside the class the member is found before the type.
        /// </summary>
        IActivity IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
        List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
        List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
        IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
        List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
        List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
        List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// Name has no field or property in this class, so the forward resolves to the Name member
        /// inherited from XmiElement.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
        #region Constructors
        /// <summary>
        /// Internal, so outside the assembly instances come only from the static Load methods. The
        /// base constructor runs first, and the XmiType tag is then set to mark the element kind.
        /// </summary>
        internal SendSignalAction(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlSendSignalAction;
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Loads the child named by name under parentXElem and returns null when the parent is
        /// null.
        /// </summary>
        public static ISendSignalAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // The as cast yields null when the base loader resolves to some other element kind,
            // and that case then falls through to building a new instance.
            var ret = XmiElement.Load(file, owner, parentXElem, name) as ISendSignalAction;
            if (!(ret is ISendSignalAction))
            {
                // Null when neither a child element nor an attribute carries the name, so an
                // absent optional property loads as null rather than as an empty action.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                else
                {
                    // The new instance is owned by owner, the element doing the loading, not by
                    // the XML parent.
                    ret = new SendSignalAction(file, owner);
                    // Attribute-only form, such as a name attribute holding an identifier, is kept
                    // as a reference through SetReferenceFromAttribute instead of being loaded as
                    // content. When a child element exists it wins, even if an attribute of the
                    // same name is also present.
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    {
                        ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                    {
                        ((SendSignalAction)ret).LoadContent(parentXElem.Element(name));
                    }
                }
            }
            // The result is either the element from the base loader, a reference-only instance, or
            // a fully loaded one.
            return ret;
        }

        /// <summary>
        /// Loads directly from xelem, for example as the per-item callback that LoadList uses for
        /// collections of this type.
        /// </summary>
        public static ISendSignalAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            // A prior result from XmiElement.Load is reused when it is an ISendSignalAction;
            // otherwise a new instance is built from xelem's content.
            var ret = XmiElement.Load(file, owner, xelem) as ISendSignalAction;
            if (!(ret is ISendSignalAction))
            {
                ret = new SendSignalAction(file, owner);
                ((SendSignalAction)ret).LoadContent(xelem);
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// Base content is loaded first, then each property in a fixed order. Single values come
        /// from the named Load overloads, and collections come from LoadList with a per-item loader
        /// that receives the owning file and this element as parent.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property at its current value, including the initial
            // empty lists.
            if (xelem == null) { return; }
            base.LoadContent(xelem);
            // The type name is fully qualified because the simple name Signal would bind to this
            // class's Signal property of type ISignal, which has no static Load. Activity and
            // Namespace below are written the same way for the same reason.
            Signal = ElleRen.Core.Xmi.Elements.Uml.Signal.Load(File, this, xelem, "signal");
            Target = InputPin.Load(File, this, xelem, "target");
            // Each lambda adapts a type's three-argument Load to LoadList's callback shape.
            // Swapping a loader changes what element kind the list items become.
            Argument = LoadList<IInputPin>(File, this, xelem, "argument", (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); });
            OnPort = Port.Load(File, this, xelem, "onPort");
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); });
            // The value may come from either an attribute or a child element, which matches the
            // attribute form SaveContent writes.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => { return OutputPin.Load(file, parent, elem); });
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => { return ExceptionHandler.Load(file, parent, elem); });
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            // Read the same way as isLocallyReentrant and likewise written back as an attribute.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            // Name is read here and assigned to the inherited property, alongside the
            // named-element values that follow.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // VisibilityKind is loaded like an element, so Visibility stays null when nothing
            // named visibility is present.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            // OwnedElement and Owner use the RedefinableElement loader, so both are built as
            // redefinable elements.
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Attributes are written first because XmlTextWriter allows attributes only while the
        /// start tag is still open. Once base.SaveContent or any child element writes content, a
        /// later WriteAttributeString would throw InvalidOperationException.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both booleans are always written, even when false, so a saved file always carries
            // isLocallyReentrant and isLeaf.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // Single-valued children are written only when the value is non-null and also
            // implements IXmiElement; otherwise the as cast gives null and that child is skipped.
            base.SaveContent(xw);
            (Signal as IXmiElement)?.Save(xw, "signal");
            (Target as IXmiElement)?.Save(xw, "target");
            // SaveArray writes each list under the XMI name that LoadContent reads, so a saved
            // file loads back into the same properties.
            SaveArray(xw, "argument", Argument);
            (OnPort as IXmiElement)?.Save(xw, "onPort");
            (Context as IXmiElement)?.Save(xw, "context");
            // Input and Argument are saved as separate collections, just as they were loaded.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            (Activity as IXmiElement)?.Save(xw, "activity");
            // Group, region and partition memberships are saved in the same order LoadContent
            // reads them, though loading finds them by name rather than by position.
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            // RedefinedElement and RedefinitionContext are saved after the node-specific
            // collections.
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (Namespace as IXmiElement)?.Save(xw, "namespace");
            // qualifiedName is written as an element rather than an attribute, and only when set.
            // LoadContent accepts either form through GetAttributeOrElementValue.
            if (_qualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", _qualifiedName);
            }

            // VisibilityKind exposes Save itself, so no IXmiElement cast is needed, only a null
            // check.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            // Owner is the last child written, after the owned comments and owned elements.
            SaveArray(xw, "ownedElement", OwnedElement);
            (Owner as IXmiElement)?.Save(xw, "owner");
        }
    }
}
