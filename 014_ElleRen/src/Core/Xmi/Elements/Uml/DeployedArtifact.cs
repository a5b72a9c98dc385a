/*
 * Represents a deployed artifact in an XMI model tree: it reads its named-element and element
 * members from an XElement and writes them back through an XmlTextWriter. Each interface member is
 * implemented explicitly and forwards to a public property, so both views share one backing field.
 * The static Load overloads first ask XmiElement.Load for an existing IDeployedArtifact and build
 * a new instance only when that yields none. LoadContent then fills the properties, and
 * SaveContent writes the same members in the same sequence, without Name, which this class does
 * not write.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class DeployedArtifact : XmiElement, IDeployedArtifact
{
    /// <summary>
    /// Explicit interface member that forwards to the public property, so code holding an
    /// INamedElement and code holding a DeployedArtifact read and replace the same list.
    /// </summary>
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Starts as an empty list so callers can add to it before any load; the setter can still
    /// replace it, including with null.
    /// </summary>
    private List<IDependency> _clientDependency = new List<IDependency>();
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

    /// <summary>
    /// Forwards to the Name member inherited from XmiElement; this class declares no field for it.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }

    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    private IStringExpression _nameExpression;
    public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

    INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
    private INamespace _namespace;
    public INamespace Namespace { get => _namespace; set => _namespace = value; }

    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    private string _qualifiedName;
    public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    private VisibilityKind _visibility;
    public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    private List<IComment> _ownedComment = new List<IComment>();
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    private IRedefinableElement _owner;
    public IRedefinableElement Owner { get => _owner; set => _owner = value; }

    /// <summary>
    /// Only passes the file and parent to the base constructor; the properties stay at their
    /// defaults until LoadContent or a setter fills them.
    /// </summary>
    public DeployedArtifact(XmiFile file, XmiElement parent) : base(file, parent)
    {
    }

    /// <summary>
    /// Resolves the member called name under parentXElem: a result from XmiElement.Load is returned
    /// as is, otherwise a child element of that name is parsed in full, and an attribute of that
    /// name with no child element becomes a reference. Returns null when parentXElem is null or
    /// neither form is present.
    /// </summary>
    public static IDeployedArtifact Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null) { return null; }
        // The as-cast also turns a result of another element type into null, which sends it down
        // the build-new path below.
        IDeployedArtifact element = XmiElement.Load(file, owner, parentXElem, name) as IDeployedArtifact;
        if (element == null)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            // When both a child element and an attribute exist, the element wins, because the
            // branch below takes the attribute only when the element is absent.
            element = new DeployedArtifact(file, owner);
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // Example: the parent carries an attribute called name and no matching child, so
                // only the attribute's value is recorded as a reference and no content is loaded.
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((DeployedArtifact)element).LoadContent(parentXElem.Element(name));
            }
        }

        return element;
    }

    /// <summary>
    /// Same lookup-then-build pattern for a node that is itself the artifact, so there is no
    /// attribute form to check.
    /// </summary>
    public static IDeployedArtifact Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null) { return null; }
        IDeployedArtifact element = XmiElement.Load(file, owner, xelem) as IDeployedArtifact;
        if (element == null)
        {
            element = new DeployedArtifact(file, owner);
            ((DeployedArtifact)element).LoadContent(xelem);
        }
        return element;
    }

    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null) { return; }
        // Base content is loaded first so the common XmiElement state is in place before the
        // member values are read.
        base.LoadContent(xelem);
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Reads the value from either an attribute or a child element called name, so both
        // serialized forms are accepted.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        // Single-valued members below go through null-conditional calls, so an unset
        // NameExpression, Namespace, Visibility or Owner produces no XML at all.
        SaveArray(xw, "clientDependency", ClientDependency);
        ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement)Namespace)?.Save(xw, "namespace");
        // Written as a plain child element; LoadContent reads that form back because it takes
        // qualifiedName from an attribute or an element.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        ((IXmiElement)Owner)?.Save(xw, "owner");
    }
}
