/*
 * Loads and saves a UML value specification as an XMI element. Each static Load first tries
 * XmiElement.Load and, only when that gives no IValueSpecification, builds a new instance. The new
 * instance either fills itself through LoadContent or becomes a reference through
 * SetReferenceFromAttribute. Every explicit interface member forwards to a public property, so the
 * class and each interface view read and write the same storage. SaveContent writes the base
 * content first and then each set property under the name LoadContent reads it from.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using GarreTix.Common.Utils;

public class ValueSpecification : XmiElement, IValueSpecification
{
    public IType? Type { get; set; }
    public VisibilityKind? Visibility { get; set; }
    /// <summary>
    /// Collection properties start as empty lists, so reading them before LoadContent runs gives no
    /// null; LoadContent then replaces each list with the result of LoadList.
    /// </summary>
    public List<IDependency> ClientDependency { get; set; } = [];
    public IStringExpression? NameExpression { get; set; }
    public INamespace? Namespace { get; set; }
    public string? QualifiedName { get; set; }
    public List<IComment> OwnedComment { get; set; } = [];
    public List<IRedefinableElement> OwnedElement { get; set; } = [];
    public IRedefinableElement? Owner { get; set; }
    public ITemplateParameter? OwningTemplateParameter { get; set; }
    public ITemplateParameter? TemplateParameter { get; set; }

    // ITypedElement
    IType? ITypedElement.Type
    {
        get
        {
            return this.Type;
        }
        set
        {
            this.Type = value;
        }
    } // end property Type

    // INamedElement
    List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
    /// <summary>
    /// Name is not declared in this class; this forwards to the inherited member, which LoadContent
    /// also sets.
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

    // IParameterableElement
    ITemplateParameter? IParameterableElement.OwningTemplateParameter { get { return OwningTemplateParameter; } set { OwningTemplateParameter = value; } }
    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get
        {
            return this.TemplateParameter;
        }
        set
        {
            this.TemplateParameter = value;
        }
    } // end property TemplateParameter
    public ValueSpecification(XmiFile file, XmiElement parent)
    : base(file, parent)
    {
    }

    /// <summary>
    /// Reads the property called name from parentXElem. A null result from XmiElement.Load also
    /// counts as a miss. If parentXElem has neither a child element nor an attribute of that name,
    /// the method returns null. When both are present, the child element wins.
    /// </summary>
    public static IValueSpecification? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? parentXElem, string name)
    {
        if (parentXElem is null)
            return null;

        if (XmiElement.Load(file, owner, parentXElem, name) is not IValueSpecification returnVal)
        {
            if ((parentXElem.Element(name) is null) && (parentXElem.Attribute(name) is null))
            {
                return null;
            }
            returnVal = new ValueSpecification(file, owner);
            // Attribute only, as in value="id1": the attribute text is kept as a reference and no
            // content is loaded.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {
                // The check above already proves the attribute exists; the throw only satisfies
                // the nullable return type of Attribute.
                returnVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name) ?? throw new InvalidOperationException("Not expecting null here")));
            }
            else
            {
                ((ValueSpecification)returnVal).LoadContent(parentXElem.Element(name));
            }
        }
        return returnVal;
    }
    /// <summary>
    /// Works on xelem itself rather than on a named child of it; on a miss from XmiElement.Load,
    /// the new instance reads its content straight from xelem.
    /// </summary>
    public static IValueSpecification? Load(XmiFile file, XmiElement owner, System.Xml.Linq.XElement? xelem)
    {
        if (xelem is null)
            return null;

        if (XmiElement.Load(file, owner, xelem) is not IValueSpecification returnVal)
        {
            returnVal = new ValueSpecification(file, owner);
            ((ValueSpecification)returnVal).LoadContent(xelem);
        }
        return returnVal;
    }

    /// <summary>
    /// Base content is loaded before any property here. Strings go through
    /// GetAttributeOrElementValue, so both an attribute and a child element are accepted. Each list
    /// is built by LoadList, which calls the matching type's one-argument Load with this instance
    /// as parent.
    /// </summary>
    protected override void LoadContent(System.Xml.Linq.XElement? xelem)
    {
        if (xelem is null)
            return;

        base.LoadContent(xelem);
        this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
        this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        this.ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
        this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
        this.NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        this.OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
        this.OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",
            (XmiFile file, XmiElement parent, System.Xml.Linq.XElement? elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        this.Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
    } // end LoadContent

    /// <summary>
    /// Single values are written only when non-null and lists go through SaveArray; QualifiedName
    /// becomes a plain child element only when set.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        base.SaveContent(xw);
        this.Type?.Save(xw, "type");
        this.Visibility?.Save(xw, "visibility");
        SaveArray(xw, "clientDependency", this.ClientDependency);
        this.NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");
        if (this.QualifiedName is not null)
            xw.WriteElementString("qualifiedName", this.QualifiedName);
        SaveArray(xw, "ownedComment", this.OwnedComment);
        SaveArray(xw, "ownedElement", this.OwnedElement);
        this.Owner?.Save(xw, "owner");
        this.OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        this.TemplateParameter?.Save(xw, "templateParameter");
    }
}
