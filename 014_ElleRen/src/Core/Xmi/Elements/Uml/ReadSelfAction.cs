/*
 * Models a UML read-self action as an XMI element: it holds the action's properties, fills them
 * from a System.Xml.Linq XElement, and writes them back through an XmlTextWriter. The static Load
 * overloads first ask XmiElement.Load for an existing element and only build a new ReadSelfAction
 * when that yields nothing. A new instance is filled either by LoadContent, from a child element,
 * or by SetReferenceFromAttribute, from an attribute. The public properties and the explicit
 * interface members share one set of private fields, so a value set through either view is seen by
 * both, and by SaveContent when the element is written out.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements IReadSelfAction on top of XmiElement; its load and save code touches every field
    /// below, so a new property needs a field, a line in LoadContent and a line in SaveContent.
    /// </summary>
    public class ReadSelfAction : XmiElement, IReadSelfAction
    {
        /// <summary>
        /// Single-valued references start as null; LoadContent replaces them with whatever the
        /// matching Load returns, and SaveContent skips them while they are null.
        /// </summary>
        private IOutputPin _result = null;
        private IClassifier _context = null;
        /// <summary>
        /// Collection fields start as empty lists, so a newly constructed instance has no null
        /// lists until a setter or LoadContent assigns a different list.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        /// <summary>
        /// Boolean flags default to false and are always written as attributes by SaveContent, even
        /// when false.
        /// </summary>
        private bool _isLocallyReentrant = false;
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        private List<IOutputPin> _output = new List<IOutputPin>();
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        private IActivity _activity = null;
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        private IStructuredActivityNode _inStructuredNode = null;
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        private bool _isLeaf = false;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        /// <summary>
        /// Plain string read from an attribute or child element of the same name; SaveContent
        /// writes it only when it is not null.
        /// </summary>
        private string _qualifiedName = null;
        /// <summary>
        /// VisibilityKind here is a reference type that starts as null, so SaveContent guards it
        /// with a null-conditional call.
        /// </summary>
        private VisibilityKind _visibility = null;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Owned elements and the owner are typed as IRedefinableElement, and both are loaded
        /// through RedefinableElement.Load.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;

        /// <summary>
        /// Each setter stores the given object itself, so a caller that later changes an assigned
        /// list also changes this element's contents.
        /// </summary>
        public IOutputPin Result { get { return _result; } set { _result = value; } }

        public IClassifier Context { get { return _context; } set { _context = value; } }

        public List<IInputPin> Input { get { return _input; } set { _input = value; } }

        public bool IsLocallyReentrant { get { return _isLocallyReentrant; } set { _isLocallyReentrant = value; } }

        public List<IConstraint> LocalPostcondition { get { return _localPostcondition; } set { _localPostcondition = value; } }

        public List<IConstraint> LocalPrecondition { get { return _localPrecondition; } set { _localPrecondition = value; } }

        public List<IOutputPin> Output { get { return _output; } set { _output = value; } }

        public List<IExceptionHandler> Handler { get { return _handler; } set { _handler = value; } }

        public IActivity Activity { get { return _activity; } set { _activity = value; } }

        public List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }

        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }

        public List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }

        public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }

        public List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }

        public List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }

        public List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }

        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

        public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }

        public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }

        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }

        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }

        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }

        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }

        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

        // Interface property implementations
        IClassifier IAction.Context { get => Context; set => Context = value; }

        /// <summary>
        /// Each explicit interface member forwards to the public property of the same name rather
        /// than to the field, so any logic later added to a public property also applies to access
        /// through the interface.
        /// </summary>
        List<IInputPin> IAction.Input { get => Input; set => Input = value; }

        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }

        List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }

        List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }

        List<IOutputPin> IAction.Output { get => Output; set => Output = value; }

        List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }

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
        /// Name is not declared in this class, so reads and writes through INamedElement go to the
        /// member inherited through XmiElement.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }

        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }

        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains instances only through
        /// the static Load methods; it tags the instance with the UmlReadSelfAction XMI type.
        /// </summary>
        internal ReadSelfAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlReadSelfAction;
        }

        /// <summary>
        /// Loads the property called name from parentXElem, trying four cases in order: null parent
        /// gives null; an object from XmiElement.Load that is an IReadSelfAction is returned as is;
        /// no child element and no attribute called name gives null; otherwise a new instance is
        /// built.
        /// </summary>
        public static IReadSelfAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
        {
            if (parentXElem == null) { return null; }
            else
            {
                // The as cast means a non-null result of another element type is treated like no
                // result and falls through to building a new instance.
                IReadSelfAction obj = XmiElement.Load(file, owner, parentXElem, name) as IReadSelfAction;
                if (obj == null)
                {
                    // For example, with name "result" and neither <result> nor result="..."
                    // present, the method returns null, which LoadContent then stores in the
                    // property.
                    if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
                    else
                    {
                        obj = new ReadSelfAction(file, owner) as IReadSelfAction;
                        // An attribute is only used when no child element exists; if both are
                        // present, the child element wins and is loaded as full content.
                        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                        { obj.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name))); }
                        else { ((ReadSelfAction)obj).LoadContent(parentXElem.Element(name)); }
                    }
                }
                // The same exit serves the existing-object and new-object paths.
                return obj;
            }
        }

        /// <summary>
        /// Overload for when the caller already holds the element itself, as the LoadList factories
        /// in LoadContent do; unlike the named overload it never reads an attribute reference.
        /// </summary>
        public static IReadSelfAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
        {
            if (xelem == null) { return null; }
            else
            {
                // If XmiElement.Load already yields an IReadSelfAction, it is returned without
                // calling LoadContent again.
                IReadSelfAction obj = XmiElement.Load(file, owner, xelem) as IReadSelfAction;
                if (obj == null)
                {
                    obj = new ReadSelfAction(file, owner) as IReadSelfAction;
                    ((ReadSelfAction)obj).LoadContent(xelem);
                }
                return obj;
            }
        }

        /// <summary>
        /// Fills this instance from xelem; base.LoadContent runs first, and then every property is
        /// assigned in turn, so each value left from before is replaced, with null for absent
        /// single references.
        /// </summary>
        protected override void LoadContent(System.Xml.Linq.XElement xelem)
        {
            // A null element leaves all fields unchanged, including the values set by the
            // constructor and field initialisers.
            if (xelem == null) { return; }
            base.LoadContent(xelem);

            // Each single reference is loaded by the named Load of its own element type, which
            // handles both a nested element and an attribute reference.
            Result = ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(File, this, xelem, "result");
            Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
            // LoadList gathers the "input" entries and builds each one with the given factory,
            // which calls the element-level InputPin.Load with this instance as parent.
            Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
            // The flag may appear either as an attribute or as a child element;
            // GetAttributeOrElementValue looks in both, and GetBoolean turns the text into the
            // stored value.
            IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            // Post- and preconditions both use Constraint.Load but are read from different names,
            // so they stay in separate lists.
            LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem); });
            Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem); });
            // The this qualifier sets the Activity property, while Activity.Load on the right is
            // the static loader of the Activity element type.
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem); });
            // Only one enclosing structured node is kept, so it is loaded as a single reference
            // rather than as a list.
            InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            // Incoming and outgoing edges go through the same ActivityEdge factory; only the
            // element name tells them apart.
            Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem); });
            // Read the same way as isLocallyReentrant, from either an attribute or a child
            // element.
            IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // The name is read as raw text with no conversion and stored through the Name member
            // reached via the base type.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            // As with Activity, the this qualifier separates the Namespace property from the
            // Namespace element type whose Load is called.
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as an element object by its own Load, not parsed from a string
            // like name and qualifiedName.
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            // Owned elements and owner are read last, after all other properties of this instance
            // have been set.
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) =>
                { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the two flags as attributes before anything else, since XmlTextWriter only
        /// accepts attributes while the start tag is still open, then base content, then child
        /// elements in a fixed order.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // BooleanToString converts the stored flag; the value is written even when it is
            // false.
            xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
            // The base content is written after both attributes, so any attribute added here must
            // also come before this call.
            base.SaveContent(xw);

            ((IXmiElement)Result)?.Save(xw, "result");
            ((IXmiElement)Context)?.Save(xw, "context");
            // SaveArray writes every entry of the list under the given element name, using the
            // same names that LoadContent reads.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            ((IXmiElement)this.Activity)?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            ((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)this.Namespace)?.Save(xw, "namespace");
            // Written as a child element even though it may be loaded from an attribute;
            // GetAttributeOrElementValue reads both forms back.
            if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
            // Visibility is saved directly without a cast to IXmiElement, and only when it is set.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            // Collections are written even when empty; whether that produces any output is up to
            // SaveArray.
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
