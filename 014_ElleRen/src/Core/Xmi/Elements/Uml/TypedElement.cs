/*
 * Models a UML typed element in an XMI document: a named element that points to an IType. Loading
 * follows the same route as Type. Whatever XmiElement.Load yields is reused when it implements
 * ITypedElement; otherwise a new TypedElement is created that keeps an attribute reference or
 * reads a child element through LoadContent. LoadContent resolves the type member through
 * Type.Load, so a type given only as an attribute becomes a Type that holds just a reference.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Every explicit INamedElement and IElement member forwards to the matching public property, so
/// both views share the same values.
/// </summary>
public class TypedElement : XmiElement, ITypedElement
{
    private IType _type;

    public IType Type
    {
        get => _type;
        set => _type = value;
    }

    /// <summary>
    /// Starts as an empty list, but LoadContent replaces it with the list that LoadList returns.
    /// </summary>
    public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();
    public IStringExpression NameExpression { get; set; }

    public INamespace Namespace { get; set; }

    public string QualifiedName { get; set; }

    public VisibilityKind Visibility { get; set; }

    public List<IComment> OwnedComment { get; set; } = new List<IComment>();

    public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

    public IRedefinableElement Owner { get; set; }

    List<IDependency> INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    string INamedElement.Name
    {
        get => Name;
        set => Name = value;
    }

    IStringExpression INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }

    INamespace INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    string INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    VisibilityKind INamedElement.Visibility
    {
        get => Visibility;
        set => Visibility = value;
    }

    List<IComment> IElement.OwnedComment
    {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    List<IRedefinableElement> IElement.OwnedElement
    {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    IRedefinableElement IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    public TypedElement(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
    }

    /// <summary>
    /// Returns null when parentXElem is null, or when the member is neither produced by
    /// XmiElement.Load nor present as a child element or attribute called name.
    /// </summary>
    public static ITypedElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
            return null;
        ITypedElement typedElement = XmiElement.Load(file, owner, parentXElem, name) as ITypedElement;
        if (typedElement == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
            typedElement = new TypedElement(file, owner);
            // Only an attribute with no child element becomes a reference; a child element takes
            // precedence whenever one exists.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                typedElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((TypedElement)typedElement).LoadContent(parentXElem.Element(name));
        }
        return typedElement;
    }

    /// <summary>
    /// Unlike the named overload, this one does not return null for a non-null xelem, because the
    /// fallback always builds and loads a TypedElement from it.
    /// </summary>
    public static ITypedElement Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;
        ITypedElement typedElement = XmiElement.Load(file, owner, xelem) as ITypedElement;
        if (typedElement == null)
        {
            typedElement = new TypedElement(file, owner);
            ((TypedElement)typedElement).LoadContent(xelem);
        }
        return typedElement;
    }

    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves all members at their defaults.
        if (xelem == null)
            return;
        // Base content is read first, and each nested load receives this instance as its parent.
        base.LoadContent(xelem);
        // When no "type" child or attribute is found, Type stays null, and SaveContent then writes
        // no type element.
        Type = Uml.Type.Load(File, this, xelem, "type");
        ClientDependency =
            XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => (IDependency)Dependency.Load(file, parent, elem));
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is read after QualifiedName here, and SaveContent writes it in the same
        // position.
        Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => (IComment)Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => (IRedefinableElement)RedefinableElement.Load(file, parent, elem));
        Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Members are written in the order they are loaded, after the base content, and any null
    /// member is skipped.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        Type?.Save(xw, "type");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is emitted as a child element regardless of whether it was read from an
        // attribute.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
}
