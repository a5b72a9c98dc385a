/*
 * Holds the in-memory ActionInputPin element: one private backing field and one public property
 * per feature, plus explicit interface members. Each explicit member of IPin, IObjectNode,
 * IMultiplicityElement, IActivityNode, INamedElement, IElement, IRedefinableElement and
 * ITypedElement forwards to the matching public property. Code that reaches the pin through any of
 * these interfaces therefore reads and writes the same fields that LoadContent fills and
 * SaveContent writes. The constructor is internal, so outside the assembly instances come from the
 * static Load methods.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public partial class ActionInputPin : XmiElement, IActionInputPin
	{
		/// <summary>
		/// Tags the instance as UmlActionInputPin; the Load methods pass their owner argument here
		/// as the parent.
		/// </summary>
		internal ActionInputPin(XmiFile file, XmiElement parent) : base(file, parent)
		{
			this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlActionInputPin;
		}

		private IAction _fromAction;

		/// <summary>
		/// Stays null when no fromAction is loaded, and SaveContent then skips it.
		/// </summary>
		public IAction FromAction { get => this._fromAction; set => this._fromAction = value; }

		private bool _isControl;

		public bool IsControl { get => this._isControl; set => this._isControl = value; }

		/// <summary>
		/// List fields start empty rather than null, so a new pin can take items at once. The
		/// setters accept any instance, including null, and store it without copying.
		/// </summary>
		private List<IState> _inState = new List<IState>();

		public List<IState> InState { get => this._inState; set => this._inState = value; }

		private bool _isControlType;

		public bool IsControlType { get => this._isControlType; set => this._isControlType = value; }

		/// <summary>
		/// Loaded through ObjectNodeOrderingKind.Load and may be null, in which case SaveContent
		/// writes no ordering element.
		/// </summary>
		private ObjectNodeOrderingKind _ordering;

		public ObjectNodeOrderingKind Ordering { get => this._ordering; set => this._ordering = value; }

		private IBehavior _selection;

		public IBehavior Selection { get => this._selection; set => this._selection = value; }

		private IValueSpecification _upperBound;

		public IValueSpecification UpperBound { get => this._upperBound; set => this._upperBound = value; }

		private bool _isOrdered;

		public bool IsOrdered { get => this._isOrdered; set => this._isOrdered = value; }

		/// <summary>
		/// Starts as true, and LoadContent uses the same default when isUnique is absent, so a new
		/// pin and a pin loaded without that attribute agree.
		/// </summary>
		private bool _isUnique = true;

		public bool IsUnique { get => this._isUnique; set => this._isUnique = value; }

		/// <summary>
		/// Defaults to 0, which is also what LoadContent uses when lower is missing.
		/// </summary>
		private int _lower;

		public int Lower { get => this._lower; set => this._lower = value; }

		private IValueSpecification _lowerValue;

		public IValueSpecification LowerValue { get => this._lowerValue; set => this._lowerValue = value; }

		/// <summary>
		/// Nullable, so null means no upper number is stored. For example, Upper = 5 writes an
		/// upper element of 5, while null writes none.
		/// </summary>
		private int? _upper;

		public int? Upper { get => this._upper; set => this._upper = value; }

		private IValueSpecification _upperValue;

		public IValueSpecification UpperValue { get => this._upperValue; set => this._upperValue = value; }

		private IType _type;

		public IType Type { get => this._type; set => this._type = value; }

		/// <summary>
		/// Explicit ITypedElement member that forwards to the public Type property, so both reach
		/// _type.
		/// </summary>
		IType ITypedElement.Type
		{
			get => this.Type;
			set => this.Type = value;
		}

		private IActivity _activity;

		public IActivity Activity { get => this._activity; set => this._activity = value; }

		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();

		public List<IActivityGroup> InGroup { get => this._inGroup; set => this._inGroup = value; }

		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();

		public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => this._inInterruptibleRegion; set => this._inInterruptibleRegion = value; }

		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();

		public List<IActivityPartition> InPartition { get => this._inPartition; set => this._inPartition = value; }

		private IStructuredActivityNode _inStructuredNode;

		public IStructuredActivityNode InStructuredNode { get => this._inStructuredNode; set => this._inStructuredNode = value; }

		private List<IActivityEdge> _incoming = new List<IActivityEdge>();

		public List<IActivityEdge> Incoming { get => this._incoming; set => this._incoming = value; }

		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();

		public List<IActivityEdge> Outgoing { get => this._outgoing; set => this._outgoing = value; }

		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();

		public List<IActivityNode> RedefinedNode { get => this._redefinedNode; set => this._redefinedNode = value; }

		private List<IDependency> _clientDependency = new List<IDependency>();

		public List<IDependency> ClientDependency { get => this._clientDependency; set => this._clientDependency = value; }

		private IStringExpression _nameExpression;

		public IStringExpression NameExpression { get => this._nameExpression; set => this._nameExpression = value; }

		private INamespace _namespace;

		public INamespace Namespace { get => this._namespace; set => this._namespace = value; }

		private string _qualifiedName;

		public string QualifiedName { get => this._qualifiedName; set => this._qualifiedName = value; }

		/// <summary>
		/// May be null when no visibility is loaded, and SaveContent then skips it.
		/// </summary>
		private VisibilityKind _visibility;

		public VisibilityKind Visibility { get => this._visibility; set => this._visibility = value; }

		private List<IComment> _ownedComment = new List<IComment>();

		public List<IComment> OwnedComment { get => this._ownedComment; set => this._ownedComment = value; }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		public List<IRedefinableElement> OwnedElement { get => this._ownedElement; set => this._ownedElement = value; }

		/// <summary>
		/// Filled from the pin's own "owner" content. It is kept apart from the parent given to the
		/// constructor.
		/// </summary>
		private IRedefinableElement _owner;

		public IRedefinableElement Owner { get => this._owner; set => this._owner = value; }

		private bool _isLeaf;

		public bool IsLeaf { get => this._isLeaf; set => this._isLeaf = value; }

		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

		public List<IRedefinableElement> RedefinedElement { get => this._redefinedElement; set => this._redefinedElement = value; }

		private List<IClassifier> _redefinitionContext = new List<IClassifier>();

		public List<IClassifier> RedefinitionContext { get => this._redefinitionContext; set => this._redefinitionContext = value; }

		
		/// <summary>
		/// Setting IsControl through IPin changes the same _isControl that SaveContent writes as an
		/// attribute.
		/// </summary>
		bool IPin.IsControl
		{
			get => this.IsControl;
			set => this.IsControl = value;
		}

		/// <summary>
		/// Assigning through the interface stores the given list instance itself rather than a
		/// copy.
		/// </summary>
		List<IState> IObjectNode.InState
		{
			get => this.InState;
			set => this.InState = value;
		}

		bool IObjectNode.IsControlType
		{
			get => this.IsControlType;
			set => this.IsControlType = value;
		}

		ObjectNodeOrderingKind IObjectNode.Ordering
		{
			get => this.Ordering;
			set => this.Ordering = value;
		}

		IBehavior IObjectNode.Selection
		{
			get => this.Selection;
			set => this.Selection = value;
		}

		IValueSpecification IObjectNode.UpperBound
		{
			get => this.UpperBound;
			set => this.UpperBound = value;
		}
		/// <summary>
		/// The IMultiplicityElement members forward to the same Lower and Upper pair, so the 0
		/// default and the null upper apply here too.
		/// </summary>
		bool IMultiplicityElement.IsOrdered
		{
			get => this.IsOrdered;
			set => this.IsOrdered = value;
		}

		bool IMultiplicityElement.IsUnique
		{
			get => this.IsUnique;
			set => this.IsUnique = value;
		}

		int IMultiplicityElement.Lower
		{
			get => this.Lower;
			set => this.Lower = value;
		}

		IValueSpecification IMultiplicityElement.LowerValue
		{
			get => this.LowerValue;
			set => this.LowerValue = value;
		}

		int? IMultiplicityElement.Upper
		{
			get => this.Upper;
			set => this.Upper = value;
		}

		IValueSpecification IMultiplicityElement.UpperValue
		{
			get => this.UpperValue;
			set => this.UpperValue = value;
		}

		/// <summary>
		/// The IActivityNode members all forward to public properties, so edges added through
		/// either view land in the same lists.
		/// </summary>
		IActivity IActivityNode.Activity
		{
			get => this.Activity;
			set => this.Activity = value;
		}

		List<IActivityGroup> IActivityNode.InGroup
		{
			get => this.InGroup;
			set => this.InGroup = value;
		}

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get => this.InInterruptibleRegion;
			set => this.InInterruptibleRegion = value;
		}

		List<IActivityPartition> IActivityNode.InPartition
		{
			get => this.InPartition;
			set => this.InPartition = value;
		}

		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get => this.InStructuredNode;
			set => this.InStructuredNode = value;
		}

		List<IActivityEdge> IActivityNode.Incoming
		{
			get => this.Incoming;
			set => this.Incoming = value;
		}

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get => this.Outgoing;
			set => this.Outgoing = value;
		}

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get => this.RedefinedNode;
			set => this.RedefinedNode = value;
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get => this.ClientDependency;
			set => this.ClientDependency = value;
		}

		/// <summary>
		/// Forwards to the inherited Name, which LoadContent fills from the "name" attribute or
		/// element.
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

		INamespace INamedElement.Namespace
		{
			get => this.Namespace;
			set => this.Namespace = value;
		}

		string INamedElement.QualifiedName
		{
			get => this.QualifiedName;
			set => this.QualifiedName = value;
		}

		VisibilityKind INamedElement.Visibility
		{
			get => this.Visibility;
			set => this.Visibility = value;
		}

		List<IComment> IElement.OwnedComment
		{
			get => this.OwnedComment;
			set => this.OwnedComment = value;
		}

		/// <summary>
		/// OwnedElement here is typed as a list of IRedefinableElement, matching what LoadContent
		/// builds through RedefinableElement.Load.
		/// </summary>
		List<IRedefinableElement> IElement.OwnedElement
		{
			get => this.OwnedElement;
			set => this.OwnedElement = value;
		}

		IRedefinableElement IElement.Owner
		{
			get => this.Owner;
			set => this.Owner = value;
		}

		bool IRedefinableElement.IsLeaf
		{
			get => this.IsLeaf;
			set => this.IsLeaf = value;
		}

		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get => this.RedefinedElement;
			set => this.RedefinedElement = value;
		}

		/// <summary>
		/// The last forwarder reaches the same list that LoadContent fills through Classifier.Load
		/// and SaveContent writes with SaveArray.
		/// </summary>
		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get => this.RedefinitionContext;
			set => this.RedefinitionContext = value;
		}


	}
}
