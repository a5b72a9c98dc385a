using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using System;
using System.Collections.Generic;
using System.Linq;
using XmiXml = System.Xml.Linq.XElement;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// A CallBehaviorAction is a CallAction that invokes a behavior directly rather than inducing the
    /// invocation of that behavior by a broadcast event or indirectly by invoking a behavioral feature
    /// some type.
    /// 
    /// A CallBehaviorAction can be used to invoke an OpaqueBehavior, a Behavior or an Activity.
    /// </summary>
    /// <remarks>
    /// From package UML::Simple Actions.
    /// Generalizations: CallAction.
    /// </remarks>
    public class CallBehaviorAction : XmiElement, ICallBehaviorAction
    {
        #region Private Members
        /// <summary>
        /// If true, then the call is synchronous. If false, then the call is asynchronous. Execution of this action
        /// does not require any consumption of tokens from value input pins.
        /// </summary>
        private bool _isSynchronous = true;

        /// <summary>
        /// The behavior to be performed.
        /// </summary>
        private IBehavior _behavior;

        /// <summary>
        /// Value pins corresponding to output parameters of the behavior.
        /// </summary>
        private List<IOutputPin> _result = new List<IOutputPin>();


        /// <summary>
        /// Value pins corresponding to input parameters of the behavior to be invoked.
        /// </summary>
        private List<IInputPin> _argument = new List<IInputPin>();

        /// <summary>
        /// The port on which the behavior is invoked by this action. The port is an operation required by the
        /// behavior of the context of this action or an association end leading to an entity implementing the 
        /// operation corresponding to this action.
        /// </summary>
        private IPort _onPort;

        /// <summary>
        /// The classifier context for the execution of the Behavior.
        /// </summary>
        private IClassifier _context;

        /// <summary>
        /// Inputs that, if control or data is present at all of them, start the execution of the node.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();

        /// <summary>
        /// If true, then another execution of the same action can start before the current execution finishes.
        /// If false, then another execution of the same action cannot start before the current one finishes.
        /// </summary>
        private bool _isLocallyReentrant = false;

        /// <summary>
        /// A constraint that must be satisfied at the completion of the execution of this action.
        /// </summary>
        private List<IConstraint> _localPostcondition = new List<IConstraint>();

        /// <summary>
        /// A constraint that must be satisfied when execution of the action starts.
        /// </summary>
        private List<IConstraint> _localPrecondition = new List<IConstraint>();

        /// <summary>
        /// Outputs that hold the result values of an execution of the action.
        /// </summary>
        private List<IOutputPin> _output = new List<IOutputPin>();

        /// <summary>
        /// Handlers that may catch exceptions thrown during the execution of the node.
        /// </summary>
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

        /// <summary>
        /// The activity containing the node.
        /// </summary>
        private IActivity _activity;

        /// <summary>
        /// The groups containing the node.
        /// </summary>
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

        /// <summary>
        /// The interruptible regions containing the node.
        /// </summary>
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

        /// <summary>
        /// The partitions containing the node.
        /// </summary>
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

        /// <summary>
        /// The structured activity node, if any, that immediately contains this node.
        /// </summary>
        private IStructuredActivityNode _inStructuredNode;

        /// <summary>
        /// Edges that have the node as target.
        /// </summary>
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();

        /// <summary>
        /// Edges that have the node as source.
        /// </summary>
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

        /// <summary>
        /// The nodes that are redefined by this node.
        /// </summary>
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

        /// <summary>
        /// If true, the redefinable element is a leaf element that cannot be redefined.
        /// </summary>
        private bool _isLeaf;

        /// <summary>
        /// Specifies the redefinable elements that are redefined by this redefinable element.
        /// </summary>
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        /// <summary>
        /// References the contexts in which this element may be redefined.
        /// </summary>
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        /// <summary>
        /// Specifies the dependencies that reference the client.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();

        /// <summary>
        /// If the name is an expression, it must resolve to a string.
        /// </summary>
        private IStringExpression _nameExpression;

        /// <summary>
        /// The namespace that owns this NamedElement.
        /// </summary>
        private INamespace _namespace;

        /// <summary>
        /// The qualified name of the NamedElement.
        /// </summary>
        private string _qualifiedName;

        /// <summary>
        /// Determines the visibility of the named element in the model.
        /// </summary>
        private VisibilityKind _visibility;

        /// <summary>
        /// The Comments owned by this element.
        /// </summary>
        private List<IComment> _ownedComment = new List<IComment>();

        /// <summary>
        /// The Elements owned by this element.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        /// <summary>
        /// The owner of this element, if any.
        /// </summary>
        private IRedefinableElement _owner;
        #endregion  // Private Members.

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="file">The file the object lives in.</param>
        /// <param name="parent">The object that owns this object, if any.</param>
        internal CallBehaviorAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Set here rather than by callers, so every object built through this constructor,
            // including both fallback paths in Load, carries the UmlCallBehaviorAction tag.
            XmiType = XmiType.UmlCallBehaviorAction;
        }
        #endregion  // Constructor

        #region Properties
        /// <summary>
        /// The behavior to be performed.
        /// </summary>
        public IBehavior Behavior { get => _behavior; set => _behavior = value; }

        /// <summary>
        /// If true, then the call is synchronous. If false, then the call is asynchronous. Execution of this action
        /// does not require any consumption of tokens from value input pins.
        /// </summary>
        public bool IsSynchronous { get => _isSynchronous; set => _isSynchronous = value; }

        /// <summary>
        /// Value pins corresponding to output parameters of the behavior.
        /// </summary>
        public List<IOutputPin> Result { get => _result; set => _result = value; }

        /// <summary>
        /// Value pins corresponding to input parameters of the behavior to be invoked.
        /// </summary>
        public List<IInputPin> Argument { get => _argument; set => _argument = value; }

        /// <summary>
        /// The port on which the behavior is invoked by this action. The port is an operation required by the
        /// behavior of the context of this action or an association end leading to an entity implementing the 
        /// operation corresponding to this action.
        /// </summary>
        public IPort OnPort { get => _onPort; set => _onPort = value; }

        /// <summary>
        /// The classifier context for the execution of the Behavior.
        /// </summary>
        public IClassifier Context { get => _context; set => _context = value; }

        /// <summary>
        /// Inputs that, if control or data is present at all of them, start the execution of the node.
        /// </summary>
        public List<IInputPin> Input { get => _input; set => _input = value; }

        /// <summary>
        /// If true, then another execution of the same action can start before the current execution finishes.
        /// If false, then another execution of the same action cannot start before the current one finishes.
        /// </summary>
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }

        /// <summary>
        /// A constraint that must be satisfied at the completion of the execution of this action.
        /// </summary>
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }

        /// <summary>
        /// A constraint that must be satisfied when execution of the action starts.
        /// </summary>
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }

        /// <summary>
        /// Outputs that hold the result values of an execution of the action.
        /// </summary>
        public List<IOutputPin> Output { get => _output; set => _output = value; }

        /// <summary>
        /// Handlers that may catch exceptions thrown during the execution of the node.
        /// </summary>
        public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }

        /// <summary>
        /// The activity containing the node.
        /// </summary>
        public IActivity Activity { get => _activity; set => _activity = value; }

        /// <summary>
        /// The groups containing the node.
        /// </summary>
        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }

        /// <summary>
        /// The interruptible regions containing the node.
        /// </summary>
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }

        /// <summary>
        /// The partitions containing the node.
        /// </summary>
        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }

        /// <summary>
        /// The structured activity node, if any, that immediately contains this node.
        /// </summary>
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }

        /// <summary>
        /// Edges that have the node as target.
        /// </summary>
        public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }

        /// <summary>
        /// Edges that have the node as source.
        /// </summary>
        public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }

        /// <summary>
        /// The nodes that are redefined by this node.
        /// </summary>
        public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }

        /// <summary>
        /// If true, the redefinable element is a leaf element that cannot be redefined.
        /// </summary>
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }

        /// <summary>
        /// Specifies the redefinable elements that are redefined by this redefinable element.
        /// </summary>
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }

        /// <summary>
        /// References the contexts in which this element may be redefined.
        /// </summary>
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }

        /// <summary>
        /// Specifies the dependencies that reference the client.
        /// </summary>
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

        /// <summary>
        /// If the name is an expression, it must resolve to a string.
        /// </summary>
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

        /// <summary>
        /// The namespace that owns this NamedElement.
        /// </summary>
        public INamespace Namespace { get => _namespace; set => _namespace = value; }

        /// <summary>
        /// The qualified name of the NamedElement.
        /// </summary>
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        /// <summary>
        /// Determines the visibility of the named element in the model.
        /// </summary>
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

        /// <summary>
        /// The Comments owned by this element.
        /// </summary>
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

        /// <summary>
        /// The Elements owned by this element.
        /// </summary>
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        /// <summary>
        /// The owner of this element, if any.
        /// </summary>
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        #endregion  // Properties

        #region Explicit Interface Members
        /// <summary>
        /// Each interface member forwards to the public property rather than to the field. Reads
        /// and writes through ICallAction, IAction, IActivityNode and the other interfaces
        /// therefore see the same value as direct access, and any logic in a public accessor
        /// applies to both.
        /// </summary>
        bool ICallAction.IsSynchronous { get => IsSynchronous; set => IsSynchronous = value; }
        List<IOutputPin> ICallAction.Result { get => Result; set => Result = value; }
        List<IInputPin> IInvocationAction.Argument { get => Argument; set => Argument = value; }
        IPort IInvocationAction.OnPort { get => OnPort; set => OnPort = value; }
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
        /// <summary>
        /// Name is not declared in this class. This forwards to the inherited Name property, which
        /// LoadContent also sets.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion

        #region Static Load Methods
        /// <summary>
        /// Load a CallBehaviorAction from an XML element, but only if it represents a UmlCallBehaviorAction.
        /// </summary>
        /// <param name="file">The file the object lives in.</param>
        /// <param name="owner">The object that owns this object, if any.</param>
        /// <param name="parentXElem">The parent XML element that called this method.</param>
        /// <param name="name">The element name to look for.</param>
        /// <returns>The newly constructed object.</returns>
        public static ICallBehaviorAction? Load(XmiFile file, XmiElement? owner, XmiXml? parentXElem, string name)
        {
            // A missing parent gives null instead of throwing, so callers can pass in the result
            // of an optional lookup directly.
            if (parentXElem is null)
            {
                return null;
            }

            // XmiElement.Load gets the first chance to produce the object. A result that is not an
            // ICallBehaviorAction is treated like no result, and a fresh CallBehaviorAction is
            // built below.
            ICallBehaviorAction? obj = XmiElement.Load(file, owner, parentXElem, name) as ICallBehaviorAction;
            if (obj is null)
            {
                // With neither a child element nor an attribute of this name, the feature is
                // absent. Null is returned rather than an empty object, so the null-conditional
                // Save calls skip it later.
                if ((parentXElem.Element(name) is null) && (parentXElem.Attribute(name) is null))
                {
                    return null;
                }

                // The owner passed in becomes the base-class parent of the new object.
                obj = new CallBehaviorAction(file, owner);

                // If the file version is old, we just stored the reference id in an attribute, like:
                //   <action xmi:type="uml:CallBehaviorAction" ... behavior="UMLPrimitiveType.String">
                if ((parentXElem.Element(name) is null) && (parentXElem.Attribute(name) is not null))
                {
                    // Only the attribute form is present. Its value is a reference id, not
                    // content, so the object is resolved from that id instead of loading child
                    // values. When both forms exist, the child element wins and goes to the else
                    // branch.
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((CallBehaviorAction)obj).LoadContent(parentXElem.Element(name));
                }
            }

            // This is either the object XmiElement.Load produced or the one just built.
            return obj;
        }

        /// <summary>
        /// Load a CallBehaviorAction from an XML element, but only if it represents a CallBehaviorAction.
        /// </summary>
        /// <param name="file">The file the object lives in.</param>
        /// <param name="owner">The object that owns this object, if any.</param>
        /// <param name="xelem">The XML element to load from.</param>
        /// <returns>The newly constructed object.</returns>
        public static ICallBehaviorAction? Load(XmiFile file, XmiElement? owner, XmiXml xelem)
        {
            // The parameter is not declared nullable, but a null element still yields null instead
            // of an exception.
            if (xelem is null)
            {
                return null;
            }

            // As in the other overload, a non-matching result from XmiElement.Load falls through
            // to building a new object.
            ICallBehaviorAction? obj = XmiElement.Load(file, owner, xelem) as ICallBehaviorAction;
            if (obj is null)
            {
                // Here xelem is the action's own element, not a parent. Its content is loaded
                // directly, and the attribute-reference form does not apply.
                obj = new CallBehaviorAction(file, owner);
                ((CallBehaviorAction)obj).LoadContent(xelem);
            }

            return obj;
        }
        #endregion  // Static Load Methods

        #region Load/Save
        /// <summary>
        /// Loads the content for this xml element.
        /// </summary>
        /// <param name="xelem">The xml element to load the content from.</param>
        protected override void LoadContent(XmiXml? xelem)
        {
            // A null element leaves every feature at its initializer value. For example,
            // IsSynchronous stays true and every list stays empty.
            if (xelem is null)
                return;

            // The base loads its own features first. The assignments below then set this class's
            // features, each from an attribute or child with the matching name.
            base.LoadContent(xelem);
            // Single-valued features come back null when absent, which matches the
            // null-conditional Save calls in SaveContent.
            Behavior = Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "behavior");
            // True is passed as the default to match the field initializer. IsLocallyReentrant and
            // IsLeaf pass no default.
            IsSynchronous = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isSynchronous"), true);
            // Every child loaded here gets this action as its parent through the this argument,
            // not the owner given to Load.
            Result = LoadList<IOutputPin>(File, this, xelem, "result", (file, parent, elem) => { return Xmi.Elements.Uml.OutputPin.Load(file, parent, elem); });
            Argument = LoadList<IInputPin>(File, this, xelem, "argument", (file, parent, elem) => { return Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
            OnPort = Xmi.Elements.Uml.Port.Load(File, this, xelem, "onPort");
            Context = Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => { return Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
            // No default is passed, so an absent value takes whatever GetBoolean returns by
            // default. That is not necessarily the field's initializer of false.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => { return Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => { return Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => { return Xmi.Elements.Uml.OutputPin.Load(file, parent, elem); });
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => { return Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem); });
            Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => { return Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => { return Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => { return Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => { return Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => { return Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => { return Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings, read from an attribute or from a child
            // element of the same name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is a reference type and may come back null. SaveContent then omits it.
            Visibility = Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            // The "owner" feature is the model-level owner. It is independent of the owner
            // argument given to the constructor and to Load.
            Owner = Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the content of an element that the caller has already opened on the writer.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // Attributes must come first, because XmlTextWriter accepts attributes only while the
            // start tag is still open. Moving these three below base.SaveContent or any child Save
            // throws InvalidOperationException once an element has been written. All three are
            // written even at their default values.
            xw.WriteAttributeString("isSynchronous", XmlUtils.BooleanToString(_isSynchronous));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content follows the attributes. If it writes a child element, nothing after it
            // may write an attribute.
            base.SaveContent(xw);
            // A null single-valued feature is skipped entirely, so reloading the output gives null
            // for it again.
            Behavior?.Save(xw, "behavior");
            // Lists are written under the same feature names that LoadContent reads, so a save
            // followed by a load keeps each list in its feature.
            SaveArray(xw, "result", Result);
            SaveArray(xw, "argument", Argument);
            OnPort?.Save(xw, "onPort");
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
            // QualifiedName is written as a child element, not an attribute, and LoadContent
            // accepts either form. An empty string is still written; only null is skipped.
            if (QualifiedName is not null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion // Load/Save
    }   // public class CallBehaviorAction : XmiElement, ICallBehaviorAction
}       // namespace ElleRen.Core.Xmi.Elements.Uml
