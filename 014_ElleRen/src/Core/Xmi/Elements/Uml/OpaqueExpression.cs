using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML opaque expression as stored in an XMI file. LoadContent reads it from XML and SaveContent
/// writes it back, including the naming, ownership and template-parameter details it carries.
/// </summary>
public class OpaqueExpression : XmiElement, IOpaqueExpression
{
    internal OpaqueExpression(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = Elements.XmiType.UmlOpaqueExpression;
    }

    /// <summary>
    /// A specification of the behavior that computes the value of the OpaqueExpression. In the metamodel, an OpaqueExpression is defined neither to have a side effect nor to depend on context unless its behavior is defined to have a side effect or to depend on context.
    /// </summary>
    public IBehavior? Behavior
    {
        get => _behavior;
        set => _behavior = value;
    }
    private IBehavior? _behavior;

    /// <summary>
    /// Loads the expression stored under the member called name on parentXElem. It returns null
    /// when parentXElem is null, or when it has neither a child element nor an attribute with that
    /// name.
    /// </summary>
    public static IOpaqueExpression? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // A result from the base loader is used only when it is an IOpaqueExpression. Anything
        // else is dropped and a new expression is built from the XML below.
        var expression = XmiElement.Load(file, owner, parentXElem, name) as IOpaqueExpression;
        if (expression == null)
        {
            if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
            {
                return null;
            }

            expression = new OpaqueExpression(file, owner);
            // An attribute with no matching child element is read as a reference to another
            // element, not as inline content. When both are present, the child element wins.
            if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
            {
                expression.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((OpaqueExpression)expression).LoadContent(parentXElem.Element(name));
            }
        }

        return expression;
    }

    /// <summary>
    /// Loads from the expression's own element. The result is null only when xelem is null, because
    /// otherwise a new expression is built from the element's content.
    /// </summary>
    public static IOpaqueExpression? Load(XmiFile file, XmiElement owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        var expression = XmiElement.Load(file, owner, xelem) as IOpaqueExpression;
        if (expression == null)
        {
            expression = new OpaqueExpression(file, owner);
            ((OpaqueExpression)expression).LoadContent(xelem);
        }

        return expression;
    }

    /// <summary>
    /// A null element leaves every member at its initial value, so the lists stay empty rather than
    /// null.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);
        Behavior = Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "behavior");
        // Body and Language keep document order, because the body at index i is read in the
        // language at index i. With no body or language elements, each becomes an empty list, not
        // null.
        Body = xelem.Elements("body").Select(x => GarreTix.Common.Utils.XmlUtils.GetValue(x)).ToList();
        Language = xelem.Elements("language").Select(x => GarreTix.Common.Utils.XmlUtils.GetValue(x)).ToList();
        Result = Xmi.Elements.Uml.Parameter.Load(File, this, xelem, "result");
        Type = Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are accepted as either an attribute or a child element.
        // SaveContent writes QualifiedName only as an element.
        Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
    }

    IType ITypedElement.Type
    {
        get => Type!;
        set => Type = value;
    }

    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    string? INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace? INamedElement.Namespace { get => Namespace!; set => Namespace = value; }
    string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }


    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

    ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
    ITemplateParameter? IParameterableElement.TemplateParameter { get => TemplateParameter!; set => TemplateParameter = value; }

    /// <summary>
    /// Base content is written first, then this element's members. LoadContent finds members by
    /// name, so the order here only shapes the output.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        Behavior?.Save(xw, "behavior");
        if (Body != null)
        {
            // Each body and each language is written as its own repeated element, in list order.
            // This keeps the index pairing between them after a save and reload; a null list
            // writes nothing.
            foreach (var body in Body)
            {
                xw.WriteElementString("body", body);
            }
        }
        if (Language != null)
        {
            foreach (var language in Language)
            {
                xw.WriteElementString("language", language);
            }
        }
        Result?.Save(xw, "result");
        Type?.Save(xw, "type");
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // A null qualified name is omitted rather than written as an empty element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        TemplateParameter?.Save(xw, "templateParameter");
    }
    /// <summary>
    /// The text of the expressions, which may be in different languages. The languages are identified by corresponding position in the language attribute. The interpretation of the bodies depends on the implied or explicit language, which might be natural language or a formal (computer) language.
    /// </summary>
    public List<string>? Body
    {
        get => _body;
        set => _body = value;
    }

    /// <summary>
    /// Specifies the type of TypedElement.
    /// </summary>
    public IType? Type
    {
        get => _type;
        set => _type = value;
    }

    /// <summary>
    /// Determines whether this named element should be shadowed in the containing namespace.
    /// </summary>
    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    /// <summary>
    /// A NamedElement may depend on one or more other NamedElements (in the same or different namespaces).
    /// </summary>
    public List<IDependency>? ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    /// <summary>
    /// A string value that defines the dynamic name for an element.
    /// </summary>
    public IStringExpression? NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    /// <summary>
    /// Specifies the namespace that owns the NamedElement.
    /// </summary>
    public INamespace? Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    /// <summary>
    /// When based on a namespace hierarchy, the Qualified Name is 
    /// the combination of the names of the containing namespaces starting at the root, and including the name of the 
    /// named element itself. The namespaces and the element name are seperated by '::'.
    ///
    /// consists of the name of the element preceded by the namespace in which that name is defined. The construction of
    /// a namespace name is from the name of the element preceded by the namespace in which that name is defined.
    /// The construction of a namespace name is performed recursively, starting at the root level and containied within the
    /// outermost namespace. The names are separated by the characters '::' (two colons).
    ///</summary>
    public string? QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    /// <summary>
    /// The Comments made directly on the Element.
    /// </summary>
    public List<IComment>? OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    /// <summary>
    /// The Elements owned by this element.
    /// </summary>
    public List<IRedefinableElement>? OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    /// <summary>
    /// The Element that owns this element.
    /// </summary>
    public IRedefinableElement? Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// The formal template parameter that owns this parameterable element. A parameterable element may be owned by at most one template parameter.
    /// </summary>
    public ITemplateParameter? OwningTemplateParameter
    {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }

    /// <summary>
    /// The formal template parameter that owns this parameterable element.
    /// </summary>
    public ITemplateParameter? TemplateParameter
    {
        get => _templateParameter;
        set => _templateParameter = value;
    }


    /// <summary>
    /// The languages corresponding to the bodies expressions in the body list, which are necessary to interpret the body text. If language is empty, then the language used for the expression is unspecified. Languages may be natural (e.g., English) or formal (e.g., OCL).
    /// </summary>
    public List<string>? Language
    {
        get => _language;
        set => _language = value;
    }

    /// <summary>
    /// Specifies the result value of the OpaqueExpression.
    /// </summary>
    public IParameter? Result
    {
        get => _result;
        set => _result = value;
    }

    /// <summary>
    /// Collection fields start empty, so a new expression that is never loaded saves no body or
    /// language elements. Single references stay null until loaded or assigned.
    /// </summary>
    private List<string>? _body = [];
    private List<string>? _language = [];
    private IParameter? _result;
    private IType? _type;
    private VisibilityKind? _visibility;
    private List<IDependency>? _clientDependency = [];
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    private string? _qualifiedName;
    private List<IComment>? _ownedComment = [];
    private List<IRedefinableElement>? _ownedElement = [];
    private IRedefinableElement? _owner;
    private ITemplateParameter? _owningTemplateParameter;
    private ITemplateParameter? _templateParameter;
}
