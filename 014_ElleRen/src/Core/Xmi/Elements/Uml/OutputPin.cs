/*
 * Maps a UML output pin between XMI and an object model. The two static Load overloads either
 * reuse what the shared XmiElement.Load returns or build a new OutputPin. A named entry that is
 * only an attribute becomes a reference; otherwise LoadContent fills the pin from its XML element.
 * LoadContent parses scalars with fallbacks (true for isUnique, 0 for lower, null for upper) and
 * loads nested elements and lists through their own Load methods, with this pin as owner.
 * SaveContent writes the boolean flags as attributes, then the base content, then the remaining
 * members as child elements. Public properties and explicit interface members all read and write
 * the same private fields.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{	
	public class OutputPin : XmiElement, IOutputPin
	{
		internal OutputPin(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlOutputPin;
		}
		
		public static IOutputPin Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;

			// The shared result is kept only if it implements IOutputPin; null or another type
			// falls through to building a new pin.
			IOutputPin result = XmiElement.Load(file, owner, parentXElem, name) as IOutputPin;
			if (result == null)
			{
				// With neither a child element nor an attribute of this name there is nothing to
				// load, so null is returned rather than an empty pin.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null)) return null;
				result = new OutputPin(file, owner);
				// An attribute alone carries only a reference value; when a child element exists
				// it is loaded as content, even if a same-named attribute is also present.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((OutputPin)result).LoadContent(parentXElem.Element(name));
				}
			}
			return result;
		}

		public static IOutputPin Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			// xelem is already the pin's own element, so this overload has no attribute-reference
			// branch.
			IOutputPin result = XmiElement.Load(file, owner, xelem) as IOutputPin;
			if (result == null)
			{
				result = new OutputPin(file, owner);
				((OutputPin)result).LoadContent(xelem);
			}
			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// Base content is read before the pin's own members, which mirrors SaveContent writing
			// base content before its child elements.
			base.LoadContent(xelem);
			// Scalars are read through GetAttributeOrElementValue whether SaveContent writes them
			// as attributes (the flags) or as elements (lower, upper, qualifiedName).
			IsControl = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControl"));
			InState = LoadList(File, this, xelem, "inState", (file, parent, elem) => State.Load(file, parent, elem));
			IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
			Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
			Selection = Behavior.Load(File, this, xelem, "selection");
			UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
			IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			// The extra true argument lines up with the true initializer of _isUnique; every other
			// flag here is read without one.
			IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
			// Lower is a plain int with 0 as the fallback, while Upper is nullable with null as
			// the fallback, so an absent upper bound stays distinct from any number: reading no
			// upper value gives Upper null, and SaveContent then writes no upper element.
			Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
			LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
			Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
			UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
			Type = Uml.Type.Load(File, this, xelem, "type");
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = LoadList(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = LoadList(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = LoadList(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = LoadList(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
			// Owner here comes from the XML content and is separate from the parent passed to the
			// constructor.
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		}

		/// <summary>
		/// WriteAttributeString needs a start tag that is still open, so the caller must have
		/// opened the pin's element, and the attributes must come before base.SaveContent or any
		/// WriteElementString, since XmlTextWriter rejects attributes once content has been
		/// written.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// Write attributes first
			xw.WriteAttributeString("isControl", XmlUtils.BooleanToString(_isControl));
			// Every flag is written on each save, false included, unlike Upper and QualifiedName,
			// which are omitted when null.
			xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(_isControlType));
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			
			// Then write element content
			base.SaveContent(xw);
			// Lists go through SaveArray under their XML names, and single references are skipped
			// when null, in the same order LoadContent reads them.
			SaveArray(xw, "inState", InState);
			Ordering?.Save(xw, "ordering");
			Selection?.Save(xw, "selection");
			UpperBound?.Save(xw, "upperBound");
			// Lower has no unset state, so it is always written, for example "0" for a new pin.
			// InvariantCulture keeps the digits and minus sign independent of the machine's
			// locale, matching ParseIntInvariant on load.
			xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
			LowerValue?.Save(xw, "lowerValue");
			// Only save upper if it has a value
			if (Upper.HasValue)
			{
				// Leaving the element out reloads as null through the null fallback of
				// ParseNullableIntInvariant, so an unbounded upper survives a round trip.
				xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
			}
			UpperValue?.Save(xw, "upperValue");
			Type?.Save(xw, "type");
			Activity?.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			InStructuredNode?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Only save qualifiedName if it has a value
			if (QualifiedName != null)
			{
				// Only null is tested, so an empty string is still written as an empty element.
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
		}

		/// <summary>
		/// Each public property only wraps its private field; the explicit interface members below
		/// forward to these properties, so setting through either route changes the same field.
		/// </summary>
		public bool IsControl
		{
			get => _isControl;
			set => _isControl = value;
		}
		public List<IState> InState
		{
			get => _inState;
			set => _inState = value;
		}
		public bool IsControlType
		{
			get => _isControlType;
			set => _isControlType = value;
		}
		public ObjectNodeOrderingKind Ordering
		{
			get => _ordering;
			set => _ordering = value;
		}
		public IBehavior Selection
		{
			get => _selection;
			set => _selection = value;
		}
		public IValueSpecification UpperBound
		{
			get => _upperBound;
			set => _upperBound = value;
		}
		public bool IsOrdered
		{
			get => _isOrdered;
			set => _isOrdered = value;
		}
		public bool IsUnique
		{
			get => _isUnique;
			set => _isUnique = value;
		}
		public int Lower
		{
			get => _lower;
			set => _lower = value;
		}
		public IValueSpecification LowerValue
		{
			get => _lowerValue;
			set => _lowerValue = value;
		}
		/// <summary>
		/// Null means no upper value was loaded or set; SaveContent then omits the upper element.
		/// </summary>
		public int? Upper
		{
			get => _upper;
			set => _upper = value;
		}
		public IValueSpecification UpperValue
		{
			get => _upperValue;
			set => _upperValue = value;
		}
		public IType Type
		{
			get => _type;
			set => _type = value;
		}
		public IActivity Activity
		{
			get => _activity;
			set => _activity = value;
		}
		public List<IActivityGroup> InGroup
		{
			get => _inGroup;
			set => _inGroup = value;
		}
		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get => _inInterruptibleRegion;
			set => _inInterruptibleRegion = value;
		}
		public List<IActivityPartition> InPartition
		{
			get => _inPartition;
			set => _inPartition = value;
		}
		public IStructuredActivityNode InStructuredNode
		{
			get => _inStructuredNode;
			set => _inStructuredNode = value;
		}
		public List<IActivityEdge> Incoming
		{
			get => _incoming;
			set => _incoming = value;
		}
		public List<IActivityEdge> Outgoing
		{
			get => _outgoing;
			set => _outgoing = value;
		}
		public List<IActivityNode> RedefinedNode
		{
			get => _redefinedNode;
			set => _redefinedNode = value;
		}
		public List<IDependency> ClientDependency
		{
			get => _clientDependency;
			set => _clientDependency = value;
		}
		public IStringExpression NameExpression
		{
			get => _nameExpression;
			set => _nameExpression = value;
		}
		public INamespace Namespace
		{
			get => _namespace;
			set => _namespace = value;
		}
		public string QualifiedName
		{
			get => _qualifiedName;
			set => _qualifiedName = value;
		}
		public VisibilityKind Visibility
		{
			get => _visibility;
			set => _visibility = value;
		}
		public List<IComment> OwnedComment
		{
			get => _ownedComment;
			set => _ownedComment = value;
		}
		public List<IRedefinableElement> OwnedElement
		{
			get => _ownedElement;
			set => _ownedElement = value;
		}
		public IRedefinableElement Owner
		{
			get => _owner;
			set => _owner = value;
		}
		public bool IsLeaf
		{
			get => _isLeaf;
			set => _isLeaf = value;
		}
		public List<IRedefinableElement> RedefinedElement
		{
			get => _redefinedElement;
			set => _redefinedElement = value;
		}
		public List<IClassifier> RedefinitionContext
		{
			get => _redefinitionContext;
			set => _redefinitionContext = value;
		}

		// Explicit interface implementations
		bool IPin.IsControl
		{
			get => IsControl;
			set => IsControl = value;
		}

		List<IState> IObjectNode.InState
		{
			get => InState;
			set => InState = value;
		}

		bool IObjectNode.IsControlType
		{
			get => IsControlType;
			set => IsControlType = value;
		}

		ObjectNodeOrderingKind IObjectNode.Ordering
		{
			get => Ordering;
			set => Ordering = value;
		}

		IBehavior IObjectNode.Selection
		{
			get => Selection;
			set => Selection = value;
		}

		IValueSpecification IObjectNode.UpperBound
		{
			get => UpperBound;
			set => UpperBound = value;
		}

		bool IMultiplicityElement.IsOrdered
		{
			get => IsOrdered;
			set => IsOrdered = value;
		}

		bool IMultiplicityElement.IsUnique
		{
			get => IsUnique;
			set => IsUnique = value;
		}

		int IMultiplicityElement.Lower
		{
			get => Lower;
			set => Lower = value;
		}

		IValueSpecification IMultiplicityElement.LowerValue
		{
			get => LowerValue;
			set => LowerValue = value;
		}

		int? IMultiplicityElement.Upper
		{
			get => Upper;
			set => Upper = value;
		}

		IValueSpecification IMultiplicityElement.UpperValue
		{
			get => UpperValue;
			set => UpperValue = value;
		}

		IType ITypedElement.Type
		{
			get => Type;
			set => Type = value;
		}

		IActivity IActivityNode.Activity
		{
			get => Activity;
			set => Activity = value;
		}

		List<IActivityGroup> IActivityNode.InGroup
		{
			get => InGroup;
			set => InGroup = value;
		}

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get => InInterruptibleRegion;
			set => InInterruptibleRegion = value;
		}

		List<IActivityPartition> IActivityNode.InPartition
		{
			get => InPartition;
			set => InPartition = value;
		}

		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get => InStructuredNode;
			set => InStructuredNode = value;
		}

		List<IActivityEdge> IActivityNode.Incoming
		{
			get => Incoming;
			set => Incoming = value;
		}

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get => Outgoing;
			set => Outgoing = value;
		}

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get => RedefinedNode;
			set => RedefinedNode = value;
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get => ClientDependency;
			set => ClientDependency = value;
		}

		string INamedElement.Name
		{
			// Name has no property declared in this class, so this forwards to the one inherited
			// from the base class.
			get => Name;
			set => Name = value;
		}

		IStringExpression INamedElement.NameExpression
		{
			get => NameExpression;
			set => NameExpression = value;
		}

		INamespace INamedElement.Namespace
		{
			get => Namespace;
			set => Namespace = value;
		}

		string INamedElement.QualifiedName
		{
			get => QualifiedName;
			set => QualifiedName = value;
		}

		VisibilityKind INamedElement.Visibility
		{
			get => Visibility;
			set => Visibility = value;
		}

		List<IComment> IElement.OwnedComment
		{
			get => OwnedComment;
			set => OwnedComment = value;
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get => OwnedElement;
			set => OwnedElement = value;
		}

		IRedefinableElement IElement.Owner
		{
			get => Owner;
			set => Owner = value;
		}

		bool IRedefinableElement.IsLeaf
		{
			get => IsLeaf;
			set => IsLeaf = value;
		}

		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get => RedefinedElement;
			set => RedefinedElement = value;
		}

		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get => RedefinitionContext;
			set => RedefinitionContext = value;
		}

		/// <summary>
		/// Backing fields for the properties above; the scalars start at their type defaults, so a
		/// fresh pin saves every flag except isUnique as false, lower as "0", and no upper element.
		/// </summary>
		private bool _isControl;
		private bool _isControlType;
		private ObjectNodeOrderingKind _ordering;
		private IBehavior _selection;
		private IValueSpecification _upperBound;
		private bool _isOrdered;
		private int _lower;
		private IValueSpecification _lowerValue;
		private int? _upper;
		private IValueSpecification _upperValue;
		private IType _type;
		private IActivity _activity;
		private IStructuredActivityNode _inStructuredNode;
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private IRedefinableElement _owner;
		private bool _isLeaf;
		/// <summary>
		/// Lists start empty, so SaveArray and callers get a list rather than null on a new pin
		/// until a setter replaces it.
		/// </summary>
		private List<IState> _inState = new List<IState>();
		/// <summary>
		/// Starts true, unlike every other flag, matching the true argument LoadContent passes when
		/// reading isUnique.
		/// </summary>
		private bool _isUnique = true;
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
	}
}
