/*
 * Holds a UML test identity action read from and written to an XMI document: its two input pins,
 * its result pin and every property that comes through the action, activity node, redefinable,
 * named-element and element interfaces. The static Load overloads first ask the shared XmiElement
 * loader for an existing ITestIdentityAction. Only when that yields nothing do they create a new
 * instance, which either records a reference taken from an attribute or fills itself through
 * LoadContent. LoadContent passes each property to the matching element type's Load with this
 * instance as owner, and SaveContent writes the same properties back. The explicit interface
 * members forward to the public properties, so both routes share one set of backing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Class</summary>
    public class TestIdentityAction : XmiElement, ITestIdentityAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
    {
        #region Fields
        /// <summary>
        /// The pins compared by this action. First and Second are inputs and Result is the output.
        /// Each is null until loaded or assigned, and SaveContent skips a null one.
        /// </summary>
        private IInputPin _first;
        private IOutputPin _result;
        private IInputPin _second;

        /// <summary>
        /// Single-valued references such as the context, activity, owning structured node,
        /// namespace and owner stay null unless LoadContent or a caller sets them.
        /// </summary>
        private IClassifier _context;
        /// <summary>
        /// The collection fields start as empty lists, so a newly constructed element can be added
        /// to or enumerated before LoadContent runs. The public setters can still replace a list
        /// with null.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        /// <summary>
        /// Flags written as attributes by SaveContent. A new instance holds false until LoadContent
        /// reads the stored value.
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
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is a reference type here: it has its own static Load and is saved through
        /// a null-conditional call, so it is null until loaded or set.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        #endregion

        #region Constructor
        /// <summary>
        /// Internal, so outside code gets instances through the static Load methods or other code
        /// in this assembly. The parent passed here is the owning XmiElement, not the XML parent.
        /// </summary>
        internal TestIdentityAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Tags the instance with its XMI kind, so code holding only an XmiElement can tell
            // which UML element it is.
            this.XmiType = XmiType.UmlTestIdentityAction;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Load an element from an xml element.</summary>
        /// <param name="file">XmiFile - The file that contains the element</param>
        /// <param name="owner">XmiElement - The owning element</param>
        /// <param name="parentXElem">System.Xml.Linq.XElement - The element's parent</param>
        /// <param name="name">string - The attribute or element name of the element to load.  This is typically the role/accessor of the model element</param>
        /// <returns>ITestIdentityAction - The Xmi element making up a complete element loaded from xelem or it's reference declaring element</returns>
        public static ITestIdentityAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // With no parent XML element there is nothing to search, so no element is produced.
            if (parentXElem == null)
                return null;

            // The shared loader is tried first. A result of another element type fails the cast
            // and is treated the same as no result.
            var retObj = XmiElement.Load(file, owner, parentXElem, name) as ITestIdentityAction;
            if (retObj == null)
            {
                // A role that appears neither as a child element nor as an attribute of that name
                // means the element is absent, so null is returned and no instance is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                retObj = new TestIdentityAction(file, owner);
                // An attribute alone holds only a reference to an element declared elsewhere, so
                // just the reference is stored. When both a child element and an attribute are
                // present, the child element wins and is loaded in full. For example, <x
                // first="id1"/> stores the reference "id1", while <x><first .../></x> loads the
                // pin's content.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    retObj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((TestIdentityAction)retObj).LoadContent(parentXElem.Element(name));
            }

            return retObj;
        }

        /// <summary>
        /// Load an element from an xml element.</summary>
        /// <param name="file">XmiFile - The file that contains the element</param>
        /// <param name="owner">XmiElement - The owning element</param>
        /// <param name="xelem">XElement - The element to load</param>
        /// <returns>ITestIdentityAction - The element loaded from xelem or it's reference declaring element</returns>
        public static ITestIdentityAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // Unlike the named overload, this one loads the given element itself rather than one
            // of its children, so no reference-by-attribute path exists here.
            if (xelem == null)
                return null;

            var retObj = XmiElement.Load(file, owner, xelem) as ITestIdentityAction;
            if (retObj == null)
            {
                // The new element is always filled from xelem directly. No attribute lookup takes
                // place because no role name is given.
                retObj = new TestIdentityAction(file, owner);
                ((TestIdentityAction)retObj).LoadContent(xelem);
            }

            return retObj;
        }

        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property at its current value, such as the empty lists
            // and null references of a new instance.
            if (xelem == null)
                return;

            // The base class loads its own part first, and then this class sets its own
            // properties. A property the base also sets, such as Name below, ends with the value
            // read here.
            base.LoadContent(xelem);

            // Each role is looked up by its name under xelem. The child loaders return null when
            // the role is missing, so an absent pin leaves the property null.
            First = InputPin.Load(File, this, xelem, "first");
            Result = OutputPin.Load(File, this, xelem, "result");
            Second = InputPin.Load(File, this, xelem, "second");

            Context = Classifier.Load(File, this, xelem, "context");
            // LoadList builds each item through the given delegate, passing this instance as
            // parent so that nested elements record this action as their owner. Each collection is
            // replaced by the returned list, not appended to.
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            // The text found under this name is converted by XmlUtils.GetBoolean. The flag
            // therefore round-trips with SaveContent, which writes it with
            // XmlUtils.BooleanToString.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            // Inside this class the bare name Activity means the property of that name, so the
            // type has to be named in full to reach its static Load.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is not declared in this class, so this sets the inherited member. Name and
            // QualifiedName are plain strings read directly, not loaded as elements.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // The type is named in full because Namespace on its own would mean the property of
            // the same name.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion

        #region Saves
        /// <summary>
        /// Writes this element's content into an element that the caller has already opened.
        /// Attributes come first, then the base content, then one child element or element list per
        /// non-empty role.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only before any content of the current element, so
            // both flags are written before base.SaveContent and the child elements.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // The base content goes between the attributes and the child elements. The child
            // elements therefore follow whatever the base class writes.
            base.SaveContent(xw);

                ((IXmiElement)First)?.Save(xw, "first");
                ((IXmiElement)Result)?.Save(xw, "result");
                ((IXmiElement)Second)?.Save(xw, "second");

                ((IXmiElement)Context)?.Save(xw, "context");
                // Collections are written through SaveArray under their role names, matching the
                // names LoadContent looks up, so a saved element can be loaded back.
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
                // QualifiedName is written as a child element, not an attribute, and only when it
                // is set. On loading, LoadContent reads it back through the attribute-or-element
                // lookup.
                if (QualifiedName != null)
                    xw.WriteElementString("qualifiedName", QualifiedName);
                // Visibility uses its own Save method and is skipped when null.
                Visibility?.Save(xw, "visibility");
                SaveArray(xw, "ownedComment", OwnedComment);
                SaveArray(xw, "ownedElement", OwnedElement);
                ((IXmiElement)Owner)?.Save(xw, "owner");
        }
        #endregion

        #region Properties (XElement: IXmiFileElement)
        /// <summary>
        /// Plain properties with no checks or change tracking. A setter stores whatever it is
        /// given, including null for the lists.
        /// </summary>
        public IInputPin First { get => _first; set => _first = value; }
        public IOutputPin Result { get => _result; set => _result = value; }
        public IInputPin Second { get => _second; set => _second = value; }
        public IClassifier Context { get => _context; set => _context = value; }
        /// <summary>
        /// Collection</summary>
        public List<IInputPin> Input { get => _input; set => _input = value; }
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        /// <summary>
        /// Collection</summary>
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        /// <summary>
        /// Collection</summary>
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        /// <summary>
        /// Collection</summary>
        public List<IOutputPin> Output { get => _output; set => _output = value; }
        /// <summary>
        /// Collection</summary>
        public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
        public IActivity Activity { get => _activity; set => _activity = value; }
        /// <summary>
        /// Collection</summary>
        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        /// <summary>
        /// Collection</summary>
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        /// <summary>
        /// Collection</summary>
        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        /// <summary>
        /// Collection</summary>
        public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        /// <summary>
        /// Collection</summary>
        public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        /// <summary>
        /// Collection</summary>
        public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        /// <summary>
        /// Collection</summary>
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        /// <summary>
        /// Collection</summary>
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        /// <summary>
        /// Collection</summary>
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        /// <summary>
        /// Collection</summary>
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        /// <summary>
        /// Collection</summary>
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        /// <summary>
        /// Explicit interface implementations that forward to the public properties. Code holding
        /// IAction, IActivityNode, INamedElement or another of the interfaces therefore reads and
        /// replaces the same fields, and a list set through one interface is the list seen through
        /// the others.
        /// </summary>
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
        #endregion
    }
}
