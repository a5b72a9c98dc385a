/*
 * Wraps one UML remove-structural-feature-value action from an XMI document, loading it from XML
 * and writing it back. A caller reaches an instance through one of the two static Load methods,
 * which first ask the shared XmiElement.Load for an existing element and otherwise construct a new
 * one. That new one is filled by LoadContent, or set up as a reference when only an attribute
 * names it. LoadContent runs the base loader and then reads every property, each pin, constraint,
 * edge and group being loaded with this action as its owner. SaveContent writes the three boolean
 * flags as attributes, then the base content, then the single references and lists as child
 * elements under the same names LoadContent reads.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;


namespace ElleRen.Core.Xmi.Elements.Uml
{
  /// <summary>
  /// Each explicit interface member below forwards to the public property of the same name, so
  /// reading or setting through any of the implemented interfaces touches the same storage as the
  /// public member.
  /// </summary>
  public class RemoveStructuralFeatureValueAction : XmiElement, IRemoveStructuralFeatureValueAction, IWriteStructuralFeatureAction, IStructuralFeatureAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
  {
    /// <summary>
    /// The constructor is internal and sets no properties beyond the type tag; everything else
    /// stays at its default until LoadContent runs.
    /// </summary>
    internal RemoveStructuralFeatureValueAction(XmiFile file, XmiElement parent)
      : base(file, parent)
    {
      // The XmiType tag is set before any content is loaded, so the base class sees the element's
      // kind from construction on.
      this.XmiType = XmiType.UmlRemoveStructuralFeatureValueAction;
    }

    /// <summary>
    /// Looks up a child element or attribute called name under parentXElem and gives back the
    /// action, an unresolved reference, or null. For example, with name "action", a parent like
    /// &lt;p action="id1"/&gt; yields a new instance fed the attribute value through
    /// SetReferenceFromAttribute. A parent with a nested &lt;action&gt; element yields an instance
    /// whose content is read from that element. A parent with neither yields null.
    /// </summary>
    public static IRemoveStructuralFeatureValueAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
      if (parentXElem == null)
        return (IRemoveStructuralFeatureValueAction) null;
      // Whatever the shared loader returns is used as is when it implements this interface, and
      // neither branch below runs.
      if (!(XmiElement.Load(file, owner, parentXElem, name) is IRemoveStructuralFeatureValueAction a))
      {
        // Both the element and the attribute must be absent for null; either one alone is enough
        // to build an instance.
        if (parentXElem.Element((XName) name) == null && parentXElem.Attribute((XName) name) == null)
          return (IRemoveStructuralFeatureValueAction) null;
        a = (IRemoveStructuralFeatureValueAction) new RemoveStructuralFeatureValueAction(file, owner);
        // When both an element and an attribute named name exist, the element wins and its full
        // content is loaded; the attribute is only used when no element is there.
        if (parentXElem.Element((XName) name) == null && parentXElem.Attribute((XName) name) != null)
          a.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute((XName) name)));
        else
          ((RemoveStructuralFeatureValueAction) a).LoadContent(parentXElem.Element((XName) name));
      }
      return a;
    }

    /// <summary>
    /// Unlike the overload above, this one takes the action's own element rather than its parent,
    /// so there is no name lookup. It returns null only for a null xelem; otherwise it returns
    /// either the shared loader's result or a fresh instance loaded from xelem.
    /// </summary>
    public static IRemoveStructuralFeatureValueAction Load(
      XmiFile file,
      XmiElement owner,
      XElement xelem)
    {
      // Only a null element gives null here; a non-null element always ends in an instance.
      if (xelem == null)
        return (IRemoveStructuralFeatureValueAction) null;
      if (!(XmiElement.Load(file, owner, xelem) is IRemoveStructuralFeatureValueAction a))
      {
        // A new instance is created only when the shared loader did not give back one of this
        // interface.
        a = (IRemoveStructuralFeatureValueAction) new RemoveStructuralFeatureValueAction(file, owner);
        ((RemoveStructuralFeatureValueAction) a).LoadContent(xelem);
      }
      return a;
    }

    /// <summary>
    /// Reads the inherited content first and then assigns every property of this class, overwriting
    /// the empty lists set by the initializers with the lists LoadList builds. Each single-valued
    /// member uses a Load overload taking a name, so it may come from a nested element or from an
    /// attribute reference. The reading order has no dependency between members.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
      // A null element leaves all properties at their defaults, which is what the named Load sees
      // only when it passed a null child.
      if (xelem == null)
        return;
      base.LoadContent(xelem);
      // The flag is read through GetAttributeOrElementValue, so both isRemoveDuplicates="..." and
      // a child <isRemoveDuplicates> element are accepted.
      this.IsRemoveDuplicates = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isRemoveDuplicates"));
      // Every pin is loaded with this action as its owner element, so the created pin objects hang
      // under this action rather than under the XML parent.
      this.RemoveAt = InputPin.Load(this.File, (XmiElement) this, xelem, "removeAt");
      this.Result = OutputPin.Load(this.File, (XmiElement) this, xelem, "result");
      this.Value = InputPin.Load(this.File, (XmiElement) this, xelem, "value");
      this.Object = InputPin.Load(this.File, (XmiElement) this, xelem, "object");
      this.StructuralFeature = ElleRen.Core.Xmi.Elements.Uml.StructuralFeature.Load(this.File, (XmiElement) this, xelem, "structuralFeature");
      this.Context = Classifier.Load(this.File, (XmiElement) this, xelem, "context");
      // For each list, LoadList is handed a delegate that calls the element-based Load of the item
      // type, so each entry found under "input" is turned into an input pin with this action as
      // parent.
      this.Input = LoadList<IInputPin>(this.File, (XmiElement) this, xelem, "input", (System.Func<XmiFile, XmiElement, XElement, IInputPin>) ((file, parent, elem) => InputPin.Load(file, parent, elem)));
      // Like isRemoveDuplicates, this flag and isLeaf below accept either an attribute or a child
      // element.
      this.IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
      this.LocalPostcondition = LoadList<IConstraint>(this.File, (XmiElement) this, xelem, "localPostcondition", (System.Func<XmiFile, XmiElement, XElement, IConstraint>) ((file, parent, elem) => Constraint.Load(file, parent, elem)));
      this.LocalPrecondition = LoadList<IConstraint>(this.File, (XmiElement) this, xelem, "localPrecondition", (System.Func<XmiFile, XmiElement, XElement, IConstraint>) ((file, parent, elem) => Constraint.Load(file, parent, elem)));
      this.Output = LoadList<IOutputPin>(this.File, (XmiElement) this, xelem, "output", (System.Func<XmiFile, XmiElement, XElement, IOutputPin>) ((file, parent, elem) => OutputPin.Load(file, parent, elem)));
      this.Handler = LoadList<IExceptionHandler>(this.File, (XmiElement) this, xelem, "handler", (System.Func<XmiFile, XmiElement, XElement, IExceptionHandler>) ((file, parent, elem) => ExceptionHandler.Load(file, parent, elem)));
      this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(this.File, (XmiElement) this, xelem, "activity");
      this.InGroup = LoadList<IActivityGroup>(this.File, (XmiElement) this, xelem, "inGroup", (System.Func<XmiFile, XmiElement, XElement, IActivityGroup>) ((file, parent, elem) => ActivityGroup.Load(file, parent, elem)));
      this.InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(this.File, (XmiElement) this, xelem, "inInterruptibleRegion", (System.Func<XmiFile, XmiElement, XElement, IInterruptibleActivityRegion>) ((file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem)));
      this.InPartition = LoadList<IActivityPartition>(this.File, (XmiElement) this, xelem, "inPartition", (System.Func<XmiFile, XmiElement, XElement, IActivityPartition>) ((file, parent, elem) => ActivityPartition.Load(file, parent, elem)));
      this.InStructuredNode = StructuredActivityNode.Load(this.File, (XmiElement) this, xelem, "inStructuredNode");
      this.Incoming = LoadList<IActivityEdge>(this.File, (XmiElement) this, xelem, "incoming", (System.Func<XmiFile, XmiElement, XElement, IActivityEdge>) ((file, parent, elem) => ActivityEdge.Load(file, parent, elem)));
      this.Outgoing = LoadList<IActivityEdge>(this.File, (XmiElement) this, xelem, "outgoing", (System.Func<XmiFile, XmiElement, XElement, IActivityEdge>) ((file, parent, elem) => ActivityEdge.Load(file, parent, elem)));
      this.RedefinedNode = LoadList<IActivityNode>(this.File, (XmiElement) this, xelem, "redefinedNode", (System.Func<XmiFile, XmiElement, XElement, IActivityNode>) ((file, parent, elem) => ActivityNode.Load(file, parent, elem)));
      this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
      this.RedefinedElement = LoadList<IRedefinableElement>(this.File, (XmiElement) this, xelem, "redefinedElement", (System.Func<XmiFile, XmiElement, XElement, IRedefinableElement>) ((file, parent, elem) => RedefinableElement.Load(file, parent, elem)));
      this.RedefinitionContext = LoadList<IClassifier>(this.File, (XmiElement) this, xelem, "redefinitionContext", (System.Func<XmiFile, XmiElement, XElement, IClassifier>) ((file, parent, elem) => Classifier.Load(file, parent, elem)));
      this.ClientDependency = LoadList<IDependency>(this.File, (XmiElement) this, xelem, "clientDependency", (System.Func<XmiFile, XmiElement, XElement, IDependency>) ((file, parent, elem) => Dependency.Load(file, parent, elem)));
      // Name is not declared in this class, so this assigns the inherited property that
      // INamedElement.Name forwards to.
      this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
      this.NameExpression = StringExpression.Load(this.File, (XmiElement) this, xelem, "nameExpression");
      this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, (XmiElement) this, xelem, "namespace");
      // QualifiedName is read as plain text, not as an element object; SaveContent writes it back
      // as a child element, which this call also accepts.
      this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
      this.Visibility = VisibilityKind.Load(this.File, (XmiElement) this, xelem, "visibility");
      this.OwnedComment = LoadList<IComment>(this.File, (XmiElement) this, xelem, "ownedComment", (System.Func<XmiFile, XmiElement, XElement, IComment>) ((file, parent, elem) => Comment.Load(file, parent, elem)));
      this.OwnedElement = LoadList<IRedefinableElement>(this.File, (XmiElement) this, xelem, "ownedElement", (System.Func<XmiFile, XmiElement, XElement, IRedefinableElement>) ((file, parent, elem) => RedefinableElement.Load(file, parent, elem)));
      // The owner is read through the named Load, so it can be given either as a nested element or
      // as an attribute holding a reference.
      this.Owner = RedefinableElement.Load(this.File, (XmiElement) this, xelem, "owner");
    }

    /// <summary>
    /// Defaults to false for an instance that has not been loaded.
    /// </summary>
    public bool IsRemoveDuplicates { get; set; }

    public IInputPin RemoveAt { get; set; }

    public IOutputPin Result { get; set; }

    /// <summary>
    /// Settable through IWriteStructuralFeatureAction as well; both paths share the one Result
    /// property.
    /// </summary>
    IOutputPin IWriteStructuralFeatureAction.Result
    {
      get => this.Result;
      set => this.Result = value;
    }

    public IInputPin Value { get; set; }

    IInputPin IWriteStructuralFeatureAction.Value
    {
      get => this.Value;
      set => this.Value = value;
    }

    public IInputPin Object { get; set; }

    IInputPin IStructuralFeatureAction.Object
    {
      get => this.Object;
      set => this.Object = value;
    }

    public IStructuralFeature StructuralFeature { get; set; }

    IStructuralFeature IStructuralFeatureAction.StructuralFeature
    {
      get => this.StructuralFeature;
      set => this.StructuralFeature = value;
    }

    public IClassifier Context { get; set; }

    IClassifier IAction.Context
    {
      get => this.Context;
      set => this.Context = value;
    }

    /// <summary>
    /// The initializer guarantees a non-null empty list on a fresh instance; LoadContent replaces
    /// it with whatever LoadList returns.
    /// </summary>
    public List<IInputPin> Input { get; set; } = new List<IInputPin>();

    List<IInputPin> IAction.Input
    {
      get => this.Input;
      set => this.Input = value;
    }

    public bool IsLocallyReentrant { get; set; }

    bool IAction.IsLocallyReentrant
    {
      get => this.IsLocallyReentrant;
      set => this.IsLocallyReentrant = value;
    }

    public List<IConstraint> LocalPostcondition { get; set; } = new List<IConstraint>();

    List<IConstraint> IAction.LocalPostcondition
    {
      get => this.LocalPostcondition;
      set => this.LocalPostcondition = value;
    }

    public List<IConstraint> LocalPrecondition { get; set; } = new List<IConstraint>();

    List<IConstraint> IAction.LocalPrecondition
    {
      get => this.LocalPrecondition;
      set => this.LocalPrecondition = value;
    }

    public List<IOutputPin> Output { get; set; } = new List<IOutputPin>();

    List<IOutputPin> IAction.Output
    {
      get => this.Output;
      set => this.Output = value;
    }

    /// <summary>
    /// Handlers set through IExecutableNode land in this same list property.
    /// </summary>
    public List<IExceptionHandler> Handler { get; set; } = new List<IExceptionHandler>();

    List<IExceptionHandler> IExecutableNode.Handler
    {
      get => this.Handler;
      set => this.Handler = value;
    }

    public IActivity Activity { get; set; }

    IActivity IActivityNode.Activity
    {
      get => this.Activity;
      set => this.Activity = value;
    }

    public List<IActivityGroup> InGroup { get; set; } = new List<IActivityGroup>();

    List<IActivityGroup> IActivityNode.InGroup
    {
      get => this.InGroup;
      set => this.InGroup = value;
    }

    public List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; } = new List<IInterruptibleActivityRegion>();

    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
      get => this.InInterruptibleRegion;
      set => this.InInterruptibleRegion = value;
    }

    public List<IActivityPartition> InPartition { get; set; } = new List<IActivityPartition>();

    List<IActivityPartition> IActivityNode.InPartition
    {
      get => this.InPartition;
      set => this.InPartition = value;
    }

    /// <summary>
    /// Holds a single node, unlike InGroup and InPartition, and is loaded and saved with the same
    /// null-skipping pattern as the pins.
    /// </summary>
    public IStructuredActivityNode InStructuredNode { get; set; }

    IStructuredActivityNode IActivityNode.InStructuredNode
    {
      get => this.InStructuredNode;
      set => this.InStructuredNode = value;
    }

    public List<IActivityEdge> Incoming { get; set; } = new List<IActivityEdge>();

    List<IActivityEdge> IActivityNode.Incoming
    {
      get => this.Incoming;
      set => this.Incoming = value;
    }

    public List<IActivityEdge> Outgoing { get; set; } = new List<IActivityEdge>();

    List<IActivityEdge> IActivityNode.Outgoing
    {
      get => this.Outgoing;
      set => this.Outgoing = value;
    }

    public List<IActivityNode> RedefinedNode { get; set; } = new List<IActivityNode>();

    List<IActivityNode> IActivityNode.RedefinedNode
    {
      get => this.RedefinedNode;
      set => this.RedefinedNode = value;
    }

    public bool IsLeaf { get; set; }

    bool IRedefinableElement.IsLeaf
    {
      get => this.IsLeaf;
      set => this.IsLeaf = value;
    }

    public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
      get => this.RedefinedElement;
      set => this.RedefinedElement = value;
    }

    public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
      get => this.RedefinitionContext;
      set => this.RedefinitionContext = value;
    }

    public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

    List<IDependency> INamedElement.ClientDependency
    {
      get => this.ClientDependency;
      set => this.ClientDependency = value;
    }

    /// <summary>
    /// No public Name is declared here; this explicit member reaches the inherited one.
    /// </summary>
    string INamedElement.Name
    {
      get => this.Name;
      set => this.Name = value;
    }

    public IStringExpression NameExpression { get; set; }

    IStringExpression INamedElement.NameExpression
    {
      get => this.NameExpression;
      set => this.NameExpression = value;
    }

    public INamespace Namespace { get; set; }

    INamespace INamedElement.Namespace
    {
      get => this.Namespace;
      set => this.Namespace = value;
    }

    public string QualifiedName { get; set; }

    string INamedElement.QualifiedName
    {
      get => this.QualifiedName;
      set => this.QualifiedName = value;
    }

    public VisibilityKind Visibility { get; set; }

    VisibilityKind INamedElement.Visibility
    {
      get => this.Visibility;
      set => this.Visibility = value;
    }

    public List<IComment> OwnedComment { get; set; } = new List<IComment>();

    List<IComment> IElement.OwnedComment
    {
      get => this.OwnedComment;
      set => this.OwnedComment = value;
    }

    public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

    List<IRedefinableElement> IElement.OwnedElement
    {
      get => this.OwnedElement;
      set => this.OwnedElement = value;
    }

    public IRedefinableElement Owner { get; set; }

    IRedefinableElement IElement.Owner
    {
      get => this.Owner;
      set => this.Owner = value;
    }

    /// <summary>
    /// Writes attributes before calling the base and before any child element, because an XmlWriter
    /// throws once element content has started and an attribute is then written. Moving any of
    /// these three attribute writes below a Save or SaveArray call would break saving.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
      // Booleans are always written, even when false, so a saved element always carries all three
      // flags as attributes.
      xw.WriteAttributeString("isRemoveDuplicates", XmlUtils.BooleanToString(this.IsRemoveDuplicates));
      xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this.IsLocallyReentrant));
      xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this.IsLeaf));
      base.SaveContent(xw);
      // Single references use the null-conditional call, so an unset member writes nothing; the
      // next load then leaves it null again.
      this.RemoveAt?.Save(xw, "removeAt");
      this.Result?.Save(xw, "result");
      this.Value?.Save(xw, "value");
      this.Object?.Save(xw, "object");
      this.StructuralFeature?.Save(xw, "structuralFeature");
      this.Context?.Save(xw, "context");
      // Lists go through SaveArray under the same names LoadContent passes to LoadList, which
      // keeps a save-then-load cycle symmetric.
      this.SaveArray(xw, "input", this.Input);
      this.SaveArray(xw, "localPostcondition", this.LocalPostcondition);
      this.SaveArray(xw, "localPrecondition", this.LocalPrecondition);
      this.SaveArray(xw, "output", this.Output);
      this.SaveArray(xw, "handler", this.Handler);
      this.Activity?.Save(xw, "activity");
      this.SaveArray(xw, "inGroup", this.InGroup);
      this.SaveArray(xw, "inInterruptibleRegion", this.InInterruptibleRegion);
      this.SaveArray(xw, "inPartition", this.InPartition);
      this.InStructuredNode?.Save(xw, "inStructuredNode");
      this.SaveArray(xw, "incoming", this.Incoming);
      this.SaveArray(xw, "outgoing", this.Outgoing);
      this.SaveArray(xw, "redefinedNode", this.RedefinedNode);
      this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
      this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
      this.SaveArray(xw, "clientDependency", this.ClientDependency);
      this.NameExpression?.Save(xw, "nameExpression");
      this.Namespace?.Save(xw, "namespace");
      // QualifiedName is written as a child element only when it is not null; a null value leaves
      // no element, and the next load reads it back through GetAttributeOrElementValue.
      if (this.QualifiedName != null)
        xw.WriteElementString("qualifiedName", this.QualifiedName);
      // Visibility is saved as an object under "visibility", matching the VisibilityKind.Load call
      // in LoadContent.
      this.Visibility?.Save(xw, "visibility");
      this.SaveArray(xw, "ownedComment", this.OwnedComment);
      this.SaveArray(xw, "ownedElement", this.OwnedElement);
      // The owner comes last, after the owned comments and elements, in the same order as the
      // reads at the end of LoadContent.
      this.Owner?.Save(xw, "owner");
    }
  }
}
