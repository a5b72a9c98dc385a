/*
 * Reads and writes one UML variable action from XMI, with two static Load entry points that
 * resolve an instance and a LoadContent/SaveContent pair that map each UML property to an XMI
 * attribute or child element. A Load call first asks the shared XmiElement loader for an existing
 * element and builds a new VariableAction only when that yields nothing of this type. LoadContent
 * then fills every property from the XML, and nested elements are created through their own types'
 * Load methods with this instance as parent. SaveContent writes the properties back in a fixed
 * order, after the base class has written its part.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The properties are plain get/set pairs over private fields. No setter checks its value or
    /// updates the referenced element, so keeping opposite ends of a relationship in step (for
    /// example Incoming here and the edge's target) is up to the caller.
    /// </summary>
    public class VariableAction : XmiElement, IVariableAction
    {
        /// <summary>
        /// The single-valued fields stay null (or false for the two booleans) until LoadContent or
        /// a setter assigns them. _visibility holds a VisibilityKind object rather than an enum, so
        /// null means no recognised visibility was read.
        /// </summary>
        private IVariable _variable;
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

        public IVariable Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }

        public IClassifier Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Each list field starts as an empty list, so callers can add to it before any load.
        /// LoadContent assigns a new list from LoadList instead of adding to this one, so items
        /// added before loading are dropped.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        public List<IInputPin> Input
        {
            get { return _input; }
            set { _input = value; }
        }

        /// <summary>
        /// False by default. LoadContent overwrites it from the XML through XmlUtils.GetBoolean, so
        /// whatever GetBoolean returns for a missing value becomes the stored state.
        /// </summary>
        public bool IsLocallyReentrant
        {
            get { return _isLocallyReentrant; }
            set { _isLocallyReentrant = value; }
        }

        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        public List<IConstraint> LocalPostcondition
        {
            get { return _localPostcondition; }
            set { _localPostcondition = value; }
        }

        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        public List<IConstraint> LocalPrecondition
        {
            get { return _localPrecondition; }
            set { _localPrecondition = value; }
        }

        private List<IOutputPin> _output = new List<IOutputPin>();
        public List<IOutputPin> Output
        {
            get { return _output; }
            set { _output = value; }
        }

        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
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

        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        public List<IActivityGroup> InGroup
        {
            get { return _inGroup; }
            set { _inGroup = value; }
        }

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        public List<IInterruptibleActivityRegion> InInterruptibleRegion
        {
            get { return _inInterruptibleRegion; }
            set { _inInterruptibleRegion = value; }
        }

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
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

        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        public List<IActivityEdge> Incoming
        {
            get { return _incoming; }
            set { _incoming = value; }
        }

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        public List<IActivityEdge> Outgoing
        {
            get { return _outgoing; }
            set { _outgoing = value; }
        }

        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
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

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        public List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        private List<IDependency> _clientDependency = new List<IDependency>();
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

        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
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

        /// <summary>
        /// The explicit interface members forward to the public properties, so reads and writes
        /// through IAction, IActivityNode, INamedElement or IElement reach the same fields as
        /// direct access.
        /// </summary>
        IClassifier IAction.Context { get => Context; set => Context = value; }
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
        /// Name is not declared in this class. It is inherited through XmiElement, and this mapping
        /// exposes that inherited property as INamedElement.Name.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }


        #region XMI Methods

        /// <summary>
        /// The constructor only passes the file and parent to XmiElement. Every property stays at
        /// its default until LoadContent runs or a caller sets it.
        /// </summary>
        public VariableAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }
        /// <summary>
        /// Resolves the property called name under parentXElem. It returns null for a null parent,
        /// and also when the parent has neither a child element nor an attribute with that name. An
        /// attribute alone is treated as a reference, while a child element is parsed in full.
        /// </summary>
        public static new IVariableAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // The shared loader gets the first try. With the as cast, a null result and an element
            // of some other type both fall through to building a new VariableAction.
            var baseElem = XmiElement.Load(file, owner, parentXElem, name) as IVariableAction;

            if (baseElem == null)
            {
                // Nothing named name exists under the parent, so there is nothing to build and the
                // caller gets null rather than an empty instance.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                baseElem = new VariableAction(file, owner);

                // The reference branch is taken only when the attribute exists and no child
                // element does. When both are present, the child element wins and is parsed. For
                // example, an attribute name="x" with no child element gives a new instance whose
                // reference is set from "x".
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    baseElem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((VariableAction)baseElem).LoadContent(parentXElem.Element(name));
                }
            }

            return baseElem;
        }

        /// <summary>
        /// Overload for callers that already hold the element itself, such as the per-item
        /// delegates passed to LoadList. It has no attribute-reference case: either the shared
        /// loader supplies the instance, or a new one is filled from xelem.
        /// </summary>
        public static new IVariableAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            var baseElem = XmiElement.Load(file, owner, xelem) as IVariableAction;

            if (baseElem == null)
            {
                // Construction and LoadContent happen together here. A new instance therefore
                // never reaches the caller with its properties unread.
                baseElem = new VariableAction(file, owner);
                ((VariableAction)baseElem).LoadContent(xelem);
            }

            return baseElem;
        }

        /// <summary>
        /// A null element is ignored and leaves all properties as they were. Otherwise the base
        /// class loads its part first, and then each UML property is read in the same order
        /// SaveContent writes it.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }

            base.LoadContent(xelem);

            // Each single-valued member is read by calling its type's static Load, with this
            // instance as the owner and the XMI property name as the lookup key. Context uses the
            // Classifier loader and Owner uses the RedefinableElement loader.
            Variable = ElleRen.Core.Xmi.Elements.Uml.Variable.Load(File, this, xelem, "variable");
            Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
            // Multi-valued members go through LoadList with the property name and a delegate. The
            // delegate builds one item per matching element by calling the item type's
            // element-based Load, with the same file and parent.
            Input = LoadList<IInputPin>(File, this, xelem, "input", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
            // GetAttributeOrElementValue accepts the flag as either an attribute or a child
            // element. SaveContent always writes it back as an attribute.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            Output = LoadList<IOutputPin>(File, this, xelem, "output", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem); });
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem); });
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            // RedefinedNode items are built as ActivityNode, while RedefinedElement and
            // OwnedElement below use RedefinableElement. The loader chosen in each delegate fixes
            // the runtime type of the items created here.
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are kept as raw strings from an attribute or child element,
            // with no parsing.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // VisibilityKind.Load hands the raw text to Parse. The property is null when the value
            // is missing or matches none of the registered kind names.
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes into an element the caller has already opened. The two boolean attributes come
        /// before base.SaveContent and every child element, because XmlTextWriter accepts
        /// attributes only before any content of the current element.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both flags are written on every save, even when false. After a save and reload they
            // come back as explicit values rather than defaults.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            base.SaveContent(xw);
            // Null single-valued members are skipped through the null-conditional call, so an
            // unset property produces no element at all. List members always go to SaveArray.
            Variable?.Save(xw, "variable");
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
            // QualifiedName is written only when non-null, and always as a child element, even if
            // it was read from an attribute.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // A null Visibility, for example from an unrecognised value at load time, writes no
            // visibility element.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion
    }
}
