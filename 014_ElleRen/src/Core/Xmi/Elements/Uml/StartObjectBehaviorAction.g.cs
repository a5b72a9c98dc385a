using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class StartObjectBehaviorAction : XmiElement, Xmi.Elements.Uml.IStartObjectBehaviorAction
    {
        private Xmi.Elements.Uml.IInputPin _object;
        public Xmi.Elements.Uml.IInputPin Object { get => _object; set => _object = value; }
        private bool _isSynchronous = true;
        public bool IsSynchronous { get => _isSynchronous; set => _isSynchronous = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin> _result = new System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin> Result { get => _result; set => _result = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin> _argument = new System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin> Argument { get => _argument; set => _argument = value; }
        private Xmi.Elements.Uml.IPort _onPort;
        public Xmi.Elements.Uml.IPort OnPort { get => _onPort; set => _onPort = value; }
        private Xmi.Elements.Uml.IClassifier _context;
        public Xmi.Elements.Uml.IClassifier Context { get => _context; set => _context = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin> _input = new System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IInputPin> Input { get => _input; set => _input = value; }
        private bool _isLocallyReentrant;
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint> _localPostcondition = new System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint> _localPrecondition = new System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin> _output = new System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IOutputPin> Output { get => _output; set => _output = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IExceptionHandler> _handler = new System.Collections.Generic.List<Xmi.Elements.Uml.IExceptionHandler>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IExceptionHandler> Handler { get => _handler; set => _handler = value; }
        private Xmi.Elements.Uml.IActivity _activity;
        public Xmi.Elements.Uml.IActivity Activity { get => _activity; set => _activity = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IActivityGroup> _inGroup = new System.Collections.Generic.List<Xmi.Elements.Uml.IActivityGroup>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IInterruptibleActivityRegion> _inInterruptibleRegion = new System.Collections.Generic.List<Xmi.Elements.Uml.IInterruptibleActivityRegion>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IActivityPartition> _inPartition = new System.Collections.Generic.List<Xmi.Elements.Uml.IActivityPartition>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        private Xmi.Elements.Uml.IStructuredActivityNode _inStructuredNode;
        public Xmi.Elements.Uml.IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge> _incoming = new System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge> _outgoing = new System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IActivityNode> _redefinedNode = new System.Collections.Generic.List<Xmi.Elements.Uml.IActivityNode>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        private bool _isLeaf;
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IClassifier> _redefinitionContext = new System.Collections.Generic.List<Xmi.Elements.Uml.IClassifier>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IDependency> _clientDependency = new System.Collections.Generic.List<Xmi.Elements.Uml.IDependency>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        private Xmi.Elements.Uml.IStringExpression _nameExpression;
        public Xmi.Elements.Uml.IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        private Xmi.Elements.Uml.INamespace _namespace;
        public Xmi.Elements.Uml.INamespace Namespace { get => _namespace; set => _namespace = value; }
        private string _qualifiedName;
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        private Xmi.Elements.Uml.VisibilityKind _visibility;
        public Xmi.Elements.Uml.VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IComment> _ownedComment = new System.Collections.Generic.List<Xmi.Elements.Uml.IComment>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        private System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement> _ownedElement = new System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement>();
        public System.Collections.Generic.List<Xmi.Elements.Uml.IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        private Xmi.Elements.Uml.IRedefinableElement _owner;
        public Xmi.Elements.Uml.IRedefinableElement Owner { get => _owner; set => _owner = value; }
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
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        internal StartObjectBehaviorAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlStartObjectBehaviorAction;
        }

        public static IStartObjectBehaviorAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IStartObjectBehaviorAction elem))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                elem = new StartObjectBehaviorAction(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else
                {
                    ((StartObjectBehaviorAction)elem).LoadContent(parentXElem.Element(name));
                }
            }
            return elem;
        }

        public static IStartObjectBehaviorAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            if (!(XmiElement.Load(file, owner, xelem) is IStartObjectBehaviorAction elem))
            {
                elem = new StartObjectBehaviorAction(file, owner);
                ((StartObjectBehaviorAction)elem).LoadContent(xelem);
            }
            return elem;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);
            Object = Xmi.Elements.Uml.InputPin.Load(this.File, this, xelem, "object");
            IsSynchronous = xelem.GetAttributeOrElementValue("isSynchronous").GetBoolean(true);
            Result = LoadList(this.File, this, xelem, "result", (file, parent, elem) => Xmi.Elements.Uml.OutputPin.Load(file, parent, elem));
            Argument = LoadList(this.File, this, xelem, "argument", (file, parent, elem) => Xmi.Elements.Uml.InputPin.Load(file, parent, elem));
            OnPort = Xmi.Elements.Uml.Port.Load(this.File, this, xelem, "onPort");
            Context = Xmi.Elements.Uml.Classifier.Load(this.File, this, xelem, "context");
            Input = LoadList(this.File, this, xelem, "input", (file, parent, elem) => Xmi.Elements.Uml.InputPin.Load(file, parent, elem));
            IsLocallyReentrant = xelem.GetAttributeOrElementValue("isLocallyReentrant").GetBoolean();
            LocalPostcondition = LoadList(this.File, this, xelem, "localPostcondition", (file, parent, elem) => Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList(this.File, this, xelem, "localPrecondition", (file, parent, elem) => Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
            Output = LoadList(this.File, this, xelem, "output", (file, parent, elem) => Xmi.Elements.Uml.OutputPin.Load(file, parent, elem));
            Handler = LoadList(this.File, this, xelem, "handler", (file, parent, elem) => Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem));
            Activity = Xmi.Elements.Uml.Activity.Load(this.File, this, xelem, "activity");
            InGroup = LoadList(this.File, this, xelem, "inGroup", (file, parent, elem) => Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList(this.File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList(this.File, this, xelem, "inPartition", (file, parent, elem) => Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem));
            InStructuredNode = Xmi.Elements.Uml.StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
            Incoming = LoadList(this.File, this, xelem, "incoming", (file, parent, elem) => Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList(this.File, this, xelem, "outgoing", (file, parent, elem) => Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList(this.File, this, xelem, "redefinedNode", (file, parent, elem) => Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem));
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
            RedefinedElement = LoadList(this.File, this, xelem, "redefinedElement", (file, parent, elem) => Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            ClientDependency = LoadList(this.File, this, xelem, "clientDependency", (file, parent, elem) => Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = Xmi.Elements.Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = Xmi.Elements.Uml.VisibilityKind.Load(this.File, this, xelem, "visibility");
            OwnedComment = LoadList(this.File, this, xelem, "ownedComment", (file, parent, elem) => Xmi.Elements.Uml.Comment.Load(file, parent, elem));
            OwnedElement = LoadList(this.File, this, xelem, "ownedElement", (file, parent, elem) => Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
            Owner = Xmi.Elements.Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isSynchronous", _isSynchronous.BooleanToString());
            xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
            base.SaveContent(xw);
            Object?.Save(xw, "object");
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
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
