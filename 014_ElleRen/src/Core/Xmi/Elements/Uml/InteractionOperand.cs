/*
 * Reads one interaction operand from an XMI document and writes it back. The two static Load
 * overloads obtain an instance, LoadContent fills its properties from an XElement, and SaveContent
 * writes them out again in a fixed order. Each property is a plain accessor over a field. The
 * explicit interface members forward to those same public properties, so a value set through
 * either view lands in one shared field. Child and referenced elements are built by the Load
 * methods of their own element classes, with this operand passed as their parent.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class InteractionOperand : XmiElement, IInteractionOperand
{
    /// <summary>
    /// Single-valued members start as null. SaveContent skips them while they stay null, so an
    /// absent guard, owner or namespace writes nothing.
    /// </summary>
    private IInteractionConstraint _guard;
    private IInteraction _enclosingInteraction;
    private IInteractionOperand _enclosingOperand;
    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;
    private IRedefinableElement _owner;

    public List<IInteractionFragment> Fragment
    {
        get => _fragment;
        set => _fragment = value;
    }
    public IInteractionConstraint Guard
    {
        get => _guard;
        set => _guard = value;
    }
    public List<ILifeline> Covered
    {
        get => _covered;
        set => _covered = value;
    }
    public IInteraction EnclosingInteraction
    {
        get => _enclosingInteraction;
        set => _enclosingInteraction = value;
    }
    public IInteractionOperand EnclosingOperand
    {
        get => _enclosingOperand;
        set => _enclosingOperand = value;
    }
    public List<IGeneralOrdering> GeneralOrdering
    {
        get => _generalOrdering;
        set => _generalOrdering = value;
    }
    public List<IElementImport> ElementImport
    {
        get => _elementImport;
        set => _elementImport = value;
    }
    public List<IPackageableElement> ImportedMember
    {
        get => _importedMember;
        set => _importedMember = value;
    }
    public List<INamedElement> Member
    {
        get => _member;
        set => _member = value;
    }
    public List<INamedElement> OwnedMember
    {
        get => _ownedMember;
        set => _ownedMember = value;
    }
    public List<IConstraint> OwnedRule
    {
        get => _ownedRule;
        set => _ownedRule = value;
    }
    public List<IPackageImport> PackageImport
    {
        get => _packageImport;
        set => _packageImport = value;
    }
    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }
    public IStringExpression NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }
    public INamespace Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }
    public string QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }
    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }
    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }
    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }
    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// Each list field starts as an empty list, so a freshly constructed operand returns usable
    /// lists before LoadContent runs. LoadContent then assigns new lists in their place rather than
    /// adding to these.
    /// </summary>
    private List<IInteractionFragment> _fragment = new List<IInteractionFragment>();
    private List<ILifeline> _covered = new List<ILifeline>();
    private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();
    private List<IElementImport> _elementImport = new List<IElementImport>();
    private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
    private List<INamedElement> _member = new List<INamedElement>();
    private List<INamedElement> _ownedMember = new List<INamedElement>();
    private List<IConstraint> _ownedRule = new List<IConstraint>();
    private List<IPackageImport> _packageImport = new List<IPackageImport>();
    private List<IDependency> _clientDependency = new List<IDependency>();
    private List<IComment> _ownedComment = new List<IComment>();
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    #region IInteractionOperand Interface Implementation

    /// <summary>
    /// These explicit implementations route the interface members to the public properties rather
    /// than to the fields. Reading or writing through IInteractionFragment, INamespace,
    /// INamedElement or IElement therefore shows the same values as the class's own properties.
    /// </summary>
    List<ILifeline> IInteractionFragment.Covered { get => Covered; set => Covered = value; }

    IInteraction IInteractionFragment.EnclosingInteraction { get => EnclosingInteraction; set => EnclosingInteraction = value; }

    IInteractionOperand IInteractionFragment.EnclosingOperand { get => EnclosingOperand; set => EnclosingOperand = value; }

    List<IGeneralOrdering> IInteractionFragment.GeneralOrdering { get => GeneralOrdering; set => GeneralOrdering = value; }

    List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
    List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }

    List<INamedElement> INamespace.Member { get => Member; set => Member = value; }

    List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }

    List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }

    List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Name has no field in this class. It forwards to the inherited Name, which LoadContent also
    /// sets.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

    #endregion

    /// <summary>
    /// The constructor is internal, so code outside the assembly has to go through the static Load
    /// methods. XmiType is set after the base constructor has run.
    /// </summary>
    internal InteractionOperand(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlInteractionOperand;
    }

    /// <summary>
    /// Resolves a named member of parentXElem, which can be given either as a child element or as
    /// an attribute. A null parent yields null without touching the base loader.
    /// </summary>
    public static new IInteractionOperand Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }
        // The base loader is tried first. Because of the `as` cast, a result of another type
        // counts the same as no result and leads to a new operand being built.
        IInteractionOperand x = XmiElement.Load(file, owner, parentXElem, name) as IInteractionOperand;
        if (x == null)
        {
            // When neither a child element nor an attribute carries this name, the result is null.
            // An optional member that is absent in the XML therefore stays null on the owner.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }
            x = new InteractionOperand(file, owner);
            // An attribute alone is taken as a reference: `<x enclosingOperand="id1"/>` yields a
            // new operand that only records "id1". When a child element exists, its content is
            // loaded instead, even if an attribute of the same name is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                x.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((InteractionOperand)x).LoadContent(parentXElem.Element(name));
            }
        }
        return x;
    }

    /// <summary>
    /// Unlike the named overload, this one treats xelem itself as the operand's XML. It is the form
    /// passed to LoadList for list entries.
    /// </summary>
    public static new IInteractionOperand Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }
        IInteractionOperand x = XmiElement.Load(file, owner, xelem) as IInteractionOperand;
        if (x == null)
        {
            x = new InteractionOperand(file, owner);
            ((InteractionOperand)x).LoadContent(xelem);
        }
        return x;
    }

    /// <summary>
    /// A null element leaves every property as it was.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null)
        {
            return;
        }
        // The base content is loaded before this class's own members, so inherited state is in
        // place before any child loader receives `this` as its parent.
        base.LoadContent(xelem);
        Fragment = LoadList<IInteractionFragment>(File, this, xelem, "fragment", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InteractionFragment.Load(file, parent, elem));
        Guard = ElleRen.Core.Xmi.Elements.Uml.InteractionConstraint.Load(File, this, xelem, "guard");
        Covered = LoadList<ILifeline>(File, this, xelem, "covered", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Lifeline.Load(file, parent, elem));
        EnclosingInteraction = ElleRen.Core.Xmi.Elements.Uml.Interaction.Load(File, this, xelem, "enclosingInteraction");
        // Recurses through this class's own named Load, so a nested enclosingOperand is resolved
        // by the same attribute-or-element rules.
        EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
        GeneralOrdering = LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem));
        ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
        ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageableElement.Load(file, parent, elem));
        Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
        OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));
        OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem));
        PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem));
        // Name and QualifiedName are read as plain strings, from either an attribute or a child
        // element of that name.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));
        Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes the base content first, then each member in the same order LoadContent reads them.
    /// Lists go through SaveArray, and single references are skipped when null.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        base.SaveContent(xw);
        SaveArray(xw, "fragment", Fragment);
        Guard?.Save(xw, "guard");
        SaveArray(xw, "covered", Covered);
        EnclosingInteraction?.Save(xw, "enclosingInteraction");
        EnclosingOperand?.Save(xw, "enclosingOperand");
        SaveArray(xw, "generalOrdering", GeneralOrdering);
        SaveArray(xw, "elementImport", ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", PackageImport);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is always written as a child element, even when it was read from an
        // attribute. It is omitted only when it is null.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
    }
}
