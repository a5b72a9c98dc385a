/*
 * Represents a UML pin that is read from and written back to an XMI file, holding its object-node,
 * multiplicity, activity-node, named-element and redefinition data as plain settable properties.
 * The explicit interface members forward to these same public properties, so code that reaches the
 * pin through any of its interfaces shares one set of backing fields. Loading goes through the two
 * static Load overloads. Each one reuses the element that the base loader returns, or else
 * constructs a Pin and fills it with LoadContent. SaveContent writes the state back out, with the
 * boolean flags as attributes first and everything else as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Pin : XmiElement, IPin
{
    private bool _isControl = false;
    public bool IsControl { get => _isControl; set => _isControl = value; }
    private List<IState> _inState = new List<IState>();
    public List<IState> InState { get => _inState; set => _inState = value; }
    private bool _isControlType = false;
    public bool IsControlType { get => _isControlType; set => _isControlType = value; }
    private ObjectNodeOrderingKind _ordering;
    public ObjectNodeOrderingKind Ordering { get => _ordering; set => _ordering = value; }
    private IBehavior _selection;
    public IBehavior Selection { get => _selection; set => _selection = value; }
    private IValueSpecification _upperBound;
    public IValueSpecification UpperBound { get => _upperBound; set => _upperBound = value; }
    private bool _isOrdered = false;
    public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }
    /// <summary>
    /// Starts as true, unlike the other flags here, and LoadContent keeps the same default by
    /// passing true when it reads isUnique.
    /// </summary>
    private bool _isUnique = true;
    public bool IsUnique { get => _isUnique; set => _isUnique = value; }
    /// <summary>
    /// Zero until LoadContent parses a lower bound, and ParseIntInvariant is given 0 for that read
    /// too.
    /// </summary>
    private int _lower = 0;
    public int Lower { get => _lower; set => _lower = value; }
    private IValueSpecification _lowerValue = null;
    public IValueSpecification LowerValue { get => _lowerValue; set => _lowerValue = value; }
    /// <summary>
    /// Nullable so that an unset upper bound can be told apart from any number; SaveContent writes
    /// the upper element only when this has a value.
    /// </summary>
    private int? _upper;
    public int? Upper { get => _upper; set => _upper = value; }
    private IValueSpecification _upperValue = null;
    public IValueSpecification UpperValue { get => _upperValue; set => _upperValue = value; }
    private IType _type;

    public IType Type { get => _type; set => _type = value; }
    private IActivity _activity;

    public IActivity Activity { get => _activity; set => _activity = value; }
    private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
    public List<IActivityGroup> InGroup { get => _inGroup; set => _inGroup = value; }
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
    public List<IInterruptibleActivityRegion> InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
    private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
    public List<IActivityPartition> InPartition { get => _inPartition; set => _inPartition = value; }
    private IStructuredActivityNode _inStructuredNode;
    public IStructuredActivityNode InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
    private List<IActivityEdge> _incoming = new List<IActivityEdge>();
    public List<IActivityEdge> Incoming { get => _incoming; set => _incoming = value; }
    private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
    public List<IActivityEdge> Outgoing { get => _outgoing; set => _outgoing = value; }
    private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    public List<IActivityNode> RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
    private List<IDependency> _clientDependency = new List<IDependency>();
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
    private IStringExpression _nameExpression;
    public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
    private INamespace _namespace;
    public INamespace Namespace { get => _namespace; set => _namespace = value; }
    private string _qualifiedName;
    public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
    private VisibilityKind _visibility;
    public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
    private List<IComment> _ownedComment = new List<IComment>();
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    private IRedefinableElement _owner;
    public IRedefinableElement Owner { get => _owner; set => _owner = value; }
    private bool _isLeaf = false;
    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }


    /// <summary>
    /// Leaves every property at its field default; state is filled only when one of the static Load
    /// overloads calls LoadContent.
    /// </summary>
    public Pin(XmiFile file, XmiElement parent)
        : base(file, parent)
    { }
    #region ---------- Interface ---------- //

    /// <summary>
    /// Each explicit interface member below only reads or assigns the matching public property, so
    /// a value set through an interface is the same value seen through the class, and the reverse.
    /// </summary>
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

    /// <summary>
    /// Name is not declared in this class, so it comes from the XmiElement base; this member
    /// forwards to it like the others.
    /// </summary>
    string INamedElement.Name
    {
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

    #endregion
    #region ---------- XML ---------- //

    /// <summary>
    /// Loads the pin stored under the given name inside parentXElem, either as a child element or
    /// as an attribute that refers to another element.
    /// </summary>
    public static IPin Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }
        // Whatever the base loader resolves is returned as it is when it is an IPin; only when it
        // is not is a new Pin built below.
        IPin ret = XmiElement.Load(file, owner, parentXElem, name) as IPin;
        if (ret == null)
        {
            // Neither a child element nor an attribute with this name exists, so the pin is simply
            // absent and null is returned rather than an empty Pin.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            ret = new Pin(file, owner);
            // An attribute alone is treated as a reference to an element defined elsewhere. When a
            // child element is present it wins, even if an attribute with the same name also
            // exists.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // The new Pin keeps only the reference taken from the attribute text; LoadContent
                // is not run for it.
                ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
            }
            else
            {
                ((Pin)ret).LoadContent(parentXElem.Element(name));
            }
        }
        return ret;
    }

    /// <summary>
    /// Loads a pin from an element that has already been located, so no name lookup or
    /// attribute-reference case is needed here.
    /// </summary>
    public static IPin Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }
        // As in the other overload, an IPin from the base loader is reused; otherwise a new Pin
        // reads its own content from xelem.
        IPin ret = XmiElement.Load(file, owner, xelem) as IPin;
        if (ret == null)
        {
            ret = new Pin(file, owner);
            ((Pin)ret).LoadContent(xelem);
        }
        return ret;
    }

    /// <summary>
    /// Fills every property from xelem. Each list property is replaced outright by a freshly loaded
    /// list, so earlier contents are dropped and not merged.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }
        // Runs the base loading before any pin property is set.
        base.LoadContent(xelem);
        // GetAttributeOrElementValue lets each scalar here be read from either an attribute or a
        // child element, which matches SaveContent writing flags as attributes and lower, upper
        // and qualifiedName as elements.
        IsControl = xelem.GetAttributeOrElementValue("isControl").GetBoolean();
        // Each LoadList call is handed the concrete loader for its item type as a lambda, and the
        // same pattern is repeated for every list below.
        InState = LoadList<IState>(File, this, xelem, "inState", (file, parent, elem) => State.Load(file, parent, elem));
        IsControlType = xelem.GetAttributeOrElementValue("isControlType").GetBoolean();
        Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
        Selection = Behavior.Load(File, this, xelem, "selection");
        UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
        IsOrdered = xelem.GetAttributeOrElementValue("isOrdered").GetBoolean();
        IsUnique = xelem.GetAttributeOrElementValue("isUnique").GetBoolean(true);
        // Parsed with the invariant culture, which matches SaveContent formatting lower with the
        // invariant culture; for example Lower = 3 is written as <lower>3</lower> and reads back
        // as 3.
        Lower = xelem.GetAttributeOrElementValue("lower").ParseIntInvariant(0);
        LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
        // Passing null keeps Upper unset when no upper value is read, which is the same case in
        // which SaveContent writes no upper element.
        Upper = xelem.GetAttributeOrElementValue("upper").ParseNullableIntInvariant(null);
        UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
        Type = Uml.Type.Load(File, this, xelem, "type");
        Activity = Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name is a base-class property; it is set here together with the pin's other
        // named-element data.
        Name = xelem.GetAttributeOrElementValue("name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
    }

    /// <summary>
    /// Writes the pin into the element that is currently open on xw. The order of the steps is not
    /// free: XmlTextWriter accepts attributes only before the element's content is started.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        // These five flags are written as attributes ahead of base.SaveContent and every child
        // element, so they can still attach to the open element.
        xw.WriteAttributeString("isControl", _isControl.BooleanToString());
        xw.WriteAttributeString("isControlType", _isControlType.BooleanToString());
        xw.WriteAttributeString("isOrdered", _isOrdered.BooleanToString());
        xw.WriteAttributeString("isUnique", _isUnique.BooleanToString());
        xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
        base.SaveContent(xw);
        // Lists are written with SaveArray; single-valued references are written through
        // IXmiElement.Save only when they are not null.
        SaveArray(xw, "inState", InState);
        Ordering?.Save(xw, "ordering");
        ((IXmiElement)Selection)?.Save(xw, "selection");
        ((IXmiElement)UpperBound)?.Save(xw, "upperBound");
        // Lower is written every time, so a pin that has a lower bound of 0 still produces a lower
        // element.
        xw.WriteElementString("lower", Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));
        ((IXmiElement)LowerValue)?.Save(xw, "lowerValue");
        // An unset Upper produces no element at all, so it reads back as null through
        // ParseNullableIntInvariant(null) and not as a number.
        if (Upper.HasValue)
        {
            xw.WriteElementString("upper", Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        ((IXmiElement)UpperValue)?.Save(xw, "upperValue");
        ((IXmiElement)Type)?.Save(xw, "type");
        ((IXmiElement)Activity)?.Save(xw, "activity");
        SaveArray(xw, "inGroup", InGroup);
        SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        SaveArray(xw, "inPartition", InPartition);
        ((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", Incoming);
        SaveArray(xw, "outgoing", Outgoing);
        SaveArray(xw, "redefinedNode", RedefinedNode);
        SaveArray(xw, "clientDependency", ClientDependency);
        ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement)Namespace)?.Save(xw, "namespace");
        // A null qualified name is skipped instead of being written as an empty element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        // Visibility is saved with the null-conditional call, the same way as Ordering, so an
        // unset value writes nothing.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        ((IXmiElement)Owner)?.Save(xw, "owner");
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);

    }
    #endregion
}
