/*
 * Models one UML reclassify-object action as an XMI element, and reads it from or writes it back
 * to XML. It holds its own data (the object pin, the old and new classifier lists and the
 * replace-all flag) alongside the action, activity-node, redefinable, named and element
 * properties. The static Load overloads first ask the base XmiElement loader for a result. Only
 * when that gives nothing usable as IReclassifyObjectAction do they build a new instance and
 * either record an attribute reference or run LoadContent on a child element. LoadContent fills
 * the properties from attributes or child elements, passing this object as parent to each nested
 * loader, and SaveContent writes them back with the attributes first. Explicit interface members
 * forward to the public properties, so every interface view reads and writes the same backing
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.IO;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each property is a plain field-backed get/set with no validation or change notification.
    /// List properties start as empty lists, so they are non-null until a caller or LoadContent
    /// assigns null.
    /// </summary>
    public class ReclassifyObjectAction : XmiElement
        , IReclassifyObjectAction
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly obtains instances only through
        /// the Load methods. The owner passed in becomes the base element's parent.
        /// </summary>
        internal ReclassifyObjectAction(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its element kind at construction time, before any content is
            // loaded, so the kind is set even when Load only records a reference.
            XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlReclassifyObjectAction;
        }

        /// <summary>
        /// Loads the member called name from parentXElem, where the member may be written as a
        /// child element or as an attribute. Returns null when the parent is null or when the
        /// member is absent in both forms and the base loader found nothing.
        /// </summary>
        public static IReclassifyObjectAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent means there is nothing to read. Returning null here keeps callers
            // such as LoadContent free of null checks for optional members.
            if (parentXElem == null)
            {
                return null;
            }

            // The base loader is tried first. Because of the "as" cast, a result of some other
            // element type also counts as null, so a fresh ReclassifyObjectAction is built in that
            // case.
            IReclassifyObjectAction e = XmiElement.Load(file, owner, parentXElem, name) as IReclassifyObjectAction;
            if (e == null)
            {
                // Neither form is present, so the optional member is simply absent. No empty
                // instance is created for it.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                // The new instance's parent is owner, not parentXElem. The XML parent only locates
                // the data, while owner is the model-level container.
                e = new ReclassifyObjectAction(file, owner);
                // The attribute form is used only when there is no child element. If both exist,
                // the child element wins. For example, <x object="id7"/> records the reference
                // "id7", while <x object="id7"><object .../></x> loads the nested element and
                // ignores the attribute.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // In attribute form, the value is kept as a reference and no content is
                    // parsed. Properties stay at their defaults: empty lists, false flags and null
                    // single values.
                    e.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ReclassifyObjectAction)e).LoadContent(parentXElem.Element(name));
                }
            }
            return e;
        }

        /// <summary>
        /// Loads directly from an element that is itself the action, rather than from a named
        /// member of a parent. Unlike the named overload, there is no attribute-reference path, and
        /// any non-null element is parsed.
        /// </summary>
        public static IReclassifyObjectAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            // As in the named overload, a base result that is not an IReclassifyObjectAction is
            // treated as absent and replaced by a newly parsed instance.
            IReclassifyObjectAction e = XmiElement.Load(file, owner, xelem) as IReclassifyObjectAction;
            if (e == null)
            {
                // LoadContent runs on the same element that was handed to the base loader, so the
                // element's own attributes and children fill this instance.
                e = new ReclassifyObjectAction(file, owner);
                ((ReclassifyObjectAction)e).LoadContent(xelem);
            }
            return e;
        }

        /// <summary>
        /// Fills every property from xelem. Each nested loader receives File and this, so loaded
        /// children record this action as their parent. Reading is by name, not position, so the
        /// order of XML children does not matter, but each assignment replaces any value set before
        /// the call.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves all properties untouched, which makes the method a no-op
            // rather than a reset.
            if (xelem == null)
            {
                return;
            }

            // The base content is loaded before the properties below. Anything the base reads,
            // such as an identifier, is therefore already in place while the nested children are
            // being created.
            base.LoadContent(xelem);
            // Boolean values may come from an attribute or from a child element of the same name,
            // since they are read through GetAttributeOrElementValue and then converted.
            IsReplaceAll = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReplaceAll"));
            // LoadList receives a factory lambda that calls the element-level Classifier.Load for
            // each matching item. The lambda uses its own file and parent parameters, not the
            // outer File and this.
            NewClassifier = LoadList<IClassifier>(File, this, xelem, "newClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
            Object = InputPin.Load(File, this, xelem, "object");
            OldClassifier = LoadList<IClassifier>(File, this, xelem, "oldClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            // The fully qualified type name is needed because inside this class the simple name
            // Activity resolves to the property of the same name, not to the Activity type.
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
            // Name and QualifiedName are stored as read strings, with no parsing. A qualified name
            // found in the XML is not rebuilt from Namespace and Name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // The namespace is qualified for the same reason as Activity: the Namespace property
            // would otherwise hide the type.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner is loaded last from an "owner" member and stored as it appears in the XML. It
            // is independent of the parent passed to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes this action's content into the element the writer currently has open. The caller
        /// is expected to have started that element and to close it afterwards.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The three flags are written as attributes before anything else. XmlTextWriter
            // accepts attributes only while the start tag is still open, so writing them after a
            // child element would throw InvalidOperationException. They are always written, false
            // included.
            xw.WriteAttributeString("isReplaceAll", XmlUtils.BooleanToString(_isReplaceAll));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base content comes after these attributes and before the child elements below.
            // Any attributes the base writes are therefore still emitted while the start tag is
            // open.
            base.SaveContent(xw);
            // Lists are handed to SaveArray under the same names that LoadContent reads, so a
            // saved element can be loaded again member for member.
            SaveArray(xw, "newClassifier", this.NewClassifier);
            // Single-valued members are skipped when null, so a missing object pin produces no
            // "object" element, matching the null that Load returns for an absent member.
            Object?.Save(xw, "object");
            SaveArray(xw, "oldClassifier", this.OldClassifier);
            Context?.Save(xw, "context");
            SaveArray(xw, "input", this.Input);
            SaveArray(xw, "localPostcondition", this.LocalPostcondition);
            SaveArray(xw, "localPrecondition", this.LocalPrecondition);
            SaveArray(xw, "output", this.Output);
            SaveArray(xw, "handler", this.Handler);
            Activity?.Save(xw, "activity");
            SaveArray(xw, "inGroup", this.InGroup);
            SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
            SaveArray(xw, "inPartition", this.InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", this.Incoming);
            SaveArray(xw, "outgoing", this.Outgoing);
            SaveArray(xw, "redefinedNode", this.RedefinedNode);
            SaveArray(xw, "redefinedElement", this.RedefinedElement);
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            SaveArray(xw, "clientDependency", this.ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is written only when non-null, and always as a child element even if
            // it was read from an attribute. GetAttributeOrElementValue accepts either form on
            // reload.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #region Boolean

        /// <summary>
        /// Backing field for the replace-all flag. It defaults to false until LoadContent or a
        /// caller sets it.
        /// </summary>
        private bool _isReplaceAll;
        public bool IsReplaceAll 
        { 
            get
            {
                return _isReplaceAll;
            }
            set
            {
                _isReplaceAll = value;
            }
        }

        #endregion

        #region Classifier+

        /// <summary>
        /// The setter stores the given list reference without copying it. A caller that keeps the
        /// list it passed in will see later changes made through this property, and the reverse.
        /// </summary>
        private List<IClassifier> _newClassifier = new List<IClassifier>();
        public List<IClassifier> NewClassifier 
        { 
            get
            {
                return _newClassifier;
            }
            set
            {
                _newClassifier = value;
            }
        }

        #endregion

        #region InputPin

        /// <summary>
        /// The single input pin for the object being reclassified. It is null when the XML has no
        /// "object" member, and SaveContent then writes nothing for it.
        /// </summary>
        private IInputPin _object;
        public IInputPin Object 
        { 
            get
            {
                return _object;
            }
            set
            {
                _object = value;
            }
        }

        #endregion

        #region Classifier+

        /// <summary>
        /// Same replace-by-reference rule as the new-classifier list. LoadContent assigns whatever
        /// LoadList returns.
        /// </summary>
        private List<IClassifier> _oldClassifier = new List<IClassifier>();
        public List<IClassifier> OldClassifier 
        { 
            get
            {
                return _oldClassifier;
            }
            set
            {
                _oldClassifier = value;
            }
        }

        #endregion

        #region Classifier

        /// <summary>
        /// The public Context property and IAction.Context both read and write this one field.
        /// </summary>
        private IClassifier _context;
        public IClassifier Context 
        { 
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        #endregion

        #region InputPin*

        /// <summary>
        /// Shared by the public Input property and IAction.Input. Adding to the list through either
        /// view affects the other.
        /// </summary>
        private List<IInputPin> _input = new List<IInputPin>();
        public List<IInputPin> Input 
        { 
            get
            {
                return _input;
            }
            set
            {
                _input = value;
            }
        }

        #endregion

        #region Boolean

        /// <summary>
        /// Written as an attribute by SaveContent and read back as either an attribute or an
        /// element.
        /// </summary>
        private bool _isLocallyReentrant;
        public bool IsLocallyReentrant 
        { 
            get
            {
                return _isLocallyReentrant;
            }
            set
            {
                _isLocallyReentrant = value;
            }
        }

        #endregion

        #region Constraint*

        /// <summary>
        /// The postcondition and precondition lists are separate fields of the same type.
        /// LoadContent fills them from different member names and SaveContent writes them under
        /// those same names.
        /// </summary>
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        public List<IConstraint> LocalPostcondition 
        { 
            get
            {
                return _localPostcondition;
            }
            set
            {
                _localPostcondition = value;
            }
        }

        #endregion

        #region Constraint*

        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        public List<IConstraint> LocalPrecondition 
        { 
            get
            {
                return _localPrecondition;
            }
            set
            {
                _localPrecondition = value;
            }
        }

        #endregion

        #region OutputPin+

        /// <summary>
        /// Output pins loaded with the element-level OutputPin.Load factory. An empty list when the
        /// XML has none.
        /// </summary>
        private List<IOutputPin> _output = new List<IOutputPin>();
        public List<IOutputPin> Output 
        { 
            get
            {
                return _output;
            }
            set
            {
                _output = value;
            }
        }

        #endregion

        #region ExceptionHandler*

        /// <summary>
        /// Exception handlers, also exposed through IExecutableNode.Handler, which returns this
        /// same list.
        /// </summary>
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
        public List<IExceptionHandler> Handler 
        { 
            get
            {
                return _handler;
            }
            set
            {
                _handler = value;
            }
        }

        #endregion

        #region Activity

        /// <summary>
        /// The containing activity, loaded from an "activity" member. It is null when absent and
        /// then skipped on save.
        /// </summary>
        private IActivity _activity;
        public IActivity Activity 
        { 
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
            }
        }

        #endregion

        #region ActivityGroup*

        /// <summary>
        /// The in-group, interruptible-region and partition lists are independent of one another.
        /// LoadContent does not cross-link them or make them consistent.
        /// </summary>
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        public List<IActivityGroup> InGroup 
        { 
            get
            {
                return _inGroup;
            }
            set
            {
                _inGroup = value;
            }
        }

        #endregion

        #region InterruptibleActivityRegion*

        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        public List<IInterruptibleActivityRegion> InInterruptibleRegion 
        { 
            get
            {
                return _inInterruptibleRegion;
            }
            set
            {
                _inInterruptibleRegion = value;
            }
        }

        #endregion

        #region ActivityPartition*

        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        public List<IActivityPartition> InPartition 
        { 
            get
            {
                return _inPartition;
            }
            set
            {
                _inPartition = value;
            }
        }

        #endregion

        #region StructuredActivityNode

        /// <summary>
        /// The enclosing structured node, if any. It is a single reference, unlike the list-valued
        /// group memberships.
        /// </summary>
        private IStructuredActivityNode _inStructuredNode;
        public IStructuredActivityNode InStructuredNode 
        { 
            get
            {
                return _inStructuredNode;
            }
            set
            {
                _inStructuredNode = value;
            }
        }

        #endregion

        #region ActivityEdge*

        /// <summary>
        /// Incoming and outgoing edges are stored as separate lists of the same type. They are
        /// filled only from the XML, with nothing derived from the edges themselves.
        /// </summary>
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        public List<IActivityEdge> Incoming 
        { 
            get
            {
                return _incoming;
            }
            set
            {
                _incoming = value;
            }
        }

        #endregion

        #region ActivityEdge*

        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        public List<IActivityEdge> Outgoing 
        { 
            get
            {
                return _outgoing;
            }
            set
            {
                _outgoing = value;
            }
        }

        #endregion

        #region ActivityNode*

        /// <summary>
        /// Nodes this one redefines. Read and written under "redefinedNode", separately from the
        /// RedefinedElement list.
        /// </summary>
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        public List<IActivityNode> RedefinedNode 
        { 
            get
            {
                return _redefinedNode;
            }
            set
            {
                _redefinedNode = value;
            }
        }

        #endregion

        #region Boolean

        /// <summary>
        /// The leaf flag, written as an attribute alongside the other two booleans.
        /// </summary>
        private bool _isLeaf;
        public bool IsLeaf 
        { 
            get
            {
                return _isLeaf;
            }
            set
            {
                _isLeaf = value;
            }
        }

        #endregion

        #region RedefinableElement+

        /// <summary>
        /// Redefined elements, kept apart from RedefinedNode even though both describe
        /// redefinition. Each is loaded and saved under its own name.
        /// </summary>
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> RedefinedElement 
        { 
            get
            {
                return _redefinedElement;
            }
            set
            {
                _redefinedElement = value;
            }
        }

        #endregion

        #region Classifier*

        /// <summary>
        /// Classifiers forming the redefinition context, loaded with the same Classifier factory as
        /// the classifier lists.
        /// </summary>
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        public List<IClassifier> RedefinitionContext 
        { 
            get
            {
                return _redefinitionContext;
            }
            set
            {
                _redefinitionContext = value;
            }
        }

        #endregion

        #region Dependency*

        /// <summary>
        /// Client dependencies, exposed as well through INamedElement.ClientDependency.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency 
        { 
            get
            {
                return _clientDependency;
            }
            set
            {
                _clientDependency = value;
            }
        }

        #endregion

        #region StringExpression

        /// <summary>
        /// Optional expression form of the name. It is saved only when non-null, independently of
        /// the plain Name string.
        /// </summary>
        private IStringExpression _nameExpression;
        public IStringExpression NameExpression 
        { 
            get
            {
                return _nameExpression;
            }
            set
            {
                _nameExpression = value;
            }
        }

        #endregion

        #region Namespace

        /// <summary>
        /// The namespace reference as read from the XML. It has no link to QualifiedName.
        /// </summary>
        private INamespace _namespace;
        public INamespace Namespace 
        { 
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
            }
        }

        #endregion

        #region String

        /// <summary>
        /// Null when the XML has no qualifiedName, which is what makes SaveContent omit the
        /// element.
        /// </summary>
        private string _qualifiedName;
        public string QualifiedName 
        { 
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }

        #endregion

        #region VisibilityKind

        /// <summary>
        /// Visibility is loaded through VisibilityKind.Load and saved with its own Save method,
        /// both guarded against null in SaveContent.
        /// </summary>
        private VisibilityKind _visibility;
        public VisibilityKind Visibility 
        { 
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        #endregion

        #region Comment*

        /// <summary>
        /// Comments owned by this element, loaded with the Comment factory.
        /// </summary>
        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment 
        { 
            get
            {
                return _ownedComment;
            }
            set
            {
                _ownedComment = value;
            }
        }

        #endregion

        #region RedefinableElement*

        /// <summary>
        /// Owned elements, loaded through the RedefinableElement factory under "ownedElement".
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement 
        { 
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }

        #endregion

        #region RedefinableElement

        /// <summary>
        /// Owner reference read from the XML. The parent given to the constructor is handled by the
        /// base class and is not stored here.
        /// </summary>
        private IRedefinableElement _owner;
        public IRedefinableElement Owner 
        { 
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        #endregion

        #region IAction

        /// <summary>
        /// The explicit interface members below add no logic of their own; each one forwards to the
        /// public property of the same name. Changing a public property's behaviour therefore
        /// changes what every interface caller sees.
        /// </summary>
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

        #endregion

        #region IExecutableNode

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

        #endregion

        #region IActivityNode

        /// <summary>
        /// Returns the same activity field as the public Activity property.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get
            {
                return (IActivity)this.Activity;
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

        #endregion

        #region IRedefinableElement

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

        #endregion

        #region INamedElement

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
        /// Name is the base class's property, so the INamedElement view reads and writes the value
        /// that LoadContent fills from "name".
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
        /// Forwards to the public Namespace property, so both views share one field.
        /// </summary>
        INamespace INamedElement.Namespace
        {
            get
            {
                return (INamespace)this.Namespace;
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

        #endregion

        #region IElement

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

        /// <summary>
        /// The last forwarding member. IElement callers see the same Owner that LoadContent read
        /// from the "owner" member.
        /// </summary>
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

        #endregion
    }
}
