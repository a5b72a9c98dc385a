/*
 * Represents a UML read-structural-feature action that is read from and written back to XMI. Two
 * static Load overloads either return an element obtained through XmiElement.Load or build a new
 * instance. A new instance then fills itself in LoadContent from an XML element or, when only an
 * attribute is present, records a reference from that attribute's value. Each UML property has its
 * own backing field, exposed both as a public property and through explicit interface members that
 * forward to it. SaveContent writes the same properties back, attributes first, then child
 * elements in a fixed order.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Every UML property lives in a private field behind a plain get/set property, and no setter
    /// checks or copies what it is given.
    /// </summary>
    public class ReadStructuralFeatureAction : XmiElement, IReadStructuralFeatureAction
    {
        /// <summary>
        /// Internal, so outside this assembly instances come from the Load methods below; the
        /// XmiType tag is assigned after the base constructor has run.
        /// </summary>
        internal ReadStructuralFeatureAction(XmiFile file, XmiElement parent) :base(file, parent)
        {
            XmiType = XmiType.UmlReadStructuralFeatureAction;
        }
        /// <summary>
        /// Loads the feature called name below parentXElem, where it may appear as a child element
        /// or as an attribute; a null parent gives null before XmiElement.Load is ever called.
        /// </summary>
        public static IReadStructuralFeatureAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // The as cast turns both a lookup that finds nothing and a result of some other
            // element kind into null, and either case falls through to building a new instance.
            IReadStructuralFeatureAction t = XmiElement.Load(file, owner, parentXElem, name) as IReadStructuralFeatureAction;
            if (t == null)
            {
                // With neither a child element nor an attribute of this name the property is
                // absent, so null is returned rather than an empty object.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                t = new ReadStructuralFeatureAction(file, owner);
                // An attribute alone carries only a reference value, for example name="id1" on the
                // parent, so the new object records that value instead of loading content; when a
                // child element exists it wins, even if an attribute of the same name is also
                // present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    t.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ReadStructuralFeatureAction)t).LoadContent(parentXElem.Element(name));
                }
            }
            return t;
        }
        /// <summary>
        /// Loads from an element that is itself the action, the form used for list items; there is
        /// no attribute branch here, so a miss always builds a new instance from xelem's content.
        /// </summary>
        public static IReadStructuralFeatureAction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            IReadStructuralFeatureAction t = XmiElement.Load(file, owner, xelem) as IReadStructuralFeatureAction;
            if (t == null)
            {
                t = new ReadStructuralFeatureAction(file, owner);
                ((ReadStructuralFeatureAction)t).LoadContent(xelem);
            }
            return t;
        }
        /// <summary>
        /// Single-valued properties such as this stay null until LoadContent or a caller sets them,
        /// and SaveContent skips them while they are null.
        /// </summary>
        private IOutputPin _result;
        public IOutputPin Result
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


        private IStructuralFeature _structuralFeature;
        public IStructuralFeature StructuralFeature
        {
            get
            {
                return _structuralFeature;
            }
            set
            {
                _structuralFeature = value;
            }
        }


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


        /// <summary>
        /// List fields start as empty lists, but LoadContent and the setters replace the list
        /// object itself, so a reference taken earlier from the getter may no longer be the list
        /// the object holds.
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


        /// <summary>
        /// Boolean flags default to false; LoadContent overwrites them from the XML, and
        /// SaveContent always writes them as attributes.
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


        /// <summary>
        /// Kept as a plain string read from the XML, not computed from Namespace or Name.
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


        /// <summary>
        /// Owner and OwnedElement are typed as IRedefinableElement here, and LoadContent fills both
        /// through RedefinableElement loaders.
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







        /// <summary>
        /// Explicit interface members forward to the public properties, so reads and writes through
        /// any interface view reach the same backing fields as the class view.
        /// </summary>
        IInputPin IStructuralFeatureAction.Object { get => Object; set => Object = value; }
        IStructuralFeature IStructuralFeatureAction.StructuralFeature { get => StructuralFeature; set => StructuralFeature = value; }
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
        /// <summary>
        /// Name is not declared in this class; this member forwards to the inherited Name, which
        /// LoadContent also fills.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// Fills every property from xelem once the base class has loaded its own part; a null
        /// element leaves the object as it was.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            // Base content is loaded first, so the base part of this object is filled before any
            // loader below receives this as owner.
            base.LoadContent(xelem); 
            // Single-valued features go through each type's Load with the tag name, leaving that
            // type's loader to find the child element or attribute.
            Result = Elements.Uml.OutputPin.Load(File, this, xelem, "result");
            Object = Elements.Uml.InputPin.Load(File, this, xelem, "object");
            StructuralFeature = Elements.Uml.StructuralFeature.Load(File, this, xelem, "structuralFeature");
            Context = Elements.Uml.Classifier.Load(File, this, xelem, "context");
            // List features pass a lambda that adapts the element-only Load overload to the
            // signature LoadList expects; the list LoadList returns replaces the current one
            // instead of being appended to it.
            Input = XmiElement.LoadList(File, this, xelem, "input",(file, parent, elem) => { return Elements.Uml.InputPin.Load(file, parent, elem); });
            // Flags are read from either an attribute or a child element of that name and
            // converted by XmlUtils.GetBoolean, so both XML styles load the same value.
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition",(file, parent, elem) => { return Elements.Uml.Constraint.Load(file, parent, elem); });
            LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition",(file, parent, elem) => { return Elements.Uml.Constraint.Load(file, parent, elem); });
            Output = XmiElement.LoadList(File, this, xelem, "output",(file, parent, elem) => { return Elements.Uml.OutputPin.Load(file, parent, elem); });
            Handler = XmiElement.LoadList(File, this, xelem, "handler",(file, parent, elem) => { return Elements.Uml.ExceptionHandler.Load(file, parent, elem); });
            Activity = Elements.Uml.Activity.Load(File, this, xelem, "activity");
            InGroup = XmiElement.LoadList(File, this, xelem, "inGroup",(file, parent, elem) => { return Elements.Uml.ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion",(file, parent, elem) => { return Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = XmiElement.LoadList(File, this, xelem, "inPartition",(file, parent, elem) => { return Elements.Uml.ActivityPartition.Load(file, parent, elem); });
            InStructuredNode = Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = XmiElement.LoadList(File, this, xelem, "incoming",(file, parent, elem) => { return Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing",(file, parent, elem) => { return Elements.Uml.ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode",(file, parent, elem) => { return Elements.Uml.ActivityNode.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement",(file, parent, elem) => { return Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext",(file, parent, elem) => { return Elements.Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",(file, parent, elem) => { return Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and qualifiedName are plain strings taken from an attribute or a child element,
            // with no object loader involved.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded through a Load call with owner and tag name, like the
            // object-valued features, rather than by parsing a string.
            Visibility = Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",(file, parent, elem) => { return Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",(file, parent, elem) => { return Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the properties that LoadContent reads, using the same tag names so a saved
        /// element can be loaded again.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Both flags are written before base.SaveContent and every child element, because an
            // XmlWriter accepts attributes only while the current start tag is still open; moving
            // them below any element write would throw.
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
            base.SaveContent(xw);
            // Single-valued children are written only when non-null, each under its tag name, so a
            // property that was absent on load stays absent on save.
            Result?.Save(xw, "result");
            Object?.Save(xw, "object");
            StructuralFeature?.Save(xw, "structuralFeature");
            Context?.Save(xw, "context");
            // Lists go through SaveArray with their tag name, and the order of these calls fixes
            // the order of child elements in the output.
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
            // qualifiedName is written as a child element and only when set, although the loader
            // also accepts it as an attribute; Name is not written by this method.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
