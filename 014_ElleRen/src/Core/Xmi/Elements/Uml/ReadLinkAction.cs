/*
 * Models a UML read-link action as an XMI element that can be read from and written back to XML.
 * Each UML property is stored in a private field behind a public property, and the explicit
 * interface members forward to those public properties, so a read or write through any interface
 * reaches the same field. The two static Load overloads first try XmiElement.Load and cast the
 * result. Only when that gives no IReadLinkAction do they build a new instance, then either record
 * a reference taken from an attribute or parse the element through LoadContent. SaveContent
 * mirrors LoadContent, writing the two boolean flags as attributes and every other property as
 * child content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// One class serves both as the in-memory node and as its own XML reader and writer, so a new
    /// property needs a field, a LoadContent line and a SaveContent line to survive a round trip.
    /// </summary>
    public class ReadLinkAction : XmiElement, IReadLinkAction
    {
        /// <summary>
        /// Single-valued references such as this one start as null, and SaveContent skips them
        /// while they stay null.
        /// </summary>
        private IOutputPin _result;
        public IOutputPin Result {get=>_result; set=>_result = value;}
        /// <summary>
        /// List fields start empty rather than null, so callers can add items to a freshly
        /// constructed instance. LoadContent later replaces each list with a new one instead of
        /// appending to it.
        /// </summary>
        private List<ILinkEndData> _endData = new List<ILinkEndData>();
        /// <summary>
        /// The explicit interface members call the public property rather than the field, so a
        /// setter added to the public property later also runs for interface callers.
        /// </summary>
        List<ILinkEndData> ILinkAction.EndData {get=>EndData; set=>EndData = value;}
        public List<ILinkEndData> EndData {get=>_endData; set=>_endData = value;}
        private List<IInputPin> _inputValue = new List<IInputPin>();
        List<IInputPin> ILinkAction.InputValue {get=>InputValue; set=>InputValue = value;}
        public List<IInputPin> InputValue {get=>_inputValue; set=>_inputValue = value;}
        private IClassifier _context;
        IClassifier IAction.Context {get=>Context; set=>Context = value;}
        public IClassifier Context {get=>_context; set=>_context = value;}
        private List<IInputPin> _input = new List<IInputPin>();
        List<IInputPin> IAction.Input {get=>Input; set=>Input = value;}
        public List<IInputPin> Input {get=>_input; set=>_input = value;}
        private bool _isLocallyReentrant;
        bool IAction.IsLocallyReentrant {get=>IsLocallyReentrant; set=>IsLocallyReentrant = value;}
        public bool IsLocallyReentrant {get=>_isLocallyReentrant; set=>_isLocallyReentrant = value;}
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        List<IConstraint> IAction.LocalPostcondition {get=>LocalPostcondition; set=>LocalPostcondition = value;}
        public List<IConstraint> LocalPostcondition {get=>_localPostcondition; set=>_localPostcondition = value;}
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        List<IConstraint> IAction.LocalPrecondition {get=>LocalPrecondition; set=>LocalPrecondition = value;}
        public List<IConstraint> LocalPrecondition {get=>_localPrecondition; set=>_localPrecondition = value;}
        private List<IOutputPin> _output = new List<IOutputPin>();
        List<IOutputPin> IAction.Output {get=>Output; set=>Output = value;}
        public List<IOutputPin> Output {get=>_output; set=>_output = value;}
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        List<IExceptionHandler> IExecutableNode.Handler {get=>Handler; set=>Handler = value;}
        public List<IExceptionHandler> Handler {get=>_handler; set=>_handler = value;}
        private IActivity _activity;
        IActivity IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
        public IActivity Activity {get=>_activity; set=>_activity = value;}
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        List<IActivityGroup> IActivityNode.InGroup {get=>InGroup; set=>InGroup = value;}
        public List<IActivityGroup> InGroup {get=>_inGroup; set=>_inGroup = value;}
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion {get=>InInterruptibleRegion; set=>InInterruptibleRegion = value;}
        public List<IInterruptibleActivityRegion> InInterruptibleRegion {get=>_inInterruptibleRegion; set=>_inInterruptibleRegion = value;}
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        List<IActivityPartition> IActivityNode.InPartition {get=>InPartition; set=>InPartition = value;}
        public List<IActivityPartition> InPartition {get=>_inPartition; set=>_inPartition = value;}
        private IStructuredActivityNode _inStructuredNode;
        IStructuredActivityNode IActivityNode.InStructuredNode {get=>InStructuredNode; set=>InStructuredNode = value;}
        public IStructuredActivityNode InStructuredNode {get=>_inStructuredNode; set=>_inStructuredNode = value;}
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        List<IActivityEdge> IActivityNode.Incoming {get=>Incoming; set=>Incoming = value;}
        public List<IActivityEdge> Incoming {get=>_incoming; set=>_incoming = value;}
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        List<IActivityEdge> IActivityNode.Outgoing {get=>Outgoing; set=>Outgoing = value;}
        public List<IActivityEdge> Outgoing {get=>_outgoing; set=>_outgoing = value;}
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        List<IActivityNode> IActivityNode.RedefinedNode {get=>RedefinedNode; set=>RedefinedNode = value;}
        public List<IActivityNode> RedefinedNode {get=>_redefinedNode; set=>_redefinedNode = value;}
        private bool _isLeaf;
        bool IRedefinableElement.IsLeaf {get=>IsLeaf; set=>IsLeaf = value;}
        public bool IsLeaf {get=>_isLeaf; set=>_isLeaf = value;}
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        List<IRedefinableElement> IRedefinableElement.RedefinedElement {get=>RedefinedElement; set=>RedefinedElement = value;}
        public List<IRedefinableElement> RedefinedElement {get=>_redefinedElement; set=>_redefinedElement = value;}
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        List<IClassifier> IRedefinableElement.RedefinitionContext {get=>RedefinitionContext; set=>RedefinitionContext = value;}
        public List<IClassifier> RedefinitionContext {get=>_redefinitionContext; set=>_redefinitionContext = value;}
        private List<IDependency> _clientDependency = new List<IDependency>();
        List<IDependency> INamedElement.ClientDependency {get=>ClientDependency; set=>ClientDependency = value;}
        public List<IDependency> ClientDependency {get=>_clientDependency; set=>_clientDependency = value;}
        /// <summary>
        /// Name has no field in this class; the interface property forwards to the inherited Name.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        private IStringExpression _nameExpression;
        IStringExpression INamedElement.NameExpression {get=>NameExpression; set=>NameExpression = value;}
        public IStringExpression NameExpression {get=>_nameExpression; set=>_nameExpression = value;}
        private INamespace _namespace;
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        public INamespace Namespace {get=>_namespace; set=>_namespace = value;}
        private string _qualifiedName;
        string INamedElement.QualifiedName {get=>QualifiedName; set=>QualifiedName = value;}
        public string QualifiedName {get=>_qualifiedName; set=>_qualifiedName = value;}
        private VisibilityKind _visibility;
        VisibilityKind INamedElement.Visibility {get=>Visibility; set=>Visibility = value;}
        public VisibilityKind Visibility {get=>_visibility; set=>_visibility = value;}
        private List<IComment> _ownedComment = new List<IComment>();
        List<IComment> IElement.OwnedComment {get=>OwnedComment; set=>OwnedComment = value;}
        public List<IComment> OwnedComment {get=>_ownedComment; set=>_ownedComment = value;}
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        List<IRedefinableElement> IElement.OwnedElement {get=>OwnedElement; set=>OwnedElement = value;}
        public List<IRedefinableElement> OwnedElement {get=>_ownedElement; set=>_ownedElement = value;}
        private IRedefinableElement _owner;
        IRedefinableElement IElement.Owner {get=>Owner; set=>Owner = value;}
        public IRedefinableElement Owner {get=>_owner; set=>_owner = value;}
        /// <summary>
        /// Construction is internal, so outside code obtains instances through the static Load
        /// methods. Setting XmiType here tags the instance as a read-link action for code that
        /// switches on that value.
        /// </summary>
        internal ReadLinkAction (XmiFile file, XmiElement parent) : base (file, parent)
        {
            this.XmiType = XmiType.UmlReadLinkAction;
        }
        /// <summary>
        /// Loads the member called name from inside parentXElem, where name may be a child element
        /// or an attribute. For example, with an attribute result="id1" and no result child, a new
        /// instance is created and "id1" is stored as a reference. With a result child element,
        /// that element is parsed instead.
        /// </summary>
        public static IReadLinkAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if(parentXElem == null)
                return null;
            // The as cast yields null both when XmiElement.Load finds nothing and when it returns
            // an element of some other type, and either case falls through to building a new
            // instance.
            IReadLinkAction a = XmiElement.Load(file, owner, parentXElem, name) as IReadLinkAction;
            if(a == null)
            {
                // Returns null when parentXElem has neither a child element nor an attribute with
                // that name, so an absent optional member stays null on the owner.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                a = new ReadLinkAction(file, owner);
                // A child element takes precedence: the attribute is used as a reference only when
                // no element of that name exists, even if both are present.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    a.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((ReadLinkAction)a).LoadContent(parentXElem.Element(name));
            }
            return a;
        }
        /// <summary>
        /// Unlike the named overload, this one is handed the element itself, so there is no
        /// attribute-reference path and a newly built instance is always filled from xelem.
        /// </summary>
        public static IReadLinkAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if(xelem == null)
                return null;
            IReadLinkAction a = XmiElement.Load(file, owner, xelem) as IReadLinkAction;
            if(a == null)
            {
                a = new ReadLinkAction(file, owner);
                ((ReadLinkAction)a).LoadContent(xelem);
            }
            return a;
        }
        /// <summary>
        /// Fills every property from xelem after the base class has read its own part. Each nested
        /// Load receives this as the parent, so child pins, constraints and edges are owned by this
        /// action. A null xelem returns before the base call and leaves all defaults untouched.
        /// </summary>
        protected override void LoadContent (XElement xelem)
        {
            if(xelem == null) return;
            base.LoadContent(xelem);
            // Single-valued members go through the named Load overload, so each may come from a
            // nested element or from an attribute holding a reference.
            Result = OutputPin.Load(File, this, xelem, "result");
            // LoadList is given a factory that turns each matching element into a typed item. The
            // result replaces the whole list, discarding anything the list held before loading.
            EndData = LoadList<ILinkEndData>(File, this, xelem, "endData", (file, parent, elem) => LinkEndData.Load(file, parent, elem));
            InputValue = LoadList<IInputPin>(File, this, xelem, "inputValue", (file, parent, elem) => InputPin.Load(file, parent, elem));
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            // GetAttributeOrElementValue accepts the flag either as an attribute or as a child
            // element. SaveContent writes the attribute form, so a saved file reads back the same
            // way.
            IsLocallyReentrant = xelem.GetAttributeOrElementValue("isLocallyReentrant").GetBoolean();
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            // Uml.Activity is written out in full because the property named Activity would
            // otherwise hide the type name inside this class. Uml.Namespace further down is
            // qualified for the same reason.
            Activity = Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings read straight from the XML, unlike
            // NameExpression, which is loaded as a nested element.
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Writes this action's content into an element the caller has already opened. The order of
        /// children differs from the order in LoadContent; LoadContent looks each member up by
        /// name.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both flags are written before base.SaveContent and before any child element, because
            // XmlTextWriter accepts attributes only while the start tag is still open. Moving
            // these lines below a child write makes the writer throw.
            xw.WriteAttributeString("isLocallyReentrant", _isLocallyReentrant.BooleanToString());
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
            base.SaveContent(xw);
            ((IXmiElement)Result)?.Save(xw, "result");
            // Lists are written with SaveArray under the same names LoadContent passes to
            // LoadList, which is what lets a saved list load back into the same property.
            SaveArray(xw, "endData", EndData);
            SaveArray(xw, "inputValue", InputValue);
            ((IXmiElement)Context)?.Save(xw, "context");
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
            // QualifiedName is written as a child element, and only when it is non-null. An empty
            // string is still written.
            if(_qualifiedName != null)
                xw.WriteElementString("qualifiedName", _qualifiedName);
            // Visibility uses the field directly and is skipped when unset; otherwise
            // VisibilityKind writes itself under the visibility name that LoadContent reads.
            _visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
        }
    }
}
