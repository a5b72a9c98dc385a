using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Represents an InitialNode element from the UML metamodel.
/// </summary>
public class InitialNode : XmiElement, IInitialNode
{
    /// <summary>
    /// Lists start empty so a node that never had LoadContent run still exposes empty collections
    /// instead of null.
    /// </summary>
    private IActivity? _activity;
    private List<IActivityGroup> _inGroup = [ ];
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = [ ];
    private List<IActivityPartition> _inPartition = [ ];
    private IStructuredActivityNode? _inStructuredNode;
    private List<IActivityEdge> _incoming = [ ];
    private List<IActivityEdge> _outgoing = [ ];
    private List<IActivityNode> _redefinedNode = [ ];
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [ ];
    private List<IClassifier> _redefinitionContext = [ ];
    private List<IDependency> _clientDependency = [ ];
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    private string? _qualifiedName;
    private VisibilityKind? _visibility;
    private List<IComment> _ownedComment = [ ];
    private List<IRedefinableElement> _ownedElement = [ ];
    private IRedefinableElement? _owner;

    /// <summary>
    /// Initializes a new instance of the <see cref="InitialNode"/> class.
    /// </summary>
    /// <param name="file">The parent <see cref="XmiFile"/> that the element is in.</param>
    /// <param name="parent">The parent <see cref="XmiElement"/> for the element.</param>
    internal InitialNode(XmiFile file, XmiElement? parent)
        : base(file, parent) => XmiType = XmiType.UmlInitialNode;

    /// <summary>
    /// Loads an <see cref="InitialNode"/> from an XML file based on a parent element and name.
    /// </summary>
    /// <param name="file">The <see cref="XmiFile"/> where the element is located.</param>
    /// <param name="owner">The parent <see cref="XmiElement"/> that owns the element being loaded.</param>
    /// <param name="parentXElem">The parent element that contains the element to be loaded.</param>
    /// <param name="name">The name of the element or attribute to be loaded.</param>
    /// <returns>An <see cref="InitialNode"/> representing the element in the XML file.</returns>
    /// <exception cref="KeyNotFoundException">If an element reference cannot be resolved.</exception>
    /// <exception cref="InvalidCastException">If untyped data cannot be converted to the correct data type.</exception>
    public static IInitialNode? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        // With no parent element there is nothing to look up, so the shared loader is not called
        // at all.
        if(parentXElem == null)
        {
            return null;
        }

