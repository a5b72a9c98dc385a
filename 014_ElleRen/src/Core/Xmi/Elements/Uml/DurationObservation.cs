using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// A reference to a duration during an execution.
/// </summary>
public class DurationObservation : XmiElement, IDurationObservation, IObservation, IPackageableElement, IParameterableElement, IElement, IXmiElement, INamedElement
{

    #region Data Members
    /// <summary>
    /// References the NamedElements whose values serve as parameters to the Duration.
    /// </summary>
    private List<INamedElement> _event = null;

    /// <summary>
    /// Whether the Interval refers to duration since the first or latest event.
    /// </summary>
    private List<bool> _firstEvent = null;
    #endregion


    #region UML1.x Data Members
    /// <summary>
    /// Defines the visibility (public, private, protected, package) of a
    /// model element.
    /// </summary>
    private VisibilityKind _visibility = null;

    /// <summary>
    /// A template parameter that owns this parameterable element.
    /// </summary>
    private ITemplateParameter _owningTemplateParameter = null;

    /// <summary>
    /// A formal template parameter that this parameterable element defaults.
    /// </summary>
    private ITemplateParameter _templateParameter = null;

    /// <summary>
    /// References the dependency relationships owned by the model element
    /// in the client role.
    /// </summary>
    private List<IDependency> _clientDependency = new List<IDependency>();

    /// <summary>
    /// Denotes a name expression for a ModelElement.
    /// </summary>
    private IStringExpression _nameExpression = null;

    /// <summary>
    /// Refers to the name space that owns the model element.
    /// </summary>
    private INamespace _namespace = null;

    /// <summary>
    /// Specifies a unique name for a model element within a namespace.
    /// This name must be unique among all names that the namespace may
    /// own or inherit.
    /// </summary>
    private string _qualifiedName = null;

    /// <summary>
    /// References the comment owned by the model element.
    /// </summary>
    private List<IComment> _ownedComment = new List<IComment>();

    /// <summary>
    /// References the model element directly owned by a model element.
    /// </summary>
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    /// <summary>
    /// Refers to the model element that owns the element.
    /// </summary>
    private IRedefinableElement _owner = null;
    #endregion

    #region Public Instance Properties

    /// <summary>
    /// References the NamedElements whose values serve as parameters to the Duration.
    /// </summary>
    /// <returns>Returns a List(Of INamedElement)</returns>
    public List<INamedElement> Event
    {
        // Event and FirstEvent start as null, unlike the other lists here, which start empty;
        // until LoadContent or a setter assigns them they must be checked for null.
        get
        {
            return _event;
        }
        set
        {
            _event = value;
        }
    }

    /// <summary>
    /// Whether the Interval refers to duration since the first or latest event.
    /// </summary>
    /// <returns>Returns a List(Of Boolean)</returns>
    public List<bool> FirstEvent
    {
        get
        {
            return _firstEvent;
        }
        set
        {
            _firstEvent = value;
        }
    }

    /// <summary>
    /// Defines the visibility (public, private, protected, package) of a
    /// model element.
    /// </summary>
    /// <returns>Returns a VisibilityKind</returns>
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

    /// <summary>
    /// A template parameter that owns this parameterable element.
    /// </summary>
    /// <returns>Returns a ITemplateParameter</returns>
    public ITemplateParameter OwningTemplateParameter
    {
        get
        {
            return _owningTemplateParameter;
        }
        set
        {
            _owningTemplateParameter = value;
        }
    }

    /// <summary>
    /// A formal template parameter that this parameterable element defaults.
    /// </summary>
    /// <returns>Returns a ITemplateParameter</returns>
    public ITemplateParameter TemplateParameter
    {
        get
        {
            return _templateParameter;
        }
        set
        {
            _templateParameter = value;
        }
    }

