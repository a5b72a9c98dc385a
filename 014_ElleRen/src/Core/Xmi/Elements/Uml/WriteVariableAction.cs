/*
 * Represents a UML action that writes a value into a variable, loaded from and saved back to XMI.
 * Each modelled feature has one private field and one public property, and the explicit interface
 * members forward to those properties, so code that reaches the object through IAction,
 * IActivityNode, INamedElement or another listed interface reads and changes the same storage. The
 * static Load overloads either take the instance from the shared XmiElement loader or build one. A
 * new instance is filled from an inline child element, or it records a reference when only an
 * attribute is given. LoadContent reads each feature by its UML name, and SaveContent writes the
 * same names back after two boolean attributes.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The listed interfaces hold no storage, so every feature they declare is backed by a field in
    /// this class.
    /// </summary>
    public class WriteVariableAction : XmiElement, IWriteVariableAction, IVariableAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
    {
        private IInputPin _value;
        private IVariable _variable;
        private IClassifier _context;
        /// <summary>
        /// List fields start empty, so the list properties never return null until LoadContent or a
        /// setter assigns a different list object.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        /// <summary>
        /// This field and _isLeaf default to false when never loaded, and SaveContent writes them
        /// even then.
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
        /// A null qualified name is left out of the saved output.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Saved through VisibilityKind's own Save and skipped when null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        /// <summary>
        /// The input pin under the key "value"; it is saved as a single nested element when set.
        /// </summary>
        public IInputPin Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Loaded under the key "variable"; LoadContent names the Variable type by its full
        /// namespace because, inside this class, the simple name resolves to this property.
        /// </summary>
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

        public List<IInputPin> Input
        {
            get { return _input; }
            set { _input = value; }
        }

        public bool IsLocallyReentrant
        {
            get { return _isLocallyReentrant; }
            set { _isLocallyReentrant = value; }
        }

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

        /// <summary>
        /// Loaded under "activity"; as with Variable, the loader type is written with its full
        /// namespace to avoid binding to this property.
        /// </summary>
        public IActivity Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }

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

        /// <summary>
        /// A single optional container node, loaded under "inStructuredNode" and skipped on save
        /// when null.
        /// </summary>
        public IStructuredActivityNode InStructuredNode
        {
            get { return _inStructuredNode; }
            set { _inStructuredNode = value; }
        }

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

        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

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

        /// <summary>
        /// Loaded and saved under the key "owner", separate from the XmiElement parent passed to
        /// the constructor.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// The explicit interface members from here on only forward to the public properties above,
        /// so both access paths share one backing field. A feature that an interface declares needs
        /// both a field-backed public property and a forwarding member like these.
        /// </summary>
        IVariable IVariableAction.Variable
        {
            get
            {
                return this.Variable;
            }

            set
            {
                this.Variable = value;
            }
        }

        IClassifier IAction.Context
        {
            get
            {
                return Context;
            }

            set
            {
                Context = value;
            }
        }

        List<IInputPin> IAction.Input
        {
            get
            {
                return Input;
            }

            set
            {
                Input = value;
            }
        }

        bool IAction.IsLocallyReentrant
        {
            get
            {
                return IsLocallyReentrant;
            }

            set
            {
                IsLocallyReentrant = value;
            }
        }

        List<IConstraint> IAction.LocalPostcondition
        {
            get
            {
                return LocalPostcondition;
            }

            set
            {
                LocalPostcondition = value;
            }
        }

        List<IConstraint> IAction.LocalPrecondition
        {
            get
            {
                return LocalPrecondition;
            }

            set
            {
                LocalPrecondition = value;
            }
        }

        List<IOutputPin> IAction.Output
        {
            get
            {
                return Output;
            }

            set
            {
                Output = value;
            }
        }

        /// <summary>
        /// IExecutableNode's handler list is the same list object as the public Handler property.
        /// </summary>
        List<IExceptionHandler> IExecutableNode.Handler
        {
            get
            {
                return Handler;
            }

            set
            {
                Handler = value;
            }
        }

        /// <summary>
        /// The this qualifier reads the property; the Activity type of the same name is only used
        /// through its full namespace in LoadContent.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get
            {
                return this.Activity;
            }

            set
            {
                this.Activity = value;
            }
        }

        List<IActivityGroup> IActivityNode.InGroup
        {
            get
            {
                return InGroup;
            }

            set
            {
                InGroup = value;
            }
        }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get
            {
                return InInterruptibleRegion;
            }

            set
            {
                InInterruptibleRegion = value;
            }
        }

        List<IActivityPartition> IActivityNode.InPartition
        {
            get
            {
                return InPartition;
            }

            set
            {
                InPartition = value;
            }
        }

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get
            {
                return InStructuredNode;
            }

            set
            {
                InStructuredNode = value;
            }
        }

        List<IActivityEdge> IActivityNode.Incoming
        {
            get
            {
                return Incoming;
            }

            set
            {
                Incoming = value;
            }
        }

        List<IActivityEdge> IActivityNode.Outgoing
        {
            get
            {
                return Outgoing;
            }

            set
            {
                Outgoing = value;
            }
        }

        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get
            {
                return RedefinedNode;
            }

            set
            {
                RedefinedNode = value;
            }
        }

        /// <summary>
        /// IRedefinableElement's members map to IsLeaf, RedefinedElement and RedefinitionContext,
        /// whose values SaveContent writes as an attribute and two arrays.
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get
            {
                return IsLeaf;
            }

            set
            {
                IsLeaf = value;
            }
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return RedefinedElement;
            }

            set
            {
                RedefinedElement = value;
            }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return RedefinitionContext;
            }

            set
            {
                RedefinitionContext = value;
            }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }

            set
            {
                ClientDependency = value;
            }
        }

        /// <summary>
        /// Name is not declared in this class; this forwards to the Name inherited from the base
        /// class, which LoadContent also sets from the key "name".
        /// </summary>
        string INamedElement.Name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return NameExpression;
            }

            set
            {
                NameExpression = value;
            }
        }

        /// <summary>
        /// Namespace is also a type in this namespace, so the property is reached with this and the
        /// type with its full name in LoadContent.
        /// </summary>
        INamespace INamedElement.Namespace
        {
            get
            {
                return this.Namespace;
            }

            set
            {
                this.Namespace = value;
            }
        }

        string INamedElement.QualifiedName
        {
            get
            {
                return QualifiedName;
            }

            set
            {
                QualifiedName = value;
            }
        }

        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return Visibility;
            }

            set
            {
                Visibility = value;
            }
        }

        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }

            set
            {
                OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }

            set
            {
                OwnedElement = value;
            }
        }

        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }

            set
            {
                Owner = value;
            }
        }

        /// <summary>
        /// The constructor sets no features; they keep their defaults until LoadContent or the
        /// setters run.
        /// </summary>
        public WriteVariableAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the feature called name under parentXElem. The shared XmiElement loader is
        /// tried first, and its result is kept only if it implements IWriteVariableAction.
        /// </summary>
        public new static IWriteVariableAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            IWriteVariableAction theElement = XmiElement.Load(file, owner, parentXElem, name) as IWriteVariableAction;
            if (theElement == null)
            {
                // With neither a child element nor an attribute called name there is nothing to
                // load, and the result is null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                theElement = new WriteVariableAction(file, owner);
                // An attribute without a child element is taken as a reference: its value goes to
                // SetReferenceFromAttribute and no content is read. For name "node", <p
                // node="n1"/> gives a new instance set from "n1", while <p><node .../></p> is read
                // in full through LoadContent. When both forms are present, the child element wins
                // and the attribute is ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    theElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((WriteVariableAction)theElement).LoadContent(parentXElem.Element(name));
                }
            }
            // The result is null only in the early exits above; otherwise it is the shared
            // instance, a reference, or a content-filled new instance.
            return theElement;
        }

        /// <summary>
        /// List loaders in LoadContent call this single-element overload. The shared loader's
        /// result is reused when it implements IWriteVariableAction; otherwise a new instance owned
        /// by owner is filled from xelem, so a non-null xelem always yields a non-null result.
        /// </summary>
        public new static IWriteVariableAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            IWriteVariableAction newInstance = XmiElement.Load(file, owner, xelem) as IWriteVariableAction;
            if (newInstance == null)
            {
                newInstance = new WriteVariableAction(file, owner);
                ((WriteVariableAction)newInstance).LoadContent(xelem);
            }
            return newInstance;
        }

        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every feature at its default.
            if (xelem == null)
                return;
            // Base content is read first. Each line below then reads one feature by its UML name,
            // passing this action as the parent of every nested element it creates.
            base.LoadContent(xelem);
            this.Value = InputPin.Load(this.File, this, xelem, "value");
            this.Variable = ElleRen.Core.Xmi.Elements.Uml.Variable.Load(this.File, this, xelem, "variable");
            this.Context = Classifier.Load(this.File, this, xelem, "context");
            // LoadList collects the items under the key and builds each through the given per-item
            // loader, which receives the file and parent that LoadList passes in.
            this.Input = XmiElement.LoadList<IInputPin>(this.File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            // Booleans arrive as text from an attribute or a child element and are converted by
            // XmlUtils.GetBoolean; isLeaf below is read the same way.
            this.IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            this.LocalPostcondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.LocalPrecondition = XmiElement.LoadList<IConstraint>(this.File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.Output = XmiElement.LoadList<IOutputPin>(this.File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            this.Handler = XmiElement.LoadList<IExceptionHandler>(this.File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(this.File, this, xelem, "activity");
            this.InGroup = XmiElement.LoadList<IActivityGroup>(this.File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            this.InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(this.File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            this.InPartition = XmiElement.LoadList<IActivityPartition>(this.File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            this.InStructuredNode = StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
            this.Incoming = XmiElement.LoadList<IActivityEdge>(this.File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            this.Outgoing = XmiElement.LoadList<IActivityEdge>(this.File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            // Redefined nodes, redefined elements and owned elements are loaded through the
            // loaders of their general types, ActivityNode and RedefinableElement.
            this.RedefinedNode = XmiElement.LoadList<IActivityNode>(this.File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.RedefinitionContext = XmiElement.LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and qualifiedName are plain strings taken from an attribute or an element; Name
            // is assigned through the inherited property.
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is built by VisibilityKind's own static loader, matching the instance
            // Save used in SaveContent.
            this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            // Both booleans are written as attributes before base.SaveContent and every child
            // element, because XmlTextWriter accepts attributes only while the current start tag
            // is still open. If they were moved below any written element content, the writer
            // would throw. They are written even when false.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content follows the attributes. Single references such as Value, Variable and
            // Context are then skipped when null and must implement IXmiElement, or the cast
            // throws. Name is not written by this method.
            base.SaveContent(xw);
            ((IXmiElement)Value)?.Save(xw, "value");
            ((IXmiElement)Variable)?.Save(xw, "variable");
            ((IXmiElement)Context)?.Save(xw, "context");
            // Lists go through SaveArray under the same key that LoadContent reads them from, in
            // the same order.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            ((IXmiElement)Activity)?.Save(xw, "activity");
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
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // A null qualified name is omitted instead of written as an empty element.
            if (_qualifiedName != null)
                xw.WriteElementString("qualifiedName", _qualifiedName);
            // Visibility writes itself through VisibilityKind.Save and is left out when null.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
