/*
 * Represents a UML type that is read from and written back to an XMI document. The two static Load
 * methods reuse whatever XmiElement.Load yields when it implements IType. Otherwise they build a
 * new Type, which either holds only a reference taken from an attribute or is filled by
 * LoadContent from a child element. LoadContent and SaveContent each handle the base class first,
 * then the package, visibility, template parameter, naming and ownership members in a fixed order.
 * Nested loads receive this instance as their parent.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Each member exists both as a public property and as an explicit IParameterableElement,
/// INamedElement or IElement member, and the explicit members forward to the public ones, so both
/// views read and write the same storage.
/// </summary>
public class Type : XmiElement, IType
{
    private IPackage _package;

    private VisibilityKind _visibility;

    private ITemplateParameter _owningTemplateParameter;

    private ITemplateParameter _templateParameter;

    public IPackage Package
    {
        get => _package;
        set => _package = value;
    }

    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    public ITemplateParameter OwningTemplateParameter
    {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }

    public ITemplateParameter TemplateParameter
    {
        get => _templateParameter;
        set => _templateParameter = value;
    }

    /// <summary>
    /// Starts as an empty list, but LoadContent assigns whatever LoadList returns, so a reference
    /// taken before loading no longer points at the live list afterwards.
    /// </summary>
    public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();
    public IStringExpression NameExpression { get; set; }

    public INamespace Namespace { get; set; }

    public string QualifiedName { get; set; }

    /// <summary>
    /// Setting a value through the interface stores it in the same field the class property uses.
    /// </summary>
    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    ITemplateParameter IParameterableElement.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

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

    public List<IComment> OwnedComment { get; set; } = new List<IComment>();

    public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

    public IRedefinableElement Owner { get; set; }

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

    public Type(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
    }

    /// <summary>
    /// Resolves the member called name under parentXElem. For example, given &lt;x type="id1"/&gt;
    /// with no &lt;type&gt; child, when XmiElement.Load yields nothing that implements IType, the
    /// result is a new Type carrying the reference "id1" instead of loaded content.
    /// </summary>
    public static IType Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
            return null;
        IType type = XmiElement.Load(file, owner, parentXElem, name) as IType;
        if (type == null)
        {
            // Neither a child element nor an attribute of that name exists, so there is nothing to
            // build and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
            type = new Type(file, owner);
            // An attribute on its own is treated as a reference; when a child element exists it is
            // loaded instead, even if an attribute with the same name is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                type.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((Type)type).LoadContent(parentXElem.Element(name));
        }
        return type;
    }

    /// <summary>
    /// Overload for an element that has already been located: for a non-null xelem it never returns
    /// null, because the fallback builds a Type from that element.
    /// </summary>
    public static IType Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;
        IType type = XmiElement.Load(file, owner, xelem) as IType;
        if (type == null)
        {
            type = new Type(file, owner);
            ((Type)type).LoadContent(xelem);
        }
        return type;
    }

    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves every member at its default, including the initial empty lists.
        if (xelem == null)
            return;
        // Base content is read before this class's own members.
        base.LoadContent(xelem);
        Package = Uml.Package.Load(File, this, xelem, "package");
        Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwningTemplateParameter =
            Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter =
            Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        ClientDependency =
            XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => (IDependency)Dependency.Load(file, parent, elem));
        // Name and QualifiedName are plain strings, accepted either as an attribute or as a child
        // element's value.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => (IComment)Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => (IRedefinableElement)RedefinableElement.Load(file, parent, elem));
        Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Null members are skipped rather than written empty, and the three lists go through SaveArray
    /// under their member names.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        Package?.Save(xw, "package");
        Visibility?.Save(xw, "visibility");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element even when it was read from an attribute, so
        // a round trip can change its form.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
}
