/*
 * Reads a link-destroying action from XMI and writes it back. The class serves ILinkAction,
 * IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement and IElement through
 * explicit members that forward to its own public properties. The one exception is
 * ILinkAction.EndData, which converts between the interface's ILinkEndData list and the class's
 * narrower ILinkEndDestructionData list. The static Load overloads keep what XmiElement.Load
 * returns when it already implements IDestroyLinkAction, and otherwise build a new instance and
 * parse it with LoadContent. SaveContent writes the two boolean flags as attributes, then the base
 * content, then every member in load order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Xmi;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class DestroyLinkAction : XmiElement, IDestroyLinkAction
    {
        /// <summary>List of Uml.LinkEndDestructionDatas for this DestroyLinkAction.UmlInterface.</summary>
        public List<ILinkEndDestructionData> EndData
        {
            get { return _endData; }
            set { _endData = value; }
        }


        /// <summary>
        /// The getter builds a new list on every call, so adding to or removing from the returned
        /// list does not change _endData; changes must go through the setter. The setter keeps only
        /// ILinkEndDestructionData items and silently drops the rest. For example, assigning three
        /// items of which one is a plain ILinkEndData leaves EndData with two. A null list in
        /// either direction makes OfType throw ArgumentNullException.
        /// </summary>
        List<ILinkEndData> ILinkAction.EndData { get => EndData.OfType<ILinkEndData>().ToList(); set => EndData = value.OfType<ILinkEndDestructionData>().ToList(); }

        List<IInputPin> ILinkAction.InputValue { get => InputValue; set => InputValue = value; }
        IClassifier IAction.Context { get => Context; set => Context = value; }
        List<IInputPin> IAction.Input { get => Input; set => Input = value; }
        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
        List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
        List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
        List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
        List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
        IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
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
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// These public properties pass straight through to the fields below with no validation.
        /// Any list can therefore be replaced with null, and the EndData conversion above would
        /// then throw.
        /// </summary>
        public IClassifier Context { get => _context; set => _context = value; }
        public List<IInputPin> Input { get => _input; set => _input = value; }
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        public List<IOutputPin> Output { get => _output; set => _output = value; }
        /// <summary>
        /// InputValue and Input are separate lists of IInputPin, each read from and written to its
        /// own XML name.
        /// </summary>
        public List<IInputPin> InputValue { get => _inputValue; set => _inputValue = value; }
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

        /// <summary>List of Uml.Comments for this DestroyLinkAction.UmlInterface.</summary>
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        /// <summary>List of Uml.Elements for this DestroyLinkAction.UmlInterface.</summary>
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        /// <summary>
        /// Every list field starts empty, so a new instance can be saved without null checks.
        /// LoadContent replaces each of them with the result of LoadList.
        /// </summary>
        private List<ILinkEndDestructionData> _endData = new List<ILinkEndDestructionData>();
        private List<IInputPin> _inputValue = new List<IInputPin>();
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
        /// Single references stay null and the flags stay false until loaded or set. SaveContent
        /// skips null references but always writes both flags.
        /// </summary>
        private IClassifier _context;
        private bool _isLocallyReentrant;
        private IActivity _activity;
        private IStructuredActivityNode _inStructuredNode;
        private bool _isLeaf;


        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private IRedefinableElement _owner;

        /// <summary>
        /// Initializes a new instance of the DestroyLinkAction class.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="parent"></param>
        internal DestroyLinkAction(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // The only constructor is internal, so code outside this assembly cannot call it and
            // uses the static Load methods instead. It tags the instance with
            // XmiType.UmlDestroyLinkAction.
            XmiType = XmiType.UmlDestroyLinkAction;
        }
        /// <summary>
        /// Resolves the member called name under parentXElem. A null parent gives null. Otherwise
        /// it returns the XmiElement.Load result if that is an IDestroyLinkAction. Failing that, it
        /// returns null when neither a child element nor an attribute of that name exists, and
        /// otherwise a new instance.
        /// </summary>
        public static IDestroyLinkAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) { return null; }
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IDestroyLinkAction result))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
                result = new DestroyLinkAction(file, owner);
                // With only an attribute present, the new instance becomes a reference built from
                // the attribute's value and no content is parsed. With a child element present,
                // that element is parsed even if a same-named attribute also exists. Example: for
                // name "x", a parent with only x="a" takes the reference branch, and a parent with
                // an x child element takes the parse branch.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) { result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name))); }
                else { ((DestroyLinkAction)result).LoadContent(parentXElem.Element(name)); }
            }
            return result;
        }

        /// <summary>
        /// Parses xelem itself. A null element gives null, and LoadContent runs only when
        /// XmiElement.Load returns nothing usable as IDestroyLinkAction.
        /// </summary>
        public static IDestroyLinkAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) { return null; }
            var result = XmiElement.Load(file, owner, xelem) as IDestroyLinkAction;
            if (result == null)
            {
                result = new DestroyLinkAction(file, owner);
                ((DestroyLinkAction)result).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Parses XML element and contained elements into corresponding objects.
        /// </summary>
        /// <param name="xelem"></param>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) { return; }
            // Base parsing comes first. Each assignment below then overwrites one property, so
            // values set before LoadContent are replaced.
            base.LoadContent(xelem);
            // EndData is filled through the class's own typed property, not the ILinkAction view,
            // so no OfType filtering happens here.
            EndData = XmiElement.LoadList(File, this, xelem, "endData", (file, parent, elem) => { return LinkEndDestructionData.Load(file, parent, elem); });
            // InputPin.Load also serves Input below, but the two lists read different XML names
            // and stay independent.
            InputValue = XmiElement.LoadList(File, this, xelem, "inputValue", (file, parent, elem) => { return InputPin.Load(file, parent, elem); });
            Context = Classifier.Load(File, this, xelem, "context");
            Input = XmiElement.LoadList(File, this, xelem, "input", (file, parent, elem) => { return InputPin.Load(file, parent, elem); });
            // Both flags accept an attribute or a child element on load, but SaveContent always
            // writes them as attributes.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
            LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
            Output = XmiElement.LoadList(File, this, xelem, "output", (file, parent, elem) => { return OutputPin.Load(file, parent, elem); });
            Handler = XmiElement.LoadList(File, this, xelem, "handler", (file, parent, elem) => { return ExceptionHandler.Load(file, parent, elem); });
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (file, parent, elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (file, parent, elem) => { return ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => { return ActivityNode.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Serializes object and contained objects into XML.
        /// </summary>
        /// <param name="xw"></param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both flags are always written from the fields, even when false. They must come
            // before base.SaveContent and every element write below, because XmlTextWriter accepts
            // attributes only while the current start tag is still open. Once element content has
            // been written, it throws InvalidOperationException.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            // Members are written in the order LoadContent reads them. Lists go to SaveArray as
            // they are, and single references are skipped via ?. when null.
            SaveArray(xw, "endData", EndData);
            SaveArray(xw, "inputValue", InputValue);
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
            // QualifiedName is written as a child element only when it is non-null. Name is not
            // written by this method.
            if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