        // The shared XmiElement loader is tried first, and its result is used whenever it already
        // is an IInitialNode. Otherwise a new node is built only if the parent holds a child
        // element or an attribute called name; with neither, the result is null.
        return (XmiElement.Load(file, owner, parentXElem, name) as IInitialNode)
            ?? (parentXElem.Element((XName)name) == null && parentXElem.Attribute((XName)name) == null ? null :
            new InitialNode(file, owner).Tee(initialNode =>
            {
                // An attribute with no element of the same name is a reference, so only the
                // reference is stored and no content is read. When an element exists it wins, even
                // if the attribute is also there.
                if(parentXElem.Element((XName)name) == null && parentXElem.Attribute((XName)name) != null)
                {
                    initialNode.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute((XName)name)!));
                }
                else
                {
                    initialNode.LoadContent(parentXElem.Element((XName)name));
                }
            }));
    }

    /// <summary>
    /// Loads an <see cref="InitialNode"/> from an XML file based on its parent element.
    /// </summary>
    /// <param name="file">The <see cref="XmiFile"/> where the <see cref="InitialNode"/> is located.</param>
    /// <param name="owner">The parent <see cref="XmiElement"/> that owns the <see cref="InitialNode"/> being loaded.</param>
    /// <param name="xelem">The <see cref="XElement"/> that is the root element of the <see cref="InitialNode"/>.</param>
    /// <returns>An <see cref="InitialNode"/> that the <paramref name="xelem"/> represents.</returns>
    /// <exception cref="KeyNotFoundException">If an element reference cannot be resolved.</exception>
    /// <exception cref="InvalidCastException">If untyped data cannot be converted to the correct data type.</exception>
    public static IInitialNode? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        // A null element gives null without consulting the shared loader.
        if(xelem == null)
        {
            return null;
        }

        // Same order as the named overload: a result from the shared loader is used when it is an
        // IInitialNode, and only otherwise is a new node filled from xelem.
        return (XmiElement.Load(file, owner, xelem) as IInitialNode)
            ?? new InitialNode(file, owner).Tee(initialNode => initialNode.LoadContent(xelem));
    }

    /// <summary>
    /// Loads the <see cref="InitialNode"/> content from the <see cref="XElement"/>.
    /// </summary>
    /// <param name="xelem">The <see cref="XElement"/> that is the root element of the <see cref="InitialNode"/>.</param>
    /// <exception cref="KeyNotFoundException">If an element reference cannot be resolved.</exception>
    /// <exception cref="InvalidCastException">If untyped data cannot be converted to the correct data type.</exception>
    protected override void LoadContent(XElement? xelem)
    {
        // A null element leaves every member at its initial value: empty lists and null
        // references.
        if (xelem == null)
        {
            return;
        }

        // Base content is loaded first. Each assignment below then replaces the whole member, so
        // lists loaded here take the place of any earlier contents rather than being added to
        // them.
        base.LoadContent(xelem);

        // The type is qualified with Uml because inside this class Activity names the property,
        // not the type.
        Activity = Uml.Activity.Load(File, this, xelem, "activity");
        // Every loader receives this node as owner, so the loaded items are parented to it.
        InGroup = LoadList(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
        InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
        InPartition = LoadList(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = LoadList(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        Outgoing = LoadList(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
        RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
        // Read from either an attribute or a child element, but SaveContent always writes it back
        // as an attribute.
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // A missing name leaves Name as whatever GetAttributeOrElementValue returns when neither
        // form exists.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        // Qualified for the same reason as Activity: Namespace here names the property.
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility stays null when the document does not give it, and SaveContent then leaves it
        // out.
        Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        // Owner is loaded as a RedefinableElement, the same loader that is used for the
        // ownedElement and redefinedElement lists.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Saves the <see cref="InitialNode"/> content to the <see cref="XmlTextWriter"/>.
    /// </summary>
    /// <param name="xw">The <see cref="XmlTextWriter"/> that is used to save the element.</param>
    /// <exception cref="InvalidOperationException">If the file/element has no associated <see cref="XmiType"/>.</exception>
    /// <exception cref="ArgumentException"> If a <see langword="string"/> value being written contains invalid Unicode. </exception>
    public override void SaveContent(XmlTextWriter xw)
    {
        // XmlWriter takes attributes only while the start tag is still open, so isLeaf has to be
        // written before base.SaveContent and the child elements below. It is always written,
        // including when false.
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);

        // The order of these calls fixes the order of child elements in the output. Single-valued
        // members are written only when they are set.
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

        // Written as a child element only when not null; an empty string still produces an
        // element.
        if(QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }

    /// <summary>
    /// Gets or sets the "activity" of a <see cref="IActivityNode"/>.
    /// </summary>
    public IActivity? Activity
    {
        get { return _activity; }
        set
        { _activity = value; }
    }
    /// <summary>
    /// Each explicit interface member forwards to the public property, so reads and writes through
    /// either path share one backing field.
    /// </summary>
    IActivity? IActivityNode.Activity { get { return Activity; } set { Activity = value; } }

    /// <summary>
    /// Gets or sets the "inGroup" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IActivityGroup> InGroup
    {
        get { return _inGroup; }
        set
        { _inGroup = value; }
    }
    List<IActivityGroup> IActivityNode.InGroup { get { return InGroup; } set { InGroup = value; } }

    /// <summary>
    /// Gets or sets the "inInterruptibleRegion" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get { return _inInterruptibleRegion; }
        set
        { _inInterruptibleRegion = value; }
    }
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get { return InInterruptibleRegion; } set { InInterruptibleRegion = value; } }

    /// <summary>
    /// Gets or sets the "inPartition" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IActivityPartition> InPartition
    {
        get { return _inPartition; }
        set
        { _inPartition = value; }
    }
    List<IActivityPartition> IActivityNode.InPartition { get { return InPartition; } set { InPartition = value; } }

    /// <summary>
    /// Gets or sets the "inStructuredNode" of a <see cref="IActivityNode"/>.
    /// </summary>
    public IStructuredActivityNode? InStructuredNode
    {
        get { return _inStructuredNode; }
        set
        { _inStructuredNode = value; }
    }
    IStructuredActivityNode? IActivityNode.InStructuredNode { get { return InStructuredNode; } set { InStructuredNode = value; } }

    /// <summary>
    /// Gets or sets the "incoming" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IActivityEdge> Incoming
    {
        get { return _incoming; }
        set
        { _incoming = value; }
    }
    List<IActivityEdge> IActivityNode.Incoming { get { return Incoming; } set { Incoming = value; } }

    /// <summary>
    /// Gets or sets the "outgoing" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IActivityEdge> Outgoing
    {
        get { return _outgoing; }
        set
        { _outgoing = value; }
    }
    List<IActivityEdge> IActivityNode.Outgoing { get { return Outgoing; } set { Outgoing = value; } }

    /// <summary>
    /// Gets or sets the "redefinedNode" of a <see cref="IActivityNode"/>.
    /// </summary>
    public List<IActivityNode> RedefinedNode
    {
        get { return _redefinedNode; }
        set
        { _redefinedNode = value; }
    }
    List<IActivityNode> IActivityNode.RedefinedNode { get { return RedefinedNode; } set { RedefinedNode = value; } }

    /// <summary>
    /// Gets or sets the "isLeaf" of a <see cref="IRedefinableElement"/>.
    /// </summary>
    public bool IsLeaf
    {
        get { return _isLeaf; }
        set
        { _isLeaf = value; }
    }
    bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }

    /// <summary>
    /// Gets or sets the "redefinedElement" of a <see cref="IRedefinableElement"/>.
    /// </summary>
    public List<IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set
        { _redefinedElement = value; }
    }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }

    /// <summary>
    /// Gets or sets the "redefinitionContext" of a <see cref="IRedefinableElement"/>.
    /// </summary>
    public List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set
        { _redefinitionContext = value; }
    }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }

    /// <summary>
    /// Gets or sets the "clientDependency" of a <see cref="INamedElement"/>.
    /// </summary>
    public List<IDependency> ClientDependency
    {
        get { return _clientDependency; }
        set
        { _clientDependency = value; }
    }
    List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }

    /// <summary>
    /// Name comes from the base type; this only exposes it through INamedElement.
    /// </summary>
    string? INamedElement.Name { get { return Name; } set { Name = value; } }

    /// <summary>
    /// Gets or sets the "nameExpression" of a <see cref="INamedElement"/>.
    /// </summary>
    public IStringExpression? NameExpression
    {
        get { return _nameExpression; }
        set
        { _nameExpression = value; }
    }
    IStringExpression? INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }

    /// <summary>
    /// Gets or sets the "namespace" of a <see cref="INamedElement"/>.
    /// </summary>
    public INamespace? Namespace
    {
        get { return _namespace; }
        set
        { _namespace = value; }
    }
    INamespace? INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }

    /// <summary>
    /// Gets or sets the "qualifiedName" of a <see cref="INamedElement"/>.
    /// </summary>
    public string? QualifiedName
    {
        get { return _qualifiedName; }
        set
        { _qualifiedName = value; }
    }
    string? INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }

    /// <summary>
    /// Gets or sets the "visibility" of a <see cref="INamedElement"/>.
    /// </summary>
    public VisibilityKind? Visibility
    {
        get { return _visibility; }
        set
        { _visibility = value; }
    }
    VisibilityKind? INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }

    /// <summary>
    /// Gets or sets the "ownedComment" of a <see cref="IElement"/>.
    /// </summary>
    public List<IComment> OwnedComment
    {
        get { return _ownedComment; }
        set
        { _ownedComment = value; }
    }
    List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }

    /// <summary>
    /// Gets or sets the "ownedElement" of a <see cref="IElement"/>.
    /// </summary>
    public List<IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set
        { _ownedElement = value; }
    }
    List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }

    /// <summary>
    /// Gets or sets the "owner" of a <see cref="IElement"/>.
    /// </summary>
    public IRedefinableElement? Owner
    {
        get { return _owner; }
        set
        { _owner = value; }
    }
    IRedefinableElement? IElement.Owner { get { return Owner; } set { Owner = value; } }
}
