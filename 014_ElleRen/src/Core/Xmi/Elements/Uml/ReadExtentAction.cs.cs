/*
 * Models a UML read-extent action as an XMI element: it holds the action's references and
 * collections, reads them from an XElement and writes them back through an XmlTextWriter. The two
 * static Load overloads are the entry points. Each first asks XmiElement.Load for a result;
 * otherwise it builds a new instance and either records a reference taken from an attribute or
 * fills the instance through LoadContent. LoadContent sets every declared property from an
 * attribute or child element named after it, and nested elements are loaded with this instance as
 * their parent; SaveContent writes the values back under the same names. The explicit interface
 * members forward to the public properties, so both views read and write one backing field.
 */
using System;
using System.Xml;
using ElleRen.Core.Xmi.Elements.Uml;
namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Relies on XmiElement for File, Name, XmiType, LoadList, SaveArray and the base load and save
    /// steps that the methods below call first.
    /// </summary>
    public class ReadExtentAction : XmiElement, IReadExtentAction
    {
        #region Properties
        /// <summary>
        /// Single reference read by Classifier.Load from a "classifier" attribute or child; when it
        /// is null, SaveContent writes nothing for it.
        /// </summary>
        private IClassifier _classifier = null;
        public IClassifier Classifier { get { return _classifier; } set { _classifier = value; } }

        /// <summary>
        /// Output pin read from "result"; like the other single references, it is saved only when
        /// non-null.
        /// </summary>
        private IOutputPin _result = null;
        public IOutputPin Result { get { return _result; } set { _result = value; } }

        private IClassifier _context = null;
        public IClassifier Context { get { return _context; } set { _context = value; } }

        /// <summary>
        /// Collections start as empty lists, so callers can add items before any load. LoadContent
        /// and the setters replace the whole list instead of appending to it.
        /// </summary>
        private System.Collections.Generic.List<IInputPin> _input = new System.Collections.Generic.List<IInputPin>();
        public System.Collections.Generic.List<IInputPin> Input { get { return _input; } set { _input = value; } }

        /// <summary>
        /// Defaults to false and is read through XmlUtils.GetBoolean. SaveContent always writes it
        /// as an attribute, including when it is false.
        /// </summary>
        private bool _isLocallyReentrant = false;
        public bool IsLocallyReentrant { get { return _isLocallyReentrant; } set { _isLocallyReentrant = value; } }

        private System.Collections.Generic.List<IConstraint> _localPostcondition = new System.Collections.Generic.List<IConstraint>();
        public System.Collections.Generic.List<IConstraint> LocalPostcondition { get { return _localPostcondition; } set { _localPostcondition = value; } }

        private System.Collections.Generic.List<IConstraint> _localPrecondition = new System.Collections.Generic.List<IConstraint>();
        public System.Collections.Generic.List<IConstraint> LocalPrecondition { get { return _localPrecondition; } set { _localPrecondition = value; } }

        private System.Collections.Generic.List<IOutputPin> _output = new System.Collections.Generic.List<IOutputPin>();
        public System.Collections.Generic.List<IOutputPin> Output { get { return _output; } set { _output = value; } }

        private System.Collections.Generic.List<IExceptionHandler> _handler = new System.Collections.Generic.List<IExceptionHandler>();
        public System.Collections.Generic.List<IExceptionHandler> Handler { get { return _handler; } set { _handler = value; } }

        private IActivity _activity = null;
        public IActivity Activity { get { return _activity; } set { _activity = value; } }

        private System.Collections.Generic.List<IActivityGroup> _inGroup = new System.Collections.Generic.List<IActivityGroup>();
        public System.Collections.Generic.List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }

        private System.Collections.Generic.List<IInterruptibleActivityRegion> _inInterruptibleRegion = new System.Collections.Generic.List<IInterruptibleActivityRegion>();
        public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }

        private System.Collections.Generic.List<IActivityPartition> _inPartition = new System.Collections.Generic.List<IActivityPartition>();
        public System.Collections.Generic.List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }

        private IStructuredActivityNode _inStructuredNode = null;
        public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }

        private System.Collections.Generic.List<IActivityEdge> _incoming = new System.Collections.Generic.List<IActivityEdge>();
        public System.Collections.Generic.List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }

        private System.Collections.Generic.List<IActivityEdge> _outgoing = new System.Collections.Generic.List<IActivityEdge>();
        public System.Collections.Generic.List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }

        private System.Collections.Generic.List<IActivityNode> _redefinedNode = new System.Collections.Generic.List<IActivityNode>();
        public System.Collections.Generic.List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }

        private bool _isLeaf = false;
        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

        private System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
        public System.Collections.Generic.List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }

        private System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();
        public System.Collections.Generic.List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }

        private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
        public System.Collections.Generic.List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }

        private IStringExpression _nameExpression = null;
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

        private INamespace _namespace = null;
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

        /// <summary>
        /// Kept as a plain string: loading accepts either an attribute or an element, but saving
        /// writes an element, and only when the value is non-null.
        /// </summary>
        private string _qualifiedName = null;
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

        /// <summary>
        /// Filled by VisibilityKind.Load and saved through a null-conditional call, so an unset
        /// value produces no output.
        /// </summary>
        private VisibilityKind _visibility;
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }

        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
        public System.Collections.Generic.List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }

        /// <summary>
        /// Typed as a list of IRedefinableElement, matching the IElement.OwnedElement member that
        /// forwards to it.
        /// </summary>
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
        public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }

        private IRedefinableElement _owner = null;
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        #endregion
        #region IAction Explicit Members
        /// <summary>
        /// Each explicit member below only forwards to the public property of the same name. A set
        /// through an interface therefore replaces the same field that the class-typed property
        /// exposes.
        /// </summary>
        IClassifier IAction.Context { get { return Context; } set { Context = value; } }
        System.Collections.Generic.List<IInputPin> IAction.Input { get { return Input; } set { Input = value; } }
        bool IAction.IsLocallyReentrant { get { return IsLocallyReentrant; } set { IsLocallyReentrant = value; } }
        System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition { get { return LocalPostcondition; } set { LocalPostcondition = value; } }
        System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition { get { return LocalPrecondition; } set { LocalPrecondition = value; } }
        System.Collections.Generic.List<IOutputPin> IAction.Output { get { return Output; } set { Output = value; } }
        #endregion
        #region IExecutableNode Explicit Members
        System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler { get { return Handler; } set { Handler = value; } }
        #endregion
        #region IActivityNode Explicit Members
        IActivity IActivityNode.Activity { get { return this.Activity; } set { this.Activity = value; } }
        System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup { get { return InGroup; } set { InGroup = value; } }
        System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get { return InInterruptibleRegion; } set { InInterruptibleRegion = value; } }
        System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition { get { return InPartition; } set { InPartition = value; } }
        IStructuredActivityNode IActivityNode.InStructuredNode { get { return InStructuredNode; } set { InStructuredNode = value; } }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming { get { return Incoming; } set { Incoming = value; } }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing { get { return Outgoing; } set { Outgoing = value; } }
        System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode { get { return RedefinedNode; } set { RedefinedNode = value; } }
        #endregion
        #region IRedefinableElement Explicit Members
        bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }
        System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }
        System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }
        #endregion
        #region INamedElement Explicit Members
        System.Collections.Generic.List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
        /// <summary>
        /// Forwards to the inherited Name property, which this class does not declare itself.
        /// </summary>
        string INamedElement.Name { get { return Name; } set { Name = value; } }
        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
        INamespace INamedElement.Namespace { get { return this.Namespace; } set { this.Namespace = value; } }
        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
        VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
        #endregion
        #region IElement Explicit Members
        System.Collections.Generic.List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Internal, so outside code gets instances through the Load factories, which call
        /// LoadContent or SetReferenceFromAttribute right after construction.
        /// </summary>
        internal ReadExtentAction(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Tags the instance with its XMI type; the value is set before any content is loaded.
            XmiType = Xmi.Elements.XmiType.UmlReadExtentAction;
        }
        #endregion
        #region Object Factory
        /// <summary>
        /// Loads the member called name from parentXElem. A child element with that name wins over
        /// an attribute with that name. For example, given &lt;x classifier="id1"/&gt; with name
        /// "classifier", no child exists, so the attribute value id1 is stored as a reference and
        /// no content is read.
        /// </summary>
        public static IReadExtentAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement parentXElem, string name)
        {
            // A missing parent yields null instead of throwing.
            if (parentXElem == null) return null;
            // The generic loader's result is used only if it is already an IReadExtentAction; any
            // other result, or null, falls through to building a new instance.
            IReadExtentAction ret = XmiElement.Load(file, owner, parentXElem, name) as IReadExtentAction;
            if (ret == null)
            {
                // When the XML has neither an element nor an attribute with this name, null is
                // returned and no instance is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
                ret = new ReadExtentAction(file, owner);
                // The attribute path is taken only when the element is absent. When both are
                // present, the else branch loads the element's content and the attribute is
                // ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // Stores only the attribute's text as a reference; none of the other
                    // properties are filled on this path.
                    ret.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ReadExtentAction)ret).LoadContent(parentXElem.Element(name));
                }
            }
            // Returns whichever object produced the result: the generic loader or the new
            // instance.
            return ret;
        }
        /// <summary>
        /// Loads from an element that has already been located, so no name lookup and no
        /// attribute-reference path is involved.
        /// </summary>
        public static IReadExtentAction Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement xelem)
        {
            if (xelem == null) return null;
            // As in the named overload, a non-null result of the matching type from the generic
            // loader is returned as is, without calling LoadContent.
            IReadExtentAction ret = XmiElement.Load(file, owner, xelem) as IReadExtentAction;
            if (ret == null)
            {
                // The cast back to the concrete type is needed because LoadContent is protected
                // and is not part of IReadExtentAction.
                ret = new ReadExtentAction(file, owner);
                ((ReadExtentAction)ret).LoadContent(xelem);
            }
            return ret;
        }
        #endregion
        #region XMI Loading
        /// <summary>
        /// Fills this instance from xelem, one property per statement, and passes File and this to
        /// every nested loader so that children know their file and owner.
        /// </summary>
        protected override void LoadContent(System.Xml.Linq.XElement xelem)
        {
            // A null element leaves every property at its current value.
            if (xelem == null) return;
            // The base content is loaded first, so the assignments below overwrite anything the
            // base step set for the same members.
            base.LoadContent(xelem);
            this.Classifier = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "classifier");
            this.Result = OutputPin.Load(File, this, xelem, "result");
            this.Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
            // LoadList collects the "input" entries, builds each one through the given factory,
            // and the result replaces the whole Input list.
            this.Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            // Accepts the flag either as an attribute or as a child element; the text is converted
            // by GetBoolean.
            this.IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            this.LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            this.Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            this.InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            this.InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            this.InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            this.InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            this.Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            this.Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            this.RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            this.ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Sets the inherited Name directly from an attribute or element value, without
            // building a nested element.
            this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility goes through its own Load method rather than GetAttributeOrElementValue,
            // unlike the other scalar values here.
            this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            this.OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            this.OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner is loaded last, and, like every other nested value, with this instance as its
            // parent.
            this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion
        #region XMI Writing
        /// <summary>
        /// Writes this element's content. The caller is expected to have opened the start tag,
        /// because the first calls here write attributes.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // Both flags are written first because an XmlWriter accepts attributes only while the
            // start tag is still open. Any element written earlier, here or in the base, would
            // make these calls throw.
            xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
            // The base content follows the attributes, and the member elements come after it.
            base.SaveContent(xw);
            ((IXmiElement)this.Classifier)?.Save(xw, "classifier");
            ((IXmiElement)this.Result)?.Save(xw, "result");
            ((IXmiElement)this.Context)?.Save(xw, "context");
            // SaveArray writes each list under its own name; lists are passed as they are, with no
            // null check here.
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
            // Skipped when null, so an unset qualified name produces no element, while an empty
            // string still produces an empty one.
            if (this.QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", this.QualifiedName);
            }
            // Visibility is saved only when set; the remaining members follow in the same order as
            // the declarations, ending with owner.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            ((IXmiElement)this.Owner)?.Save(xw, "owner");
        }
        #endregion
    }
}
