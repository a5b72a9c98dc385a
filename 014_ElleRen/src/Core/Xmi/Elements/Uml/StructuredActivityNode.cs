/*
 * Reads a UML structured activity node from XMI XML and writes it back out. The two static Load
 * overloads first let the shared XmiElement.Load resolve the element. Only when that yields
 * nothing implementing IStructuredActivityNode do they build a new node, which either records an
 * attribute reference or parses child content through LoadContent. LoadContent fills each property
 * from same-named attributes or child elements. SaveContent writes them back, emitting the three
 * boolean flags as attributes before any base or child content. The explicit interface members at
 * the end forward to the public properties, so every interface view reads and writes the same
 * backing fields.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

/// <summary>
/// One class covers the namespace, group, action, named element, executable node, activity node and
/// redefinable element views through IStructuredActivityNode. Members that several of those
/// interfaces share are stored once and exposed through explicit implementations below.
/// </summary>
public class StructuredActivityNode : XmiElement, IStructuredActivityNode
{
    /// <summary>
    /// The constructor is internal, so outside code gets instances through the Load methods.
    /// Setting XmiType here tags the element's kind for the base class.
    /// </summary>
    internal StructuredActivityNode(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlStructuredActivityNode;
    }

    /// <summary>
    /// Looks under parentXElem for a child element or attribute called name and returns null when
    /// the parent is null or neither is present. For example, with name "inStructuredNode", an
    /// element &lt;inStructuredNode .../&gt; is parsed in full, while an attribute
    /// inStructuredNode="..." alone becomes a reference.
    /// </summary>
    public static IStructuredActivityNode? Load(XmiFile file, XmiElement? owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
            return null;
        // The "is not" pattern also matches a null result or an element of another kind, so both
        // cases fall through to building a fresh node from the XML.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IStructuredActivityNode item)
        {
            // Neither form is present, so there is nothing to build, and no empty node is created.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
            item = new StructuredActivityNode(file, owner);
            // A child element takes precedence: an attribute is used as a reference only when no
            // child element of that name exists. The attribute's string is passed through
            // unchanged to SetReferenceFromAttribute.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                item.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((StructuredActivityNode)item).LoadContent(parentXElem.Element(name));
        }
        return item;
    }

    /// <summary>
    /// This overload takes the element itself with no name lookup. When XmiElement.Load gives no
    /// match, it always constructs a node and parses xelem's content, so it returns null only for a
    /// null xelem.
    /// </summary>
    public static IStructuredActivityNode? Load(XmiFile file, XmiElement? owner, XElement xelem)
    {
        if (xelem == null)
            return null;
        if (XmiElement.Load(file, owner, xelem) is not IStructuredActivityNode item)
        {
            item = new StructuredActivityNode(file, owner);
            ((StructuredActivityNode)item).LoadContent(xelem);
        }
        return item;
    }

    /// <summary>
    /// A null element leaves the node's defaults untouched, so lists stay empty and references stay
    /// null. Base content is loaded first, and then each property is overwritten from the XML.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
            return;
        base.LoadContent(xelem);

        // Single-valued members are loaded by name through each type's own Load, with this node
        // passed as owner. Whatever that call returns, including null, replaces the current value.
        Activity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        // Each list result replaces the empty list the field started with. The null-forgiving
        // operator only silences nullability analysis and adds no check.
        Edge = XmiElement.LoadList(File, this, xelem, "edge", Xmi.Elements.Uml.ActivityEdge.Load)!;
        // Boolean flags take their text from either an attribute or a child element, then convert
        // it with XmlUtils.GetBoolean.
        MustIsolate = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "mustIsolate"));
        Node = XmiElement.LoadList(File, this, xelem, "node", Xmi.Elements.Uml.ActivityNode.Load)!;
        StructuredNodeInput = XmiElement.LoadList(File, this, xelem, "structuredNodeInput", Xmi.Elements.Uml.InputPin.Load)!;
        StructuredNodeOutput = XmiElement.LoadList(File, this, xelem, "structuredNodeOutput", Xmi.Elements.Uml.OutputPin.Load)!;
        Variable = XmiElement.LoadList(File, this, xelem, "variable", Xmi.Elements.Uml.Variable.Load)!;
        ElementImport = XmiElement.LoadList(File, this, xelem, "elementImport", Xmi.Elements.Uml.ElementImport.Load)!;
        ImportedMember = XmiElement.LoadList(File, this, xelem, "importedMember", Xmi.Elements.Uml.PackageableElement.Load)!;
        Member = XmiElement.LoadList(File, this, xelem, "member", Xmi.Elements.Uml.NamedElement.Load)!;
        OwnedMember = XmiElement.LoadList(File, this, xelem, "ownedMember", Xmi.Elements.Uml.NamedElement.Load)!;
        OwnedRule = XmiElement.LoadList(File, this, xelem, "ownedRule", Xmi.Elements.Uml.Constraint.Load)!;
        PackageImport = XmiElement.LoadList(File, this, xelem, "packageImport", Xmi.Elements.Uml.PackageImport.Load)!;
        // ContainedEdge and ContainedNode are read from their own XML names into lists separate
        // from Edge and Node, even though they hold the same element types. Filling one does not
        // fill the other.
        ContainedEdge = XmiElement.LoadList(File, this, xelem, "containedEdge", Xmi.Elements.Uml.ActivityEdge.Load)!;
        ContainedNode = XmiElement.LoadList(File, this, xelem, "containedNode", Xmi.Elements.Uml.ActivityNode.Load)!;
        InActivity = Xmi.Elements.Uml.Activity.Load(File, this, xelem, "inActivity");
        Subgroup = XmiElement.LoadList(File, this, xelem, "subgroup", Xmi.Elements.Uml.ActivityGroup.Load)!;
        SuperGroup = Xmi.Elements.Uml.ActivityGroup.Load(File, this, xelem, "superGroup");
        Context = Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
        Input = XmiElement.LoadList(File, this, xelem, "input", Xmi.Elements.Uml.InputPin.Load)!;
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", Xmi.Elements.Uml.Constraint.Load)!;
        LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", Xmi.Elements.Uml.Constraint.Load)!;
        Output = XmiElement.LoadList(File, this, xelem, "output", Xmi.Elements.Uml.OutputPin.Load)!;
        ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", Xmi.Elements.Uml.Dependency.Load)!;
        // Name and QualifiedName are plain strings read from an attribute or child element, not
        // element objects.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility goes through VisibilityKind.Load like other single-valued members and is
        // written back through its own Save.
        Visibility = Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", Xmi.Elements.Uml.Comment.Load)!;
        OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", Xmi.Elements.Uml.RedefinableElement.Load)!;
        // Owner is loaded as a redefinable element, matching the declared type of the Owner
        // property.
        Owner = Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        Handler = XmiElement.LoadList(File, this, xelem, "handler", Xmi.Elements.Uml.ExceptionHandler.Load)!;
        InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", Xmi.Elements.Uml.ActivityGroup.Load)!;
        InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", Xmi.Elements.Uml.InterruptibleActivityRegion.Load)!;
        InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", Xmi.Elements.Uml.ActivityPartition.Load)!;
        // Nested structured nodes load through this class's named Load. Recursion stops at a level
        // that has no inStructuredNode element or attribute, or where XmiElement.Load already
        // resolves the element.
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = XmiElement.LoadList(File, this, xelem, "incoming", Xmi.Elements.Uml.ActivityEdge.Load)!;
        Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", Xmi.Elements.Uml.ActivityEdge.Load)!;
        RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", Xmi.Elements.Uml.ActivityNode.Load)!;
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", Xmi.Elements.Uml.RedefinableElement.Load)!;
        // RedefinitionContext is the last member filled, so any value set before LoadContent is
        // replaced by what the XML holds.
        RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", Xmi.Elements.Uml.Classifier.Load)!;
    }

    /// <summary>
    /// The writer is assumed to be positioned inside this element's start tag. The three flag
    /// attributes must be written before base.SaveContent and any child element, because
    /// XmlTextWriter rejects attributes once element content has begun.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        // Flags are written even when false, so a saved node always carries all three attributes
        // explicitly.
        xw.WriteAttributeString("mustIsolate", XmlUtils.BooleanToString(_mustIsolate));
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        // Base content follows the flag attributes. The derived members are then written in nearly
        // the same order LoadContent reads them.
        base.SaveContent(xw);
        (Activity as IXmiElement)?.Save(xw, "activity");
        // Lists are written through SaveArray under the same names LoadContent reads them by,
        // which lets a saved node load back into the same properties.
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
        SaveArray(xw, "containedNode", ContainedNode);
        (InActivity as IXmiElement)?.Save(xw, "inActivity");
        // Subgroup is written as a list, and SuperGroup just below as a single optional element. A
        // null single reference writes nothing.
        SaveArray(xw, "subgroup", Subgroup);
        (SuperGroup as IXmiElement)?.Save(xw, "superGroup");
        (Context as IXmiElement)?.Save(xw, "context");
        SaveArray(xw, "input", Input);
        SaveArray(xw, "localPostcondition", LocalPostcondition);
        SaveArray(xw, "localPrecondition", LocalPrecondition);
        SaveArray(xw, "output", Output);
        SaveArray(xw, "clientDependency", ClientDependency);
        (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
        (Namespace as IXmiElement)?.Save(xw, "namespace");
        // QualifiedName is written only when set, and always as a child element. Loading accepts
        // either an element or an attribute, so both forms round-trip to the same value.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        // Visibility is written only when it has a value, using the same name LoadContent reads it
        // from.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        (Owner as IXmiElement)?.Save(xw, "owner");
        SaveArray(xw, "handler", Handler);
        SaveArray(xw, "inGroup", InGroup);
        SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        SaveArray(xw, "inPartition", InPartition);
        (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", Incoming);
        SaveArray(xw, "outgoing", Outgoing);
        SaveArray(xw, "redefinedNode", RedefinedNode);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        // RedefinitionContext closes the element's content. Members added later need a matching
        // read in LoadContent under the same name to round-trip.
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
    }

    /// <summary>
    /// Every property is a thin wrapper over a private field with no validation. Any value,
    /// including null, is stored as given.
    /// </summary>
    public IActivity? Activity { get => _activity; set => _activity = value; }
    private IActivity? _activity;

    public List<IActivityEdge>? Edge { get => _edge; set => _edge = value; }
    /// <summary>
    /// List fields start as empty lists, so a node built but never loaded has no null lists until a
    /// setter or LoadContent assigns one.
    /// </summary>
    private List<IActivityEdge>? _edge = new();

    public bool MustIsolate { get => _mustIsolate; set => _mustIsolate = value; }
    /// <summary>
    /// Boolean flags default to false until loaded or set.
    /// </summary>
    private bool _mustIsolate;

    public List<IActivityNode>? Node { get => _node; set => _node = value; }
    private List<IActivityNode>? _node = new();

    public List<IInputPin>? StructuredNodeInput { get => _structuredNodeInput; set => _structuredNodeInput = value; }
    private List<IInputPin>? _structuredNodeInput = new();

    public List<IOutputPin>? StructuredNodeOutput { get => _structuredNodeOutput; set => _structuredNodeOutput = value; }
    private List<IOutputPin>? _structuredNodeOutput = new();

    public List<IVariable>? Variable { get => _variable; set => _variable = value; }
    private List<IVariable>? _variable = new();

    public List<IElementImport>? ElementImport { get => _elementImport; set => _elementImport = value; }
    private List<IElementImport>? _elementImport = new();

    public List<IPackageableElement>? ImportedMember { get => _importedMember; set => _importedMember = value; }
    private List<IPackageableElement>? _importedMember = new();

    public List<INamedElement>? Member { get => _member; set => _member = value; }
    private List<INamedElement>? _member = new();

    public List<INamedElement>? OwnedMember { get => _ownedMember; set => _ownedMember = value; }
    private List<INamedElement>? _ownedMember = new();

    public List<IConstraint>? OwnedRule { get => _ownedRule; set => _ownedRule = value; }
    private List<IConstraint>? _ownedRule = new();

    public List<IPackageImport>? PackageImport { get => _packageImport; set => _packageImport = value; }
    private List<IPackageImport>? _packageImport = new();

    public List<IActivityEdge>? ContainedEdge { get => _containedEdge; set => _containedEdge = value; }
    private List<IActivityEdge>? _containedEdge = new();

    public List<IActivityNode>? ContainedNode { get => _containedNode; set => _containedNode = value; }
    private List<IActivityNode>? _containedNode = new();

    public IActivity? InActivity { get => _inActivity; set => _inActivity = value; }
    private IActivity? _inActivity;

    public List<IActivityGroup>? Subgroup { get => _subgroup; set => _subgroup = value; }
    private List<IActivityGroup>? _subgroup = new();

    public IActivityGroup? SuperGroup { get => _superGroup; set => _superGroup = value; }
    private IActivityGroup? _superGroup;

    /// <summary>
    /// Context holds a classifier loaded from "context". It is also exposed as IAction.Context
    /// further down.
    /// </summary>
    public IClassifier? Context { get => _context; set => _context = value; }
    private IClassifier? _context;

    public List<IInputPin>? Input { get => _input; set => _input = value; }
    private List<IInputPin>? _input = new();

    public bool IsLocallyReentrant { get => _isLocallyReentrant; set => _isLocallyReentrant = value; }
    private bool _isLocallyReentrant;

    public List<IConstraint>? LocalPostcondition { get => _localPostcondition; set => _localPostcondition = value; }
    private List<IConstraint>? _localPostcondition = new();

    public List<IConstraint>? LocalPrecondition { get => _localPrecondition; set => _localPrecondition = value; }
    private List<IConstraint>? _localPrecondition = new();

    public List<IOutputPin>? Output { get => _output; set => _output = value; }
    private List<IOutputPin>? _output = new();

    public List<IDependency>? ClientDependency { get => _clientDependency; set => _clientDependency = value; }
    private List<IDependency>? _clientDependency = new();

    public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
    private IStringExpression? _nameExpression;

    public INamespace? Namespace { get => _namespace; set => _namespace = value; }
    private INamespace? _namespace;

    /// <summary>
    /// QualifiedName is stored as given and is not built from Name or Namespace here.
    /// </summary>
    public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
    private string? _qualifiedName;

    /// <summary>
    /// Visibility is nullable, so an unset value is skipped on save rather than written as a
    /// default.
    /// </summary>
    public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
    private VisibilityKind? _visibility;

    public List<IComment>? OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    private List<IComment>? _ownedComment = new();

    public List<IRedefinableElement>? OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    private List<IRedefinableElement>? _ownedElement = new();

    public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
    private IRedefinableElement? _owner;

    public List<IExceptionHandler>? Handler { get => _handler; set => _handler = value; }
    private List<IExceptionHandler>? _handler = new();

    public List<IActivityGroup>? InGroup { get => _inGroup; set => _inGroup = value; }
    private List<IActivityGroup>? _inGroup = new();

    public List<IInterruptibleActivityRegion>? InInterruptibleRegion { get => _inInterruptibleRegion; set => _inInterruptibleRegion = value; }
    private List<IInterruptibleActivityRegion>? _inInterruptibleRegion = new();

    public List<IActivityPartition>? InPartition { get => _inPartition; set => _inPartition = value; }
    private List<IActivityPartition>? _inPartition = new();

    public IStructuredActivityNode? InStructuredNode { get => _inStructuredNode; set => _inStructuredNode = value; }
    /// <summary>
    /// InStructuredNode points to an enclosing structured node of the same type. It is also exposed
    /// through IActivityNode.InStructuredNode.
    /// </summary>
    private IStructuredActivityNode? _inStructuredNode;

    public List<IActivityEdge>? Incoming { get => _incoming; set => _incoming = value; }
    private List<IActivityEdge>? _incoming = new();

    public List<IActivityEdge>? Outgoing { get => _outgoing; set => _outgoing = value; }
    private List<IActivityEdge>? _outgoing = new();

    public List<IActivityNode>? RedefinedNode { get => _redefinedNode; set => _redefinedNode = value; }
    private List<IActivityNode>? _redefinedNode = new();

    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
    private bool _isLeaf;

    public List<IRedefinableElement>? RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
    private List<IRedefinableElement>? _redefinedElement = new();

    public List<IClassifier>? RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
    private List<IClassifier>? _redefinitionContext = new();

    /// <summary>
    /// The namespace view forwards to the public properties, so a list assigned through INamespace
    /// is the same object seen through the class.
    /// </summary>
    List<IElementImport>? INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
    List<IPackageableElement>? INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
    List<INamedElement>? INamespace.Member { get => Member; set => Member = value; }
    List<INamedElement>? INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
    List<IConstraint>? INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
    List<IPackageImport>? INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

    /// <summary>
    /// The activity group view shares its containment lists and group links with the public
    /// properties, not with Edge or Node.
    /// </summary>
    List<IActivityEdge>? IActivityGroup.ContainedEdge { get => ContainedEdge; set => ContainedEdge = value; }
    List<IActivityNode>? IActivityGroup.ContainedNode { get => ContainedNode; set => ContainedNode = value; }
    IActivity? IActivityGroup.InActivity { get => InActivity; set => InActivity = value; }
    List<IActivityGroup>? IActivityGroup.Subgroup { get => Subgroup; set => Subgroup = value; }
    IActivityGroup? IActivityGroup.SuperGroup { get => SuperGroup; set => SuperGroup = value; }

    /// <summary>
    /// The action view's pins, conditions and reentrancy flag are the same fields the class loads
    /// and saves directly.
    /// </summary>
    IClassifier? IAction.Context { get => Context; set => Context = value; }
    List<IInputPin>? IAction.Input { get => Input; set => Input = value; }
    bool IAction.IsLocallyReentrant { get => IsLocallyReentrant; set => IsLocallyReentrant = value; }
    List<IConstraint>? IAction.LocalPostcondition { get => LocalPostcondition; set => LocalPostcondition = value; }
    List<IConstraint>? IAction.LocalPrecondition { get => LocalPrecondition; set => LocalPrecondition = value; }
    List<IOutputPin>? IAction.Output { get => Output; set => Output = value; }

    List<IDependency>? INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Name is forwarded to the inherited Name property, which LoadContent also assigns.
    /// </summary>
    string? INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    /// <summary>
    /// IElement.Owner and IElement.OwnedElement use the redefinable element types declared on the
    /// public properties.
    /// </summary>
    List<IComment>? IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement>? IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

    /// <summary>
    /// Exception handlers reached through IExecutableNode are the same list loaded from "handler".
    /// </summary>
    List<IExceptionHandler>? IExecutableNode.Handler { get => Handler; set => Handler = value; }

    /// <summary>
    /// IActivityNode.Activity and the class's Activity property share one field, so the node's
    /// containing activity has a single value across views.
    /// </summary>
    IActivity? IActivityNode.Activity { get => Activity; set => Activity = value; }
    List<IActivityGroup>? IActivityNode.InGroup { get => InGroup; set => InGroup = value; }
    List<IInterruptibleActivityRegion>? IActivityNode.InInterruptibleRegion { get => InInterruptibleRegion; set => InInterruptibleRegion = value; }
    List<IActivityPartition>? IActivityNode.InPartition { get => InPartition; set => InPartition = value; }
    /// <summary>
    /// Assigning InStructuredNode through this interface changes what SaveContent writes under
    /// "inStructuredNode".
    /// </summary>
    IStructuredActivityNode? IActivityNode.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
    List<IActivityEdge>? IActivityNode.Incoming { get => Incoming; set => Incoming = value; }
    List<IActivityEdge>? IActivityNode.Outgoing { get => Outgoing; set => Outgoing = value; }
    List<IActivityNode>? IActivityNode.RedefinedNode { get => RedefinedNode; set => RedefinedNode = value; }

    /// <summary>
    /// The redefinable element view ends the forwarding members. IsLeaf here is the same flag
    /// SaveContent always writes as an attribute.
    /// </summary>
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    List<IRedefinableElement>? IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    List<IClassifier>? IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
}
