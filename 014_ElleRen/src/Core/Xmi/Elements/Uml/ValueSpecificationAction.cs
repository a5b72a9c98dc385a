/*
 * Loads and saves a UML action that holds a Value specification and a Result output pin as an XMI
 * element. The two static Load methods either reuse what XmiElement.Load returns or create a new
 * ValueSpecificationAction. That new instance either fills itself in LoadContent or stands for a
 * reference taken from an attribute. Every explicit interface member forwards to one public
 * property, so the action, executable node, activity node, redefinable, named element and element
 * views share the same values. SaveContent writes the two boolean flags as attributes and
 * everything else as child elements.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using GarreTix.Common.Utils;

public class ValueSpecificationAction : XmiElement, IValueSpecificationAction
{
    /// <summary>
    /// Unlike the members below, Result and Value have no explicit interface forwarding in this
    /// class.
    /// </summary>
    public IOutputPin? Result { get; set; }
    public IValueSpecification? Value { get; set; }
    public IClassifier? Context { get; set; }
    /// <summary>
    /// Lists start empty so they are never null before loading; LoadContent replaces each one with
    /// the list LoadList builds.
    /// </summary>
    public List<IInputPin> Input { get; set; } = [];
    /// <summary>
    /// Both flags stay false until LoadContent reads them, and SaveContent always writes them, even
    /// when false.
    /// </summary>
    public bool IsLocallyReentrant { get; set; }
    public List<IConstraint> LocalPostcondition { get; set; } = [];
    public List<IConstraint> LocalPrecondition { get; set; } = [];
    public List<IOutputPin> Output { get; set; } = [];
    public List<IExceptionHandler> Handler { get; set; } = [];
    public IActivity? Activity { get; set; }
    public List<IActivityGroup> InGroup { get; set; } = [];
    public List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; } = [];
    public List<IActivityPartition> InPartition { get; set; } = [];
    public IStructuredActivityNode? InStructuredNode { get; set; }
    public List<IActivityEdge> Incoming { get; set; } = [];
    public List<IActivityEdge> Outgoing { get; set; } = [];
    public List<IActivityNode> RedefinedNode { get; set; } = [];
    public bool IsLeaf { get; set; }
    public List<IRedefinableElement> RedefinedElement { get; set; } = [];
    public List<IClassifier> RedefinitionContext { get; set; } = [];
    public List<IDependency> ClientDependency { get; set; } = [];
    public IStringExpression? NameExpression { get; set; }
    public INamespace? Namespace { get; set; }
    public string? QualifiedName { get; set; }
    public VisibilityKind? Visibility { get; set; }
    public List<IComment> OwnedComment { get; set; } = [];
    public List<IRedefinableElement> OwnedElement { get; set; } = [];
    public IRedefinableElement? Owner { get; set; }

    // IAction
    IClassifier? IAction.Context { get { return Context; } set { Context = value; } }
    List<IInputPin> IAction.Input { get { return Input; } set { Input = value; } }
    bool IAction.IsLocallyReentrant { get { return IsLocallyReentrant; } set { IsLocallyReentrant = value; } }
    List<IConstraint> IAction.LocalPostcondition { get { return LocalPostcondition; } set { LocalPostcondition = value; } }
    List<IConstraint> IAction.LocalPrecondition { get { return LocalPrecondition; } set { LocalPrecondition = value; } }
    List<IOutputPin> IAction.Output { get { return Output; } set { Output = value; } }

    // IExecutableNode
    List<IExceptionHandler> IExecutableNode.Handler { get { return Handler; } set { Handler = value; } }

    // IActivityNode
    IActivity? IActivityNode.Activity { get { return Activity; } set { Activity = value; } }
    List<IActivityGroup> IActivityNode.InGroup { get { return InGroup; } set { InGroup = value; } }
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion { get { return InInterruptibleRegion; } set { InInterruptibleRegion = value; } }
    List<IActivityPartition> IActivityNode.InPartition { get { return InPartition; } set { InPartition = value; } }
    IStructuredActivityNode? IActivityNode.InStructuredNode { get { return InStructuredNode; } set { InStructuredNode = value; } }
    List<IActivityEdge> IActivityNode.Incoming { get { return Incoming; } set { Incoming = value; } }
    List<IActivityEdge> IActivityNode.Outgoing { get { return Outgoing; } set { Outgoing = value; } }
    List<IActivityNode> IActivityNode.RedefinedNode { get { return RedefinedNode; } set { RedefinedNode = value; } }

    // IRedefinableElement
    bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }

    // INamedElement
    List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
    /// <summary>
    /// Name is not declared in this class; this forwards to the inherited member that LoadContent
    /// sets.
    /// </summary>
    string? INamedElement.Name { get { return Name; } set { Name = value; } }
    IStringExpression? INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
    INamespace? INamedElement.Namespace
    {
        get
        {
            return this.Namespace;
        }
        set
        {
            this.Namespace = value;
        }
    } // end property Namespace
    string? INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
    VisibilityKind? INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }

    // IElement
    List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
    List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
    IRedefinableElement? IElement.Owner { get { return Owner; } set { Owner = value; } }
    /// <summary>
    /// The constructor is internal, so code outside this assembly gets instances only through the
    /// static Load methods. It tags each instance with UmlValueSpecificationAction as its XmiType.
    /// </summary>
    internal ValueSpecificationAction(XmiFile file, XmiElement parent)
    : base(file, parent)
    {
        this.XmiType = XmiType.UmlValueSpecificationAction;
    }

    /// <summary>
    /// Reads the property called name from parentXElem. XmiElement.Load is tried first, and a new
    /// instance is built only when its result is not an IValueSpecificationAction, null included.
    /// Without a child element or attribute of that name the result is null.
    /// </summary>
    public static IValueSpecificationAction? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? parentXElem, string name)
    {
        if (parentXElem is null)
            return null;

        if (XmiElement.Load(file, owner, parentXElem, name) is not IValueSpecificationAction returnVal)
        {
            if ((parentXElem.Element(name) is null) && (parentXElem.Attribute(name) is null))
            {
                return null;
            }
            returnVal = new ValueSpecificationAction(file, owner);
            // Attribute only, as in value="id1": the text is stored as a reference and nothing
            // else is loaded. When a child element exists, with or without the attribute, its
            // content is loaded instead.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {
                // The condition above already proves the attribute exists; the throw only
                // satisfies the nullable return of Attribute.
                returnVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name) ?? throw new InvalidOperationException("Not expecting null here")));
            }
            else
            {
                ((ValueSpecificationAction)returnVal).LoadContent(parentXElem.Element(name));
            }
        }
        return returnVal;
    }
    /// <summary>
    /// Takes xelem as the element itself, not as a parent holding a named child; on a miss from
    /// XmiElement.Load the new instance loads its content straight from xelem.
    /// </summary>
    public static IValueSpecificationAction? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? xelem)
    {
        if (xelem is null)
            return null;

        if (XmiElement.Load(file, owner, xelem) is not IValueSpecificationAction returnVal)
        {
            returnVal = new ValueSpecificationAction(file, owner);
            ((ValueSpecificationAction)returnVal).LoadContent(xelem);
        }
        return returnVal;
    }

    /// <summary>
    /// Base content is loaded before the properties here. Each single reference uses its type's
    /// named Load with this action as owner, so a nested element is parented to the action. Each
    /// list is built by LoadList with that type's one-argument Load.
    /// </summary>
    protected override void LoadContent(System.Xml.Linq.XElement? xelem)
    {
        if (xelem is null)
            return;

        base.LoadContent(xelem);
        this.Result = ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(File, this, xelem, "result");
        // ValueSpecification.Load returns null here when the element has neither a value child nor
        // a value attribute, leaving Value unset.
        this.Value = ElleRen.Core.Xmi.Elements.Uml.ValueSpecification.Load(File, this, xelem, "value");
        this.Context = ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(File, this, xelem, "context");
        this.Input = XmiElement.LoadList(File, this, xelem, "input",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem));
        // The flag may come from an attribute or a child element; GetBoolean turns the text found
        // into the bool.
        this.IsLocallyReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        this.LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
        this.LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
        this.Output = XmiElement.LoadList(File, this, xelem, "output",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem));
        this.Handler = XmiElement.LoadList(File, this, xelem, "handler",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem));
        this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
        this.InGroup = XmiElement.LoadList(File, this, xelem, "inGroup",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem));
        this.InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem));
        this.InPartition = XmiElement.LoadList(File, this, xelem, "inPartition",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem));
        this.InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        this.Incoming = XmiElement.LoadList(File, this, xelem, "incoming",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
        this.Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem));
        // Redefined nodes are loaded through ActivityNode.Load, while redefinedElement and
        // ownedElement below use RedefinableElement.Load.
        this.RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem));
        this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        this.RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        this.RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
        this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
        // Name and QualifiedName are read as plain strings, not as elements with their own Load.
        this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
        this.NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
        this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        // Owner is read last, after all owned lists, with the same RedefinableElement.Load used
        // for ownedElement.
        this.Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
    } // end LoadContent

    /// <summary>
    /// XmlTextWriter accepts attributes only before any child content of the current element. These
    /// two writes therefore come ahead of base.SaveContent and every child element below; moved
    /// later, they would throw InvalidOperationException.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        xw.WriteAttributeString("isLocallyReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(this.IsLocallyReentrant));
        xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(this.IsLeaf));
        base.SaveContent(xw);
        // Single references are written only when set, each under the element name LoadContent
        // reads it from.
        this.Result?.Save(xw, "result");
        this.Value?.Save(xw, "value");
        this.Context?.Save(xw, "context");
        // Lists go through SaveArray with the same names LoadContent passes to LoadList.
        SaveArray(xw, "input", this.Input);

        SaveArray(xw, "localPostcondition", this.LocalPostcondition);
        SaveArray(xw, "localPrecondition", this.LocalPrecondition);
        SaveArray(xw, "output", this.Output);
        SaveArray(xw, "handler", this.Handler);
        this.Activity?.Save(xw, "activity");
        SaveArray(xw, "inGroup", this.InGroup);
        SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
        SaveArray(xw, "inPartition", this.InPartition);
        this.InStructuredNode?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", this.Incoming);
        SaveArray(xw, "outgoing", this.Outgoing);
        SaveArray(xw, "redefinedNode", this.RedefinedNode);
        SaveArray(xw, "redefinedElement", this.RedefinedElement);
        SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        // From clientDependency on, the remaining properties are written in the order LoadContent
        // reads them, with Name skipped.
        SaveArray(xw, "clientDependency", this.ClientDependency);
        this.NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");

        // QualifiedName is written as a plain child element, and only when it is set.
        if (this.QualifiedName is not null)
            xw.WriteElementString("qualifiedName", this.QualifiedName);
        // Visibility follows QualifiedName here, the same order LoadContent uses.
        this.Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", this.OwnedComment);
        SaveArray(xw, "ownedElement", this.OwnedElement);
        // Owner is written last, matching its place at the end of LoadContent.
        this.Owner?.Save(xw, "owner");
    } // end SaveContent

}
