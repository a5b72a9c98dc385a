using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// A RemoveVariableValueAction is an action that removes values from a Variable.
/// </summary>
public class RemoveVariableValueAction : XmiElement, IRemoveVariableValueAction
{
    /// <summary>
    /// The list fields start as empty lists, so an action built by the constructor and never loaded
    /// returns empty lists rather than null.
    /// </summary>
    private bool _isRemoveDuplicates;
    private IInputPin _removeAt;
    private IInputPin _value;
    private IVariable _variable;
    private IClassifier _context;
    private List<IInputPin> _input = new();
    private bool _isLocallyReentrant;
    private List<IConstraint> _localPostcondition = new();
    private List<IConstraint> _localPrecondition = new();
    private List<IOutputPin> _output = new();
    private List<IExceptionHandler> _handler = new();
    private IActivity _activity;
    private List<IActivityGroup> _inGroup = new();
    private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new();
    private List<IActivityPartition> _inPartition = new();
    private IStructuredActivityNode _inStructuredNode;
    private List<IActivityEdge> _incoming = new();
    private List<IActivityEdge> _outgoing = new();
    private List<IActivityNode> _redefinedNode = new();
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = new();
    private List<IClassifier> _redefinitionContext = new();
    private List<IDependency> _clientDependency = new();
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private List<IComment> _ownedComment = new();
    private List<IRedefinableElement> _ownedElement = new();
    private IRedefinableElement _owner;

    /// <summary>
    /// Gets or sets the isRemoveDuplicates.
    /// </summary>
    public bool IsRemoveDuplicates
    {
        get => _isRemoveDuplicates;
        set => _isRemoveDuplicates = value;
    }

    /// <summary>
    /// Gets or sets the removeAt.
    /// </summary>
    public IInputPin RemoveAt
    {
        get => _removeAt;
        set => _removeAt = value;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    public IInputPin Value
    {
        get => _value;
        set => _value = value;
    }

    /// <summary>
    /// Gets or sets the variable.
    /// </summary>
    public IVariable Variable
    {
        get => _variable;
        set => _variable = value;
    }

    /// <summary>
    /// Gets or sets the context.
    /// </summary>
    public IClassifier Context
    {
        get => _context;
        set => _context = value;
    }

    /// <summary>
    /// Gets the input.
    /// </summary>
    public List<IInputPin> Input
    {
        // The setter replaces the whole list instance. LoadContent uses it to install the loaded
        // list, so a list fetched before loading is no longer the one the element holds.
        get => _input;
        set => _input = value;
    }

    /// <summary>
    /// Gets or sets the isLocallyReentrant.
    /// </summary>
    public bool IsLocallyReentrant
    {
        get => _isLocallyReentrant;
        set => _isLocallyReentrant = value;
    }

    /// <summary>
    /// Gets the localPostcondition.
    /// </summary>
    public List<IConstraint> LocalPostcondition
    {
        get => _localPostcondition;
        set => _localPostcondition = value;
    }

    /// <summary>
    /// Gets the localPrecondition.
    /// </summary>
    public List<IConstraint> LocalPrecondition
    {
        get => _localPrecondition;
        set => _localPrecondition = value;
    }

    /// <summary>
    /// Gets the output.
    /// </summary>
    public List<IOutputPin> Output
    {
        get => _output;
        set => _output = value;
    }

    /// <summary>
    /// Gets the handler.
    /// </summary>
    public List<IExceptionHandler> Handler
    {
        get => _handler;
        set => _handler = value;
    }

    /// <summary>
    /// Gets or sets the activity.
    /// </summary>
    public IActivity Activity
    {
        get => _activity;
        set => _activity = value;
    }

    /// <summary>
    /// Gets the inGroup.
    /// </summary>
    public List<IActivityGroup> InGroup
    {
        get => _inGroup;
        set => _inGroup = value;
    }

    /// <summary>
    /// Gets the inInterruptibleRegion.
    /// </summary>
    public List<IInterruptibleActivityRegion> InInterruptibleRegion
    {
        get => _inInterruptibleRegion;
        set => _inInterruptibleRegion = value;
    }

    /// <summary>
    /// Gets the inPartition.
    /// </summary>
    public List<IActivityPartition> InPartition
    {
        get => _inPartition;
        set => _inPartition = value;
    }

    /// <summary>
    /// Gets or sets the inStructuredNode.
    /// </summary>
    public IStructuredActivityNode InStructuredNode
    {
        get => _inStructuredNode;
        set => _inStructuredNode = value;
    }

    /// <summary>
    /// Gets the incoming.
    /// </summary>
    public List<IActivityEdge> Incoming
    {
        get => _incoming;
        set => _incoming = value;
    }

    /// <summary>
    /// Gets the outgoing.
    /// </summary>
    public List<IActivityEdge> Outgoing
    {
        get => _outgoing;
        set => _outgoing = value;
    }

    /// <summary>
    /// Gets the redefinedNode.
    /// </summary>
    public List<IActivityNode> RedefinedNode
    {
        get => _redefinedNode;
        set => _redefinedNode = value;
    }

    /// <summary>
    /// Gets or sets the isLeaf.
    /// </summary>
    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }

