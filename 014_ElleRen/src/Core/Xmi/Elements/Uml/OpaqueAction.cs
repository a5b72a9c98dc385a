/*
 * Models a UML opaque action read from and written back to XMI. Each UML property is kept in a
 * private field and exposed twice: through a public property and through an explicit interface
 * member that forwards to it, so both views share the same storage. The two static Load overloads
 * decide whether an XML node yields an already known element, a reference taken from an attribute,
 * or a new instance filled by LoadContent. LoadContent pulls every property by its XMI name from
 * attributes or child elements and hands nested elements to the matching type's Load. SaveContent
 * writes the properties back, attributes first and then child elements.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class OpaqueAction : XmiElement, IOpaqueAction
    {
        /// <summary>
        /// Collection fields start as empty lists, so a new instance exposes no null list before
        /// LoadContent runs; the setters still accept null, which is why SaveContent checks Body
        /// and Language before looping over them.
        /// </summary>
        private List<string> _body = [];
        private List<IInputPin> _inputValue = [];
        private List<string> _language = [];
        private List<IOutputPin> _outputValue = [];
        private IClassifier _context;
        private List<IInputPin> _input = [];
        /// <summary>
        /// Both boolean flags default to false until LoadContent replaces them with the parsed
        /// values.
        /// </summary>
        private bool _isLocallyReentrant;
        private List<IConstraint> _localPostcondition = [];
        private List<IConstraint> _localPrecondition = [];
        private List<IOutputPin> _output = [];
        private List<IExceptionHandler> _handler = [];
        private IActivity _activity;
        private List<IActivityGroup> _inGroup = [];
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = [];
        private List<IActivityPartition> _inPartition = [];
        private IStructuredActivityNode _inStructuredNode;
        private List<IActivityEdge> _incoming = [];
        private List<IActivityEdge> _outgoing = [];
        private List<IActivityNode> _redefinedNode = [];
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = [];
        private List<IClassifier> _redefinitionContext = [];
        private List<IDependency> _clientDependency = [];
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is handled as a reference here, so this stays null until loaded, and
        /// SaveContent skips it while it is null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = [];
        private List<IRedefinableElement> _ownedElement = [];
        private IRedefinableElement _owner;

        /// <summary>
        /// Each public property passes straight through to its field, and the list getters return
        /// the stored list itself, so a caller that adds items to a returned list changes this
        /// element's state directly.
        /// </summary>
        public List<string> Body
        {
            get => _body;
            set => _body = value;
        }

        public List<IInputPin> InputValue
        {
            get => _inputValue;
            set => _inputValue = value;
        }

        public List<string> Language
        {
            get => _language;
            set => _language = value;
        }

        public List<IOutputPin> OutputValue
        {
            get => _outputValue;
            set => _outputValue = value;
        }

        public IClassifier Context
        {
            get => _context;
            set => _context = value;
        }

        public List<IInputPin> Input
        {
            get => _input;
            set => _input = value;
        }

        public bool IsLocallyReentrant
        {
            get => _isLocallyReentrant;
            set => _isLocallyReentrant = value;
        }

        public List<IConstraint> LocalPostcondition
        {
            get => _localPostcondition;
            set => _localPostcondition = value;
        }

        public List<IConstraint> LocalPrecondition
        {
            get => _localPrecondition;
            set => _localPrecondition = value;
        }

        public List<IOutputPin> Output
        {
            get => _output;
            set => _output = value;
        }

        public List<IExceptionHandler> Handler
        {
            get => _handler;
            set => _handler = value;
        }

        public IActivity Activity
        {
            get => _activity;
            set => _activity = value;
        }

        public List<IActivityGroup> InGroup
        {
            get => _inGroup;
            set => _inGroup = value;
        }

        public List<IInterruptibleActivityRegion> InInterruptibleRegion
        {
            get => _inInterruptibleRegion;
            set => _inInterruptibleRegion = value;
        }

        public List<IActivityPartition> InPartition
        {
            get => _inPartition;
            set => _inPartition = value;
        }

        public IStructuredActivityNode InStructuredNode
        {
            get => _inStructuredNode;
            set => _inStructuredNode = value;
        }

        public List<IActivityEdge> Incoming
        {
            get => _incoming;
            set => _incoming = value;
        }

        public List<IActivityEdge> Outgoing
        {
            get => _outgoing;
            set => _outgoing = value;
        }

        public List<IActivityNode> RedefinedNode
        {
            get => _redefinedNode;
            set => _redefinedNode = value;
        }

        public bool IsLeaf
        {
            get => _isLeaf;
            set => _isLeaf = value;
        }

        public List<IRedefinableElement> RedefinedElement
        {
            get => _redefinedElement;
            set => _redefinedElement = value;
        }

        public List<IClassifier> RedefinitionContext
        {
            get => _redefinitionContext;
            set => _redefinitionContext = value;
        }

        public List<IDependency> ClientDependency
        {
            get => _clientDependency;
            set => _clientDependency = value;
        }

        public IStringExpression NameExpression
        {
            get => _nameExpression;
            set => _nameExpression = value;
        }

        public INamespace Namespace
        {
            get => _namespace;
            set => _namespace = value;
        }

        public string QualifiedName
        {
            get => _qualifiedName;
            set => _qualifiedName = value;
        }

        public VisibilityKind Visibility
        {
            get => _visibility;
            set => _visibility = value;
        }

        public List<IComment> OwnedComment
        {
            get => _ownedComment;
            set => _ownedComment = value;
        }

        public List<IRedefinableElement> OwnedElement
        {
            get => _ownedElement;
            set => _ownedElement = value;
        }

        public IRedefinableElement Owner
        {
            get => _owner;
            set => _owner = value;
        }

        /// <summary>
        /// The explicit interface members below only forward to the public properties, so a value
        /// set through IAction, IActivityNode, INamedElement or any other of these interfaces is
        /// the same value the class property returns.
        /// </summary>
        IClassifier IAction.Context
        {
            get => Context;
            set => Context = value;
        }

        List<IInputPin> IAction.Input
        {
            get => Input;
            set => Input = value;
        }

        bool IAction.IsLocallyReentrant
        {
            get => IsLocallyReentrant;
            set => IsLocallyReentrant = value;
        }

        List<IConstraint> IAction.LocalPostcondition
        {
            get => LocalPostcondition;
            set => LocalPostcondition = value;
        }

        List<IConstraint> IAction.LocalPrecondition
        {
            get => LocalPrecondition;
            set => LocalPrecondition = value;
        }

        List<IOutputPin> IAction.Output
        {
            get => Output;
            set => Output = value;
        }

        List<IExceptionHandler> IExecutableNode.Handler
        {
            get => Handler;
            set => Handler = value;
        }

        IActivity IActivityNode.Activity
        {
            get => Activity;
            set => Activity = value;
        }

        List<IActivityGroup> IActivityNode.InGroup
        {
            get => InGroup;
            set => InGroup = value;
        }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get => InInterruptibleRegion;
            set => InInterruptibleRegion = value;
        }

        List<IActivityPartition> IActivityNode.InPartition
        {
            get => InPartition;
            set => InPartition = value;
        }

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get => InStructuredNode;
            set => InStructuredNode = value;
        }

        List<IActivityEdge> IActivityNode.Incoming
        {
            get => Incoming;
            set => Incoming = value;
        }

        List<IActivityEdge> IActivityNode.Outgoing
        {
            get => Outgoing;
            set => Outgoing = value;
        }

        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get => RedefinedNode;
            set => RedefinedNode = value;
        }

        bool IRedefinableElement.IsLeaf
        {
            get => IsLeaf;
            set => IsLeaf = value;
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get => RedefinedElement;
            set => RedefinedElement = value;
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get => RedefinitionContext;
            set => RedefinitionContext = value;
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get => ClientDependency;
            set => ClientDependency = value;
        }

        /// <summary>
        /// Name has no field in this class and forwards to the Name member inherited from the base
        /// type, which LoadContent also fills.
        /// </summary>
        string INamedElement.Name
        {
            get => Name;
            set => Name = value;
        }

        IStringExpression INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }

        INamespace INamedElement.Namespace
        {
            get => Namespace;
            set => Namespace = value;
        }

        string INamedElement.QualifiedName
        {
            get => QualifiedName;
            set => QualifiedName = value;
        }

        VisibilityKind INamedElement.Visibility
        {
            get => Visibility;
            set => Visibility = value;
        }

        List<IComment> IElement.OwnedComment
        {
            get => OwnedComment;
            set => OwnedComment = value;
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get => OwnedElement;
            set => OwnedElement = value;
        }

        IRedefinableElement IElement.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        /// <summary>
        /// Stamps the type tag so code holding a plain XmiElement can tell it is an opaque action;
        /// being internal, instances come only from the Load methods or other code in this
        /// assembly.
        /// </summary>
        internal OpaqueAction(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlOpaqueAction;
        }
        /// <summary>
        /// Resolves the property called name on parentXElem, which may be given either as a child
        /// element or as an attribute, and returns null when parentXElem is null or when neither
        /// form is present.
        /// </summary>
        public new static IOpaqueAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // The base lookup is tried first; the pattern fails both when it returns null and when
            // it returns an element of another type, and in either case a new OpaqueAction is
            // built from the XML instead.
            if (XmiElement.Load(file, owner, parentXElem, name) is not IOpaqueAction obj)
            {
                // With no child element and no attribute of that name there is nothing to build,
                // so null is returned rather than an empty action.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                obj = new OpaqueAction(file, owner);
                // When only the attribute exists, its value is stored as a reference through
                // SetReferenceFromAttribute and no content is parsed; whenever a child element
                // exists it wins, even if an attribute of the same name is also present, and its
                // content is read by LoadContent.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((OpaqueAction)obj).LoadContent(parentXElem.Element(name));
                }
            }
            return obj;
        }
        /// <summary>
        /// Builds an action from an element that is itself the opaque action, as LoadList callbacks
        /// do for each list item, so no name lookup or attribute-reference case applies here.
        /// </summary>
        public new static IOpaqueAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            // As in the other overload, a result that is null or not an IOpaqueAction is replaced
            // by a new instance loaded from xelem.
            if (XmiElement.Load(file, owner, xelem) is not IOpaqueAction obj)
            {
                obj = new OpaqueAction(file, owner);
                ((OpaqueAction)obj).LoadContent(xelem);
            }
            return obj;
        }
        /// <summary>
        /// Fills every property from xelem, passing this as the parent to each nested Load so that
        /// child elements are owned by this action; a null element leaves the current values
        /// untouched.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            // The base content is read first, so the assignments below may replace anything the
            // base set for the same members.
            base.LoadContent(xelem);
            // Every body child becomes one string in document order, and with no body children the
            // result is an empty list; the same holds for language below.
            Body = (from x in xelem.Elements("body") select XmlUtils.GetValue(x)).ToList();
            InputValue = LoadList(File, this, xelem, "inputValue", (XmiFile file, XmiElement parent, XElement elem) => InputPin.Load(file, parent, elem));
            Language = (from x in xelem.Elements("language") select XmlUtils.GetValue(x)).ToList();
            OutputValue = LoadList(File, this, xelem, "outputValue", (XmiFile file, XmiElement parent, XElement elem) => OutputPin.Load(file, parent, elem));
            // Single-valued properties use the name-based Load, so each can come from a nested
            // element or from an attribute holding a reference, and each is null when neither
            // appears.
            Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
            Input = LoadList(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => InputPin.Load(file, parent, elem));
            // The value may come from an attribute or from a child element of that name; the text
            // is then converted by XmlUtils.GetBoolean.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
            Output = LoadList(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem));
            // The owning activity and the enclosing structured node are read like any other
            // property, with this action passed as their parent as well.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            // The group, region and partition lists are read independently of one another and of
            // the activity above.
            InGroup = LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem));
            InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem));
            // Read the same way as isLocallyReentrant, and written back as an attribute by
            // SaveContent.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
            // Name and qualifiedName are plain strings taken from either an attribute or a child
            // element of that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded through its own Load by name, so like the other single
            // references it is null when absent.
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            // Owner is loaded from the XML like any other property; nothing here links it to the
            // parent passed to the constructor.
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Writes the action's properties into the start tag the writer already has open, so the
        /// caller must have written the element start before this call and closes it afterwards.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open, so both
            // flags must be written before base.SaveContent and before any child element here;
            // moving them later would make the writer throw.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base output follows the flag attributes, and everything after it is written as
            // child elements.
            base.SaveContent(xw);
            // Every stored string becomes its own body element, empty strings included, which
            // LoadContent reads back into the same list order.
            if (Body != null)
            {
                foreach (string item in Body)
                {
                    xw.WriteElementString("body", item);
                }
            }
            // List-valued properties go through SaveArray under the same names LoadContent reads,
            // so a saved action can be loaded again by those names.
            SaveArray(xw, "inputValue", InputValue);
            if (Language != null)
            {
                foreach (string item2 in Language)
                {
                    xw.WriteElementString("language", item2);
                }
            }
            SaveArray(xw, "outputValue", OutputValue);
            // Single references use the null-conditional call, so an unset property writes nothing
            // and loads back as null.
            Context?.Save(xw, "context");
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            Activity?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // qualifiedName is written as a child element; LoadContent accepts either an attribute
            // or an element, so this form reads back the same.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, and because LoadContent finds each property by name rather
            // than position, this order differs from the load order without affecting the round
            // trip.
            Owner?.Save(xw, "owner");
        }
    }
}
