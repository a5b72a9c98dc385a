/*
 * Reads and writes a UML any-receive-event element of an XMI document. The static Load overloads
 * first ask XmiElement.Load for a result. Only when that yields nothing of this interface do they
 * build a new instance. That instance either holds a reference taken from an attribute or is
 * filled from a child element through LoadContent. LoadContent reads the named-element,
 * parameterable and ownership fields from XML, and SaveContent writes them back after the base
 * content. Explicit interface properties forward to the public properties, so both views share one
 * state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using static GarreTix.Common.Utils.XmlUtils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class AnyReceiveEvent : XmiElement, IAnyReceiveEvent
{
    #region Constructors

    internal AnyReceiveEvent(XmiFile file, XmiElement parent) : base(file, parent)
    {
        this.XmiType = XmiType.UmlAnyReceiveEvent;
    }

    #endregion

    #region Public Static Methods

    /// <summary>
    /// Resolves the child named name under parentXElem. It returns null when parentXElem is null,
    /// or when neither a child element nor an attribute of that name exists. For example, with name
    /// "event", a parent carrying only event="id1" yields a new instance that holds a reference to
    /// id1.
    /// </summary>
    public static IAnyReceiveEvent? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // Any result that does not implement IAnyReceiveEvent is treated like no result, and a
        // fresh instance is built instead.
        var load = XmiElement.Load(file, owner, parentXElem, name) as IAnyReceiveEvent;
        if (load == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            load = new AnyReceiveEvent(file, owner!);

            // A child element wins over an attribute of the same name; the attribute is used as a
            // reference only when no such element exists.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                load.SetReferenceFromAttribute(GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((AnyReceiveEvent)load).LoadContent(parentXElem.Element(name));
            }
        }
        return load;
    }

    /// <summary>
    /// Overload for an element the caller has already located, so no name lookup or attribute
    /// reference applies here.
    /// </summary>
    public static IAnyReceiveEvent? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        var load = XmiElement.Load(file, owner, xelem) as IAnyReceiveEvent;
        if (load == null)
        {
            load = new AnyReceiveEvent(file, owner!);
            ((AnyReceiveEvent)load).LoadContent(xelem);
        }
        return load;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// A null element leaves every property unchanged. Base content is loaded first, then each
    /// field is read by its XMI name.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);
        Visibility = VisibilityKind.Load(File,this, xelem, "visibility");
        OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        // Collection fields go through LoadList with a per-item loader, so each entry is resolved
        // by that type's own Load.
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName accept either an attribute or a child element of that name.
        Name = GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File,this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Base content is written first. Optional values that are null are skipped rather than written
    /// empty.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        Visibility?.Save(xw, "visibility");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
        // SaveArray writes each list under the given element name.
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is always written as a child element, even when it was read from an
        // attribute.
        if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }

    #endregion

    #region Public Properties

    public VisibilityKind? Visibility { get; set; }
    public ITemplateParameter? OwningTemplateParameter { get; set; }
    public ITemplateParameter? TemplateParameter { get; set; }
    /// <summary>
    /// Lists start empty rather than null.
    /// </summary>
    public List<IDependency> ClientDependency { get; set; } = [];
    public IStringExpression? NameExpression { get; set; }
    public INamespace? Namespace { get; set; }
    public string? QualifiedName { get; set; }
    public List<IComment> OwnedComment { get; set; } = [];
    public List<IRedefinableElement> OwnedElement { get; set; } = [];
    public IRedefinableElement? Owner { get; set; }

    #endregion

    #region Interface Properties

    /// <summary>
    /// These explicit interface members have no storage of their own, so setting a value through an
    /// interface changes the same public property.
    /// </summary>
    ITemplateParameter? IParameterableElement.OwningTemplateParameter
    {
        get { return OwningTemplateParameter;}
        set { OwningTemplateParameter = value; }
    }

    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    string? INamedElement.Name
    {
        get { return Name; }
        set { Name = value; }
    }

    IStringExpression? INamedElement.NameExpression
    {
        get { return NameExpression; }
        set { NameExpression = value; }
    }

    INamespace? INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    string? INamedElement.QualifiedName
    {
        get { return QualifiedName; }
        set { QualifiedName = value; }
    }

    VisibilityKind? INamedElement.Visibility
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

    IRedefinableElement? IElement.Owner
    {
        get { return Owner; }
        set { Owner = value; }
    }

    #endregion
}