    /// <summary>
    /// Gets the redefinedElement.
    /// </summary>
    public List<IRedefinableElement> RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }

    /// <summary>
    /// Gets the redefinitionContext.
    /// </summary>
    public List<IClassifier> RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }

    /// <summary>
    /// Gets the clientDependency.
    /// </summary>
    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    /// <summary>
    /// Gets or sets the nameExpression.
    /// </summary>
    public IStringExpression NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    /// <summary>
    /// Gets or sets the namespace.
    /// </summary>
    public INamespace Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    /// <summary>
    /// Gets or sets the qualifiedName.
    /// </summary>
    public string QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    /// <summary>
    /// Gets or sets the visibility.
    /// </summary>
    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    /// <summary>
    /// Gets the ownedComment.
    /// </summary>
    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    /// <summary>
    /// Gets the ownedElement.
    /// </summary>
    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    /// <summary>
    /// Gets or sets the owner.
    /// </summary>
    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    IInputPin IWriteVariableAction.Value
    {
        /* implements IWriteVariableAction.value */
        get => Value;
        set => Value = value;
    }

    /// <summary>
    /// Gets or sets the variable.
    /// </summary>
    IVariable IVariableAction.Variable
    {
        // Like the other explicit interface members, this forwards to the public property, so
        // reads and writes through the interface and through the class touch the same field.
        get => Variable;
        set => Variable = value;
    }

    /// <summary>
    /// Gets or sets the context.
    /// </summary>
    IClassifier IAction.Context
    {
        get => Context;
        set => Context = value;
    }

    /// <summary>
    /// Gets the input.
    /// </summary>
    List<IInputPin> IAction.Input
    {
        get => Input;
        set => Input = value;
    }

    /// <summary>
    /// Gets or sets the isLocallyReentrant.
    /// </summary>
    bool IAction.IsLocallyReentrant
    {
        get => IsLocallyReentrant;
        set => IsLocallyReentrant = value;
    }

    /// <summary>
    /// Gets the localPostcondition.
    /// </summary>
    List<IConstraint> IAction.LocalPostcondition
    {
        get => LocalPostcondition;
        set => LocalPostcondition = value;
    }

    /// <summary>
    /// Gets the localPrecondition.
    /// </summary>
    List<IConstraint> IAction.LocalPrecondition
    {
        get => LocalPrecondition;
        set => LocalPrecondition = value;
    }

    /// <summary>
    /// Gets the output.
    /// </summary>
    List<IOutputPin> IAction.Output
    {
        get => Output;
        set => Output = value;
    }

    /// <summary>
    /// Gets the handler.
    /// </summary>
    List<IExceptionHandler> IExecutableNode.Handler
    {
        get => Handler;
        set => Handler = value;
    }

    /// <summary>
    /// Gets or sets the activity.
    /// </summary>
    IActivity IActivityNode.Activity
    {
        get => Activity;
        set => Activity = value;
    }

    /// <summary>
    /// Gets the inGroup.
    /// </summary>
    List<IActivityGroup> IActivityNode.InGroup
    {
        get => InGroup;
        set => InGroup = value;
    }

    /// <summary>
    /// Gets the inInterruptibleRegion.
    /// </summary>
    List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
    {
        get => InInterruptibleRegion;
        set => InInterruptibleRegion = value;
    }

    /// <summary>
    /// Gets the inPartition.
    /// </summary>
    List<IActivityPartition> IActivityNode.InPartition
    {
        get => InPartition;
        set => InPartition = value;
    }

    /// <summary>
    /// Gets or sets the inStructuredNode.
    /// </summary>
    IStructuredActivityNode IActivityNode.InStructuredNode
    {
        get => InStructuredNode;
        set => InStructuredNode = value;
    }

    /// <summary>
    /// Gets the incoming.
    /// </summary>
    List<IActivityEdge> IActivityNode.Incoming
    {
        get => Incoming;
        set => Incoming = value;
    }

    /// <summary>
    /// Gets the outgoing.
    /// </summary>
    List<IActivityEdge> IActivityNode.Outgoing
    {
        get => Outgoing;
        set => Outgoing = value;
    }

    /// <summary>
    /// Gets the redefinedNode.
    /// </summary>
    List<IActivityNode> IActivityNode.RedefinedNode
    {
        get => RedefinedNode;
        set => RedefinedNode = value;
    }

    /// <summary>
    /// Gets or sets the isLeaf.
    /// </summary>
    bool IRedefinableElement.IsLeaf
    {
        get => IsLeaf;
        set => IsLeaf = value;
    }

    /// <summary>
    /// Gets the redefinedElement.
    /// </summary>
    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get => RedefinedElement;
        set => RedefinedElement = value;
    }

    /// <summary>
    /// Gets the redefinitionContext.
    /// </summary>
    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }

    /// <summary>
    /// Gets the clientDependency.
    /// </summary>
    List<IDependency> INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    string INamedElement.Name
    {
        // This class declares no Name field; the interface member forwards to the inherited Name.
        get => Name;
        set => Name = value;
    }

    /// <summary>
    /// Gets or sets the nameExpression.
    /// </summary>
    IStringExpression INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }

    /// <summary>
    /// Gets or sets the namespace.
    /// </summary>
    INamespace INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    /// <summary>
    /// Gets or sets the qualifiedName.
    /// </summary>
    string INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    /// <summary>
    /// Gets or sets the visibility.
    /// </summary>
    VisibilityKind INamedElement.Visibility
    {
        get => Visibility;
        set => Visibility = value;
    }

    /// <summary>
    /// Gets the ownedComment.
    /// </summary>
    List<IComment> IElement.OwnedComment
    {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    /// <summary>
    /// Gets the ownedElement.
    /// </summary>
    List<IRedefinableElement> IElement.OwnedElement
    {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    /// <summary>
    /// Gets or sets the owner.
    /// </summary>
    IRedefinableElement IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    /// <summary>
    /// The constructor is internal and only sets XmiType; code outside the assembly gets instances
    /// through the public Load methods.
    /// </summary>
    internal RemoveVariableValueAction(XmiFile file, XmiElement parent)
        : base(file, parent) =>
        XmiType = XmiType.UmlRemoveVariableValueAction;

    /// <summary>
    /// Loads the RemoveVariableValueAction from the xelem XElement passed in.
    /// </summary>
    /// <returns>The created RemoveVariableValueAction</returns>
    public static IRemoveVariableValueAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A null parent yields null before any lookup.
        if (parentXElem == null)
            return null;

        // When XmiElement.Load already yields an IRemoveVariableValueAction for this name, that
        // instance is returned as it is and LoadContent is not run again. Only otherwise does the
        // code below read the XML itself.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IRemoveVariableValueAction a)
        {
            // With neither a child element nor an attribute of that name there is nothing to read,
            // so null is returned and no action is created.
            if (parentXElem.Element(name) == null &&
                parentXElem.Attribute(name) == null)
            {
                return null;
            }

            // The instance is created before the reference/content split, so both paths return an
            // object parented to owner.
            a = new RemoveVariableValueAction(file, owner) as IRemoveVariableValueAction;
            // A bare attribute with no child element is treated as a reference: the new action
            // only records the attribute value and its content stays unloaded. When both an
            // element and an attribute carry the name, the element wins and its content is loaded.
            if (parentXElem.Element(name) == null &&
                parentXElem.Attribute(name) != null)
            {
                a.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                return a;
            }

            ((RemoveVariableValueAction)a).LoadContent(parentXElem.Element(name));
        }

        return a;
    }

    /// <summary>
    /// Loads the RemoveVariableValueAction from the xelem XElement passed in.
    /// No name is included in the XML since this is an array element.
    /// </summary>
    /// <returns>The created RemoveVariableValueAction</returns>
    public static IRemoveVariableValueAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        // A null element yields null before any lookup.
        if (xelem == null)
            return null;

        // In the array-item form there is no name to look up, so xelem itself is the content and
        // there is no reference path.
        if (XmiElement.Load(file, owner, xelem) is not IRemoveVariableValueAction a)
        {
            a = new RemoveVariableValueAction(file, owner) as IRemoveVariableValueAction;
            ((RemoveVariableValueAction)a).LoadContent(xelem);
        }

        return a;
    }

    /// <summary>
    /// Loads the content section of the xelem XElement passed in.
    /// </summary>
    /// <param name="xelem"></param>
    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves every field at its constructor default.
        if (xelem == null)
            return;

        // The base content is loaded first, and the properties of this class are read after it.
        base.LoadContent(xelem);

        // Boolean flags are accepted either as an attribute or as a child element of the same
        // name.
        IsRemoveDuplicates = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isRemoveDuplicates"));
        RemoveAt = InputPin.Load(File, this, xelem, "removeAt");
        Value = InputPin.Load(File, this, xelem, "value");
        // The type is written as Uml.Variable because inside this class the bare name Variable
        // binds to the property, not the type. The same holds for Uml.Activity and Uml.Namespace
        // below.
        Variable = Uml.Variable.Load(File, this, xelem, "variable");
        Context = Classifier.Load(File, this, xelem, "context");
        // Each list item goes through the nameless Load overload, since items inside the list
        // carry no name of their own.
        Input = LoadList(File, this, xelem, "input",
            (XmiFile file, XmiElement parent, XElement elem) => { return InputPin.Load(file, parent, elem); }
        );
        IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
        LocalPostcondition = LoadList(File, this, xelem, "localPostcondition",
            (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); }
        );
        LocalPrecondition = LoadList(File, this, xelem, "localPrecondition",
            (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); }
        );
        Output = LoadList(File, this, xelem, "output",
            (XmiFile file, XmiElement parent, XElement elem) => { return OutputPin.Load(file, parent, elem); }
        );
        Handler = LoadList(File, this, xelem, "handler",
            (XmiFile file, XmiElement parent, XElement elem) => { return ExceptionHandler.Load(file, parent, elem); }
        );
        Activity = Uml.Activity.Load(File, this, xelem, "activity");
        InGroup = LoadList(File, this, xelem, "inGroup",
            (XmiFile file, XmiElement parent, XElement elem) => { return ActivityGroup.Load(file, parent, elem); }
        );
        InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion",
            (XmiFile file, XmiElement parent, XElement elem) => { return InterruptibleActivityRegion.Load(file, parent, elem); }
        );
        InPartition = LoadList(File, this, xelem, "inPartition",
            (XmiFile file, XmiElement parent, XElement elem) => { return ActivityPartition.Load(file, parent, elem); }
        );
        InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
        Incoming = LoadList(File, this, xelem, "incoming",
            (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); }
        );
        Outgoing = LoadList(File, this, xelem, "outgoing",
            (XmiFile file, XmiElement parent, XElement elem) => { return ActivityEdge.Load(file, parent, elem); }
        );
        RedefinedNode = LoadList(File, this, xelem, "redefinedNode",
            (XmiFile file, XmiElement parent, XElement elem) => { return ActivityNode.Load(file, parent, elem); }
        );
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
            (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); }
        );
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
            (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); }
        );
        ClientDependency = LoadList(File, this, xelem, "clientDependency",
            (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); }
        );
        // Name is read here after base.LoadContent has run, so this value is the one the element
        // keeps.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment",
            (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); }
        );
        OwnedElement = LoadList(File, this, xelem, "ownedElement",
            (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); }
        );
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Saves all the attributes and content of the RemoveVariableValueAction to the XmlTextWriter passed in.
    /// </summary>
    /// <param name="xw"></param>
    public override void SaveContent(XmlTextWriter xw)
    {
        // These three attributes are written before base.SaveContent and before any child element,
        // because XmlTextWriter accepts attributes only while the start tag is still open. Moving
        // them below a call that writes element content would throw. They are written even when
        // false, so a saved file always carries all three.
        xw.WriteAttributeString("isRemoveDuplicates", XmlUtils.BooleanToString(_isRemoveDuplicates));
        xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(_isLocallyReentrant));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

        base.SaveContent(xw);

        (RemoveAt as IXmiElement)?.Save(xw, "removeAt");
        (Value as IXmiElement)?.Save(xw, "value");
        (Variable as IXmiElement)?.Save(xw, "variable");
        (Context as IXmiElement)?.Save(xw, "context");
        // Lists are written through SaveArray under their XMI names. The single references around
        // them are written only when they implement IXmiElement and are not null.
        SaveArray(xw, "input", Input);
        SaveArray(xw, "localPostcondition", LocalPostcondition);
        SaveArray(xw, "localPrecondition", LocalPrecondition);
        SaveArray(xw, "output", Output);
        SaveArray(xw, "handler", Handler);
        (Activity as IXmiElement)?.Save(xw, "activity");
        SaveArray(xw, "inGroup", InGroup);
        SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
        SaveArray(xw, "inPartition", InPartition);
        (InStructuredNode as IXmiElement)?.Save(xw, "inStructuredNode");
        SaveArray(xw, "incoming", Incoming);
        SaveArray(xw, "outgoing", Outgoing);
        SaveArray(xw, "redefinedNode", RedefinedNode);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
        (Namespace as IXmiElement)?.Save(xw, "namespace");
        // QualifiedName is written as a child element and skipped when null. Loading accepts it as
        // either attribute or element, so an attribute in the source file comes back as an element
        // after a save.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        // Visibility is an object loaded like the other references, so a null value is skipped
        // rather than written as a default.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        (Owner as IXmiElement)?.Save(xw, "owner");
    }

}
