/*
 * Reads a UML sequence node from an XMI document and writes it back out. Both static Load methods
 * first offer the XML to XmiElement.Load and return its result when that is already an
 * ISequenceNode. Otherwise they build a node through the internal constructor and fill it with
 * LoadContent, or with SetReferenceFromAttribute when only an attribute names it. LoadContent runs
 * the base loader, then replaces each property from same-named children or attributes, parenting
 * nested items to this node. SaveContent writes three boolean attributes, then base content, then
 * lists and references as child elements. Explicit interface members forward to the public
 * properties, so both routes share one set of fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
    using GarreTix.Common.Utils;
    using ElleRen.Core.Xmi.Elements;
    using ElleRen.Core.Xmi.Elements.Uml;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;

    /// <summary>
    /// Class and interface callers reach the same state, because each explicitly implemented
    /// interface property below only forwards to the public property with the same name, and that
    /// property in turn reads or writes a private field declared at the end of the class.
    /// </summary>
    public class SequenceNode : XmiElement, ISequenceNode, IStructuredActivityNode, INamespace, INamedElement, IElement, IXmiElement, IActivityGroup, IAction, IExecutableNode, IActivityNode, IRedefinableElement
    {

        /// <summary>
        /// No explicit interface member in this class forwards to ExecutableNode, so it is reached
        /// only through this public property. The setter stores the caller's list itself, not a
        /// copy, so later changes the caller makes to that list show up in what SaveContent writes.
        /// The same holds for every list property here.
        /// </summary>
        public List<IExecutableNode> ExecutableNode
        {
            get
            {
                return _executableNode;
            }
            set
            {
                _executableNode = value;
            }
        }

        /// <summary>
        /// Stays null until LoadContent finds an "activity" element or attribute. SaveContent
        /// writes it only when it is non-null and also an IXmiElement.
        /// </summary>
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
        /// Edge, ContainedEdge, Incoming and Outgoing are four separate lists, all filled by
        /// ActivityEdge.Load but from different names. Adding an edge to one of them adds it to
        /// none of the others.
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
        /// Loaded from "mustIsolate" through XmlUtils.GetBoolean, but saved as an XML attribute
        /// rather than as a child element, together with IsLocallyReentrant and IsLeaf.
        /// </summary>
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

        /// <summary>
        /// Node, ContainedNode and RedefinedNode are independent lists, each loaded by
        /// ActivityNode.Load under its own name. Nothing in this class keeps one in step with
        /// another.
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

        /// <summary>
        /// Member and OwnedMember are both loaded by NamedElement.Load from different names. This
        /// class does not add owned members to Member, so each list holds exactly what was read or
        /// assigned.
        /// </summary>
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

        /// <summary>
        /// Kept apart from Activity. The two are read from "inActivity" and "activity" respectively
        /// and saved under those same names, so setting one leaves the other unchanged.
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

        /// <summary>
        /// Subgroup and SuperGroup are loaded independently. Assigning a subgroup here sets no
        /// back-reference from that group to this node.
        /// </summary>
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

        /// <summary>
        /// Loaded through Classifier.Load from "context", and written back only when non-null and
        /// an IXmiElement.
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
        /// A plain string taken from the file. It is not computed from Name and Namespace anywhere
        /// in this class, so changing Name leaves QualifiedName as it was.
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

        /// <summary>
        /// VisibilityKind has its own Load and Save. SaveContent skips it when it is null.
        /// </summary>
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
        /// Read from an "owner" element or attribute, independent of the parent given to the
        /// constructor. Building a node under one parent therefore does not set Owner.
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

        /// <summary>
        /// The enclosing structured node, if any, as recorded in the file under "inStructuredNode".
        /// It is not inferred from the parent passed to Load.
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

        /// <summary>
        /// Defaults to false and is replaced by the "isLeaf" value during LoadContent. SaveContent
        /// always writes it as an attribute, so a saved node carries it even when false.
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

        /// <summary>
        /// From here down, each explicit interface member only forwards to the public property of
        /// the same name and adds no logic. Any behaviour added to a public property therefore also
        /// applies to callers that reach the node through these interfaces.
        /// </summary>
        List<IActivityEdge> IStructuredActivityNode.Edge
        {
            get
            {
                return this.Edge;
            }
            set
            {
                this.Edge = value;
            }
        }

        bool IStructuredActivityNode.MustIsolate
        {
            get
            {
                return this.MustIsolate;
            }
            set
            {
                this.MustIsolate = value;
            }
        }

        List<IActivityNode> IStructuredActivityNode.Node
        {
            get
            {
                return this.Node;
            }
            set
            {
                this.Node = value;
            }
        }

        List<IInputPin> IStructuredActivityNode.StructuredNodeInput
        {
            get
            {
                return this.StructuredNodeInput;
            }
            set
            {
                this.StructuredNodeInput = value;
            }
        }

        List<IOutputPin> IStructuredActivityNode.StructuredNodeOutput
        {
            get
            {
                return this.StructuredNodeOutput;
            }
            set
            {
                this.StructuredNodeOutput = value;
            }
        }

        List<IVariable> IStructuredActivityNode.Variable
        {
            get
            {
                return this.Variable;
            }
            set
            {
                this.Variable = value;
            }
        }

        List<IElementImport> INamespace.ElementImport
        {
            get
            {
                return this.ElementImport;
            }
            set
            {
                this.ElementImport = value;
            }
        }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get
            {
                return this.ImportedMember;
            }
            set
            {
                this.ImportedMember = value;
            }
        }

        List<INamedElement> INamespace.Member
        {
            get
            {
                return this.Member;
            }
            set
            {
                this.Member = value;
            }
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get
            {
                return this.OwnedMember;
            }
            set
            {
                this.OwnedMember = value;
            }
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get
            {
                return this.OwnedRule;
            }
            set
            {
                this.OwnedRule = value;
            }
        }

        List<IPackageImport> INamespace.PackageImport
        {
            get
            {
                return this.PackageImport;
            }
            set
            {
                this.PackageImport = value;
            }
        }

        List<IActivityEdge> IActivityGroup.ContainedEdge
        {
            get
            {
                return this.ContainedEdge;
            }
            set
            {
                this.ContainedEdge = value;
            }
        }

        List<IActivityNode> IActivityGroup.ContainedNode
        {
            get
            {
                return this.ContainedNode;
            }
            set
            {
                this.ContainedNode = value;
            }
        }

        IActivity IActivityGroup.InActivity
        {
            get
            {
                return this.InActivity;
            }
            set
            {
                this.InActivity = value;
            }
        }

        List<IActivityGroup> IActivityGroup.Subgroup
        {
            get
            {
                return this.Subgroup;
            }
            set
            {
                this.Subgroup = value;
            }
        }

        IActivityGroup IActivityGroup.SuperGroup
        {
            get
            {
                return this.SuperGroup;
            }
            set
            {
                this.SuperGroup = value;
            }
        }

        IClassifier IAction.Context
        {
            get
            {
                return this.Context;
            }
            set
            {
                this.Context = value;
            }
        }

        List<IInputPin> IAction.Input
        {
            get
            {
                return this.Input;
            }
            set
            {
                this.Input = value;
            }
        }

        bool IAction.IsLocallyReentrant
        {
            get
            {
                return this.IsLocallyReentrant;
            }
            set
            {
                this.IsLocallyReentrant = value;
            }
        }

        List<IConstraint> IAction.LocalPostcondition
        {
            get
            {
                return this.LocalPostcondition;
            }
            set
            {
                this.LocalPostcondition = value;
            }
        }

        List<IConstraint> IAction.LocalPrecondition
        {
            get
            {
                return this.LocalPrecondition;
            }
            set
            {
                this.LocalPrecondition = value;
            }
        }

        List<IOutputPin> IAction.Output
        {
            get
            {
                return this.Output;
            }
            set
            {
                this.Output = value;
            }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return this.ClientDependency;
            }
            set
            {
                this.ClientDependency = value;
            }
        }

        /// <summary>
        /// Name has no field in this class; this forwards to the Name member reached through the
        /// base type. LoadContent assigns that member from "name".
        /// </summary>
        string INamedElement.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return this.NameExpression;
            }
            set
            {
                this.NameExpression = value;
            }
        }

        INamespace INamedElement.Namespace
        {
            get
            {
                return this.Namespace;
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
                return this.QualifiedName;
            }
            set
            {
                this.QualifiedName = value;
            }
        }

        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }

        List<IComment> IElement.OwnedComment
        {
            get
            {
                return this.OwnedComment;
            }
            set
            {
                this.OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return this.OwnedElement;
            }
            set
            {
                this.OwnedElement = value;
            }
        }

        IRedefinableElement IElement.Owner
        {
            get
            {
                return this.Owner;
            }
            set
            {
                this.Owner = value;
            }
        }

        List<IExceptionHandler> IExecutableNode.Handler
        {
            get
            {
                return this.Handler;
            }
            set
            {
                this.Handler = value;
            }
        }

        /// <summary>
        /// Forwards to the public Activity property, so IActivityNode callers and
        /// IStructuredActivityNode-style callers see the same stored activity reference.
        /// </summary>
        IActivity IActivityNode.Activity
        {
            get
            {
                return this.Activity;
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
                return this.InGroup;
            }
            set
            {
                this.InGroup = value;
            }
        }

        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get
            {
                return this.InInterruptibleRegion;
            }
            set
            {
                this.InInterruptibleRegion = value;
            }
        }

        List<IActivityPartition> IActivityNode.InPartition
        {
            get
            {
                return this.InPartition;
            }
            set
            {
                this.InPartition = value;
            }
        }

        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get
            {
                return this.InStructuredNode;
            }
            set
            {
                this.InStructuredNode = value;
            }
        }

        List<IActivityEdge> IActivityNode.Incoming
        {
            get
            {
                return this.Incoming;
            }
            set
            {
                this.Incoming = value;
            }
        }

        List<IActivityEdge> IActivityNode.Outgoing
        {
            get
            {
                return this.Outgoing;
            }
            set
            {
                this.Outgoing = value;
            }
        }

        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get
            {
                return this.RedefinedNode;
            }
            set
            {
                this.RedefinedNode = value;
            }
        }

        /// <summary>
        /// Forwards to the public IsLeaf. A value set through IRedefinableElement is the one
        /// SaveContent writes to the "isLeaf" attribute.
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get
            {
                return this.IsLeaf;
            }
            set
            {
                this.IsLeaf = value;
            }
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return this.RedefinedElement;
            }
            set
            {
                this.RedefinedElement = value;
            }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return this.RedefinitionContext;
            }
            set
            {
                this.RedefinitionContext = value;
            }
        }

        /// <summary>
        /// Internal, so code outside the assembly gets instances through the static Load methods.
        /// The file and parent pass straight to the XmiElement base constructor.
        /// </summary>
        internal SequenceNode(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Assigned after the base constructor has run, so code inside the base constructor
            // still sees the value XmiType had before this line.
            XmiType = XmiType.UmlSequenceNode;
        }

        /// <summary>
        /// Looks for one sequence node stored under the given name inside parentXElem, either as a
        /// child element or as an attribute.
        /// </summary>
        public static ISequenceNode Load(XmiFile file, XmiElement owner,
                                           XElement parentXElem,
                                           string name)
        {
            // A null parent yields null before anything is created, so callers can pass an
            // optional parent element without checking it first.
            if (parentXElem == null) return null;

            // If XmiElement.Load returns something that is not an ISequenceNode, the as-cast gives
            // null and loading continues as if nothing had been found.
            var loaded = XmiElement.Load(file, owner, parentXElem, name) as ISequenceNode;
            if (loaded != null) return loaded;

            // The string name converts to an XName with no namespace, so only unqualified children
            // and attributes match. XElement.Element returns only the first matching child.
            var element = parentXElem.Element(name);
            var attribute = parentXElem.Attribute(name);
            // With neither a child nor an attribute of that name, no node is built and null is
            // returned.
            if (element == null && attribute == null) return null;

            // When a child element exists it wins, even if an attribute with the same name is
            // present. For example, a parent with both a matching child and a matching attribute
            // takes the LoadContent branch. A parent with only the attribute takes the reference
            // branch, and its lists stay empty.
            var sequenceNode = new SequenceNode(file, owner);
            if (element == null)
                ((ISequenceNode)sequenceNode).SetReferenceFromAttribute(XmlUtils.GetValue(attribute));
            else
                sequenceNode.LoadContent(element);
            // The new node is returned without being added to any list; the caller stores it.
            return sequenceNode;
        }

        /// <summary>
        /// Loads a node directly from its own element. Unlike the named overload, it has no
        /// attribute-reference path.
        /// </summary>
        public static ISequenceNode Load(XmiFile file, XmiElement owner,
                                         XElement xelem)
        {
            // A null element yields null, matching the named overload.
            if (xelem == null) return null;

            // As in the named overload, a non-null result is used only when it is already an
            // ISequenceNode.
            var loaded = XmiElement.Load(file, owner, xelem) as ISequenceNode;
            if (loaded != null) return loaded;

            // Always a full load from xelem, with owner as the parent passed to the constructor.
            var sequenceNode = new SequenceNode(file, owner);
            sequenceNode.LoadContent(xelem);
            return sequenceNode;
        }

        /// <summary>
        /// Overrides the base loader. It fills every property from xelem, overwriting whatever was
        /// there before, including the empty lists set by the field initializers.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves the node as constructed. The Load methods never pass null
            // here, but other callers of this override might.
            if (xelem == null) return;

            // Runs first, so inherited state is loaded before this class's own properties. The
            // assignments below then set every property, including Name, even when the base loader
            // already did.
            base.LoadContent(xelem);
            // Each list is filled by LoadList with a lambda that builds one item from a file, a
            // parent and an element. Passing this as the parent makes each loaded item a child of
            // this node.
            ExecutableNode = LoadList(File, this, xelem, "executableNode", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ExecutableNode.Load(file, parent, elem));
            Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            Edge = LoadList(File, this, xelem, "edge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            // The three booleans are read through the same attribute-or-element helper and
            // converted with XmlUtils.GetBoolean. SaveContent writes them back as attributes.
            MustIsolate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "mustIsolate"));
            Node = LoadList(File, this, xelem, "node", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            StructuredNodeInput = LoadList(File, this, xelem, "structuredNodeInput", (file, parent, elem) => InputPin.Load(file, parent, elem));
            StructuredNodeOutput = LoadList(File, this, xelem, "structuredNodeOutput", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            Variable = LoadList(File, this, xelem, "variable", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Variable.Load(file, parent, elem));
            ElementImport = LoadList(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = LoadList(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = LoadList(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
            PackageImport = LoadList(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
            ContainedEdge = LoadList(File, this, xelem, "containedEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            ContainedNode = LoadList(File, this, xelem, "containedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            InActivity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "inActivity");
            Subgroup = LoadList(File, this, xelem, "subgroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            // Single references such as SuperGroup use the named Load overloads, which return null
            // when the name is absent and may build a reference node from an attribute.
            SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
            Context = Classifier.Load(File, this, xelem, "context");
            Input = LoadList(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
            IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
            LocalPostcondition = LoadList(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            LocalPrecondition = LoadList(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
            Output = LoadList(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are kept as the raw strings returned by the helper; no
            // parsing or validation happens here.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded the same way as the element references, with this node as
            // parent.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner comes from the file's "owner" value, not from the parent this node was
            // constructed with.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            Handler = LoadList(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
            InGroup = LoadList(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
            InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
            InPartition = LoadList(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
            // InStructuredNode goes through StructuredActivityNode.Load, so any structured node
            // type that loader recognizes can be returned here.
            InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            Incoming = LoadList(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            Outgoing = LoadList(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
            RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // RedefinitionContext is loaded last. Its order here mirrors the order SaveContent
            // writes the arrays.
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        }

        /// <summary>
        /// Writes only attributes and child content into an element that must already be open. The
        /// caller is expected to have written the start tag and to close it afterwards.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The boolean attributes come before base.SaveContent and every child element, because
            // XmlTextWriter accepts attributes only while the start tag is still open.
            xw.WriteAttributeString("mustIsolate", XmlUtils.BooleanToString(_mustIsolate));
            xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content is written after the attributes and before this class's own children.
            base.SaveContent(xw);
            // Lists go through SaveArray in the order LoadContent reads them. Single references on
            // the lines between are cast to IXmiElement, and the ?. operator skips them when they
            // are null or do not implement that interface.
            SaveArray(xw, "executableNode", this.ExecutableNode);
            (this.Activity as IXmiElement)?.Save(xw, "activity");
            SaveArray(xw, "edge", this.Edge);
            SaveArray(xw, "node", this.Node);
            SaveArray(xw, "structuredNodeInput", this.StructuredNodeInput);
            SaveArray(xw, "structuredNodeOutput", this.StructuredNodeOutput);
            SaveArray(xw, "variable", this.Variable);
            SaveArray(xw, "elementImport", this.ElementImport);
            SaveArray(xw, "importedMember", this.ImportedMember);
            SaveArray(xw, "member", this.Member);
            SaveArray(xw, "ownedMember", this.OwnedMember);
            SaveArray(xw, "ownedRule", this.OwnedRule);
            SaveArray(xw, "packageImport", this.PackageImport);
            SaveArray(xw, "containedEdge", this.ContainedEdge);
            SaveArray(xw, "containedNode", this.ContainedNode);
            (this.InActivity as IXmiElement)?.Save(xw, "inActivity");
            SaveArray(xw, "subgroup", this.Subgroup);
            (this.SuperGroup as IXmiElement)?.Save(xw, "superGroup");
            (this.Context as IXmiElement)?.Save(xw, "context");
            SaveArray(xw, "input", this.Input);
            SaveArray(xw, "localPostcondition", this.LocalPostcondition);
            SaveArray(xw, "localPrecondition", this.LocalPrecondition);
            SaveArray(xw, "output", this.Output);
            SaveArray(xw, "clientDependency", this.ClientDependency);
            (this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // An element is written only when QualifiedName is non-null, so an empty string still
            // produces an empty qualifiedName element.
            if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
            // Visibility is saved through its own Save method and skipped when null.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            // OwnedElement is saved as its own array, independent of OwnedMember and OwnedComment.
            SaveArray(xw, "ownedElement", this.OwnedElement);
            (this.Owner as IXmiElement)?.Save(xw, "owner");
            SaveArray(xw, "handler", this.Handler);
            SaveArray(xw, "inGroup", this.InGroup);
            SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
            SaveArray(xw, "inPartition", this.InPartition);
            (this.InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", this.Incoming);
            SaveArray(xw, "outgoing", this.Outgoing);
            SaveArray(xw, "redefinedNode", this.RedefinedNode);
            SaveArray(xw, "redefinedElement", this.RedefinedElement);
            // RedefinitionContext is the last child written, ending the same sequence LoadContent
            // reads.
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        }

        /// <summary>
        /// List fields start as empty lists, so a node built without LoadContent, such as one
        /// taking the attribute-reference branch of Load, exposes empty lists rather than null
        /// unless something else assigns them.
        /// </summary>
        private List<IExecutableNode> _executableNode = new List<IExecutableNode>();
        /// <summary>
        /// Single-reference fields start null. SaveContent writes nothing for them until they are
        /// set.
        /// </summary>
        private IActivity _activity;
        private List<IActivityEdge> _edge = new List<IActivityEdge>();
        /// <summary>
        /// Boolean fields default to false until LoadContent replaces them, and SaveContent always
        /// writes them.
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
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Stays null until loaded or set; while null, no qualifiedName element is written.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Null until LoadContent or a setter assigns it; SaveContent checks for null before
        /// saving.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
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
        /// <summary>
        /// Last backing field; RedefinitionContext reads and writes it directly.
        /// </summary>
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    }
}
