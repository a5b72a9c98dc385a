using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Root class for all UML metamodel classes except Comment.
/// </summary>
public class Element : XmiElement, IElement, IXmiElement
{

    #region Data Members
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

    #region Protected Properties

    #endregion

    #region Explicit Interface Implementations
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the Element class.
    /// </summary>
    public Element(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
    }
    #endregion

    #region Public
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A null parent yields null instead of throwing.
        if (parentXElem == null)
            return null;

        // The element is built here only when the shared loader returns nothing that is an
        // IElement.
        IElement elem = XmiElement.Load(file, owner, parentXElem, name) as IElement;
        if (elem == null)
        {
            // With neither a child element nor an attribute of that name, null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            // The fallback always creates a plain Element, whatever the XML describes.
            elem = new Element(file, owner);
            // Only an attribute is kept as a reference by its value; a child element wins even
            // when an attribute of the same name is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((Element)elem).LoadContent(parentXElem.Element(name));
        }
        return elem;
    }
    #endregion

    #region Public Load/Save
    /// <summary>
    /// Loads the data from XML.
    /// </summary>
    public static IElement Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;

        // xelem is the element's own XML, so there is no lookup by name; a new Element is loaded
        // from it whenever the shared loader gives none.
        var elem = XmiElement.Load(file, owner, xelem) as IElement;
        if (elem == null)
        {
            elem = new Element(file, owner);
            ((Element)elem).LoadContent(xelem);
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

        // Base content loads first; each loader then receives this instance as the owner of what
        // it reads.
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Base content is written first, matching the order LoadContent reads it back.
        base.SaveContent(xw);

        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
    #endregion
}
