/*
 * Models a UML call action as an XMI element. Each UML feature lives in a backing field, is
 * exposed through a public property, and is exposed again through explicit implementations of each
 * inherited interface, so every view reads and writes the same field. The two static Load
 * overloads first ask XmiElement.Load for an object and build a new CallAction only when that
 * yields no ICallAction, then fill it through LoadContent. LoadContent runs the base loader and
 * then reads every feature under its XMI name. SaveContent writes the features back in the same
 * order: three boolean attributes first, then the base content, then one element or array per
 * feature.
 */
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements the whole interface chain from ICallAction up to IXmiElement, so one instance can
    /// be passed to code expecting any of these views.
    /// </summary>
    public class CallAction : XmiElement, ICallAction, IInvocationAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
    {
        /// <summary>
        /// Starts as true so that a call action built in code without loading is synchronous;
        /// LoadContent passes the same default when isSynchronous is absent, so a fresh object and
        /// a loaded one agree.
        /// </summary>
        private bool _isSynchronous = true;
        /// <summary>
        /// Every list field begins as an empty list, so a newly constructed element can be filled
        /// and saved before any load. The setters and LoadContent replace these list instances
        /// rather than adding to them, so a list reference taken before a load no longer reflects
        /// the element afterwards.
        /// </summary>
        private List<IOutputPin> _result = new();
        private List<IInputPin> _argument = new();
        /// <summary>
        /// Single-valued references start as null; SaveContent calls Save on each through ?., so an
        /// unset reference writes no element at all.
        /// </summary>
        private IPort _onPort;
        private IClassifier _context;
        /// <summary>
        /// Input and Argument both hold IInputPin but are separate lists, each loaded and saved
        /// under its own name.
        /// </summary>
        private List<IInputPin> _input = new();
        private bool _isLocallyReentrant;
        private List<IConstraint> _localPostcondition = new();
        private List<IConstraint> _localPrecondition = new();
        private List<IOutputPin> _output = new();
        private List<IExceptionHandler> _handler = new();
        private IActivity _activity;
        private List<IActivityGroup> _inGroup = new();
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new();
        private List<IActivityPartition> _inPartition = new();
        private IStructuredActivityNode _inStructuredNode;
        private List<IActivityEdge> _incoming = new();
        private List<IActivityEdge> _outgoing = new();
        private List<IActivityNode> _redefinedNode = new();
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new();
        private List<IClassifier> _redefinitionContext = new();
        private List<IDependency> _clientDependency = new();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        /// <summary>
        /// Visibility is saved with Visibility?.Save, so VisibilityKind is a reference type here
        /// and this field is null until it is set or loaded.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new();
        /// <summary>
        /// _ownedElement and _owner are typed by IRedefinableElement, and LoadContent reads both
        /// through RedefinableElement.Load to match that type.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new();
        private IRedefinableElement _owner;
        // --- Interface-satisfying properties ---
        public bool IsSynchronous
        {
            get => _isSynchronous;
            set => _isSynchronous = value;
        }

        public List<IOutputPin> Result
        {
            get => _result;
            set => _result = value;
        }

        public List<IInputPin> Argument
        {
            get => _argument;
            set => _argument = value;
        }

        public IPort OnPort
        {
            get => _onPort;
            set => _onPort = value;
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

        // --- Explicit interface implementations ---
        List<IInputPin> ElleRen.Core.Xmi.Elements.Uml.IInvocationAction.Argument
        {
            // Each explicit implementation forwards to the public property of the same name rather
            // than to the field, so any logic added to a public accessor also runs when the
            // element is used through an interface.
            get => Argument;
            set => Argument = value;
        }
        IPort ElleRen.Core.Xmi.Elements.Uml.IInvocationAction.OnPort
        {
            get => OnPort;
            set => OnPort = value;
        }
        IClassifier ElleRen.Core.Xmi.Elements.Uml.IAction.Context
        {
            get => Context;
            set => Context = value;
        }
        List<IInputPin> ElleRen.Core.Xmi.Elements.Uml.IAction.Input
        {
            get => Input;
            set => Input = value;
        }
        bool ElleRen.Core.Xmi.Elements.Uml.IAction.IsLocallyReentrant
        {
            get => IsLocallyReentrant;
            set => IsLocallyReentrant = value;
        }
        List<IConstraint> ElleRen.Core.Xmi.Elements.Uml.IAction.LocalPostcondition
        {
            get => LocalPostcondition;
            set => LocalPostcondition = value;
        }
        List<IConstraint> ElleRen.Core.Xmi.Elements.Uml.IAction.LocalPrecondition
        {
            get => LocalPrecondition;
            set => LocalPrecondition = value;
        }
        List<IOutputPin> ElleRen.Core.Xmi.Elements.Uml.IAction.Output
        {
            get => Output;
            set => Output = value;
        }
        List<IExceptionHandler> ElleRen.Core.Xmi.Elements.Uml.IExecutableNode.Handler
        {
            get => Handler;
            set => Handler = value;
        }
        IActivity ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Activity
        {
            // The this. prefix makes plain that the property is meant, since Activity is also a
            // type that LoadContent has to call by its full name.
            get => this.Activity;
            set => this.Activity = value;
        }
        List<IActivityGroup> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InGroup
        {
            get => InGroup;
            set => InGroup = value;
        }
        List<IInterruptibleActivityRegion> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InInterruptibleRegion
        {
            get => InInterruptibleRegion;
            set => InInterruptibleRegion = value;
        }
        List<IActivityPartition> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InPartition
        {
            get => InPartition;
            set => InPartition = value;
        }
        IStructuredActivityNode ElleRen.Core.Xmi.Elements.Uml.IActivityNode.InStructuredNode
        {
            get => InStructuredNode;
            set => InStructuredNode = value;
        }
        List<IActivityEdge> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Incoming
        {
            get => Incoming;
            set => Incoming = value;
        }
        List<IActivityEdge> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.Outgoing
        {
            get => Outgoing;
            set => Outgoing = value;
        }
        List<IActivityNode> ElleRen.Core.Xmi.Elements.Uml.IActivityNode.RedefinedNode
        {
            get => RedefinedNode;
            set => RedefinedNode = value;
        }
        bool ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.IsLeaf
        {
            get => IsLeaf;
            set => IsLeaf = value;
        }
        List<IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinedElement
        {
            get => RedefinedElement;
            set => RedefinedElement = value;
        }
        List<IClassifier> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinitionContext
        {
            get => RedefinitionContext;
            set => RedefinitionContext = value;
        }
        List<IDependency> ElleRen.Core.Xmi.Elements.Uml.INamedElement.ClientDependency
        {
            get => ClientDependency;
            set => ClientDependency = value;
        }
        string ElleRen.Core.Xmi.Elements.Uml.INamedElement.Name
        {
            // Name is not declared in this class, so it comes from XmiElement, and
            // INamedElement.Name shares the base class's storage.
            get => Name;
            set => Name = value;
        }
        IStringExpression ElleRen.Core.Xmi.Elements.Uml.INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }
        INamespace ElleRen.Core.Xmi.Elements.Uml.INamedElement.Namespace
        {
            get => this.Namespace;
            set => this.Namespace = value;
        }
        string ElleRen.Core.Xmi.Elements.Uml.INamedElement.QualifiedName
        {
            get => QualifiedName;
            set => QualifiedName = value;
        }
        VisibilityKind ElleRen.Core.Xmi.Elements.Uml.INamedElement.Visibility
        {
            get => Visibility;
            set => Visibility = value;
        }
        List<IComment> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedComment
        {
            get => OwnedComment;
            set => OwnedComment = value;
        }
        List<IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedElement
        {
            get => OwnedElement;
            set => OwnedElement = value;
        }
        IRedefinableElement ElleRen.Core.Xmi.Elements.Uml.IElement.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        // --- Constructor ---

        public CallAction(XmiFile file, XmiElement parent) : base(file, parent) { }

        // --- Loader ---
        public static new ICallAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A null parent means there is nothing to read, so null is returned before
            // XmiElement.Load is ever called.
            if (parentXElem == null) return null;

            // XmiElement.Load is tried first. The as cast turns any result that is not an
            // ICallAction into null, which sends control into the fallback below just as if
            // nothing had been found.
            var a = XmiElement.Load(file, owner, parentXElem, name) as ICallAction;
            // The fallback runs only when the parent carries a child element or an attribute with
            // the given name. When it carries neither, null is returned, so an absent feature
            // stays unset instead of becoming an empty CallAction.
            if (a == null && (parentXElem.Element(name) != null || parentXElem.Attribute(name) != null))
            {
                a = new CallAction(file, owner);
                // An attribute on its own is treated as a reference: its value goes to
                // SetReferenceFromAttribute and no content is read. When a child element exists,
                // it wins even if an attribute of the same name is also present. For example, an
                // attribute-only feature yields a reference, while the same attribute plus a child
                // element loads the child's content.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    a.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((CallAction)a).LoadContent(parentXElem.Element(name));
            }
            // This is either the object XmiElement.Load produced, a newly built CallAction, or
            // null.
            return a;
        }
        /// <summary>
        /// This overload loads from the element itself rather than from a named feature of a
        /// parent, so there is no attribute-reference path. If XmiElement.Load gives no
        /// ICallAction, a new CallAction is built and filled from xelem.
        /// </summary>
        public static new ICallAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            var a = XmiElement.Load(file, owner, xelem) as ICallAction;
            if (a == null)
            {
                a = new CallAction(file, owner);
                ((CallAction)a).LoadContent(xelem);
            }
            return a;
        }

        /// <summary>
        /// Fills this instance from xelem; a null element leaves every field as it was. The base
        /// loader runs first, then each feature is read under its XMI name. Every nested loader
        /// receives this action as the parent, so loaded pins, edges, constraints and handlers hang
        /// under this element.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);

            // A missing isSynchronous yields true through the explicit default, while
            // isLocallyReentrant and isLeaf below call GetBoolean without a default argument.
            IsSynchronous = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isSynchronous"), true);
            // Each list goes through LoadList with a lambda that picks the concrete loader for the
            // element type. For example, result entries are built by OutputPin.Load and argument
            // entries by InputPin.Load, even though both lists come from the same xelem.
            Result = LoadList<IOutputPin>(File, this, xelem, "result", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Argument = LoadList<IInputPin>(File, this, xelem, "argument", (file, parent, elem) => InputPin.Load(file, parent, elem));
            OnPort = Port.Load(File, this, xelem, "onPort");
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            // Activity is written with its full namespace because, inside this class, the bare
            // name binds to the Activity property of type IActivity, and Load would then be looked
            // up on that property. Namespace near the end is qualified for the same reason.
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            // isLeaf is read here alongside the other RedefinableElement features, but SaveContent
            // writes it as an attribute together with the other two booleans.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner is read last, after OwnedElement, matching the position where SaveContent
            // writes it.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        // --- Save ---
        public override void SaveContent(XmlTextWriter xw)
        {
            // The three boolean features are written as attributes before base.SaveContent and
            // before any child element, because an XmlWriter accepts attributes only while the
            // start tag is still open; moved after the first child element, these calls would
            // throw. Each is written even when it holds its default, so a false isSynchronous
            // survives a reload instead of reverting to true.
            xw.WriteAttributeString("isSynchronous", XmlUtils.BooleanToString(_isSynchronous));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content is written before this class's own child elements, so whatever
            // XmiElement writes comes ahead of the UML features in the output.
            base.SaveContent(xw);

            // Each list is handed to SaveArray under the same name that LoadContent reads it from,
            // so a saved element can be read back into the same properties.
            SaveArray(xw, "result", Result);
            SaveArray(xw, "argument", Argument);
            // Single references use ?., so a null OnPort or Context writes nothing, and on reload
            // no element of that name is present for that feature.
            OnPort?.Save(xw, "onPort");
            Context?.Save(xw, "context");
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            this.Activity?.Save(xw, "activity");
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
            this.Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when it is non-null; an empty
            // string still produces an empty qualifiedName element.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written after OwnedElement, so the last feature LoadContent reads is also
            // the last one saved.
            Owner?.Save(xw, "owner");
        }
    }
}
