/*
 * Holds one UML create-link-object action and moves it between an XMI XML tree and the object
 * model. The two static Load overloads first ask the base XmiElement lookup for an existing
 * element and build a new instance only when that yields nothing of this interface. LoadContent
 * then runs base.LoadContent and fills every property from attributes or nested elements of the
 * same node. SaveContent writes the two boolean flags as attributes, then the base content, then
 * each reference and list as child elements. Each explicit interface property forwards to its
 * public counterpart, except ILinkAction.EndData, which converts through a copied list.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// An action that creates a link between the objects on its link end input pins.
    /// </summary>
    public class CreateLinkObjectAction : XmiElement, ICreateLinkObjectAction
    {
        #region Fields
        
        /// <summary>
        /// The backing fields for the scalar and single-reference properties start as null or
        /// false, so an instance that never went through LoadContent reports no result pin,
        /// context, activity or owner.
        /// </summary>
        private IOutputPin? _result = null;
        private IClassifier? _context = null;
        private bool _isLocallyReentrant = false;
        private IActivity? _activity = null;
        private IStructuredActivityNode? _inStructuredNode = null;
        private bool _isLeaf = false;
        private IStringExpression? _nameExpression = null;
        private INamespace? _namespace = null;
        private string? _qualifiedName = null;
        /// <summary>
        /// Null here means no visibility was set, and SaveContent then writes no visibility
        /// element.
        /// </summary>
        private VisibilityKind? _visibility = null;
        private IRedefinableElement? _owner = null;
        #endregion Fields

        #region Public Properties
        
        /// <summary>
        /// The output pin is read from the "result" child or attribute and written back only when
        /// it is non-null.
        /// </summary>
        public IOutputPin? Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }
        
        /// <summary>
        /// The list properties are auto-properties that start as empty lists, so a fresh instance
        /// can be iterated at once. LoadContent replaces each list with the one LoadList returns
        /// rather than appending to it, and a setter can still put null in.
        /// </summary>
        public System.Collections.Generic.List<ILinkEndCreationData> EndData { get; set; } = new System.Collections.Generic.List<ILinkEndCreationData>();

        public System.Collections.Generic.List<IInputPin> InputValue { get; set; } = new System.Collections.Generic.List<IInputPin>();

        public IClassifier? Context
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
        
        public System.Collections.Generic.List<IInputPin> Input { get; set; } = new System.Collections.Generic.List<IInputPin>();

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
        
        public System.Collections.Generic.List<IConstraint> LocalPostcondition { get; set; } = new System.Collections.Generic.List<IConstraint>();

        public System.Collections.Generic.List<IConstraint> LocalPrecondition { get; set; } = new System.Collections.Generic.List<IConstraint>();

        public System.Collections.Generic.List<IOutputPin> Output { get; set; } = new System.Collections.Generic.List<IOutputPin>();

        public System.Collections.Generic.List<IExceptionHandler> Handler { get; set; } = new System.Collections.Generic.List<IExceptionHandler>();

        public IActivity? Activity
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
        
        public System.Collections.Generic.List<IActivityGroup> InGroup { get; set; } = new System.Collections.Generic.List<IActivityGroup>();

        public System.Collections.Generic.List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; } = new System.Collections.Generic.List<IInterruptibleActivityRegion>();

        public System.Collections.Generic.List<IActivityPartition> InPartition { get; set; } = new System.Collections.Generic.List<IActivityPartition>();

        public IStructuredActivityNode? InStructuredNode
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
        
        public System.Collections.Generic.List<IActivityEdge> Incoming { get; set; } = new System.Collections.Generic.List<IActivityEdge>();

        public System.Collections.Generic.List<IActivityEdge> Outgoing { get; set; } = new System.Collections.Generic.List<IActivityEdge>();

        public System.Collections.Generic.List<IActivityNode> RedefinedNode { get; set; } = new System.Collections.Generic.List<IActivityNode>();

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
        
        public System.Collections.Generic.List<IRedefinableElement> RedefinedElement { get; set; } = new System.Collections.Generic.List<IRedefinableElement>();

        public System.Collections.Generic.List<IClassifier> RedefinitionContext { get; set; } = new System.Collections.Generic.List<IClassifier>();

        public System.Collections.Generic.List<IDependency> ClientDependency { get; set; } = new System.Collections.Generic.List<IDependency>();

        public IStringExpression? NameExpression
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
        
        public INamespace? Namespace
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
        
        public string? QualifiedName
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
        
        public VisibilityKind? Visibility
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
        
        public System.Collections.Generic.List<IComment> OwnedComment { get; set; } = new System.Collections.Generic.List<IComment>();

        public System.Collections.Generic.List<IRedefinableElement> OwnedElement { get; set; } = new System.Collections.Generic.List<IRedefinableElement>();

        public IRedefinableElement? Owner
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
        #endregion Public Properties
        
        #region Explicit Interface Properties
        /// <summary>
        /// This view of EndData hands out the same list instance, so changes made through
        /// ICreateLinkAction are seen by the public property.
        /// </summary>
        System.Collections.Generic.List<ILinkEndCreationData> ICreateLinkAction.EndData { get => this.EndData; set => this.EndData = value; }
        /// <summary>
        /// Unlike the other forwarders, the getter builds a new list on each call, so adding to it
        /// leaves EndData unchanged. The setter keeps only entries that implement
        /// ILinkEndCreationData; OfType also drops nulls. For example, assigning three items where
        /// one is only ILinkEndData leaves EndData with two.
        /// </summary>
        System.Collections.Generic.List<ILinkEndData> ILinkAction.EndData { get => this.EndData.OfType<ILinkEndData>().ToList(); set => this.EndData = value.OfType<ILinkEndCreationData>().ToList(); }
        System.Collections.Generic.List<IInputPin> ILinkAction.InputValue { get => this.InputValue; set => this.InputValue = value; }
        IClassifier? IAction.Context { get => this.Context; set => this.Context = value; }
        System.Collections.Generic.List<IInputPin> IAction.Input { get => this.Input; set => this.Input = value; }
        bool IAction.IsLocallyReentrant { get => this.IsLocallyReentrant; set => this.IsLocallyReentrant = value; }
        System.Collections.Generic.List<IConstraint> IAction.LocalPostcondition { get => this.LocalPostcondition; set => this.LocalPostcondition = value; }
        System.Collections.Generic.List<IConstraint> IAction.LocalPrecondition { get => this.LocalPrecondition; set => this.LocalPrecondition = value; }
        System.Collections.Generic.List<IOutputPin> IAction.Output { get => this.Output; set => this.Output = value; }
        System.Collections.Generic.List<IExceptionHandler> IExecutableNode.Handler { get => this.Handler; set => this.Handler = value; }
        IActivity? IActivityNode.Activity { get => this.Activity; set => this.Activity = value; }
        System.Collections.Generic.List<IActivityGroup> IActivityNode.InGroup { get => this.InGroup; set => this.InGroup = value; }
        System.Collections.Generic.List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get => this.InInterruptibleRegion; set => this.InInterruptibleRegion = value; }
        System.Collections.Generic.List<IActivityPartition> IActivityNode.InPartition { get => this.InPartition; set => this.InPartition = value; }
        IStructuredActivityNode? IActivityNode.InStructuredNode { get => this.InStructuredNode; set => this.InStructuredNode = value; }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Incoming { get => this.Incoming; set => this.Incoming = value; }
        System.Collections.Generic.List<IActivityEdge> IActivityNode.Outgoing { get => this.Outgoing; set => this.Outgoing = value; }
        System.Collections.Generic.List<IActivityNode> IActivityNode.RedefinedNode { get => this.RedefinedNode; set => this.RedefinedNode = value; }
        bool IRedefinableElement.IsLeaf { get => this.IsLeaf; set => this.IsLeaf = value; }
        System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }
        System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }
        System.Collections.Generic.List<IDependency> INamedElement.ClientDependency { get => this.ClientDependency; set => this.ClientDependency = value; }
        /// <summary>
        /// Name is not declared in this class, so this forwards to the Name inherited from the base
        /// element.
        /// </summary>
        string? INamedElement.Name { get => this.Name; set => this.Name = value; }
        IStringExpression? INamedElement.NameExpression { get => this.NameExpression; set => this.NameExpression = value; }
        INamespace? INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string? INamedElement.QualifiedName { get => this.QualifiedName; set => this.QualifiedName = value; }
        VisibilityKind? INamedElement.Visibility { get => this.Visibility; set => this.Visibility = value; }
        System.Collections.Generic.List<IComment> IElement.OwnedComment { get => this.OwnedComment; set => this.OwnedComment = value; }
        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement { get => this.OwnedElement; set => this.OwnedElement = value; }
        IRedefinableElement? IElement.Owner { get => this.Owner; set => this.Owner = value; }
        #endregion Explicit Interface Properties

        #region Constructors

		/// <summary>
		/// The constructor is internal, so outside code obtains instances through Load. It sets
		/// XmiType so the base element is tagged as this UML kind.
		/// </summary>
		internal CreateLinkObjectAction(XmiFile file, XmiElement parent) : base(file, parent)
		{
			this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlCreateLinkObjectAction;
		}

		#endregion

		/// <summary>
		/// Load the CreateLinkObjectAction from an xml parent element.
		/// </summary>
		public new static ICreateLinkObjectAction? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
		{
			// With no parent node there is nothing to search, so null is returned before any
			// lookup.
			if (parentXElem == null)
			{
				return null;
			}

			// The base lookup is tried first. If it returns nothing, or an element that is not an
			// ICreateLinkObjectAction, the cast gives null and a new instance is built below.
			var result = XmiElement.Load(file, owner, parentXElem, name) as ICreateLinkObjectAction;
			if (result == null) // already loaded?
			{
				// When the parent has neither a child element nor an attribute of this name, the
				// field is treated as unset and null is returned rather than an empty object.
				if (parentXElem.Element(name) == null &&
					parentXElem.Attribute(name) == null)
				{
					return null; // nothing set for the field.
				}

				// The new instance is created with the given owner as its parent before either
				// branch fills it.
				result = new CreateLinkObjectAction(file, owner);
				// Only the attribute-only case is loaded as a reference, using the attribute's
				// value. When a child element exists, the else branch loads its content even if an
				// attribute of the same name is also present.
				if (parentXElem.Element(name) == null &&
					parentXElem.Attribute(name) != null)
				{
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((CreateLinkObjectAction)result).LoadContent(parentXElem.Element(name));
				}
			}

			// The result is either the element from the base lookup or the freshly built and
			// filled instance.
			return result;
		}

		/// <summary>
		/// Static function to load CreateLinkObjectAction from an XMI element.
		/// </summary>
		public new static ICreateLinkObjectAction? Load(XmiFile file, XmiElement? owner, XElement? xelem)
		{
			// A null element yields null without calling the base lookup.
			if (xelem == null)
			{
				return null;
			}

			// Unlike the named overload, this one takes the element itself, so there is no
			// attribute-reference case to handle.
			var result = XmiElement.Load(file, owner, xelem) as ICreateLinkObjectAction;

			if (result == null)
			{
				// A new instance always loads its full content from the given element, since there
				// is no name to check for a reference attribute.
				result = new CreateLinkObjectAction(file, owner);
				((CreateLinkObjectAction)result).LoadContent(xelem);
			}

			return result;
		}
        
        #region Operations

        /// <summary>
        /// Load the content of the XmiElement from an xmi xml element.
        /// </summary>
        /// <param name="xelem">The containing XElement (attribute values or nested element values).</param>
        protected override void LoadContent(XElement? xelem)
        {
            // A null element returns early and leaves every property at its current value.
            if (xelem == null)
            {
                return;
            }
            
            // The base content is loaded first, then every property declared here is assigned from
            // the same node.
            base.LoadContent(xelem);

            // Single references such as the result pin use each type's named Load overload, which
            // handles both a nested element and a reference attribute for that name.
            this.Result = OutputPin.Load(File, this, xelem, "result");
            // Lists go through LoadList with a factory lambda; the lambda receives the file, this
            // action as parent, and each matching element, and delegates to that element type's
            // Load.
            this.EndData = LoadList<ILinkEndCreationData>(File, this, xelem, "endData", (file, parent, elem) => { return LinkEndCreationData.Load(file, parent, elem); });
            this.InputValue = LoadList<IInputPin>(File, this, xelem, "inputValue", (file, parent, elem) => { return InputPin.Load(file, parent, elem); });
            this.Context = Classifier.Load(File, this, xelem, "context");
            this.Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => { return InputPin.Load(file, parent, elem); });
            // Flags are read with GetAttributeOrElementValue, so an attribute or a nested element
            // is accepted. This covers SaveContent, which writes them as attributes.
            this.IsLocallyReentrant = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLocallyReentrant"));
            this.LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
            this.LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
            this.Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => { return OutputPin.Load(file, parent, elem); });
            this.Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => { return ExceptionHandler.Load(file, parent, elem); });
            // The type name is fully qualified because inside this class the bare name Activity
            // binds to the property of the same name.
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            this.InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => { return ActivityGroup.Load(file, parent, elem); });
            this.InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            this.InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => { return ActivityPartition.Load(file, parent, elem); });
            this.InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            this.Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            this.Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
            this.RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => { return ActivityNode.Load(file, parent, elem); });
            this.IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
            // Both redefinedElement and, further down, ownedElement entries are built through
            // RedefinableElement.Load, matching their List<IRedefinableElement> type.
            this.RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            this.RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            this.ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            // Name and qualifiedName are plain strings read straight from an attribute or element
            // value, with no reference resolution.
            this.Name = xelem.GetAttributeOrElementValue("name");
            this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // As with Activity, the namespace type is fully qualified because the Namespace
            // property would otherwise shadow it.
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            this.QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            // Visibility is loaded through VisibilityKind's own Load with the "visibility" name,
            // like the other single references.
            this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            this.OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            this.OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            // Owner is loaded last and overwrites any earlier value.
            this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        
        /// <summary>
        /// Save the CreateLinkObjectAction to xml text writer.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The flags are written before base.SaveContent and the child elements because an
            // XmlWriter accepts attributes only while the start tag is still open. Writing one
            // after a child element has been started throws.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
            
            // Base content follows the flags, before any of this class's child elements.
            base.SaveContent(xw);

            // Each single reference is written only when it is non-null, so an unset reference
            // produces no element. Lists are written through SaveArray under the same names
            // LoadContent reads.
            this.Result?.Save(xw, "result");
            SaveArray(xw, "endData", EndData);
            SaveArray(xw, "inputValue", InputValue);
            this.Context?.Save(xw, "context");
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            SaveArray(xw, "handler", Handler);
            this.Activity?.Save(xw, "activity");
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            this.InStructuredNode?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            this.NameExpression?.Save(xw, "nameExpression");
            this.Namespace?.Save(xw, "namespace");
            // The qualified name is written as a child element only when set. LoadContent reads it
            // as an attribute or an element, so either form loads back.
            if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
            // Visibility is written through its own Save under the "visibility" name only when a
            // value is set.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, matching its place at the end of LoadContent.
            this.Owner?.Save(xw, "owner");
        }
        
        #endregion
    }
}
