/*
 * Models a UML deployment as an XMI element that implements the members of IDependency,
 * IDirectedRelationship, IRelationship, IElement, IParameterableElement and INamedElement, holding
 * its configurations, deployed artifacts and target location alongside those relationship and
 * naming members. Interface members are implemented explicitly and forward to public properties,
 * so every view shares one backing field. The Load overloads reuse what XmiElement.Load returns
 * when it is an IDeployment and otherwise build a new Deployment, either as a bare reference from
 * an attribute or by running LoadContent on a child element. SaveContent writes the members back
 * in the order LoadContent reads them, without Name.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Deployment : XmiElement, IDeployment
{
    /// <summary>
    /// The deployment's own members have no explicit forwarders here, so the public properties
    /// serve any interface that declares them.
    /// </summary>
    private List<IDeploymentSpecification> _configuration = new List<IDeploymentSpecification>();
    public List<IDeploymentSpecification> Configuration { get => _configuration; set => this._configuration = value; }

    private List<IDeployedArtifact> _deployedArtifact = new List<IDeployedArtifact>();
    /// <summary>
    /// The property shares its name with the DeployedArtifact class, which is why LoadContent
    /// qualifies the class as Uml.DeployedArtifact.
    /// </summary>
    public List<IDeployedArtifact> DeployedArtifact { get => _deployedArtifact; set => this._deployedArtifact = value; }

    private IDeploymentTarget _location;
    public IDeploymentTarget Location { get => _location; set => this._location = value; }

    /// <summary>
    /// Explicit IDependency member that forwards to Client, so the interface view and the class
    /// view read and replace the same list.
    /// </summary>
    List<INamedElement> IDependency.Client { get => this.Client; set => this.Client = value; }
    private List<INamedElement> _client = new List<INamedElement>();
    public List<INamedElement> Client { get => _client; set => this._client = value; }

    List<INamedElement> IDependency.Supplier { get => Supplier; set => Supplier = value; }
    private List<INamedElement> _supplier = new List<INamedElement>();
    public List<INamedElement> Supplier { get => _supplier; set => this._supplier = value; }

    /// <summary>
    /// Source and Target forward the same way for IDirectedRelationship, and RelatedElement below
    /// does so for IRelationship.
    /// </summary>
    List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }
    private List<IRedefinableElement> _source = new List<IRedefinableElement>();
    public List<IRedefinableElement> Source { get => _source; set => this._source = value; }

    List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }
    private List<IRedefinableElement> _target = new List<IRedefinableElement>();
    public List<IRedefinableElement> Target { get => _target; set => this._target = value; }

    /// <summary>
    /// One field backs both the public Visibility and the explicit INamedElement.Visibility further
    /// down, so setting either changes the other.
    /// </summary>
    private VisibilityKind _visibility;
    public VisibilityKind Visibility { get => _visibility; set => this._visibility = value; }

    List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }
    private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> RelatedElement { get => _relatedElement; set => this._relatedElement = value; }

    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    private List<IComment> _ownedComment = new List<IComment>();
    public List<IComment> OwnedComment { get => _ownedComment; set => this._ownedComment = value; }

    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => this._ownedElement = value; }

    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    private IRedefinableElement _owner;
    public IRedefinableElement Owner { get => _owner; set => this._owner = value; }

    /// <summary>
    /// Both template-parameter members forward to public properties so IParameterableElement
    /// callers see the values LoadContent fills.
    /// </summary>
    ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
    private ITemplateParameter _owningTemplateParameter;

    public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => this._owningTemplateParameter = value; }

    ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
    private ITemplateParameter _templateParameter;
    public ITemplateParameter TemplateParameter { get => _templateParameter; set => this._templateParameter = value; }

    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    private List<IDependency> _clientDependency = new List<IDependency>();
    public List<IDependency> ClientDependency { get => _clientDependency; set => this._clientDependency = value; }

    /// <summary>
    /// Forwards to the Name member inherited from XmiElement; this class declares no field for it.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }

    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    private IStringExpression _nameExpression;
    public IStringExpression NameExpression { get => _nameExpression; set => this._nameExpression = value; }

    INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
    private INamespace _namespace;
    public INamespace Namespace { get => _namespace; set => this._namespace = value; }

    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    private string _qualifiedName;
    public string QualifiedName { get => _qualifiedName; set => this._qualifiedName = value; }

    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

    /// <summary>
    /// Internal, so code outside the assembly cannot call it directly and goes through Load; the
    /// XmiType tag is set at construction, before any content is read.
    /// </summary>
    internal Deployment(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlDeployment;
    }

    /// <summary>
    /// Resolves the member called name under parentXElem: a result from XmiElement.Load that is an
    /// IDeployment is returned as is; otherwise null comes back when neither a child element nor an
    /// attribute of that name exists.
    /// </summary>
    public static IDeployment Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null) { return null; }
        IDeployment element = XmiElement.Load(file, owner, parentXElem, name) as IDeployment;
        if (element == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            // A fresh Deployment is built only after the presence check, so this method allocates
            // none for an absent member.
            element = new Deployment(file, owner);
            // The attribute-only case becomes a reference; if a child element exists, even
            // alongside an attribute, the element is parsed in full.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((Deployment)element).LoadContent(parentXElem.Element(name));
            }
        }

        return element;
    }

    /// <summary>
    /// For a node that is the deployment itself: reuse what XmiElement.Load yields, else build a
    /// new one and load it; a null node gives null.
    /// </summary>
    public static IDeployment Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null) { return null; }
        IDeployment element = XmiElement.Load(file, owner, xelem) as IDeployment;
        if (element == null)
        {
            element = new Deployment(file, owner);
            ((Deployment)element).LoadContent(xelem);
        }
        return element;
    }

    protected override void LoadContent(XElement xelem)
    {
        // A null node leaves every property at its current value, including the empty default
        // lists.
        if (xelem == null) { return; }
        // Base content is read first so the shared XmiElement state exists before the members that
        // follow.
        base.LoadContent(xelem);
        // The deployment's own members come first, then the dependency, directed-relationship,
        // relationship, element, parameterable-element and named-element members; SaveContent
        // repeats this sequence.
        Configuration = LoadList<IDeploymentSpecification>(File, this, xelem, "configuration", (file, parent, elem) => DeploymentSpecification.Load(file, parent, elem));
        DeployedArtifact = LoadList<IDeployedArtifact>(File, this, xelem, "deployedArtifact", (file, parent, elem) => Uml.DeployedArtifact.Load(file, parent, elem));
        Location = DeploymentTarget.Load(File, this, xelem, "location");
        // Client and Supplier both use NamedElement.Load, so each list entry is an INamedElement.
        Client = LoadList<INamedElement>(File, this, xelem, "client", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        Supplier = LoadList<INamedElement>(File, this, xelem, "supplier", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        Source = LoadList<IRedefinableElement>(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Target = LoadList<IRedefinableElement>(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        // Visibility is read once here and serves both the relationship and named-element views
        // through the one backing field.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        RelatedElement = LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        // The Uml prefix is needed because the TemplateParameter and Namespace properties of this
        // class hide the class names of the same spelling.
        OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName accept either an attribute or a child element, so both serialized
        // forms load.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // Base content goes first so the writer emits the shared XmiElement output before the
        // members below.
        base.SaveContent(xw);
        SaveArray(xw, "configuration", Configuration);
        SaveArray(xw, "deployedArtifact", DeployedArtifact);
        ((IXmiElement)Location)?.Save(xw, "location");
        SaveArray(xw, "client", Client);
        SaveArray(xw, "supplier", Supplier);
        SaveArray(xw, "source", Source);
        SaveArray(xw, "target", Target);
        // Visibility is saved once even though two interfaces expose it, because they share one
        // field.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "relatedElement", RelatedElement);
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        ((IXmiElement)Owner)?.Save(xw, "owner");
        ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
        ((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
        SaveArray(xw, "clientDependency", ClientDependency);
        ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement)Namespace)?.Save(xw, "namespace");
        // QualifiedName is written as a child element and left out when null; LoadContent reads
        // that element form back.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
    }
}
