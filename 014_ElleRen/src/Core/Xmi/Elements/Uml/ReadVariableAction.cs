/*
 * Reads a UML ReadVariableAction node from an XMI tree into a typed object, and writes it back out
 * with XmlTextWriter. The two static Load overloads first give the shared XmiElement loader a
 * chance to return an existing object; only if that yields nothing usable do they construct a new
 * instance. LoadContent then fills every property from attributes or child elements of one
 * XElement, after the base class has read its own part. SaveContent writes the same properties
 * back in a fixed order. The explicit interface members at the end forward to the public
 * properties, so every interface view shares the same backing fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;
    using GarreTix.Common.Utils;
    using ElleRen.Core.Xmi.Elements;

    /// <summary>
    /// Holds the action's own links (result pin, variable, context) together with the members it
    /// carries as an action, executable node, activity node, redefinable element, named element and
    /// element, each stored in a private field.
    /// </summary>
    public class ReadVariableAction : XmiElement, IReadVariableAction
    {
        /// <summary>
        /// Only the Load methods and other code in this assembly can create instances, so each one
        /// is tied to a file and a parent element from the start.
        /// </summary>
        internal ReadVariableAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // The type tag is set here so every instance, however it was created, reports itself
            // as a ReadVariableAction.
            this.XmiType = Elements.XmiType.UmlReadVariableAction;
        }
        /// <summary>
        /// Loads the property called name under parentXElem, which may be written either as a child
        /// element or as an attribute holding a reference.
        /// </summary>
        public static new IReadVariableAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // The shared loader is tried first, and its result is used only when it is an
            // IReadVariableAction. Any other result, or none at all, falls through to building a
            // new object below.
            IReadVariableAction e = XmiElement.Load(file, owner, parentXElem, name) as IReadVariableAction;
            if (e == null)
            {
                // If neither a child element nor an attribute with this name exists, there is
                // nothing to load, and the caller gets null instead of an empty object.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                e = new ReadVariableAction(file, owner);
                // Only the attribute form counts as a reference. For example, variable="v1" with
                // no <variable> child stores "v1" as a reference. When a child element exists, its
                // content is loaded, even if an attribute with the same name is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    e.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ReadVariableAction)e).LoadContent(parentXElem.Element(name));
                }
            }
            return e;
        }
        /// <summary>
        /// Loads an element that is already the action's own XElement, so unlike the name-based
        /// overload it never falls back to an attribute reference.
        /// </summary>
        public static new IReadVariableAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            IReadVariableAction e = XmiElement.Load(file, owner, xelem) as IReadVariableAction;
            if (e == null)
            {
                // The cast is needed because LoadContent is protected on the class and is not part
                // of the interface held in e.
                e = new ReadVariableAction(file, owner);
                ((ReadVariableAction)e).LoadContent(xelem);
            }
            return e;
        }

        /// <summary>
        /// Fills every property from xelem. Single-valued links are read with each type's
        /// name-based Load, lists with LoadList and a factory lambda, and plain values with
        /// GetAttributeOrElementValue, so either XML form is accepted.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            // The base class reads its shared data before the type-specific members below are
            // assigned.
            base.LoadContent(xelem);
            Result = OutputPin.Load(File, this, xelem, "result");
            Variable = Uml.Variable.Load(File, this, xelem, "variable");
            Context = Uml.Classifier.Load(File, this, xelem, "context");
            // Each LoadList call assigns a new list to the property, replacing the empty list the
            // field was created with. A list reference a caller held before loading no longer
            // belongs to this object afterwards.
            Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input",
                (file, parent, elem) => Uml.InputPin.Load(file, parent, elem));
            // The flag can come from an attribute or a child element. Its text is converted by
            // XmlUtils.GetBoolean.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition",
                (file, parent, elem) => Uml.Constraint.Load(file, parent, elem));
            LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition",
                (file, parent, elem) => Uml.Constraint.Load(file, parent, elem));
            Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output",
                (file, parent, elem) => Uml.OutputPin.Load(file, parent, elem));
            Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler",
                (file, parent, elem) => Uml.ExceptionHandler.Load(file, parent, elem));
            Activity = Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup",
                (file, parent, elem) => Uml.ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion",
                (file, parent, elem) => Uml.InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition",
                (file, parent, elem) => Uml.ActivityPartition.Load(file, parent, elem));
            InStructuredNode = Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming",
                (file, parent, elem) => Uml.ActivityEdge.Load(file, parent, elem));
            Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing",
                (file, parent, elem) => Uml.ActivityEdge.Load(file, parent, elem));
            RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode",
                (file, parent, elem) => Uml.ActivityNode.Load(file, parent, elem));
            // Same either-form lookup as isLocallyReentrant. Both flags are later written back
            // only as attributes.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
                (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
                (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency",
                (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
            // Name and QualifiedName are kept as raw strings. They are not parsed into references
            // as Namespace and NameExpression are.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment",
                (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
                (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            // Owner is read last, in the same order that SaveContent writes it.
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Writes this element's content into the element the writer currently has open. The order
        /// of calls sets the order of the XML produced.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter only accepts attributes on the current element before any child
            // element or text has been written to it. So both boolean attributes come before
            // base.SaveContent and every nested Save call.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content goes out after the attributes but before the type-specific children,
            // matching the order LoadContent reads them.
            base.SaveContent(xw);
            (Result as IXmiElement)?.Save(xw, "result");
            (this.Variable as IXmiElement)?.Save(xw, "variable");
            (Context as IXmiElement)?.Save(xw, "context");
            // SaveArray receives each list property as it stands, so whatever LoadContent or a
            // caller assigned is what gets written.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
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
            SaveArray(xw, "clientDependency", ClientDependency);
            (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // QualifiedName is written as a child element, not an attribute, and only when it is
            // set. A null value leaves no trace in the output.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            (Owner as IXmiElement)?.Save(xw, "owner");
        }
        /// <summary>
        /// Single-valued links start as null. LoadContent sets them only when the matching XML is
        /// found.
        /// </summary>
        private IOutputPin _result;
        private IVariable _variable;
        private IClassifier _context;
        /// <summary>
        /// List fields start as empty lists, so a newly constructed, unloaded instance can be
        /// enumerated without null checks.
        /// </summary>
        private System.Collections.Generic.List<IInputPin> _input = new System.Collections.Generic.List<IInputPin>();
        /// <summary>
        /// Boolean flags default to false until LoadContent or a setter changes them.
        /// </summary>
        private bool _isLocallyReentrant;
        private System.Collections.Generic.List<IConstraint> _localPostcondition = new System.Collections.Generic.List<IConstraint>();
        private System.Collections.Generic.List<IConstraint> _localPrecondition = new System.Collections.Generic.List<IConstraint>();
        private System.Collections.Generic.List<IOutputPin> _output = new System.Collections.Generic.List<IOutputPin>();
        private System.Collections.Generic.List<IExceptionHandler> _handler = new System.Collections.Generic.List<IExceptionHandler>();
        private IActivity _activity;
        private System.Collections.Generic.List<IActivityGroup> _inGroup = new System.Collections.Generic.List<IActivityGroup>();
        private System.Collections.Generic.List<IInterruptibleActivityRegion> _inInterruptibleRegion = new System.Collections.Generic.List<IInterruptibleActivityRegion>();
        private System.Collections.Generic.List<IActivityPartition> _inPartition = new System.Collections.Generic.List<IActivityPartition>();
        private IStructuredActivityNode _inStructuredNode;
        private System.Collections.Generic.List<IActivityEdge> _incoming = new System.Collections.Generic.List<IActivityEdge>();
        private System.Collections.Generic.List<IActivityEdge> _outgoing = new System.Collections.Generic.List<IActivityEdge>();
        private System.Collections.Generic.List<IActivityNode> _redefinedNode = new System.Collections.Generic.List<IActivityNode>();
        private bool _isLeaf;
        private System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();
        private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Plain string read from the XML, stored separately from the inherited Name.
        /// </summary>
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private IRedefinableElement _owner;
        /// <summary>
        /// Plain get/set over the field, with no validation or change tracking. Assigning a value
        /// replaces the stored reference outright.
        /// </summary>
        public IOutputPin Result { get => _result; set => _result = value; }
        public IVariable Variable { get => _variable; set => _variable = value; }
        public IClassifier Context { get => _context; set => _context = value; }
        /// <summary>
        /// The setter swaps the whole list instance. Code holding the previous list keeps its own
        /// copy of the reference and sees no later changes.
        /// </summary>
        public System.Collections.Generic.List<IInputPin> Input { get => _input; set => _input = value; }
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        public System.Collections.Generic.List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        public System.Collections.Generic.List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        public System.Collections.Generic.List<IOutputPin> Output { get => _output; set => _output = value; }
        public System.Collections.Generic.List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
        public IActivity Activity { get => _activity; set => _activity = value; }
        public System.Collections.Generic.List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        public System.Collections.Generic.List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        public System.Collections.Generic.List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        public System.Collections.Generic.List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        public System.Collections.Generic.List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        public System.Collections.Generic.List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        public System.Collections.Generic.List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        public System.Collections.Generic.List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        public System.Collections.Generic.List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        /// <summary>
        /// Owner here is a link loaded from the owner XML entry. It is a separate property from the
        /// XmiElement parent passed to the constructor.
        /// </summary>
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        /// <summary>
        /// Explicit implementations for the interfaces this action inherits. Each forwards to the
        /// matching public property, so all interface views and the class itself read and write the
        /// same field.
        /// </summary>
        IVariable IVariableAction.Variable { get => this.Variable; set => this.Variable = value; }
        IClassifier IAction.Context { get => Context; set => Context = value; }
        System.Collections.Generic.List<IInputPin> IAction.Input { get => Input; set => Input = value; }
        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
        System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
        System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
        System.Collections.Generic.List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
        System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
        IActivity IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
        System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
        System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
        System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
        IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
        System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
        System.Collections.Generic.List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// Name is not declared in this class, so this member forwards to the Name that LoadContent
        /// assigns from the name attribute or element.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        System.Collections.Generic.List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        /// <summary>
        /// IElement.Owner resolves to the same field as the public Owner property, so setting
        /// either one changes both.
        /// </summary>
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    }
}
