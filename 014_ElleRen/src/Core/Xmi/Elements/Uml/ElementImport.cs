using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Signifies that the name of a model element is available in another model.
/// </summary>
public class ElementImport : XmiElement, IElementImport, IDirectedRelationship, IRelationship, IElement, IXmiElement
{

    #region Data Members
    /// <summary>
    /// Specifies the name that should be added to a Namespace when an
    /// element is imported.
    /// </summary>
    private string _alias = null;

    /// <summary>
    /// Refers to the imported element.
    /// </summary>
    private IPackageableElement _importedElement = null;

    /// <summary>
    /// References the Package that owns the ElementImport.
    /// </summary>
    private INamespace _importingNamespace = null;

    /// <summary>
    /// Specifies the visibility that the imported element will have in
    /// the Namespace owning the ElementImport.
    /// </summary>
    private VisibilityKind _visibility = null;

    /// <summary>
    /// References the Relationship that are owned by this
    /// Relationship.
    /// </summary>
    private List<IRedefinableElement> _source = new List<IRedefinableElement>();

    /// <summary>
    /// References the Relationship that are owned by this
    /// Relationship.
    /// </summary>
    private List<IRedefinableElement> _target = new List<IRedefinableElement>();

    /// <summary>
    /// References a set of model elements that are related by the
    /// Relationship.
    /// </summary>
    private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();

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

    #region UML1.x Data Members
    #endregion

    #region Public Instance Properties

    /// <summary>
    /// Specifies the name that should be added to a Namespace when an
    /// element is imported.
    /// </summary>
    /// <returns>Returns a String</returns>
    public string Alias
    {
        get
        {
            return _alias;
        }
        set
        {
            _alias = value;
        }
    }

    /// <summary>
    /// Refers to the imported element.
    /// </summary>
    /// <returns>Returns a IPackageableElement</returns>
    public IPackageableElement ImportedElement
    {
        get
        {
            return _importedElement;
        }
        set
        {
            _importedElement = value;
        }
    }

    /// <summary>
    /// References the Package that owns the ElementImport.
    /// </summary>
    /// <returns>Returns a INamespace</returns>
    public INamespace ImportingNamespace
    {
        get
        {
            return _importingNamespace;
        }
        set
        {
            _importingNamespace = value;
        }
    }

    /// <summary>
    /// Specifies the visibility that the imported element will have in
    /// the Namespace owning the ElementImport.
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
    #endregion

    #region Protected Properties

    /// <summary>
    /// This and the explicit implementations below forward to the public properties, so the
    /// interface view and the class view share one backing field.
    /// </summary>
    List<IRedefinableElement> IDirectedRelationship.Source
    {
        get { return Source; }
        set { Source = value; }
    }

    List<IRedefinableElement> IDirectedRelationship.Target
    {
        get { return Target; }
        set { Target = value; }
    }

    List<IRedefinableElement> IRelationship.RelatedElement
    {
        get { return RelatedElement; }
        set { RelatedElement = value; }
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

    #region UML1.x
    #region Public Instance Properties

    /// <summary>
    /// References the Relationship that are owned by this
    /// Relationship.
    /// </summary>
    /// <returns>Returns a List(Of IRedefinableElement)</returns>
    public List<IRedefinableElement> Source
    {
        get
        {
            return _source;
        }
        set
        {
            _source = value;
        }
    }

    /// <summary>
    /// References the Relationship that are owned by this
    /// Relationship.
    /// </summary>
    /// <returns>Returns a List(Of IRedefinableElement)</returns>
    public List<IRedefinableElement> Target
    {
        get
        {
            return _target;
        }
        set
        {
            _target = value;
        }
    }

    /// <summary>
    /// References a set of model elements that are related by the
    /// Relationship.
    /// </summary>
    /// <returns>Returns a List(Of IRedefinableElement)</returns>
    public List<IRedefinableElement> RelatedElement
    {
        get
        {
            return _relatedElement;
        }
        set
        {
            _relatedElement = value;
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
    /// Initializes a new instance of the ElementImport class.
    /// </summary>
    internal ElementImport(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        // Qualified so the name binds to the XmiType type rather than to the XmiType member being
        // assigned.
        XmiType = Xmi.Elements.XmiType.UmlElementImport;
    }
    #endregion

    #region Public
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IElementImport Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A null parent yields null instead of throwing.
        if (parentXElem == null)
            return null;

        // The element is built here only when the shared loader returns nothing that is an
        // IElementImport.
        IElementImport elem = XmiElement.Load(file, owner, parentXElem, name) as IElementImport;
        if (elem == null)
        {
            // With neither a child element nor an attribute of that name, the import is absent and
            // null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            elem = new ElementImport(file, owner);
            // Only an attribute is kept as a reference by its value; a child element wins even
            // when an attribute of the same name is also present, and its content is loaded.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((ElementImport)elem).LoadContent(parentXElem.Element(name));
        }
        return elem;
    }
    #endregion

    #region Public Load/Save
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IElementImport Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;

        // xelem is the element's own XML, so there is no lookup by name; a new instance is loaded
        // from it whenever the shared loader gives none.
        var elem = XmiElement.Load(file, owner, xelem) as IElementImport;
        if (elem == null)
        {
            elem = new ElementImport(file, owner);
            ((ElementImport)elem).LoadContent(xelem);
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

        // Base content loads first. Alias is accepted either as an attribute or as a child
        // element.
        Alias = XmlUtils.GetAttributeOrElementValue(xelem, "alias");
        ImportedElement = PackageableElement.Load(File, this, xelem, "importedElement");
        // Namespace.Load needs no qualification here, because this class has no Namespace member
        // to shadow the class name; the result goes into ImportingNamespace.
        ImportingNamespace = Namespace.Load(File, this, xelem, "importingNamespace");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        // Source, Target and RelatedElement are each read from their own child name; none of them
        // is derived from the others.
        Source = LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Target = LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Base content is written first, matching the order LoadContent reads it back.
        base.SaveContent(xw);

        // Alias is written only as a child element and only when not null, so an alias first read
        // from an attribute comes back as an element after a save and reload.
        if (Alias != null)
            xw.WriteElementString("alias", Alias);
        // Null references write nothing and read back as null.
        ImportedElement?.Save(xw, "importedElement");
        ImportingNamespace?.Save(xw, "importingNamespace");
        Visibility?.Save(xw, "visibility");
        // The lists are written in the same order LoadContent reads them.
        SaveArray(xw, "source", Source);
        SaveArray(xw, "target", Target);
        SaveArray(xw, "relatedElement", RelatedElement);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
    #endregion
}
