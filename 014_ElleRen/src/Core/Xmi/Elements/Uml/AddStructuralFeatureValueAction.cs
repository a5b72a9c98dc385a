/*
 * Holds a UML action that adds a value to a structural feature, and reads and writes it as XMI.
 * The static Load overloads first try the base XmiElement.Load and return its result if it already
 * implements IAddStructuralFeatureValueAction. Otherwise they build a new instance and either
 * record an attribute value as a reference or parse the child element through LoadContent.
 * LoadContent fills every field by calling each referenced type's own Load with this instance as
 * owner. SaveContent writes the three booleans as attributes, then the base content, then each
 * reference and list as child elements. The explicit interface members forward to the public
 * properties, so both views share one set of fields.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The constructor is internal, so code outside the assembly gets instances only through the
    /// static Load methods.
    /// </summary>
    public class AddStructuralFeatureValueAction : XmiElement, IAddStructuralFeatureValueAction
    {
        #region Variables
        /// <summary>
        /// List fields start as empty lists, so a new instance has no null collection before
        /// LoadContent runs. LoadContent later replaces each list with whatever LoadList returns.
        /// </summary>
        protected List<IInputPin> _input = new List<IInputPin>();
        /// <summary>
        /// Single-valued references start as null and stay null until LoadContent or a setter
        /// assigns them. SaveContent skips any reference that is null.
        /// </summary>
        protected IInputPin? _insertAt;
        protected bool _isLocallyReentrant;
        /// <summary>
        /// The three bool fields default to false. They are the only members that SaveContent
        /// writes as attributes.
        /// </summary>
        protected bool _isReplaceAll;
        protected List<IConstraint> _localPostcondition = new List<IConstraint>();
        protected List<IConstraint> _localPrecondition = new List<IConstraint>();
        protected List<IOutputPin> _output = new List<IOutputPin>();
        protected IOutputPin? _result;
        protected IInputPin? _value;
        protected IInputPin? _object;
        protected IStructuralFeature? _structuralFeature;
        protected IClassifier? _context;
        protected List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        protected IActivity? _activity;
        protected List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        protected List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        protected List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        protected IStructuredActivityNode? _inStructuredNode;
        protected List<IActivityEdge> _incoming = new List<IActivityEdge>();
        protected List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        protected List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        protected bool _isLeaf;
        protected List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        protected List<IClassifier> _redefinitionContext = new List<IClassifier>();
        protected List<IDependency> _clientDependency = new List<IDependency>();
        protected IStringExpression? _nameExpression;
        protected INamespace? _namespace;
        protected string? _qualifiedName;
        /// <summary>
        /// Visibility is nullable, so a missing value is kept apart from any real kind. SaveContent
        /// writes it only when it is not null.
        /// </summary>
        protected VisibilityKind? _visibility;
        protected List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// OwnedElement and Owner are typed as IRedefinableElement, and LoadContent fills both
        /// through RedefinableElement.Load.
        /// </summary>
        protected List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        protected IRedefinableElement? _owner;
        #endregion

        #region Properties

        /// <summary>
        /// Every property here is a plain get and set over its field, with no validation. Assigning
        /// null is stored as given.
        /// </summary>
        public IInputPin? InsertAt
        {
            get { return _insertAt; }
            set { _insertAt = value; }
        }

        public bool IsReplaceAll
        {
            get { return _isReplaceAll; }
            set { _isReplaceAll = value; }
        }

        public IOutputPin? Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public IInputPin? Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public IInputPin? Object
        {
            get { return _object; }
            set { _object = value; }
        }

        public IStructuralFeature? StructuralFeature
        {
            get { return _structuralFeature; }
            set { _structuralFeature = value; }
        }

        public IClassifier? Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// The list setters replace the whole list instance. A caller still holding the old list
        /// will not see later changes, and changes to the old list do not reach this element.
        /// </summary>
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

        public IActivity? Activity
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

        public IStructuredActivityNode? InStructuredNode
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

        public IStringExpression? NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        public INamespace? Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string? QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public VisibilityKind? Visibility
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

        public IRedefinableElement? Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        #endregion

        #region Advanced Properties

        /// <summary>
        /// These explicit implementations let the object be used through any of its UML interfaces
        /// while reading and writing the same fields as the public properties. The trailing ! has
        /// no effect at run time, so a null still passes through unchanged.
        /// </summary>
        IOutputPin? IWriteStructuralFeatureAction.Result { get => Result!; set => Result = value!; }

        IInputPin? IWriteStructuralFeatureAction.Value { get => Value!; set => Value = value!;  }

        /// <summary>
        /// Object and StructuralFeature come from IStructuralFeatureAction; Result and Value come
        /// from IWriteStructuralFeatureAction.
        /// </summary>
        IInputPin? IStructuralFeatureAction.Object { get => Object; set => Object = value; }

        IStructuralFeature? IStructuralFeatureAction.StructuralFeature { get => StructuralFeature; set => StructuralFeature = value; }

        /// <summary>
        /// The IAction members forward to Context, Input, IsLocallyReentrant, the local conditions
        /// and Output.
        /// </summary>
        IClassifier? IAction.Context { get => Context; set => Context = value; }

        List<IInputPin> IAction.Input { get => Input; set => Input = value; }

        bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }

        List<IConstraint> IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }

        List<IConstraint> IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }

        List<IOutputPin> IAction.Output { get => Output; set => Output = value; }

        List<IExceptionHandler> IExecutableNode.Handler { get => Handler; set => Handler = value; }

        /// <summary>
        /// The IActivityNode members forward to the activity membership, group, region, partition,
        /// edge and redefinition properties declared above.
        /// </summary>
        IActivity? IActivityNode.Activity { get => Activity!; set => Activity = value; }

        List<IActivityGroup> IActivityNode.InGroup { get => InGroup; set => InGroup = value; }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }

        List<IActivityPartition> IActivityNode.InPartition { get => InPartition; set => InPartition = value; }

        IStructuredActivityNode? IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }

        List<IActivityEdge> IActivityNode.Incoming { get => Incoming; set => Incoming = value; }

        List<IActivityEdge> IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }

        List<IActivityNode> IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

        /// <summary>
        /// Name is not declared in this class. It is inherited and is assigned in LoadContent from
        /// the "name" attribute or element.
        /// </summary>
        string? INamedElement.Name { get => Name; set => Name = value; }

        IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        /// <summary>
        /// The IElement members forward to OwnedComment, OwnedElement and Owner.
        /// </summary>
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

        #endregion

        #region Constructor
        /// <summary>
        /// Construction only tags the instance with its XmiType. Every other field keeps its
        /// initializer until LoadContent or a setter runs.
        /// </summary>
        internal AddStructuralFeatureValueAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlAddStructuralFeatureValueAction;
        }
        #endregion

        #region Load AddStructuralFeatureValueAction
        /// <summary>
        /// Loads an AddStructuralFeatureValueAction from the XmiNode
        /// </summary>
        /// <param name="file">XmiFile to get OID registry from</param>
        /// <param name="owner">The Owner of this XmiElement</param>
        /// <param name="parentXElem">Parent XElement, contains Xml element to load</param>
        /// <param name="name">Name of the child XElement to load</param>
        /// <returns>A reference to the loaded XmiElement</returns>
        public static IAddStructuralFeatureValueAction? Load(XmiFile? file, XmiElement? owner, XElement? parentXElem, string name)
        {
            // With no parent element there is nothing to search, so the result is null.
            if (parentXElem == null)
                return null;

            // If the base loader already gives back an object of this interface type, that object
            // is returned unchanged and nothing below runs.
            if (XmiElement.Load(file, owner, parentXElem, name) is not IAddStructuralFeatureValueAction element)
            {
                // If neither a child element nor an attribute has the given name, the result is
                // null and no instance is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // file and owner pass through with ! even if they are null; the constructor stores
                // whatever it receives.
                element = new AddStructuralFeatureValueAction(file!, owner!);
                // An attribute with no child element of the same name is treated as a reference.
                // For example, result="a1" with no <result> child calls
                // SetReferenceFromAttribute("a1"). When a child element is present, it is parsed
                // even if an attribute of the same name also exists.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    element.SetReferenceFromAttribute(parentXElem.Attribute(name)!.GetValue());
                }
                else
                {
                    ((AddStructuralFeatureValueAction)element).LoadContent(parentXElem.Element(name));
                }
            }

            return element;
        }

        /// <summary>
        /// Loads an AddStructuralFeatureValueAction from the XmiNode
        /// </summary>
        /// <param name="file">XmiFile to get OID registry from</param>
        /// <param name="owner">The Owner of this XmiElement</param>
        /// <param name="xelem">AddStructuralFeatureValueAction XElement to load</param>
        /// <returns>A reference to the loaded XmiElement</returns>
        public static IAddStructuralFeatureValueAction? Load(XmiFile? file, XmiElement? owner, XElement? xelem)
        {
            // This overload takes the element itself rather than a parent and a name, so the only
            // early exit is a null element.
            if (xelem == null)
                return null;

            // As in the other overload, an object of this interface type returned by the base
            // loader is used as is. Otherwise a new instance parses xelem directly.
            if (XmiElement.Load(file, owner, xelem) is not IAddStructuralFeatureValueAction element)
            {
                element = new AddStructuralFeatureValueAction(file!, owner!);
                ((AddStructuralFeatureValueAction)element).LoadContent(xelem);
            }

            return element;
        }
        #endregion

        /// <summary>
        /// Reads every field from the given element, passing File and this to each type's loader so
        /// the loaded child is owned by this action.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null) return;

            // The base content is loaded before this class's own fields.
            base.LoadContent(xelem);

            // Each single reference is loaded by its XMI name. A missing one leaves the property
            // with whatever that type's Load returns for absent input.
            InsertAt = InputPin.Load(File, this, xelem, "insertAt");
            // GetAttributeOrElementValue accepts the value either as an attribute or as child
            // element text. That covers the attribute form SaveContent writes.
            IsReplaceAll = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isReplaceAll"));
            Result = OutputPin.Load(File, this, xelem, "result");
            Value = InputPin.Load(File, this, xelem, "value");
            Object = InputPin.Load(File, this, xelem, "object");
            // The type name is fully qualified because inside this class StructuralFeature refers
            // to the property; Activity and Namespace below are qualified for the same reason.
            StructuralFeature = ElleRen.Core.Xmi.Elements.Uml.StructuralFeature.Load(File, this, xelem, "structuralFeature");
            Context = Classifier.Load(File, this, xelem, "context");
            // LoadList receives the XMI name and the element type's Load method as a delegate, so
            // the same helper fills every collection.
            Input = LoadList(File, this, xelem, "input", InputPin.Load);
            // IsLocallyReentrant is read the same way as IsReplaceAll, through
            // XmlUtils.GetBoolean.
            IsLocallyReentrant = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLocallyReentrant"));
            LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", Constraint.Load);
            LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", Constraint.Load);
            Output = LoadList(File, this, xelem, "output", OutputPin.Load);
            Handler = LoadList(File, this, xelem, "handler", ExceptionHandler.Load);
            // Only this fully qualified form reaches the Activity type; the bare name would mean
            // the Activity property.
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = LoadList(File, this, xelem, "inGroup", ActivityGroup.Load);
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", InterruptibleActivityRegion.Load);
            InPartition = LoadList(File, this, xelem, "inPartition", ActivityPartition.Load);
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList(File, this, xelem, "incoming", ActivityEdge.Load);
            Outgoing = LoadList(File, this, xelem, "outgoing", ActivityEdge.Load);
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode", ActivityNode.Load);
            // IsLeaf is the third boolean. Like the other two, it is written back as an attribute.
            IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", RedefinableElement.Load);
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", Classifier.Load);
            ClientDependency = LoadList(File, this, xelem, "clientDependency", Dependency.Load);
            // Name and QualifiedName are read as raw strings, not as element references.
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            // Visibility uses VisibilityKind's own loader, which takes the same file, owner,
            // element and name arguments as the element loaders.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", Comment.Load);
            OwnedElement = LoadList(File, this, xelem, "ownedElement", RedefinableElement.Load);
            // This Owner is read from an "owner" entry in the XMI. It is separate from the owner
            // argument the Load methods pass to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes this action into the element already opened on xw. The order matters, because
        /// XmlTextWriter accepts attributes only while the start tag is still open.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The booleans are written first, before any child element, because a call to
            // WriteAttributeString after a child element has been written throws.
            xw.WriteAttributeString("isReplaceAll", XmlUtils.BooleanToString(_isReplaceAll));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // The base content follows the attributes, and this class's child elements come after
            // it.
            base.SaveContent(xw);

            ((IXmiElement?)InsertAt)?.Save(xw, "insertAt");
            ((IXmiElement?)Result)?.Save(xw, "result");
            ((IXmiElement?)Value)?.Save(xw, "value");
            ((IXmiElement?)Object)?.Save(xw, "object");
            ((IXmiElement?)StructuralFeature)?.Save(xw, "structuralFeature");
            ((IXmiElement?)Context)?.Save(xw, "context");
            // SaveArray writes each list under its XMI name, matching the names LoadContent passes
            // to LoadList.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            ((IXmiElement?)Activity)?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            ((IXmiElement?)InStructuredNode)?.Save(xw, "inStructuredNode");
            // Edges are written by the same helper as the other lists.
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            // ClientDependency is the last list written before the name-related entries.
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement?)Namespace)?.Save(xw, "namespace");
            // QualifiedName is written only when set, and as a child element. LoadContent reads it
            // back from either form.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility writes itself through its own Save and is skipped when null.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            // OwnedComment and OwnedElement are the last lists; the Owner reference is written
            // after them.
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement?)Owner)?.Save(xw, "owner");
        }
    }
}
