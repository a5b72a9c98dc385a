/*
 * Reads and writes one UML structural feature action node of an XMI model, mapping it between an
 * XElement tree and the properties of StructuralFeatureAction. Loading starts at the two static
 * Load overloads. Each tries XmiElement.Load first and builds a new instance only when that yields
 * nothing implementing IStructuralFeatureAction. The new instance then fills itself through
 * LoadContent, which passes itself as owner to every nested loader. SaveContent writes the same
 * XMI names back through an XmlTextWriter, attributes first. Each interface-qualified property
 * forwards to its public twin, so both views read and write one backing field.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// The regions below carry the members of IAction, IExecutableNode, IActivityNode,
    /// IRedefinableElement, INamedElement and IElement. Each of those members is implemented both
    /// publicly and through an explicit interface property that forwards to the public one.
    /// </summary>
    public class StructuralFeatureAction : XmiElement, IStructuralFeatureAction
    {
        /// <summary>
        /// Only forwards file and parent to the base. Every property keeps its field initializer
        /// until LoadContent or a setter replaces it, so lists start empty and references start
        /// null.
        /// </summary>
        public StructuralFeatureAction(XmiFile file, XmiElement parent) :
            base(file, parent)
        {
        }

        /// <summary>
        /// Looks up the member called name under parentXElem and accepts two encodings: a child
        /// element holding full content, or an attribute holding a reference. It returns null for a
        /// null parentXElem or when neither form is present.
        /// </summary>
        public static IStructuralFeatureAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem is null)
                return null;

            // The base loader's result is kept only if it implements IStructuralFeatureAction. The
            // as cast turns any other result into null, which sends control to the fallback below.
            var result = XmiElement.Load(file, owner, parentXElem, name) as IStructuralFeatureAction;
            if (result is null)
            {
                // Neither an element nor an attribute carries this name, so there is nothing to
                // build. For example, name "object" looked up on an empty parent element returns
                // null here.
                if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
                {
                    return null;
                }

                // The new instance is parented to owner, the element doing the loading, not to
                // parentXElem.
                result = new StructuralFeatureAction(file, owner);

                // The attribute form is used only when no child element shares the name. When both
                // are present, the element wins and the attribute is ignored. For example, a lone
                // attribute with value a1 leads to SetReferenceFromAttribute("a1"), and no content
                // is loaded.
                if (parentXElem.Element(name) is null && !(parentXElem.Attribute(name) is null))
                {
                    result.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((StructuralFeatureAction)result).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }

        /// <summary>
        /// Use this overload when the caller already holds the element itself, as the LoadList
        /// callbacks in LoadContent do for other element types. There is no name lookup here and no
        /// attribute-reference form.
        /// </summary>
        public static IStructuralFeatureAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem is null)
                return null;

            var result = XmiElement.Load(file, owner, xelem) as IStructuralFeatureAction;
            if (result is null)
            {
                // Falls back to a fresh instance filled directly from xelem, with owner as its
                // parent.
                result = new StructuralFeatureAction(file, owner);
                ((StructuralFeatureAction)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Loads the base content first, then reads each member by its XMI name. Every assignment
        /// replaces the field outright, including the preinitialized lists, so values set before
        /// this call are overwritten.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // The guard makes a null element a no-op; in that case not even the base content is
            // loaded.
            if (xelem is null)
                return;
            base.LoadContent(xelem);
            
            // Each nested loader receives this as owner, so the loaded pins, constraints, edges
            // and other parts are parented to this action. Single-valued members use the
            // name-based Load overloads, while lists use LoadList with a callback that loads one
            // element.
            this.Object = InputPin.Load(this.File, this, xelem, "object");
            this.StructuralFeature = Uml.StructuralFeature.Load(this.File, this, xelem, "structuralFeature");
            this.Context = Classifier.Load(this.File, this, xelem, "context");
            this.Input = XmiElement.LoadList(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            // Read through GetAttributeOrElementValue under the same key that SaveContent writes
            // as an attribute, then converted by GetBoolean.
            this.IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            this.LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.Output = XmiElement.LoadList(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            this.Handler = XmiElement.LoadList(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            this.Activity = Uml.Activity.Load(this.File, this, xelem, "activity");
            this.InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            this.InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            this.InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            this.InStructuredNode = StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
            this.Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            this.Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            this.RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
            this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name has no public property declared in this class, yet INamedElement.Name forwards
            // to this.Name, so this assignment is what that interface view reads.
            this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = Uml.Namespace.Load(this.File, this, xelem, "namespace");
            // QualifiedName is read with the same helper as Name, while SaveContent writes it back
            // as a child element, not an attribute.
            this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as a VisibilityKind object through its own name-based Load, not
            // parsed from a string here.
            this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            // OwnedElement and Owner are both loaded through RedefinableElement, matching their
            // IRedefinableElement typing.
            this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
        }

        /// <summary>
        /// Attributes must come first. Once a child element has been written inside the current
        /// start tag, XmlTextWriter rejects further WriteAttributeString calls for it, so moving
        /// these two lines below base.SaveContent or the Save calls would throw.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Formats the backing fields directly, which hold the same values the public
            // IsLocallyReentrant and IsLeaf properties return.
            xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(this._isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(this._isLeaf));
            base.SaveContent(xw);
            
            (this.Object as IXmiElement)?.Save(xw, "object");
            (this.StructuralFeature as IXmiElement)?.Save(xw, "structuralFeature");
            (this.Context as IXmiElement)?.Save(xw, "context");
            
            // SaveArray writes each list under the same name LoadContent later reads it from, so
            // the names here and there must stay in step.
            this.SaveArray(xw, "input", this.Input);
            this.SaveArray(xw, "localPostcondition", this.LocalPostcondition);
            this.SaveArray(xw, "localPrecondition", this.LocalPrecondition);
            this.SaveArray(xw, "output", this.Output);
            this.SaveArray(xw, "handler", this.Handler);
            (this.Activity as IXmiElement)?.Save(xw, "activity");
            
            this.SaveArray(xw, "inGroup", this.InGroup);
            this.SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
            this.SaveArray(xw, "inPartition", this.InPartition);
            (this.InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
            this.SaveArray(xw, "incoming", this.Incoming);
            this.SaveArray(xw, "outgoing", this.Outgoing);
            this.SaveArray(xw, "redefinedNode", this.RedefinedNode);
            this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
            this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            this.SaveArray(xw, "clientDependency", this.ClientDependency);
            (this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // QualifiedName is emitted only when non-null, as a text child element rather than an
            // attribute.
            if (this.QualifiedName is not null)
            {
                xw.WriteElementString("qualifiedName", this.QualifiedName);
            }
            // Visibility is saved without the IXmiElement cast; a null value is skipped.
            this.Visibility?.Save(xw, "visibility");
            this.SaveArray(xw, "ownedComment", this.OwnedComment);
            this.SaveArray(xw, "ownedElement", this.OwnedElement);
            (this.Owner as IXmiElement)?.Save(xw, "owner");
        }

        #region IStructuralFeatureAction

        /// <summary>
        /// Members of IStructuralFeatureAction itself. Both start null until LoadContent or a
        /// setter fills them.
        /// </summary>
        private IInputPin _object = default;
        private IStructuralFeature _structuralFeature = default;

        /// <summary>
        /// Properties in this class are plain pass-throughs to their fields, with no null check. A
        /// setter can store null, and SaveContent then skips that reference.
        /// </summary>
        public IInputPin Object
        {
            get => this._object;
            set => this._object = value;
        }

        public IStructuralFeature StructuralFeature
        {
            get => this._structuralFeature;
            set => this._structuralFeature = value;
        }
        #endregion

        #region IAction

        /// <summary>
        /// IAction members. The list fields start as empty lists, so an instance built by the
        /// constructor alone can be iterated without null checks until LoadContent replaces them.
        /// </summary>
        private IClassifier _context = default;
        private List<IInputPin> _input = new List<IInputPin>();
        private bool _isLocallyReentrant = default;
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        private List<IOutputPin> _output = new List<IOutputPin>();

        /// <summary>
        /// Explicit implementation forwarding to the public Context, so IAction callers and class
        /// callers share _context. The same pattern repeats for every explicit member below.
        /// </summary>
        IClassifier IAction.Context
        {
            get => this.Context;
            set => this.Context = value;
        }
        public IClassifier Context
        {
            get => this._context;
            set => this._context = value;
        }

        List<IInputPin> IAction.Input
        {
            get => this.Input;
            set => this.Input = value;
        }

        /// <summary>
        /// Returns the live list, not a copy, so pins a caller adds here change what SaveContent
        /// writes.
        /// </summary>
        public List<IInputPin> Input
        {
            get
            {
                return this._input;
            }

            set
            {
                this._input = value;
            }
        }

        /// <summary>
        /// IsLocallyReentrant is stored as a plain bool; the interface setter changes the same
        /// field that SaveContent formats.
        /// </summary>
        bool IAction.IsLocallyReentrant
        {
            get => this.IsLocallyReentrant;
            set => this.IsLocallyReentrant = value;
        }
        public bool IsLocallyReentrant
        {
            get => this._isLocallyReentrant;
            set => this._isLocallyReentrant = value;
        }

        List<IConstraint> IAction.LocalPostcondition
        {
            get => this.LocalPostcondition;
            set => this.LocalPostcondition = value;
        }
        public List<IConstraint> LocalPostcondition
        {
            get => this._localPostcondition;
            set => this._localPostcondition = value;
        }

        List<IConstraint> IAction.LocalPrecondition
        {
            get => this.LocalPrecondition;
            set => this.LocalPrecondition = value;
        }
        public List<IConstraint> LocalPrecondition
        {
            get => this._localPrecondition;
            set => this._localPrecondition = value;
        }

        List<IOutputPin> IAction.Output
        {
            get => this.Output;
            set => this.Output = value;
        }
        public List<IOutputPin> Output
        {
            get => this._output;
            set => this._output = value;
        }
        #endregion

        #region IExecutableNode
        /// <summary>
        /// IExecutableNode member. The handler list is loaded from "handler" entries through
        /// ExceptionHandler.Load and saved back under the same name.
        /// </summary>
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();

        List<IExceptionHandler> IExecutableNode.Handler
        {
            get => this.Handler;
            set => this.Handler = value;
        }

        public List<IExceptionHandler> Handler
        {
            get
            {
                return this._handler;
            }

            set
            {
                this._handler = value;
            }
        }
        #endregion

        #region IActivityNode

        /// <summary>
        /// IActivityNode members. Incoming and Outgoing use the same ActivityEdge loader but are
        /// separate lists, so an edge placed in one does not appear in the other.
        /// </summary>
        private IActivity _activity = default;
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        /// <summary>
        /// The only single-valued containment link in this region besides _activity; it stays null
        /// unless an inStructuredNode entry is loaded.
        /// </summary>
        private IStructuredActivityNode _inStructuredNode = default;
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

        IActivity IActivityNode.Activity
        {
            get => this.Activity;
            set => this.Activity = value;
        }
        public IActivity Activity
        {
            get => this._activity;
            set => this._activity = value;
        }

        List<IActivityGroup> IActivityNode.InGroup
        {
            get => this.InGroup;
            set => this.InGroup = value;
        }
        public List<IActivityGroup> InGroup
        {
            get => this._inGroup;
            set => this._inGroup = value;
        }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get => this.InInterruptibleRegion;
            set => this.InInterruptibleRegion = value;
        }
        public List<IInterruptibleActivityRegion> InInterruptibleRegion
        {
            get => this._inInterruptibleRegion;
            set => this._inInterruptibleRegion = value;
        }

        List<IActivityPartition> IActivityNode.InPartition
        {
            get => this.InPartition;
            set => this.InPartition = value;
        }
        public List<IActivityPartition> InPartition
        {
            get => this._inPartition;
            set => this._inPartition = value;
        }

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get => this.InStructuredNode;
            set => this.InStructuredNode = value;
        }
        public IStructuredActivityNode InStructuredNode
        {
            get => this._inStructuredNode;
            set => this._inStructuredNode = value;
        }

        List<IActivityEdge> IActivityNode.Incoming
        {
            get => this.Incoming;
            set => this.Incoming = value;
        }
        /// <summary>
        /// Holds the list LoadContent filled from "incoming" entries; replacing it through the
        /// setter also replaces what SaveContent writes.
        /// </summary>
        public List<IActivityEdge> Incoming
        {
            get => this._incoming;
            set => this._incoming = value;
        }

        List<IActivityEdge> IActivityNode.Outgoing
        {
            get => this.Outgoing;
            set => this.Outgoing = value;
        }
        public List<IActivityEdge> Outgoing
        {
            get => this._outgoing;
            set => this._outgoing = value;
        }

        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get => this.RedefinedNode;
            set => this.RedefinedNode = value;
        }
        /// <summary>
        /// RedefinedNode is kept apart from RedefinedElement below, even though both are
        /// redefinition lists; they load and save under different names.
        /// </summary>
        public List<IActivityNode> RedefinedNode
        {
            get => this._redefinedNode;
            set => this._redefinedNode = value;
        }
        #endregion

        #region IRedefinableElement
        /// <summary>
        /// IsLeaf defaults to false until LoadContent parses it or a setter changes it.
        /// </summary>
        private bool _isLeaf = default;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        bool IRedefinableElement.IsLeaf 
        {
            get => this.IsLeaf;
            set => this.IsLeaf = value;
        }
        public bool IsLeaf
        {
            get => this._isLeaf;
            set => this._isLeaf = value;
        }
        
        List<IRedefinableElement> IRedefinableElement.RedefinedElement 
        {
            get => this.RedefinedElement;
            set => this.RedefinedElement = value;
        }
        public List<IRedefinableElement> RedefinedElement
        {
            get => this._redefinedElement;
            set => this._redefinedElement = value;
        }
        
        List<IClassifier> IRedefinableElement.RedefinitionContext 
        {
            get => this.RedefinitionContext;
            set => this.RedefinitionContext = value;
        }
        public List<IClassifier> RedefinitionContext
        {
            get => this._redefinitionContext;
            set => this._redefinitionContext = value;
        }
        #endregion

        #region INamedElement
        /// <summary>
        /// INamedElement members. _visibility holds a VisibilityKind object, null by default, and
        /// _qualifiedName stays null until loaded, which makes SaveContent omit it.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = default;
        private INamespace _namespace = default;
        private string _qualifiedName = default;
        private VisibilityKind _visibility = default;

        List<IDependency> INamedElement.ClientDependency 
        {
            get => this.ClientDependency;
            set => this.ClientDependency = value;
        }
        public List<IDependency> ClientDependency
        {
            get => this._clientDependency;
            set => this._clientDependency = value;
        }
        
        /// <summary>
        /// Forwards to a Name member not declared in this class; LoadContent assigns it from the
        /// "name" entry.
        /// </summary>
        string INamedElement.Name 
        {
            get => this.Name;
            set => this.Name = value;
        }
        
        IStringExpression INamedElement.NameExpression 
        {
            get => this.NameExpression;
            set => this.NameExpression = value;
        }
        public IStringExpression NameExpression
        {
            get => this._nameExpression;
            set => this._nameExpression = value;
        }
        
        INamespace INamedElement.Namespace 
        {
            get => this.Namespace;
            set => this.Namespace = value;
        }
        public INamespace Namespace
        {
            get => this._namespace;
            set => this._namespace = value;
        }
        
        string INamedElement.QualifiedName 
        {
            get => this.QualifiedName;
            set => this.QualifiedName = value;
        }
        public string QualifiedName
        {
            get => this._qualifiedName;
            set => this._qualifiedName = value;
        }
        
        /// <summary>
        /// The explicit and public Visibility share _visibility, so a null set through either view
        /// drops the visibility element on save.
        /// </summary>
        VisibilityKind INamedElement.Visibility 
        {
            get => this.Visibility;
            set => this.Visibility = value;
        }
        public VisibilityKind Visibility
        {
            get => this._visibility;
            set => this._visibility = value;
        }
        #endregion

        #region IElement
        /// <summary>
        /// IElement members. OwnedElement and Owner are typed as IRedefinableElement rather than a
        /// broader element type, matching how LoadContent loads them.
        /// </summary>
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = default;

        List<IComment> IElement.OwnedComment 
        {
            get => this.OwnedComment;
            set => this.OwnedComment = value;
        }
        public List<IComment> OwnedComment
        {
            get => this._ownedComment;
            set => this._ownedComment = value;
        }
        
        List<IRedefinableElement> IElement.OwnedElement 
        {
            get => this.OwnedElement;
            set => this.OwnedElement = value;
        }
        public List<IRedefinableElement> OwnedElement
        {
            get => this._ownedElement;
            set => this._ownedElement = value;
        }
        
        IRedefinableElement IElement.Owner 
        {
            get => this.Owner;
            set => this.Owner = value;
        }
        /// <summary>
        /// Set only by this setter or by LoadContent reading an "owner" entry. The parent given to
        /// the constructor goes to the base class and is not copied into this field.
        /// </summary>
        public IRedefinableElement Owner
        {
            get => this._owner;
            set => this._owner = value;
        }
        #endregion
    }
}
