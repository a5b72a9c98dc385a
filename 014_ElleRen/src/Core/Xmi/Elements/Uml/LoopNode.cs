/*
 * Represents a UML loop node that is read from and written back to an XMI document. It holds the
 * loop's own parts (setup, test, body, decider, loop variables, results) together with every
 * property it takes on as a structured node, namespace, activity group, action, named element and
 * redefinable element. Data comes in through one of the two static Load overloads, which either
 * return what the base XmiElement.Load gives or build a new LoopNode and fill it through
 * LoadContent. SaveContent writes the same data back: the four flags as attributes, then the base
 * content, then each list and single reference as child elements. Every property, whether reached
 * publicly or through an interface, reads and writes one backing field, so the loaders, the saver
 * and outside callers all share that state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Each interface property appears twice: once as a public property and once as an explicit
	/// interface member that forwards to it. The constructor is internal, so outside this assembly
	/// new instances come only from the static Load methods.
	/// </summary>
	public class LoopNode : XmiElement, ILoopNode
	{
		/// <summary>
		/// List fields start as empty lists, so a freshly constructed node can be read or saved
		/// before LoadContent runs. LoadContent and the setters replace these references outright
		/// rather than adding to the existing lists.
		/// </summary>
		private List<IOutputPin> _bodyOutput = new List<IOutputPin>();
		private List<IExecutableNode> _bodyPart = new List<IExecutableNode>();
		/// <summary>
		/// Single references such as this one start as null. SaveContent skips a null reference
		/// instead of writing an empty element, so an unset decider leaves no trace in the output.
		/// </summary>
		private IOutputPin _decider;
		/// <summary>
		/// The four bool fields (_isTestedFirst, _mustIsolate, _isLocallyReentrant, _isLeaf)
		/// default to false. They are the only values SaveContent writes as attributes, and it
		/// writes them on every save, including when they are false.
		/// </summary>
		private bool _isTestedFirst;
		private List<IOutputPin> _loopVariable = new List<IOutputPin>();
		private List<IInputPin> _loopVariableInput = new List<IInputPin>();
		private List<IOutputPin> _result = new List<IOutputPin>();
		private List<IExecutableNode> _setupPart = new List<IExecutableNode>();
		private List<IExecutableNode> _test = new List<IExecutableNode>();
		/// <summary>
		/// _activity and _inActivity below are separate fields filled from separate tags
		/// ("activity" and "inActivity"), although both are loaded through Activity.Load.
		/// </summary>
		private IActivity _activity;
		private List<IActivityEdge> _edge = new List<IActivityEdge>();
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
		/// Kept as a plain string rather than a loaded element. SaveContent writes it as a child
		/// element only when it is not null.
		/// </summary>
		private string _qualifiedName;
		/// <summary>
		/// Loaded and saved through VisibilityKind's own Load and Save methods, not through
		/// XmlUtils string conversion like the flags.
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
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();

		/// <summary>
		/// Passes the owning file and the parent element straight to the base constructor.
		/// LoadContent later passes this node as the parent of every nested element it loads.
		/// </summary>
		internal LoopNode(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			// Only the XMI kind is set here, so every other field keeps its initial empty list,
			// null or false until LoadContent or a setter changes it.
			XmiType = XmiType.UmlLoopNode;
		}

		/// <summary>
		/// The setter stores the given list itself and does not copy it. A caller that keeps its
		/// own reference and later edits that list is therefore editing this node's data as well.
		/// </summary>
		public List<IOutputPin> BodyOutput
		{
			get
			{
				return _bodyOutput;
			}
			set
			{
				_bodyOutput = value;
			}
		}

		public List<IExecutableNode> BodyPart
		{
			get
			{
				return _bodyPart;
			}
			set
			{
				_bodyPart = value;
			}
		}

		/// <summary>
		/// Saved as a single "decider" element. It is loaded through OutputPin.Load from either a
		/// child element or an attribute of that name.
		/// </summary>
		public IOutputPin Decider
		{
			get
			{
				return _decider;
			}
			set
			{
				_decider = value;
			}
		}

		/// <summary>
		/// Read back with XmlUtils.GetBoolean from an attribute or element named isTestedFirst, and
		/// always saved as an attribute.
		/// </summary>
		public bool IsTestedFirst
		{
			get
			{
				return _isTestedFirst;
			}
			set
			{
				_isTestedFirst = value;
			}
		}

		public List<IOutputPin> LoopVariable
		{
			get
			{
				return _loopVariable;
			}
			set
			{
				_loopVariable = value;
			}
		}

		public List<IInputPin> LoopVariableInput
		{
			get
			{
				return _loopVariableInput;
			}
			set
			{
				_loopVariableInput = value;
			}
		}

		public List<IOutputPin> Result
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

		public List<IExecutableNode> SetupPart
		{
			get
			{
				return _setupPart;
			}
			set
			{
				_setupPart = value;
			}
		}

		public List<IExecutableNode> Test
		{
			get
			{
				return _test;
			}
			set
			{
				_test = value;
			}
		}

		/// <summary>
		/// This is the value of the "activity" tag, distinct from InActivity further down.
		/// Assigning one does not change the other.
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
		/// This is one of the four flags saved as an attribute before any child content.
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
		/// On load this is taken as raw text from an attribute or element. On save it is written as
		/// an element only when not null.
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
		/// The explicit members from here to the end of the properties only forward to the public
		/// ones. Reading or assigning through an interface view such as IStructuredActivityNode
		/// therefore touches the same backing field as the public property, and a change made
		/// through one view shows through every other.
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
		/// Unlike the other forwarders, this targets Name, which is not declared in this class and
		/// so comes from the base type. LoadContent sets it from the "name" attribute or element.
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
		/// Owner is typed as IRedefinableElement and is separate from the parent passed to the
		/// constructor. LoadContent fills it from an "owner" entry in the XML.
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

		/// <summary>
		/// Resolves a loop node that parentXElem holds under the given name, either as a nested
		/// child element or as an attribute carrying a reference. The base lookup runs first, and
		/// this method builds a new node only when that lookup gives nothing usable as ILoopNode.
		/// </summary>
		public static ILoopNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A null parent yields null instead of throwing, so callers can pass an optional
			// element straight through.
			if (parentXElem == null)
				return null;

			var node = XmiElement.Load(file, owner, parentXElem, name) as ILoopNode;
			if (node == null)
			{
				// With neither a child element nor an attribute called name there is nothing to
				// load, and the result is null rather than an empty node.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				node = new LoopNode(file, owner);
				// A child element takes precedence over an attribute. If both exist, this
				// condition is false and the else branch loads content from the element. Only when
				// the attribute alone is present does the new node become a reference built from
				// that attribute's value, with no content loaded.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					node.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((LoopNode)node).LoadContent(parentXElem.Element(name));
			}
			// The caller may get back the node from the base lookup, a reference-only node or a
			// freshly loaded one, and sees all three through ILoopNode.
			return node;
		}

		/// <summary>
		/// Loads from an element that is itself the loop node rather than from a named child. This
		/// is the three-argument shape that the callbacks passed to LoadList in this file use for
		/// their own types.
		/// </summary>
		public static ILoopNode Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			// As in the named overload, a node from the base lookup is returned as is, and
			// LoadContent does not run on it again.
			var node = XmiElement.Load(file, owner, xelem) as ILoopNode;
			if (node == null)
			{
				// There is no reference-by-attribute path here. The element is always read as
				// content into a new node.
				node = new LoopNode(file, owner);
				((LoopNode)node).LoadContent(xelem);
			}
			return node;
		}

		/// <summary>
		/// Fills every property from xelem in one pass. It passes this node as the parent, so
		/// nested elements are created under it. Each list is replaced by what LoadList returns for
		/// its tag name, and each single reference by the matching type's named Load.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			// A null element leaves the node exactly as constructed, including the base part,
			// because base.LoadContent is not reached.
			if (xelem == null)
				return;

			// The base content is read before the loop-specific properties are assigned.
			base.LoadContent(xelem);
			// Each LoadList call gets a lambda that loads one entry. The entry type's own Load
			// decides whether to reuse, reference or build the element.
			BodyOutput = XmiElement.LoadList<IOutputPin>(File, this, xelem, "bodyOutput", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			BodyPart = XmiElement.LoadList<IExecutableNode>(File, this, xelem, "bodyPart", (file, parent, elem) => ExecutableNode.Load(file, parent, elem));
			Decider = OutputPin.Load(File, this, xelem, "decider");
			// Flags accept either an attribute or a child element, and XmlUtils.GetBoolean
			// converts the text.
			IsTestedFirst = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isTestedFirst"));
			LoopVariable = XmiElement.LoadList<IOutputPin>(File, this, xelem, "loopVariable", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			LoopVariableInput = XmiElement.LoadList<IInputPin>(File, this, xelem, "loopVariableInput", (file, parent, elem) => InputPin.Load(file, parent, elem));
			Result = XmiElement.LoadList<IOutputPin>(File, this, xelem, "result", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			SetupPart = XmiElement.LoadList<IExecutableNode>(File, this, xelem, "setupPart", (file, parent, elem) => ExecutableNode.Load(file, parent, elem));
			Test = XmiElement.LoadList<IExecutableNode>(File, this, xelem, "test", (file, parent, elem) => ExecutableNode.Load(file, parent, elem));
			// The Uml. prefix is needed because inside this class the simple name Activity binds
			// to the property, not the type. The same holds for Variable, ElementImport,
			// PackageImport and Namespace below.
			this.Activity = (IActivity)Uml.Activity.Load(File, this, xelem, "activity");
			Edge = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "edge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			MustIsolate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "mustIsolate"));
			this.Node = XmiElement.LoadList<IActivityNode>(File, this, xelem, "node", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			StructuredNodeInput = XmiElement.LoadList<IInputPin>(File, this, xelem, "structuredNodeInput", (file, parent, elem) => InputPin.Load(file, parent, elem));
			StructuredNodeOutput = XmiElement.LoadList<IOutputPin>(File, this, xelem, "structuredNodeOutput", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			this.Variable = XmiElement.LoadList<IVariable>(File, this, xelem, "variable", (file, parent, elem) => Uml.Variable.Load(file, parent, elem));
			this.ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
			ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
			Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
			OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
			OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
			this.PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
			ContainedEdge = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "containedEdge", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			ContainedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "containedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			// This fills InActivity from the "inActivity" tag, independently of Activity above.
			InActivity = Uml.Activity.Load(File, this, xelem, "inActivity");
			Subgroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "subgroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			SuperGroup = ActivityGroup.Load(File, this, xelem, "superGroup");
			Context = Classifier.Load(File, this, xelem, "context");
			Input = XmiElement.LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
			IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			LocalPrecondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			Output = XmiElement.LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings taken directly from the attribute or
			// element text.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
			this.Namespace = (INamespace)Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// VisibilityKind has its own Load with the same file, parent, element and name
			// arguments as the element types.
			Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			// This loads the "owner" entry, which is not the constructor's parent.
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			Handler = XmiElement.LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			// The enclosing structured node is loaded by name like the other single references.
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			// This is the last flag read, and it matches the isLeaf attribute that SaveContent
			// writes.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			// This is the last property read. After this point every field has been replaced by a
			// value loaded from xelem.
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		}

		/// <summary>
		/// Writes this node's data into the element that xw currently has open. Order matters here:
		/// XmlTextWriter only accepts attributes while the start tag is still open, so the four
		/// flags are written before base.SaveContent and before any child element. Moving them
		/// lower would make the writer throw once content has been written.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isTestedFirst", XmlUtils.BooleanToString(_isTestedFirst));
			xw.WriteAttributeString("mustIsolate", XmlUtils.BooleanToString(_mustIsolate));
			xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			// Base content follows the attributes. Everything after this line is written as child
			// elements.
			base.SaveContent(xw);
			// Each list is written under its own tag name through SaveArray, in the order listed
			// below.
			SaveArray(xw, "bodyOutput", BodyOutput);
			SaveArray(xw, "bodyPart", BodyPart);
			((IXmiElement)Decider)?.Save(xw, "decider");
			SaveArray(xw, "loopVariable", LoopVariable);
			SaveArray(xw, "loopVariableInput", LoopVariableInput);
			SaveArray(xw, "result", Result);
			SaveArray(xw, "setupPart", SetupPart);
			SaveArray(xw, "test", Test);
			((IXmiElement)this.Activity)?.Save(xw, "activity");
			// As with decider and activity above, a null single reference writes nothing. The cast
			// to IXmiElement exposes Save on values held through UML interface types.
			SaveArray(xw, "edge", Edge);
			SaveArray(xw, "node", this.Node);
			SaveArray(xw, "structuredNodeInput", StructuredNodeInput);
			SaveArray(xw, "structuredNodeOutput", StructuredNodeOutput);
			SaveArray(xw, "variable", this.Variable);
			SaveArray(xw, "elementImport", this.ElementImport);
			SaveArray(xw, "importedMember", ImportedMember);
			SaveArray(xw, "member", Member);
			SaveArray(xw, "ownedMember", OwnedMember);
			SaveArray(xw, "ownedRule", OwnedRule);
			SaveArray(xw, "packageImport", this.PackageImport);
			SaveArray(xw, "containedEdge", ContainedEdge);
			// containedEdge and containedNode are saved from their own fields, separately from
			// edge and node above.
			SaveArray(xw, "containedNode", ContainedNode);
			((IXmiElement)InActivity)?.Save(xw, "inActivity");
			SaveArray(xw, "subgroup", Subgroup);
			((IXmiElement)SuperGroup)?.Save(xw, "superGroup");
			((IXmiElement)Context)?.Save(xw, "context");
			SaveArray(xw, "input", Input);
			SaveArray(xw, "localPostcondition", LocalPostcondition);
			SaveArray(xw, "localPrecondition", LocalPrecondition);
			SaveArray(xw, "output", Output);
			// clientDependency is the last action-related list and is followed by the
			// named-element data.
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement)this.Namespace)?.Save(xw, "namespace");
			// QualifiedName is written as an element, not an attribute. LoadContent reads it back
			// from either form, so it still round-trips, and a null value writes nothing.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			// Visibility saves itself under the "visibility" tag, and a null value skips it.
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
			// The remaining lists cover the executable-node, activity-node and redefinable-element
			// parts of the node.
			SaveArray(xw, "handler", Handler);
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			// This is the last element written. Its tag matches the one LoadContent reads last.
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
		}
	}
}
