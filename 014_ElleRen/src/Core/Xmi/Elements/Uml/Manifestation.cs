/*
 * Represents a UML manifestation that is read from and written back to an XMI document. Each
 * modelled feature sits in a private field behind a public property. Explicit interface members
 * forward to those properties, so access through an interface and access through the class share
 * one field. The static Load methods either take what XmiElement.Load yields or build a new
 * instance and fill it through LoadContent, which reads the base content first and then every
 * feature by its XMI name. SaveContent mirrors this: base content first, then each set feature in
 * a fixed order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Manifestation : XmiElement, IManifestation
{
	#region Properties
	/// <summary>
	/// The model element this manifestation uses. It is filled from the utilizedElement child or
	/// attribute on load, and it is written back only when the stored object is an IXmiElement.
	/// </summary>
	private IPackageableElement _utilizedElement;
	public IPackageableElement UtilizedElement
	{
		get => _utilizedElement;
		set => _utilizedElement = value;
	}

	/// <summary>
	/// Also reached as IAbstraction.Mapping through the forwarding member below, so both paths read
	/// and write this one field.
	/// </summary>
	private IOpaqueExpression _mapping;
	public IOpaqueExpression Mapping
	{
		get => _mapping;
		set => _mapping = value;
	}

    IOpaqueExpression Uml.IAbstraction.Mapping { get => Mapping; set => Mapping = value; }
    #endregion


    #region Collection Properties
    /// <summary>
    /// Collections start as empty lists, so a fresh instance can be added to without a null check.
    /// The setter stores whatever it is given, and LoadContent replaces the list object outright
    /// rather than adding to it.
    /// </summary>
    private List<INamedElement> _client = new List<INamedElement>();
	public List<INamedElement> Client
	{
		get => _client;
		set => _client = value;
	}

	private List<INamedElement> _supplier = new List<INamedElement>();
	public List<INamedElement> Supplier
	{
		get => _supplier;
		set => _supplier = value;
	}
    /// <summary>
    /// These forward to the public lists, so the same list object comes back whether it is reached
    /// through IDependency or through the class.
    /// </summary>
    List<INamedElement> IDependency.Client { get => Client; set => Client = value; }
    List<INamedElement> IDependency.Supplier { get => Supplier; set => Supplier = value; }

    private List<IRedefinableElement> _source = new List<IRedefinableElement>();
	public List<IRedefinableElement> Source
	{
		get => _source;
		set => _source = value;
	}

	private List<IRedefinableElement> _target = new List<IRedefinableElement>();
	public List<IRedefinableElement> Target
	{
		get => _target;
		set => _target = value;
	}
    List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }
    List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }
    #endregion


    #region Simple Properties
    private VisibilityKind _visibility;
	public VisibilityKind Visibility
	{
		get => _visibility;
		set => _visibility = value;
	}

	private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> RelatedElement
	{
		get => _relatedElement;
		set => _relatedElement = value;
	}
    List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }
    #endregion


    #region Ownership and Reference Properties
    private List<IComment> _ownedComment = new List<IComment>();
	public List<IComment> OwnedComment
	{
		get => _ownedComment;
		set => _ownedComment = value;
	}
	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
	public List<IRedefinableElement> OwnedElement
	{
		get => _ownedElement;
		set => _ownedElement = value;
	}

	private IRedefinableElement _owner;
	public IRedefinableElement Owner
	{
		get => _owner;
		set => _owner = value;
	}

	private ITemplateParameter _owningTemplateParameter;
	public ITemplateParameter OwningTemplateParameter
	{
		get => _owningTemplateParameter;
		set => _owningTemplateParameter = value;
	}

	private ITemplateParameter _templateParameter;
	public ITemplateParameter TemplateParameter
	{
		get => _templateParameter;
		set => _templateParameter = value;
	}
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
    ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
    #endregion


    #region Element Properties
    private List<IDependency> _clientDependency = new List<IDependency>();
	public List<IDependency> ClientDependency
	{
		get => _clientDependency;
		set => _clientDependency = value;
	}

	private IStringExpression _nameExpression;
	public IStringExpression NameExpression
	{
		get => _nameExpression;
		set => _nameExpression = value;
	}

	private INamespace _namespace;
	public INamespace Namespace
	{
		get => _namespace;
		set => _namespace = value;
	}

	private string _qualifiedName;
	public string QualifiedName
	{
		get => _qualifiedName;
		set => _qualifiedName = value;
	}
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    #endregion


    /// <summary>
    /// Internal, so code outside the assembly gets instances through Load. It tags the element with
    /// the UML manifestation type and ties it to its file and parent before any content is read.
    /// </summary>
    internal Manifestation(XmiFile file, XmiElement? parent) : base(file, parent) { XmiType = XmiType.UmlManifestation; }

    /// <summary>
    /// Loads the feature called name beneath parentXElem. If XmiElement.Load does not produce a
    /// manifestation, a child element with that name is read in full, while a lone attribute only
    /// records a reference by its value. When both a child element and an attribute exist, the
    /// child element wins. When neither exists, the result is null.
    /// </summary>
    public static IManifestation? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null) { return null; }
        IManifestation? ret = XmiElement.Load(file, owner, parentXElem, name) as IManifestation;
        if (ret == null)
        {
            // Neither a child element nor an attribute carries this name, so there is nothing to
            // build.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
            ret = new Manifestation(file, owner);
            // Attribute-only case: the new object stands for a reference given by the attribute's
            // value, and LoadContent is not run for it.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) { ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name))); }
            else { ((Manifestation)ret).LoadContent(parentXElem.Element(name)); }
        }
        return ret;
    }

    /// <summary>
    /// Loads from xelem itself rather than from a named child. A null element yields null. A result
    /// from XmiElement.Load that is not a manifestation falls through to a new instance filled from
    /// xelem.
    /// </summary>
    public static IManifestation? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null) { return null; }
        IManifestation? ret = XmiElement.Load(file, owner, xelem) as IManifestation;
        if (ret == null)
        {
            ret = new Manifestation(file, owner);
            ((Manifestation)ret).LoadContent(xelem);
        }
        return ret;
    }

    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves the object as constructed, with empty lists and null references.
        if (xelem == null) { return; }
        base.LoadContent(xelem);
        UtilizedElement = PackageableElement.Load(File, this, xelem, "utilizedElement");
        Mapping = OpaqueExpression.Load(File, this, xelem, "mapping");
        Client = XmiElement.LoadList(File, this, xelem, "client", (XmiFile file, XmiElement? parent, XElement? elem) => NamedElement.Load(file, parent, elem));
        Supplier = XmiElement.LoadList(File, this, xelem, "supplier", (XmiFile file, XmiElement? parent, XElement? elem) => NamedElement.Load(file, parent, elem));
        Source = XmiElement.LoadList(File, this, xelem, "source", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        Target = XmiElement.LoadList(File, this, xelem, "target", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        RelatedElement = XmiElement.LoadList(File, this, xelem, "relatedElement", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement? elem) => Comment.Load(file, parent, elem));
        OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement? elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement? elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are plain strings, taken from either an attribute or a child
        // element of that name.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
    }

    /// <summary>
    /// Base content goes out first. The order of the writes below fixes the order of the feature
    /// elements in the output.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        (UtilizedElement as IXmiElement)?.Save(xw, "utilizedElement");
        (Mapping as IXmiElement)?.Save(xw, "mapping");
        SaveArray(xw, "client", Client);
        SaveArray(xw, "supplier", Supplier);
        SaveArray(xw, "source", Source);
        SaveArray(xw, "target", Target);
        // Visibility is a reference type here, so it is skipped when nothing was loaded or set.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "relatedElement", RelatedElement);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        (Owner as IXmiElement)?.Save(xw, "owner");
        (OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
        (TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
        SaveArray(xw, "clientDependency", ClientDependency);
        (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
        (Namespace as IXmiElement)?.Save(xw, "namespace");
        // Written only when set, so a missing qualified name produces no empty element.
        if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
    }
}
