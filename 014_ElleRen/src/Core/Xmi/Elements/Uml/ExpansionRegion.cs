#pragma warning disable CA1307
#pragma warning disable CA1310
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Interface members that have a public property of the same name are implemented explicitly as
    /// pass-throughs to it, so the class and any of these interfaces read and write the same field.
    /// Adding a feature means adding its field, its public property, the explicit forwarding
    /// members and its lines in both LoadContent and SaveContent.
    /// </summary>
    public class ExpansionRegion : XmiElement, IExpansionRegion, IStructuredActivityNode, INamespace, INamedElement, IElement, IXmiElement, IActivityGroup, IAction, IExecutableNode, IActivityNode, IRedefinableElement
    {
        /// <summary>
        /// List fields start as empty lists, so a region made by the constructor and never loaded
        /// still returns non-null collections. LoadContent does not add to these lists; it replaces
        /// each one with the list that LoadList returns.
        /// </summary>
        private List<IExpansionNode> _inputElement = new List<IExpansionNode>();
        /// <summary>
        /// ExpansionKind is a reference type here, since SaveContent reaches it with ?., so the
        /// mode stays null until LoadContent sets it, and a null mode is left out on save.
        /// </summary>
        private ExpansionKind _mode;
        private List<IExpansionNode> _outputElement = new List<IExpansionNode>();
        /// <summary>
        /// Filled from the "activity" entry and also reached through IActivityNode.Activity. It is
        /// kept apart from _inActivity, which LoadContent reads from "inActivity".
        /// </summary>
        private IActivity _activity;
        private List<IActivityEdge> _edge = new List<IActivityEdge>();
        /// <summary>
        /// Boolean flags default to false. LoadContent overwrites them from an attribute or an
        /// element, and SaveContent writes all three as attributes every time, even when they are
        /// false.
        /// </summary>
        private bool _mustIsolate;
        private List<IActivityNode> _node = new List<IActivityNode>();
        private List<IInputPin> _structuredNodeInput = new List<IInputPin>();
        private List<IOutputPin> _structuredNodeOutput = new List<IOutputPin>();
        private List<IVariable> _variable = new List<IVariable>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<IActivityEdge> _containedEdge = new List<IActivityEdge>();
        private List<IActivityNode> _containedNode = new List<IActivityNode>();
        private IActivity _inActivity;
        private List<IActivityGroup> _subgroup = new List<IActivityGroup>();
        private IActivityGroup _superGroup;
        private IClassifier _context;
        private List<IInputPin> _input = new List<IInputPin>();
        private bool _isLocallyReentrant;
        private List<IConstraint> _localPostcondition = new List<IConstraint>();
        private List<IConstraint> _localPrecondition = new List<IConstraint>();
        private List<IOutputPin> _output = new List<IOutputPin>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        /// <summary>
        /// This and the other single-valued references stay null unless the XML names them, and
        /// SaveContent writes each one only when it is non-null.
        /// </summary>
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// LoadContent reads this from either an attribute or an element, but SaveContent writes it
        /// back only as a child element and only when it is not null.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Like _mode, a reference-type value that SaveContent skips when null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Holds IRedefinableElement items filled from "ownedElement" through
        /// RedefinableElement.Load, and IElement.OwnedElement exposes the list with that same item
        /// type.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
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

        /// <summary>
        /// The setter stores the caller's list itself, not a copy, so later edits to that list show
        /// up in this region and in what SaveContent writes.
        /// </summary>
        public List<IExpansionNode> InputElement
        {
            get
            {
                return _inputElement;
            }
            set
            {
                _inputElement = value;
            }
        }
        /// <summary>
        /// Mode has no explicit interface counterpart in this class. LoadContent fills it through
        /// ExpansionKind.Load and SaveContent writes it under "mode".
        /// </summary>
        public ExpansionKind Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        public List<IExpansionNode> OutputElement
        {
            get
            {
                return _outputElement;
            }
            set
            {
                _outputElement = value;
            }
        }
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
        /// <summary>
        /// Edge and the other public list properties return the live list, so adding an item
        /// through the getter changes what the region saves.
        /// </summary>
        public List<IActivityEdge> Edge
        {
            get
            {
                return _edge;
            }
            set
            {
                _edge = value;
            }
        }
        /// <summary>
        /// Goes through the public Edge property rather than the field, so the public view and the
        /// IStructuredActivityNode view can never disagree.
        /// </summary>
        List<IActivityEdge> IStructuredActivityNode.Edge
        {
            get
            {
                return Edge;
            }
            set
            {
                Edge = value;
            }
        }
        public bool MustIsolate
        {
            get
            {
                return _mustIsolate;
            }
            set
            {
                _mustIsolate = value;
            }
        }
        bool IStructuredActivityNode.MustIsolate
        {
            get
            {
                return MustIsolate;
            }
            set
            {
                MustIsolate = value;
            }
        }
        /// <summary>
        /// Filled from "node", independently of ContainedNode. This class neither merges nor
        /// cross-checks the two lists.
        /// </summary>
        public List<IActivityNode> Node
        {
            get
            {
                return _node;
            }
            set
            {
                _node = value;
            }
        }
        List<IActivityNode> IStructuredActivityNode.Node
        {
            get
            {
                return Node;
            }
            set
            {
                Node = value;
            }
        }
        public List<IInputPin> StructuredNodeInput
        {
            get
            {
                return _structuredNodeInput;
            }
            set
            {
                _structuredNodeInput = value;
            }
        }
        List<IInputPin> IStructuredActivityNode.StructuredNodeInput
        {
            get
            {
                return StructuredNodeInput;
            }
            set
            {
                StructuredNodeInput = value;
            }
        }
        public List<IOutputPin> StructuredNodeOutput
        {
            get
            {
                return _structuredNodeOutput;
            }
            set
            {
                _structuredNodeOutput = value;
            }
        }
        List<IOutputPin> IStructuredActivityNode.StructuredNodeOutput
        {
            get
            {
                return StructuredNodeOutput;
            }
            set
            {
                StructuredNodeOutput = value;
            }
        }
        /// <summary>
        /// The property shares its name with the Variable type, so LoadContent must spell out
        /// ElleRen.Core.Xmi.Elements.Uml.Variable to call the type's Load.
        /// </summary>
        public List<IVariable> Variable
        {
            get
            {
                return _variable;
            }
            set
            {
                _variable = value;
            }
        }
        List<IVariable> IStructuredActivityNode.Variable
        {
            get
            {
                return Variable;
            }
            set
            {
                Variable = value;
            }
        }
        /// <summary>
        /// The same name clash as Variable applies to ElementImport, PackageImport, Activity and
        /// Namespace, and each is resolved by writing the full namespace.
        /// </summary>
        public List<IElementImport> ElementImport
        {
            get
            {
                return _elementImport;
            }
            set
            {
                _elementImport = value;
            }
        }
        List<IElementImport> INamespace.ElementImport
        {
            get
            {
                return ElementImport;
            }
            set
            {
                ElementImport = value;
            }
        }
        public List<IPackageableElement> ImportedMember
        {
            get
            {
                return _importedMember;
            }
            set
            {
                _importedMember = value;
            }
        }
        List<IPackageableElement> INamespace.ImportedMember
        {
            get
            {
                return ImportedMember;
            }
            set
            {
                ImportedMember = value;
            }
        }
        public List<INamedElement> Member
        {
            get
            {
                return _member;
            }
            set
            {
                _member = value;
            }
        }
        List<INamedElement> INamespace.Member
        {
            get
            {
                return Member;
            }
            set
            {
                Member = value;
            }
        }
        public List<INamedElement> OwnedMember
        {
            get
            {
                return _ownedMember;
            }
            set
            {
                _ownedMember = value;
            }
        }
        List<INamedElement> INamespace.OwnedMember
        {
            get
            {
                return OwnedMember;
            }
            set
            {
                OwnedMember = value;
            }
        }
        public List<IConstraint> OwnedRule
        {
            get
            {
                return _ownedRule;
            }
            set
            {
                _ownedRule = value;
            }
        }
        List<IConstraint> INamespace.OwnedRule
        {
            get
            {
                return OwnedRule;
            }
            set
            {
                OwnedRule = value;
            }
        }
        public List<IPackageImport> PackageImport
        {
            get
            {
                return _packageImport;
            }
            set
            {
                _packageImport = value;
            }
        }
        List<IPackageImport> INamespace.PackageImport
        {
            get
            {
                return PackageImport;
            }
            set
            {
                PackageImport = value;
            }
        }
        /// <summary>
        /// Filled from "containedEdge" and kept apart from Edge. Nothing here keeps the two edge
        /// lists in step.
        /// </summary>
        public List<IActivityEdge> ContainedEdge
        {
            get
            {
                return _containedEdge;
            }
            set
            {
                _containedEdge = value;
            }
        }
        List<IActivityEdge> IActivityGroup.ContainedEdge
        {
            get
            {
                return ContainedEdge;
            }
            set
            {
                ContainedEdge = value;
            }
        }
        public List<IActivityNode> ContainedNode
        {
            get
            {
                return _containedNode;
            }
            set
            {
                _containedNode = value;
            }
        }
        List<IActivityNode> IActivityGroup.ContainedNode
        {
            get
            {
                return ContainedNode;
            }
            set
            {
                ContainedNode = value;
            }
        }
        /// <summary>
        /// Unlike Activity, this is read from "inActivity". LoadContent loads the two separately,
        /// so both can be set at once.
        /// </summary>
        public IActivity InActivity
        {
            get
            {
                return _inActivity;
            }
            set
            {
                _inActivity = value;
            }
        }
        IActivity IActivityGroup.InActivity
        {
            get
            {
                return InActivity;
            }
            set
            {
                InActivity = value;
            }
        }
        public List<IActivityGroup> Subgroup
        {
            get
            {
                return _subgroup;
            }
            set
            {
                _subgroup = value;
            }
        }
        List<IActivityGroup> IActivityGroup.Subgroup
        {
            get
            {
                return Subgroup;
            }
            set
            {
                Subgroup = value;
            }
        }
        /// <summary>
        /// The one parent group, as opposed to the Subgroup list of children. This class sets no
        /// back-link between a group and its subgroups; each side comes only from its own XML
        /// entry.
        /// </summary>
        public IActivityGroup SuperGroup
        {
            get
            {
                return _superGroup;
            }
            set
            {
                _superGroup = value;
            }
        }
        IActivityGroup IActivityGroup.SuperGroup
        {
            get
            {
                return SuperGroup;
            }
            set
            {
                SuperGroup = value;
            }
        }
        /// <summary>
        /// SaveContent reaches Save through a cast to IXmiElement, so a non-null classifier stored
        /// here must also implement IXmiElement.
        /// </summary>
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
        /// <summary>
        /// Read as a boolean from "isLocallyReentrant" and always saved as an attribute.
        /// </summary>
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
        /// <summary>
        /// Loaded item by item through Dependency.Load from "clientDependency" entries.
        /// </summary>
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
        /// The only explicit member that forwards to an inherited property rather than one declared
        /// in this class. LoadContent sets Name from the "name" attribute or element.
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
        /// Written directly to _namespace by LoadContent, with the full type path needed because
        /// this property hides the Namespace type name.
        /// </summary>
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
        INamespace INamedElement.Namespace
        {
            get
            {
                return Namespace;
            }
            set
            {
                Namespace = value;
            }
        }
        /// <summary>
        /// A stored string, not computed from Namespace and Name, so it holds whatever the XML gave
        /// or whatever was last assigned.
        /// </summary>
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
        /// Typed IRedefinableElement and read from an "owner" entry in the XML. It is not taken
        /// from the parent passed to the constructor.
        /// </summary>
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
        /// <summary>
        /// Exception handlers load through ExceptionHandler.Load, one per "handler" entry.
        /// </summary>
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
        /// <summary>
        /// Maps IActivityNode.Activity onto the Activity property declared earlier in the class,
        /// which also backs the region's own activity link.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get
            {
                return Activity;
            }
            set
            {
                Activity = value;
            }
        }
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
        /// <summary>
        /// Both interruptible regions and partitions are plain lists read from the XML, with no
        /// link back set on the regions or partitions themselves.
        /// </summary>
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
        /// <summary>
        /// The enclosing structured node, loaded by name through StructuredActivityNode.Load.
        /// </summary>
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
        /// <summary>
        /// Incoming and Outgoing are loaded from separate names. This class does not check that an
        /// edge's ends point back at the region.
        /// </summary>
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
        /// <summary>
        /// Read from "isLeaf" and always written as an attribute, like the other two flags.
        /// </summary>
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
        /// <summary>
        /// Filled last by LoadContent, through Classifier.Load for each "redefinitionContext"
        /// entry.
        /// </summary>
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

        /// <summary>
        /// Internal, so only this assembly creates regions, normally through Load. The constructor
        /// tags the element as XmiType.UmlExpansionRegion and leaves every feature at its default
        /// until LoadContent runs.
        /// </summary>
        internal ExpansionRegion(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlExpansionRegion;
        }

        /// <summary>
        /// Loads the feature called name from inside parentXElem. For example, a child element
        /// named "superGroup" is loaded in full, while an attribute of that name alone becomes a
        /// reference.
        /// </summary>
        public static IExpansionRegion Load(XmiFile file, XmiElement owner, XElement parentXElem,
            string name)
        {
            // A null parent returns null before any lookup.
            if (parentXElem == null)
            {
                return null;
            }

            // XmiElement.Load gets the first say, and an IExpansionRegion it returns is handed
            // back as it is. A null result, or an object of some other type, falls through and a
            // new region is built.
            if (XmiElement.Load(file, owner, parentXElem, name) is not IExpansionRegion expansionRegion)
            {
                // Neither a child element nor an attribute called name means the feature is
                // absent, so the result is null rather than an empty region.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                // The new region takes owner as its parent, the same parent that XmiElement.Load
                // was given.
                expansionRegion = new ExpansionRegion(file, owner);
                // Only an attribute and no element means the attribute's text is kept as a
                // reference through SetReferenceFromAttribute, and no content is loaded. When both
                // exist, the child element wins and goes to LoadContent; that call needs the cast
                // back to ExpansionRegion because LoadContent is protected and not part of the
                // interface.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    expansionRegion.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((ExpansionRegion)expansionRegion).LoadContent(parentXElem.Element(name));
                }
            }
            // Returns the existing element, the reference-only region or the fully loaded region,
            // depending on the branch taken.
            return expansionRegion;
        }

        /// <summary>
        /// Loads from the region's own element rather than from a named child. This is the
        /// three-argument shape that LoadContent's LoadList lambdas use for other element types.
        /// </summary>
        public static IExpansionRegion Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // A null element gives null, so a missing item produces no empty region.
            if (xelem == null)
            {
                return null;
            }

            // Same first step as the named overload. Because xelem is the region's own element,
            // there is no attribute-reference case here.
            if (XmiElement.Load(file, owner, xelem) is not IExpansionRegion expansionRegion)
            {
                // The cast back to the class is needed to call the protected LoadContent on the
                // new instance.
                expansionRegion = new ExpansionRegion(file, owner);
                ((ExpansionRegion)expansionRegion).LoadContent(xelem);
            }
            return expansionRegion;
        }

        /// <summary>
        /// Fills this region from its own XML element. Every child loaded here gets this region as
        /// its parent through the this argument.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every field as it was, base content included.
            if (xelem == null)
            {
                return;
            }
            // Base content is loaded before any of the features below are read.
            base.LoadContent(xelem);
            // Each list comes from LoadList with a factory lambda that turns one XML item into the
            // matching element. The lambda's file and parent parameters receive whatever LoadList
            // passes, which here starts from File and this.
            InputElement = LoadList(File, this, xelem, "inputElement", (XmiFile file, XmiElement parent, XElement elem) => { return ExpansionNode.Load(file, parent, elem); });
            // Mode goes through ExpansionKind.Load by name rather than LoadList, because it is a
            // single value.
            Mode = ExpansionKind.Load(File, this, xelem, "mode");
            OutputElement = LoadList(File, this, xelem, "outputElement", (XmiFile file, XmiElement parent, XElement elem) => { return ExpansionNode.Load(file, parent, elem); });
            // Written straight to _activity. The full namespace is needed because, inside this
            // class, the simple name Activity means the property, not the type.
            _activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            Edge = LoadList(File, this, xelem, "edge", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            // Accepts the flag as either an attribute or a child element, while SaveContent always
            // writes it back as an attribute.
            MustIsolate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "mustIsolate"));
            Node = LoadList(File, this, xelem, "node", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            StructuredNodeInput = LoadList(File, this, xelem, "structuredNodeInput", (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); });
            StructuredNodeOutput = LoadList(File, this, xelem, "structuredNodeOutput", (XmiFile file, XmiElement parent, XElement elem) => { return OutputPin.Load(file, parent, elem); });
            Variable = LoadList(File, this, xelem, "variable", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Variable.Load(file, parent, elem); });
            ElementImport = LoadList(File, this, xelem, "elementImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            // Imported members load through PackageableElement.Load, a different factory from the
            // element imports just above.
            ImportedMember = LoadList(File, this, xelem, "importedMember", (XmiFile file, XmiElement parent, XElement elem) => { return PackageableElement.Load(file, parent, elem); });
            // Member and OwnedMember use the same NamedElement.Load factory but come from separate
            // names. Neither list is derived from the other.
            Member = LoadList(File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList(File, this, xelem, "ownedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList(File, this, xelem, "ownedRule", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            PackageImport = LoadList(File, this, xelem, "packageImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            ContainedEdge = LoadList(File, this, xelem, "containedEdge", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            ContainedNode = LoadList(File, this, xelem, "containedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            // Written straight to _inActivity, separate from _activity, with the type path spelled
            // out for the same name-clash reason.
            _inActivity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "inActivity");
            Subgroup = LoadList(File, this, xelem, "subgroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            // Single values such as SuperGroup and Context are looked up by name, unlike the lists
            // around them.
            SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); });
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            Output = LoadList(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => { return OutputPin.Load(file, parent, elem); });
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            // Name is a plain string taken from the "name" attribute or element.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Set on the field, with the full path because Namespace here would mean this class's
            // property.
            _namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            // QualifiedName is stored as read, not worked out from Namespace.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            // OwnedElement and Owner both load through RedefinableElement.Load, matching their
            // IRedefinableElement field types.
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            Handler = LoadList(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => { return ExceptionHandler.Load(file, parent, elem); });
            InGroup = LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); });
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); });
            InPartition = LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); });
            // The enclosing structured node is read by name like the other single references.
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            Outgoing = LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); });
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); });
            // The third flag, read the same way as MustIsolate and IsLocallyReentrant.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            // The last feature read. The order of these reads matches no particular XML order,
            // because each lookup is done by name.
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
        }

        /// <summary>
        /// Writes the region into an element the caller has already opened. The order of the calls
        /// below is the order of the output.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The three flags go out first because XmlTextWriter accepts attributes only while the
            // start tag is still open, and the first child element written would close it.
            xw.WriteAttributeString("mustIsolate", XmlUtils.BooleanToString(_mustIsolate));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content is written after the flag attributes and before any of this class's
            // child elements.
            base.SaveContent(xw);
            // Lists go through SaveArray with the same name LoadContent reads them from, so a
            // saved region can be loaded back.
            SaveArray(xw, "inputElement", InputElement);
            // ?. skips a null mode, so no "mode" entry is written for it.
            Mode?.Save(xw, "mode");
            SaveArray(xw, "outputElement", OutputElement);
            ((IXmiElement)_activity)?.Save(xw, "activity");
            // Single references, such as _activity just above, are cast to IXmiElement to reach
            // Save. A null field casts to null and ?. skips it, while a non-null value must
            // implement IXmiElement for the cast to succeed.
            SaveArray(xw, "edge", Edge);
            SaveArray(xw, "node", Node);
            SaveArray(xw, "structuredNodeInput", StructuredNodeInput);
            SaveArray(xw, "structuredNodeOutput", StructuredNodeOutput);
            SaveArray(xw, "variable", Variable);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            SaveArray(xw, "containedEdge", ContainedEdge);
            // Contained nodes and edges are written apart from Node and Edge, mirroring how they
            // were read.
            SaveArray(xw, "containedNode", ContainedNode);
            ((IXmiElement)_inActivity)?.Save(xw, "inActivity");
            // Subgroups are saved as a list, followed by the single superGroup and context
            // references.
            SaveArray(xw, "subgroup", Subgroup);
            ((IXmiElement)_superGroup)?.Save(xw, "superGroup");
            ((IXmiElement)_context)?.Save(xw, "context");
            // Input and Output pins are written separately from the structured-node pins saved
            // earlier.
            SaveArray(xw, "input", Input);
            SaveArray(xw, "localPostcondition", LocalPostcondition);
            SaveArray(xw, "localPrecondition", LocalPrecondition);
            SaveArray(xw, "output", Output);
            // Client dependencies are written before the name-related entries that follow.
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)_nameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)_namespace)?.Save(xw, "namespace");
            // Written only when set, and as a child element, even if it was read from an
            // attribute.
            if (_qualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", _qualifiedName);
            }
            // Visibility follows the same null-skip rule as Mode.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)_owner)?.Save(xw, "owner");
            // Handlers come right after the owner reference.
            SaveArray(xw, "handler", Handler);
            SaveArray(xw, "inGroup", InGroup);
            SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
            SaveArray(xw, "inPartition", InPartition);
            ((IXmiElement)_inStructuredNode)?.Save(xw, "inStructuredNode");
            // Incoming and outgoing edges keep the separate names they were loaded from.
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "redefinedNode", RedefinedNode);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            // The last entry, matching the last feature LoadContent reads.
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
        }
    }
}
