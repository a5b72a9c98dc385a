/*
 * Models a UML clear-variable action node, read from and written back to an XMI document. The two
 * static Load overloads first ask the shared XmiElement.Load for an element. They build a new
 * ClearVariableAction only when that call returns nothing usable, then fill it through
 * LoadContent, which reads each property from a child element or attribute of the same name.
 * SaveContent writes the two boolean flags as attributes, then the base content, then nested
 * elements and lists in a fixed order. Each property is a plain backing field, exposed publicly
 * and again through explicit interface members that forward to it, so both views share one value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The element inherits from XmiElement and carries the combined properties of Action,
    /// ExecutableNode, ActivityNode, RedefinableElement, NamedElement and Element, each grouped in
    /// its own region below.
    /// </summary>
    public class ClearVariableAction : XmiElement, IClearVariableAction
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly gets instances through the
        /// static Load methods rather than constructing them directly.
        /// </summary>
        internal ClearVariableAction(XmiFile file, XmiElement parent): base(file, parent)
        {
            // This type tag is set on every instance the constructor creates, so it holds for
            // elements built through either Load overload.
            XmiType = XmiType.UmlClearVariableAction;
        }

        /// <summary>
        /// Resolves the child element or attribute called name under parentXElem. It returns null
        /// when the parent is null, or when the lookup fails and neither a child element nor an
        /// attribute with that name exists.
        /// </summary>
        public static IClearVariableAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            // If the base lookup returns an object that does not implement IClearVariableAction,
            // the as cast gives null and execution falls through to build a fresh instance.
            IClearVariableAction elem = XmiElement.Load(file, owner, parentXElem, name) as IClearVariableAction;
            if (elem == null)
            {
                // if it's null, make sure the element exists

                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    // Neither a child element nor an attribute is present, so there is nothing to
                    // load and null is returned instead of an empty action.
                    return null;
                }

                // The owner passed in becomes the parent of the new element.
                elem = new ClearVariableAction(file, owner);
                // A child element takes priority over an attribute. Only when the name appears
                // solely as an attribute, for example variable="x" with no variable child, is the
                // value treated as a reference.
                if (parentXElem.Element(name)==null && parentXElem.Attribute(name)!=null)
                {
                    // In the reference case only the attribute text is recorded, and LoadContent
                    // is not run, so all other properties keep their field defaults.
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ClearVariableAction)elem).LoadContent(parentXElem.Element(name));
                }
            }

            // The result is either the element returned by the base lookup or the newly built and
            // filled instance.
            return elem;
        }

        /// <summary>
        /// Unlike the named overload, this one receives the element itself. It has no
        /// attribute-reference path and always runs LoadContent on a new instance when the base
        /// lookup yields nothing usable.
        /// </summary>
        public static IClearVariableAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            IClearVariableAction elem = XmiElement.Load(file, owner, xelem) as IClearVariableAction;
            if (elem == null)
            {
                // The new instance is parented to owner and filled from xelem.
                elem = new ClearVariableAction(file, owner);
                ((ClearVariableAction)elem).LoadContent(xelem);
            }

            return elem;
        }

        /// <summary>
        /// A null element returns at once and leaves every property at its field default.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }

            // Base content is loaded first, before any of the properties this class declares.
            base.LoadContent(xelem);
            // Single-valued properties are read with each target type's own Load, passing this
            // element as the owner of whatever is loaded.
            Variable = ElleRen.Core.Xmi.Elements.Uml.Variable.Load(File, this, xelem, "variable");
            Context = Classifier.Load(File, this, xelem, "context");
            // Each LoadList call replaces the list held in the backing field, so the empty list
            // created by the field initializer is discarded and not appended to.
            Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", InputPin.Load);
            // The flag is read from either an attribute or a child element of the same name, and
            // then converted with XmlUtils.GetBoolean.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", Constraint.Load);
            LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", Constraint.Load);
            Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", OutputPin.Load);
            Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", ExceptionHandler.Load);
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", ActivityGroup.Load);
            InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", InterruptibleActivityRegion.Load);
            InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", ActivityPartition.Load);
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", ActivityEdge.Load);
            Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", ActivityEdge.Load);
            RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", ActivityNode.Load);
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", RedefinableElement.Load);
            RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", Classifier.Load);
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", Dependency.Load);
            // Name has no backing field in this class; the assignment goes to a member inherited
            // from the base.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", Comment.Load);
            // Owned elements are loaded as IRedefinableElement, matching the type of the
            // OwnedElement list.
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", RedefinableElement.Load);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes this element's content into the open start tag and body. The order of calls
        /// matters, as the first lines show.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Attributes are written first because XmlTextWriter accepts them only while the start
            // tag is still open. Once the base or any child element emits content, further
            // attributes can no longer be added.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content follows the attributes and comes before every child element this class
            // writes.
            base.SaveContent(xw);
            // Null single-valued properties are skipped through the null-conditional call, while
            // lists are written through SaveArray under their element names.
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
            // QualifiedName is always written as a child element, even though loading accepts it
            // as either an attribute or an element.
            if (QualifiedName!=null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }

            // Visibility is held as the concrete VisibilityKind type rather than an interface, but
            // it is saved through the same null-conditional pattern.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is the last item written, matching the order in which LoadContent reads it.
            Owner?.Save(xw, "owner");
        }

        #region ClearVariableAction
        /// <summary>
        /// Single-valued references start as null, so LoadContent and SaveContent both tolerate
        /// their absence.
        /// </summary>
        private IVariable _variable = null;
        public IVariable Variable { get => _variable; set => _variable = value; }
        /// <summary>
        /// The explicit interface member forwards to the public property, so reads and writes
        /// through IVariableAction and through the class share the same field.
        /// </summary>
        IVariable IVariableAction.Variable { get => Variable; set => Variable = value; }
        #endregion
        #region Action
        private IClassifier _context = null;
        public IClassifier Context { get => _context; set => _context = value; }
        IClassifier IAction.Context { get => Context; set => Context = value; }
        /// <summary>
        /// Lists start empty rather than null, so callers can add items straight away; the setter,
        /// however, stores whatever it is given.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        public List<IInputPin> Input { get => _input; set => _input = value; }
        List<IInputPin> IAction.Input { get => Input; set => Input = value; }
        /// <summary>
        /// The flag defaults to false until LoadContent reads a value, and SaveContent always
        /// writes it as an attribute.
        /// </summary>
        private bool _isLocallyReentrant = false;
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
        private List<IOutputPin> _output = new List<IOutputPin>();
        public List<IOutputPin> Output { get => _output; set => _output = value; }
        List<IOutputPin> IAction.Output { get => Output; set => Output = value; }
        #endregion
        #region ExecutableNode
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        public List<IExceptionHandler> Handler { get => _handler; set => _handler = value; }
        List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }
        #endregion
        #region ActivityNode
        private IActivity _activity = null;
        public IActivity Activity { get => _activity; set => _activity = value; }
        IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
        List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
        List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
        private IStructuredActivityNode _inStructuredNode = null;
        public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
        IStructuredActivityNode IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
        List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
        List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
        List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }
        #endregion
        #region RedefinableElement
        /// <summary>
        /// IsLeaf defaults to false and, like IsLocallyReentrant, is always written as an
        /// attribute.
        /// </summary>
        private bool _isLeaf = false;
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
        #endregion
        #region NamedElement
        /// <summary>
        /// The interface member forwards to the inherited Name, since this class declares no Name
        /// field of its own.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        private IStringExpression _nameExpression = null;
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        private INamespace _namespace = null;
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        private string _qualifiedName = null;
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        /// <summary>
        /// Visibility is the only property in this region whose field type is a concrete class
        /// rather than an interface.
        /// </summary>
        private VisibilityKind _visibility = null;
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        #endregion
        #region Element
        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        /// <summary>
        /// Owned elements are typed as IRedefinableElement, the same type used for Owner below.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        /// <summary>
        /// Owner is a separate field set by LoadContent from the owner entry, independent of the
        /// parent passed to the constructor.
        /// </summary>
        private IRedefinableElement _owner = null;
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion

    }
}
