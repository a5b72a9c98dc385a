/*
 * Holds the features of a UML input pin in plain backing fields and reads and writes them as XMI.
 * Each field is exposed twice: as a public property, and as an explicit member of the pin, object
 * node, multiplicity, typed, activity node, named, element and redefinable interfaces, and both
 * views share the same field. Instances come from the static Load overloads. These first ask
 * XmiElement.Load for a resolved element, and otherwise build a new pin and either record a
 * reference from an attribute or parse the pin's XML with LoadContent. SaveContent writes the same
 * features back, and both directions find features by name, so their differing orders need not
 * match.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class InputPin : XmiElement, IInputPin
    {
        #region Properties
        // InputPin
        private bool _isControl;
        public bool IsControl { get { return _isControl; } set { _isControl = value; } }
        /// <summary>
        /// Each explicit interface member in this class only forwards to the matching public
        /// property, so a value set through IPin, IObjectNode or any other interface view is the
        /// same value the class property returns.
        /// </summary>
        bool IPin.IsControl
        {
            get { return IsControl; }
            set { IsControl = value; }
        }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add states before any load.
        /// LoadContent assigns the list returned by LoadList in its place, so a reference taken to
        /// the earlier list no longer reflects the property after loading.
        /// </summary>
        private List<IState> _inState = new List<IState>();
        public List<IState> InState { get { return _inState; } set { _inState = value; } }
        List<IState> IObjectNode.InState
        {
            get { return InState; }
            set { InState = value; }
        }
        // ObjectNode
        private bool _isControlType;
        public bool IsControlType { get { return _isControlType; } set { _isControlType = value; } }
        bool IObjectNode.IsControlType
        {
            get { return IsControlType; }
            set { IsControlType = value; }
        }
        /// <summary>
        /// Stays null until loaded, and SaveContent writes it only when non-null through a
        /// null-conditional call, so an unset ordering is simply left out of the output.
        /// </summary>
        private ObjectNodeOrderingKind _ordering;
        public ObjectNodeOrderingKind Ordering { get { return _ordering; } set { _ordering = value; } }
        ObjectNodeOrderingKind IObjectNode.Ordering
        {
            get { return Ordering; }
            set { Ordering = value; }
        }
        private IBehavior _selection;
        public IBehavior Selection { get { return _selection; } set { _selection = value; } }
        IBehavior IObjectNode.Selection
        {
            get { return Selection; }
            set { Selection = value; }
        }
        private IValueSpecification _upperBound;
        public IValueSpecification UpperBound { get { return _upperBound; } set { _upperBound = value; } }
        IValueSpecification IObjectNode.UpperBound
        {
            get { return UpperBound; }
            set { UpperBound = value; }
        }

        // MultiplicityElement
        private bool _isOrdered;
        public bool IsOrdered { get { return _isOrdered; } set { _isOrdered = value; } }
        bool IMultiplicityElement.IsOrdered
        {
            get { return IsOrdered; }
            set { IsOrdered = value; }
        }
        /// <summary>
        /// Defaults to true, the same fallback LoadContent passes to GetBoolean for isUnique, so a
        /// new pin and a pin loaded from XML without that feature both report true.
        /// </summary>
        private bool _isUnique = true;
        public bool IsUnique { get { return _isUnique; } set { _isUnique = value; } }
        bool IMultiplicityElement.IsUnique
        {
            get { return IsUnique; }
            set { IsUnique = value; }
        }
        /// <summary>
        /// Defaults to 0, the same fallback LoadContent uses when no lower value is present;
        /// SaveContent always writes it, so the 0 appears explicitly in saved output.
        /// </summary>
        private int _lower;
        public int Lower { get { return _lower; } set { _lower = value; } }
        int IMultiplicityElement.Lower
        {
            get { return Lower; }
            set { Lower = value; }
        }
        private IValueSpecification _lowerValue;
        public IValueSpecification LowerValue { get { return _lowerValue; } set { _lowerValue = value; } }
        IValueSpecification IMultiplicityElement.LowerValue
        {
            get { return LowerValue; }
            set { LowerValue = value; }
        }
        /// <summary>
        /// Null means no upper value was given. LoadContent keeps null when the feature is absent
        /// and SaveContent then omits the upper element, so the absence survives a save and reload.
        /// </summary>
        private int? _upper;
        public int? Upper { get { return _upper; } set { _upper = value; } }
        int? IMultiplicityElement.Upper
        {
            get { return Upper; }
            set { Upper = value; }
        }
        private IValueSpecification _upperValue;
        public IValueSpecification UpperValue { get { return _upperValue; } set { _upperValue = value; } }
        IValueSpecification IMultiplicityElement.UpperValue
        {
            get { return UpperValue; }
            set { UpperValue = value; }
        }
        // TypedElement
        private IType _type;
        public IType Type { get { return _type; } set { _type = value; } }
        IType ITypedElement.Type
        {
            get { return Type; }
            set { Type = value; }
        }

        // ActivityNode
        private IActivity _activity;
        public IActivity Activity { get { return _activity; } set { _activity = value; } }
        IActivity IActivityNode.Activity
        {
            get { return Activity; }
            set { Activity = value; }
        }
        private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
        public List<IActivityGroup> InGroup { get { return _inGroup; } set { _inGroup = value; } }
        List<IActivityGroup> IActivityNode.InGroup
        {
            get { return InGroup; }
            set { InGroup = value; }
        }
        private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
        public List<IInterruptibleActivityRegion> InInterruptibleRegion { get { return _inInterruptibleRegion; } set { _inInterruptibleRegion = value; } }
        List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
        {
            get { return InInterruptibleRegion; }
            set { InInterruptibleRegion = value; }
        }
        private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
        public List<IActivityPartition> InPartition { get { return _inPartition; } set { _inPartition = value; } }
        List<IActivityPartition> IActivityNode.InPartition
        {
            get { return InPartition; }
            set { InPartition = value; }
        }
        private IStructuredActivityNode _inStructuredNode;
        public IStructuredActivityNode InStructuredNode { get { return _inStructuredNode; } set { _inStructuredNode = value; } }
        IStructuredActivityNode IActivityNode.InStructuredNode
        {
            get { return InStructuredNode; }
            set { InStructuredNode = value; }
        }
        private List<IActivityEdge> _incoming = new List<IActivityEdge>();
        public List<IActivityEdge> Incoming { get { return _incoming; } set { _incoming = value; } }
        List<IActivityEdge> IActivityNode.Incoming
        {
            get { return Incoming; }
            set { Incoming = value; }
        }
        private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
        public List<IActivityEdge> Outgoing { get { return _outgoing; } set { _outgoing = value; } }
        List<IActivityEdge> IActivityNode.Outgoing
        {
            get { return Outgoing; }
            set { Outgoing = value; }
        }
        private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
        public List<IActivityNode> RedefinedNode { get { return _redefinedNode; } set { _redefinedNode = value; } }
        List<IActivityNode> IActivityNode.RedefinedNode
        {
            get { return RedefinedNode; }
            set { RedefinedNode = value; }
        }

        // NamedElement
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }
        /// <summary>
        /// Name is not declared in this class; this member forwards to the Name inherited from
        /// XmiElement, so there is no separate backing field for it here.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }
        private IStringExpression _nameExpression;
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }
        private INamespace _namespace;
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }
        private string _qualifiedName;
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }
        private VisibilityKind _visibility;
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        // RedefinableElement
        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }
        /// <summary>
        /// The constructor's parent argument goes to the base class, while Owner is filled
        /// separately by LoadContent from an "owner" feature, so the two can differ.
        /// </summary>
        private IRedefinableElement _owner;
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }
        private bool _isLeaf;
        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
        bool IRedefinableElement.IsLeaf
        {
            get { return IsLeaf; }
            set { IsLeaf = value; }
        }
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get { return RedefinedElement; }
            set { RedefinedElement = value; }
        }
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get { return RedefinitionContext; }
            set { RedefinitionContext = value; }
        }

        #endregion
        /// <summary>
        /// Sets XmiType to UmlInputPin so the base element records its kind; being internal, it
        /// leaves code outside the assembly to obtain pins through the Load overloads.
        /// </summary>
        internal InputPin(XmiFile file, XmiElement parent)
                : base(file, parent)
        {
            this.XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlInputPin;
        }

        /// <summary>
        /// Resolves the feature called name beneath parentXElem into a pin. It returns null when
        /// parentXElem is null, or when parentXElem has neither a child element nor an attribute
        /// with that name and XmiElement.Load yields no pin.
        /// </summary>
        public static IInputPin Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            // A result from XmiElement.Load is returned as is when it is an IInputPin; the as-cast
            // turns any other kind of result into null, which then falls through to building a new
            // pin.
            IInputPin result = XmiElement.Load(file, owner, parentXElem, name) as IInputPin;
            if (result is null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new InputPin(file, owner);

                // A child element takes precedence over an attribute of the same name. Only a lone
                // attribute is treated as a reference and its value handed to
                // SetReferenceFromAttribute; a child element is parsed in full by LoadContent. For
                // example, with name "value", an attribute value="x" and no value element takes
                // the reference path.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((InputPin)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }
        /// <summary>
        /// Overload for when xelem is the pin's own element rather than its parent, so no name
        /// lookup happens; a non-null xelem that XmiElement.Load does not resolve to a pin always
        /// becomes a new pin with its content parsed.
        /// </summary>
        public static IInputPin Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IInputPin result = XmiElement.Load(file, owner, xelem) as IInputPin;
            if (result is null)
            {
                result = new InputPin(file, owner);
                ((InputPin)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// A null element leaves the pin unchanged. Otherwise base.LoadContent runs first so
        /// inherited data is in place, then every feature is read by name and assigned, replacing
        /// field defaults and earlier lists.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            base.LoadContent(xelem);
            // GetAttributeOrElementValue accepts the value from either an attribute or a child
            // element of that name, so the flags SaveContent writes as attributes and the lower
            // value it writes as an element both load back.
            this.IsControl = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControl"));
            // LoadList collects the entries named inState and builds each one with the given
            // factory, which receives the file, this pin as parent and the matched element; the
            // returned list then replaces the property's list.
            this.InState = XmiElement.LoadList<IState>(File, this, xelem, "inState", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return State.Load(file, parent, elem);
            });
            this.IsControlType = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isControlType"));
            this.Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
            this.Selection = ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "selection");
            this.UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
            this.IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
            // Passes true as the fallback so a missing isUnique keeps the field's default; the
            // other flags use the GetBoolean overload without an explicit fallback.
            this.IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
            // Parsed with the invariant culture: lower "2" gives 2 and a missing lower gives 0,
            // while a missing upper gives null rather than a number.
            this.Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
            this.LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
            this.Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"), null);
            this.UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
            this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
            this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
            this.InGroup = XmiElement.LoadList<IActivityGroup>(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityGroup.Load(file, parent, elem);
            });
            this.InInterruptibleRegion = XmiElement.LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return InterruptibleActivityRegion.Load(file, parent, elem);
            });
            this.InPartition = XmiElement.LoadList<IActivityPartition>(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityPartition.Load(file, parent, elem);
            });
            this.InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
            this.Incoming = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityEdge.Load(file, parent, elem);
            });
            this.Outgoing = XmiElement.LoadList<IActivityEdge>(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityEdge.Load(file, parent, elem);
            });
            this.RedefinedNode = XmiElement.LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return ActivityNode.Load(file, parent, elem);
            });
            this.ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Dependency.Load(file, parent, elem);
            });
            // Name and QualifiedName are plain strings taken straight from an attribute or child
            // element, with no object loading involved.
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            this.OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Comment.Load(file, parent, elem);
            });
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return RedefinableElement.Load(file, parent, elem);
            });
            // Owner is resolved through RedefinableElement.Load from the "owner" feature, the same
            // loader used for the ownedElement and redefinedElement lists.
            this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
            this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return RedefinableElement.Load(file, parent, elem);
            });
            this.RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) =>
            {
                return Classifier.Load(file, parent, elem);
            });
        }

        /// <summary>
        /// The flag attributes are written before base.SaveContent and before any element, because
        /// XmlTextWriter accepts attributes only while the current start tag is still open and
        /// throws once child content has been written.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isControl", XmlUtils.BooleanToString(_isControl));
            xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(_isControlType));
            xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
            // IsUnique is written even when it holds its default true, so the saved form states it
            // explicitly instead of relying on the loader's fallback.
            xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            SaveArray(xw, "inState", _inState);
            // Single-valued features use null-conditional Save calls, so an unset Ordering,
            // Selection or UpperBound writes nothing and loads back as null.
            Ordering?.Save(xw, "ordering");
            Selection?.Save(xw, "selection");
            UpperBound?.Save(xw, "upperBound");
            // Lower is always written, formatted with the invariant culture so digits come out
            // without culture-specific grouping; for example 1200 is written as "1200".
            xw.WriteElementString("lower", _lower.ToString(System.Globalization.CultureInfo.InvariantCulture));
            LowerValue?.Save(xw, "lowerValue");
            // Upper is written only when it has a value, matching LoadContent, which turns a
            // missing upper back into null.
            if (_upper.HasValue)
                xw.WriteElementString("upper", _upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            UpperValue?.Save(xw, "upperValue");
            _type?.Save(xw, "type");
            _activity?.Save(xw, "activity");
            SaveArray(xw, "inGroup", _inGroup);
            SaveArray(xw, "inInterruptibleRegion", _inInterruptibleRegion);
            SaveArray(xw, "inPartition", _inPartition);
            _inStructuredNode?.Save(xw, "inStructuredNode");
            SaveArray(xw, "incoming", _incoming);
            SaveArray(xw, "outgoing", _outgoing);
            SaveArray(xw, "redefinedNode", _redefinedNode);
            SaveArray(xw, "clientDependency", _clientDependency);
            _nameExpression?.Save(xw, "nameExpression");
            _namespace?.Save(xw, "namespace");
            // QualifiedName is skipped only when null; an empty string is still written as an
            // empty element.
            if (_qualifiedName != null)
                xw.WriteElementString("qualifiedName", _qualifiedName);
            _visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", _ownedComment);
            SaveArray(xw, "ownedElement", _ownedElement);
            _owner?.Save(xw, "owner");
            SaveArray(xw, "redefinedElement", _redefinedElement);
            SaveArray(xw, "redefinitionContext", _redefinitionContext);
        }
    }
}
