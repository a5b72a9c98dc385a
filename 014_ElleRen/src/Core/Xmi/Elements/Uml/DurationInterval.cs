using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// A specification of a range between two Durations.
/// </summary>
public class DurationInterval : XmiElement, IDurationInterval, IInterval, IValueSpecification, ITypedElement, INamedElement, IElement, IXmiElement, IPackageableElement, IParameterableElement
{

    #region Data Members
    /// <summary>
    /// An optional Duration denoting the upper bound of the range; if absent,
    /// the bound is unlimited.
    /// </summary>
    private IDuration _max = null;

    /// <summary>
    /// An optional duration denoting the lower bound of the range; if absent,
    /// this represents zero time.
    /// </summary>
    private IDuration _min = null;

    /// <summary>
    /// A Duration typed by its constituent Intervals and constrained by
    /// this DurationInterval.
    /// </summary>
    private IType _type = null;
    #endregion


    #region UML1.x Data Members
    /// <summary>
    /// Defines the visibility (public, private, protected, package) of a
    /// model element.
    /// </summary>
    private VisibilityKind _visibility = null;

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

    /// <summary>
    /// A template parameter that owns this parameterable element.
    /// </summary>
    private ITemplateParameter _owningTemplateParameter = null;

    /// <summary>
    /// A formal template parameter that this parameterable element defaults.
    /// </summary>
    private ITemplateParameter _templateParameter = null;
    #endregion

    #region Public Instance Properties

    /// <summary>
    /// An optional Duration denoting the upper bound of the range; if absent,
    /// the bound is unlimited.
    /// </summary>
    /// <returns>Returns a IDuration</returns>
    public IDuration Max
    {
        get
        {
            return _max;
        }
        set
        {
            _max = value;
        }
    }

    /// <summary>
    /// An optional duration denoting the lower bound of the range; if absent,
    /// this represents zero time.
    /// </summary>
    /// <returns>Returns a IDuration</returns>
    public IDuration Min
    {
        get
        {
            return _min;
        }
        set
        {
            _min = value;
        }
    }

    /// <summary>
    /// A Duration typed by its constituent Intervals and constrained by
    /// this DurationInterval.
    /// </summary>
    /// <returns>Returns a IType</returns>
    public IType Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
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
    /// Setting Max through IInterval needs an IDuration; any other value specification throws
    /// InvalidCastException, while null passes through and clears the bound.
    /// </summary>
    IValueSpecification IInterval.Max
    {
        get { return Max; }
        set { Max = (IDuration)value; }
    }

    /// <summary>
    /// Same rule as IInterval.Max: only an IDuration or null can be assigned through IInterval.
    /// </summary>
    IValueSpecification IInterval.Min
    {
        get { return Min; }
        set { Min = (IDuration)value; }
    }

    /// <summary>
    /// This and the explicit implementations below forward to the public properties, so the
    /// interface view and the class view share one backing field.
    /// </summary>
    IType ITypedElement.Type
    {
        get { return this.Type; }
        set { this.Type = value; }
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
    #endregion
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the DurationInterval class.
    /// </summary>
    internal DurationInterval(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        // Qualified so the name binds to the XmiType type rather than to the XmiType member being
        // assigned.
        XmiType = Xmi.Elements.XmiType.UmlDurationInterval;
    }
    #endregion

    #region Public
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IDurationInterval Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A null parent yields null instead of throwing.
        if (parentXElem == null)
            return null;

        // The element is built here only when the shared loader returns nothing that is an
        // IDurationInterval.
        IDurationInterval elem = XmiElement.Load(file, owner, parentXElem, name) as IDurationInterval;
        if (elem == null)
        {
            // With neither a child element nor an attribute of that name, the property is absent
            // and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            elem = new DurationInterval(file, owner);
            // Only an attribute, as in max="id1", is kept as a reference by its value; a child
            // element wins even when an attribute of the same name is also present, and its
            // content is loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((DurationInterval)elem).LoadContent(parentXElem.Element(name));
        }
        return elem;
    }
    #endregion

    #region Public Load/Save
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IDurationInterval Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        // A null element yields null instead of throwing.
        if (xelem == null)
            return null;

        // Unlike the named overload, xelem is the element's own XML, so there is no lookup by name
        // and no reference form; a new instance is loaded from it whenever the shared loader gives
        // none.
        var elem = XmiElement.Load(file, owner, xelem) as IDurationInterval;
        if (elem == null)
        {
            elem = new DurationInterval(file, owner);
            ((DurationInterval)elem).LoadContent(xelem);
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
        Max = Duration.Load(File, this, xelem, "max");
        Min = Duration.Load(File, this, xelem, "min");
        // Fully qualified because the Type property of this class would otherwise shadow the Type
        // class and bind Type.Load to an IType value. Namespace and TemplateParameter below are
        // qualified for the same reason.
        Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");

        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are accepted either as an attribute or as a child element.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");

        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Base content is written first, matching the order LoadContent reads it back.
        base.SaveContent(xw);

        // Null references write nothing, so an absent Max or Min reads back as null: an unlimited
        // upper bound or a zero lower bound.
        Max?.Save(xw, "max");
        Min?.Save(xw, "min");
        Type?.Save(xw, "type");

        Visibility?.Save(xw, "visibility");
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
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
    }
    #endregion
}
