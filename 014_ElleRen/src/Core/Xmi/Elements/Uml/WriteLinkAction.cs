/*
 * Models a UML write-link action read from and written to an XMI document, keeping every property
 * in a private backing field. Public properties and explicit interface members both read and write
 * those same fields, so a value set through the class or through any inherited interface is seen
 * the same way. The static Load overloads either reuse what XmiElement.Load returns or build a new
 * instance and fill it through LoadContent. LoadContent reads each property from a child element
 * or attribute, and SaveContent writes two boolean attributes first, then base content, then each
 * property under its own element name.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Gets File, the parent link and the base load/save steps from XmiElement, and exposes the
    /// write-link action members through IWriteLinkAction.
    /// </summary>
    public class WriteLinkAction : XmiElement, IWriteLinkAction
    {
        /// <summary>
        /// The setter stores the given list reference as is, so later changes to the caller's list
        /// show up here, and null is accepted.
        /// </summary>
        public List<ILinkEndData> EndData
        {
            get { return _endData; }
            set { this._endData = value; }
        }

        public List<IInputPin> InputValue
        {
            get { return _inputValue; }
            set { this._inputValue = value; }
        }

        /// <summary>
        /// The single-valued properties below hold a reference or null, and stay null until
        /// LoadContent or a caller sets them.
        /// </summary>
        public IClassifier Context { get => _context; set => _context = value; }
        public List<IInputPin> Input { get => _input; set => _input = value; }
        public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
        public List<IConstraint> LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
        public List<IConstraint> LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
        public List<IOutputPin> Output { get => _output; set => _output = value; }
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
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        // Explicit interface implementations
        List<ILinkEndData> ILinkAction.EndData { get => this.EndData; set => this.EndData = value; }
        /// <summary>
        /// Each member forwards to the public property of the same name, so an element handled
        /// through ILinkAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement,
        /// INamedElement or IElement shares state with the class view.
        /// </summary>
        List<IInputPin> ILinkAction.InputValue { get => this.InputValue; set => this.InputValue = value; }
        IClassifier IAction.Context { get => this.Context; set => this.Context = value; }
        List<IInputPin> IAction.Input { get => this.Input; set => this.Input = value; }
        bool IAction.IsLocallyReentrant { get => this.IsLocallyReentrant; set => this.IsLocallyReentrant = value; }
        List<IConstraint> IAction.LocalPostcondition { get => this.LocalPostcondition; set => this.LocalPostcondition = value; }
        List<IConstraint> IAction.LocalPrecondition { get => this.LocalPrecondition; set => this.LocalPrecondition = value; }
        List<IOutputPin> IAction.Output { get => this.Output; set => this.Output = value; }
        List<IExceptionHandler> IExecutableNode.Handler { get => this.Handler; set => this.Handler = value; }
        IActivity IActivityNode.Activity { get => Activity; set => Activity = value; }
        List<IActivityGroup> IActivityNode.InGroup { get => this.InGroup; set => this.InGroup = value; }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => this.InInterruptibleRegion; set => this.InInterruptibleRegion = value; }
        List<IActivityPartition> IActivityNode.InPartition { get => this.InPartition; set => this.InPartition = value; }
        IStructuredActivityNode IActivityNode.InStructuredNode { get => this.InStructuredNode; set => this.InStructuredNode = value; }
        List<IActivityEdge> IActivityNode.Incoming { get => this.Incoming; set => this.Incoming = value; }
        List<IActivityEdge> IActivityNode.Outgoing { get => this.Outgoing; set => this.Outgoing = value; }
        List<IActivityNode> IActivityNode.RedefinedNode { get => this.RedefinedNode; set => this.RedefinedNode = value; }
        bool IRedefinableElement.IsLeaf { get => this.IsLeaf; set => this.IsLeaf = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }
        List<IDependency> INamedElement.ClientDependency { get => this.ClientDependency; set => this.ClientDependency = value; }
        /// <summary>
        /// Name is not declared in this class, so this forwards to the Name member inherited from
        /// the base type.
        /// </summary>
        string INamedElement.Name { get => this.Name; set => this.Name = value; }
        IStringExpression INamedElement.NameExpression { get => this.NameExpression; set => this.NameExpression = value; }
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string INamedElement.QualifiedName { get => this.QualifiedName; set => this.QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => this.Visibility; set => this.Visibility = value; }
        List<IComment> IElement.OwnedComment { get => this.OwnedComment; set => this.OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => this.OwnedElement; set => this.OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => this.Owner; set => this.Owner = value; }

        #region Private members
        /// <summary>
        /// Collection fields start as empty lists, so a new instance that is never loaded still
        /// hands non-null lists to callers and to SaveArray; LoadContent later replaces each one
        /// with the list LoadList returns.
        /// </summary>
        private List<ILinkEndData> _endData = new List<ILinkEndData> { };
        private List<IInputPin> _inputValue = new List<IInputPin> { };
        private List<IInputPin> _input = new List<IInputPin> { };
        private List<IConstraint> _localPostcondition = new List<IConstraint> { };
        private List<IConstraint> _localPrecondition = new List<IConstraint> { };
        private List<IOutputPin> _output = new List<IOutputPin> { };
        private List<IExceptionHandler> _handler = new List<IExceptionHandler> { };
        private List<IActivityGroup> _inGroup = new List<IActivityGroup> { };
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion> { };
        private List<IActivityPartition> _inPartition = new List<IActivityPartition> { };
        private List<IActivityEdge> _incoming = new List<IActivityEdge> { };
        private List<IActivityEdge> _outgoing = new List<IActivityEdge> { };
        private List<IActivityNode> _redefinedNode = new List<IActivityNode> { };
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement> { };
        private List<IClassifier> _redefinitionContext = new List<IClassifier> { };
        private List<IDependency> _clientDependency = new List<IDependency> { };
        /// <summary>
        /// Reference fields default to null and the booleans to false until loaded or set.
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
        private List<IComment> _ownedComment = new List<IComment> { };
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement> { };
        private IRedefinableElement _owner;
        #endregion

        /// <summary>
        /// Only passes file and parent to the base; field initializers run before the base
        /// constructor, so the empty lists already exist, and no properties are read here.
        /// </summary>
        public WriteLinkAction(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        #region IO
        /// <summary>
        /// Resolves the member called name on parentXElem into a write-link action, either as a
        /// reference or as inline content.
        /// </summary>
        public static IWriteLinkAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
        {
            // A missing parent element means there is nothing to read, so null is returned at
            // once.
            if (parentXElem == null) return null;
            // When the base lookup yields an object that is not an IWriteLinkAction, the `as` cast
            // also gives null and the code falls through to building a new instance.
            var result = XmiElement.Load(file, owner, parentXElem, name) as IWriteLinkAction;
            if (result == null)
            {
                // Neither a child element nor an attribute named name exists, so the member is
                // absent and null is returned rather than an empty action.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                result = new WriteLinkAction(file, owner);
                // Only an attribute with no child element is treated as a reference; for example
                // an attribute activity="a1" with name "activity" sets the reference from "a1".
                // When a child element exists it wins, even if an attribute of the same name is
                // also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                    ((WriteLinkAction)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }

        /// <summary>
        /// Variant for when xelem is already the action's own element, so no child or attribute
        /// lookup by name happens.
        /// </summary>
        public static IWriteLinkAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
        {
            if (xelem == null) return null;
            // Whatever the base lookup returns is used as is when it is an IWriteLinkAction; only
            // otherwise is a new instance created and filled from xelem.
            var result = XmiElement.Load(file, owner, xelem) as IWriteLinkAction;
            if (result == null)
            {
                result = new WriteLinkAction(file, owner);
                ((WriteLinkAction)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Fills every property from xelem, passing this as the owner so that loaded children point
        /// back to this action.
        /// </summary>
        protected override void LoadContent(System.Xml.Linq.XElement xelem)
        {
            // With a null element nothing runs, not even base.LoadContent, so all fields keep
            // their current values.
            if (xelem != null)
            {
                // The base content is read before the properties declared here.
                base.LoadContent(xelem);
                this.EndData = LinkEndData.LoadList<ILinkEndData>(File, this, xelem, "endData", Core.Xmi.Elements.Uml.LinkEndData.Load);
                this.InputValue = InputPin.LoadList<IInputPin>(File, this, xelem, "inputValue", Core.Xmi.Elements.Uml.InputPin.Load);
                this.Context = Classifier.Load(File, this, xelem, "context");
                this.Input = InputPin.LoadList<IInputPin>(File, this, xelem, "input", Core.Xmi.Elements.Uml.InputPin.Load);
                // The value may come from an attribute or a child element; XmlUtils.GetBoolean
                // turns that text into the flag.
                this.IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
                this.LocalPostcondition = Constraint.LoadList<IConstraint>(File, this, xelem, "localPostcondition", Core.Xmi.Elements.Uml.Constraint.Load);
                this.LocalPrecondition = Constraint.LoadList<IConstraint>(File, this, xelem, "localPrecondition", Core.Xmi.Elements.Uml.Constraint.Load);
                this.Output = OutputPin.LoadList<IOutputPin>(File, this, xelem, "output", Core.Xmi.Elements.Uml.OutputPin.Load);
                this.Handler = ExceptionHandler.LoadList<IExceptionHandler>(File, this, xelem, "handler", Core.Xmi.Elements.Uml.ExceptionHandler.Load);
                // The type is fully qualified because the property named Activity would otherwise
                // hide the Activity type inside this class.
                this.Activity = Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
                this.InGroup = ActivityGroup.LoadList<IActivityGroup>(File, this, xelem, "inGroup", Core.Xmi.Elements.Uml.ActivityGroup.Load);
                this.InInterruptibleRegion = InterruptibleActivityRegion.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load);
                this.InPartition = ActivityPartition.LoadList<IActivityPartition>(File, this, xelem, "inPartition", Core.Xmi.Elements.Uml.ActivityPartition.Load);
                this.InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
                this.Incoming = ActivityEdge.LoadList<IActivityEdge>(File, this, xelem, "incoming", Core.Xmi.Elements.Uml.ActivityEdge.Load);
                this.Outgoing = ActivityEdge.LoadList<IActivityEdge>(File, this, xelem, "outgoing", Core.Xmi.Elements.Uml.ActivityEdge.Load);
                this.RedefinedNode = ActivityNode.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", Core.Xmi.Elements.Uml.ActivityNode.Load);
                // Read the same way as isLocallyReentrant, from an attribute or a child element.
                this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
                this.RedefinedElement = RedefinableElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", Core.Xmi.Elements.Uml.RedefinableElement.Load);
                this.RedefinitionContext = Classifier.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", Core.Xmi.Elements.Uml.Classifier.Load);
                this.ClientDependency = Dependency.LoadList<IDependency>(File, this, xelem, "clientDependency", Core.Xmi.Elements.Uml.Dependency.Load);
                // Name and qualifiedName are plain text, read from an attribute or a child element
                // without building an element object.
                this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
                this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
                // Fully qualified for the same reason as Activity, since the Namespace property
                // shadows the type name.
                this.Namespace = Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
                this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
                this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
                this.OwnedComment = Comment.LoadList<IComment>(File, this, xelem, "ownedComment", Core.Xmi.Elements.Uml.Comment.Load);
                this.OwnedElement = RedefinableElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", Core.Xmi.Elements.Uml.RedefinableElement.Load);
                // Owner is loaded like any other single reference, under the element or attribute
                // named "owner".
                this.Owner = Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
            }
        }

        /// <summary>
        /// Writes this action's content into the start tag that is currently open on xw.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open, so both
            // boolean attributes are written before base.SaveContent and before any element is
            // written here.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
            // Base content is written after the attributes and before the member elements declared
            // in this class.
            base.SaveContent(xw);
            // Every collection goes through SaveArray under its XMI name, in a fixed order that
            // LoadContent does not depend on, since it looks each member up by name.
            SaveArray(xw, "endData", this.EndData);
            SaveArray(xw, "inputValue", this.InputValue);
            ((IXmiElement)this.Context)?.Save(xw, "context");
            SaveArray(xw, "input", this.Input);
            SaveArray(xw, "localPostcondition", this.LocalPostcondition);
            SaveArray(xw, "localPrecondition", this.LocalPrecondition);
            SaveArray(xw, "output", this.Output);
            SaveArray(xw, "handler", this.Handler);
            ((IXmiElement)this.Activity)?.Save(xw, "activity");
            SaveArray(xw, "inGroup", this.InGroup);
            SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
            SaveArray(xw, "inPartition", this.InPartition);
            ((IXmiElement)this.InStructuredNode)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", this.Incoming);
            SaveArray(xw, "outgoing", this.Outgoing);
            SaveArray(xw, "redefinedNode", this.RedefinedNode);
            SaveArray(xw, "redefinedElement", this.RedefinedElement);
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            SaveArray(xw, "clientDependency", this.ClientDependency);
            ((IXmiElement)this.NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)this.Namespace)?.Save(xw, "namespace");
            // qualifiedName is written as a child element, not an attribute, and only when it is
            // not null; on load it is read back the same way.
            if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
            // Visibility is skipped when null, like the other single references.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            ((IXmiElement)this.Owner)?.Save(xw, "owner");
        }
        #endregion IO
    }
}