    /// <summary>
    /// This and the explicit implementations below forward to the public properties, so the
    /// interface view and the class view share one backing field.
    /// </summary>
    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
        get { return OwningTemplateParameter; }
        set { OwningTemplateParameter = value; }
    }

    ITemplateParameter IParameterableElement.TemplateParameter
    {
        get { return this.TemplateParameter; }
        set { this.TemplateParameter = value; }
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    string INamedElement.Name
    {
        get { return Name; }
        set { Name = value; }
    }

    IStringExpression INamedElement.NameExpression
    {
        get { return NameExpression; }
        set { NameExpression = value; }
    }

    INamespace INamedElement.Namespace
    {
        get { return this.Namespace; }
        set { this.Namespace = value; }
    }

    string INamedElement.QualifiedName
    {
        get { return QualifiedName; }
        set { QualifiedName = value; }
    }

    VisibilityKind INamedElement.Visibility
    {
        get { return Visibility; }
        set { Visibility = value; }
    }

    List<IComment> IElement.OwnedComment
    {
        get { return OwnedComment; }
        set { OwnedComment = value; }
    }

    List<IRedefinableElement> IElement.OwnedElement
    {
        get { return OwnedElement; }
        set { OwnedElement = value; }
    }

    IRedefinableElement IElement.Owner
    {
        get { return Owner; }
        set { Owner = value; }
    }
    #endregion

    #region Protected Properties

    #endregion

    #region UML1.x
    #region Public Instance Properties

    /// <summary>
    /// References the dependency relationships owned by the model element
    /// in the client role.
    /// </summary>
    /// <returns>Returns a List(Of IDependency)</returns>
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

    /// <summary>
    /// Denotes a name expression for a ModelElement.
    /// </summary>
    /// <returns>Returns a IStringExpression</returns>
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

    /// <summary>
    /// Refers to the name space that owns the model element.
    /// </summary>
    /// <returns>Returns a INamespace</returns>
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
    /// Specifies a unique name for a model element within a namespace.
    /// This name must be unique among all names that the namespace may
    /// own or inherit.
    /// </summary>
    /// <returns>Returns a String</returns>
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

    /// <summary>
    /// References the comment owned by the model element.
    /// </summary>
    /// <returns>Returns a List(Of IComment)</returns>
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

    /// <summary>
    /// References the model element directly owned by a model element.
    /// </summary>
    /// <returns>Returns a List(Of IRedefinableElement)</returns>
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

    /// <summary>
    /// Refers to the model element that owns the element.
    /// </summary>
    /// <returns>Returns a IRedefinableElement</returns>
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
    #endregion
    #endregion

    #region Explicit Interface Implementations
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the DurationObservation class.
    /// </summary>
    internal DurationObservation(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        // Qualified so the name binds to the XmiType type rather than to the XmiType member being
        // assigned.
        XmiType = Xmi.Elements.XmiType.UmlDurationObservation;
    }
    #endregion

    #region Public
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IDurationObservation Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A null parent yields null instead of throwing.
        if (parentXElem == null)
            return null;

        // The element is built here only when the shared loader returns nothing that is an
        // IDurationObservation.
        IDurationObservation elem = XmiElement.Load(file, owner, parentXElem, name) as IDurationObservation;
        if (elem == null)
        {
            // With neither a child element nor an attribute of that name, the property is absent
            // and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            elem = new DurationObservation(file, owner);
            // Only an attribute is kept as a reference by its value; a child element wins even
            // when an attribute of the same name is also present, and its content is loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((DurationObservation)elem).LoadContent(parentXElem.Element(name));
        }
        return elem;
    }
    #endregion

    #region Public Load/Save
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IDurationObservation Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;

        // xelem is the element's own XML, so there is no lookup by name; a new instance is loaded
        // from it whenever the shared loader gives none.
        var elem = XmiElement.Load(file, owner, xelem) as IDurationObservation;
        if (elem == null)
        {
            elem = new DurationObservation(file, owner);
            ((DurationObservation)elem).LoadContent(xelem);
        }
        return elem;
    }

    /// <summary>
    /// Loads the contents of the xelem.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // A null xelem leaves every property untouched.
        if (xelem == null)
            return;

        // Load base attributes/elements.
        base.LoadContent(xelem);

        // Base content loads first; each property loader then receives this instance as its owner.
        Event = LoadList(File, this, xelem, "event", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        // All firstEvent values, whether attributes or child elements, are gathered into one list
        // and then converted to booleans.
        FirstEvent = XmlUtils.GetBooleans(XmlUtils.GetAttributesOrElementValues(xelem, "firstEvent"));

        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        // Fully qualified because the TemplateParameter property of this class would otherwise
        // shadow the TemplateParameter class.
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        // Fully qualified because the Namespace property of this class would otherwise shadow the
        // Namespace class.
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Written before base.SaveContent because an attribute has to go into the start tag before
        // any child content; XmlTextWriter throws InvalidOperationException for an attribute
        // written after element content.
        xw.WriteAttributeString("firstEvent", XmlUtils.BooleansToString(_firstEvent));
        base.SaveContent(xw);

        SaveArray(xw, "event", Event);
        Visibility?.Save(xw, "visibility");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is only ever written as a child element, so a value first read from an
        // attribute comes back as an element after a save and reload.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
    #endregion
}
