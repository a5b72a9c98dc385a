/*
 * Signal is an XMI model element that holds the UML classifier, namespace, named-element and
 * template properties as mutable fields. It reads them from a LINQ to XML tree and writes them
 * back through an XmlTextWriter. The static Load overloads first let the base XmiElement.Load
 * produce an element. If that result is not an ISignal, they build a new Signal and either record
 * a reference taken from an attribute or fill it through LoadContent. LoadContent runs the base
 * loader first and then replaces every property. SaveContent writes three boolean attributes
 * before base.SaveContent, then nested child elements.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml;

public class Signal : XmiElement, ISignal
{
    /// <summary>
    /// Every collection starts empty, so a Signal that never went through LoadContent exposes empty
    /// lists rather than null. The public setters swap in a new list object, so code holding an
    /// earlier list keeps the old instance.
    /// </summary>
    private List<IProperty> _ownedAttribute = new List<IProperty>();
    private List<IProperty> _attribute = new List<IProperty>();
    private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
    private List<IFeature> _feature = new List<IFeature>();
    private List<IClassifier> _general = new List<IClassifier>();
    private List<IGeneralization> _generalization = new List<IGeneralization>();
    private List<INamedElement> _inheritedMember = new List<INamedElement>();
    /// <summary>
    /// These three flags default to false and are written by SaveContent on every save, so a Signal
    /// loaded without them is saved with explicit false values.
    /// </summary>
    private bool _isAbstract;
    private bool _isFinalSpecialization;
    /// <summary>
    /// Single-valued references are nullable, and SaveContent emits nothing for any of them that is
    /// still null.
    /// </summary>
    private IRedefinableTemplateSignature? _ownedTemplateSignature;
    private List<IUseCase> _ownedUseCase = new List<IUseCase>();
    private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
    private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
    private ICollaborationUse? _representation;
    private List<ISubstitution> _substitution = new List<ISubstitution>();
    private IClassifierTemplateParameter? _templateParameter;
    private List<IUseCase> _useCase = new List<IUseCase>();
    private List<IElementImport> _elementImport = new List<IElementImport>();
    private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
    private List<INamedElement> _member = new List<INamedElement>();
    private List<INamedElement> _ownedMember = new List<INamedElement>();
    private List<IConstraint> _ownedRule = new List<IConstraint>();
    private List<IPackageImport> _packageImport = new List<IPackageImport>();
    private IPackage? _package;
    private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    private List<IDependency> _clientDependency = new List<IDependency>();
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    /// <summary>
    /// Kept as a plain string; it is only written out as a child element when it is non-null.
    /// </summary>
    private string? _qualifiedName;
    private VisibilityKind? _visibility;
    private List<IComment> _ownedComment = new List<IComment>();
    /// <summary>
    /// Owned elements and the owner are typed as IRedefinableElement here, so anything assigned
    /// through these members must implement that interface.
    /// </summary>
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    private IRedefinableElement? _owner;
    private ITemplateParameter? _owningTemplateParameter;

    /// <summary>
    /// The public properties are plain pass-throughs to the fields, with no validation, copying or
    /// change notification; assigning null is accepted.
    /// </summary>
    public List<IProperty> OwnedAttribute
    {
        get => _ownedAttribute;
        set => _ownedAttribute = value;
    }

    public List<IProperty> Attribute
    {
        get => _attribute;
        set => _attribute = value;
    }
    public List<ICollaborationUse> CollaborationUse
    {
        get => _collaborationUse;
        set => _collaborationUse = value;
    }

    public List<IFeature> Feature
    {
        get => _feature;
        set => _feature = value;
    }

    public List<IClassifier> General
    {
        get => _general;
        set => _general = value;
    }

    public List<IGeneralization> Generalization
    {
        get => _generalization;
        set => _generalization = value;
    }

    public List<INamedElement> InheritedMember
    {
        get => _inheritedMember;
        set => _inheritedMember = value;
    }
    public bool IsAbstract
    {
        get => _isAbstract;
        set => _isAbstract = value;
    }

    public bool IsFinalSpecialization
    {
        get => _isFinalSpecialization;
        set => _isFinalSpecialization = value;
    }

    public IRedefinableTemplateSignature? OwnedTemplateSignature
    {
        get => _ownedTemplateSignature;
        set => _ownedTemplateSignature = value;
    }

    public List<IUseCase> OwnedUseCase
    {
        get => _ownedUseCase;
        set => _ownedUseCase = value;
    }

    public List<IGeneralizationSet> PowertypeExtent
    {
        get => _powertypeExtent;
        set => _powertypeExtent = value;
    }

    public List<IClassifier> RedefinedClassifier
    {
        get => _redefinedClassifier;
        set => _redefinedClassifier = value;
    }

    public ICollaborationUse? Representation
    {
        get => _representation;
        set => _representation = value;
    }

    public List<ISubstitution> Substitution
    {
        get => _substitution;
        set => _substitution = value;
    }

    public IClassifierTemplateParameter? TemplateParameter
    {
        get => _templateParameter;
        set => _templateParameter = value;
    }

    public List<IUseCase> UseCase
    {
        get => _useCase;
        set => _useCase = value;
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

    public IPackage? Package
    {
        get => _package;
        set => _package = value;
    }

    public List<ITemplateBinding> TemplateBinding
    {
        get => _templateBinding;
        set => _templateBinding = value;
    }

    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }

    public List<IRedefinableElement> RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }

    public List<IClassifier> RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }

    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    public IStringExpression? NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    public INamespace? Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    public string? QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    public VisibilityKind? Visibility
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

    public IRedefinableElement? Owner
    {
        get => _owner;
        set => _owner = value;
    }

    public ITemplateParameter? OwningTemplateParameter
    {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }

    /// <summary>
    /// The explicit interface members forward to the public properties, so access through
    /// IClassifier, INamespace, IElement and the others reads and writes the same fields as access
    /// through Signal itself.
    /// </summary>
    List<IProperty> IClassifier.Attribute
    {
        get => Attribute;
        set => Attribute = value;
    }

    List<ICollaborationUse> IClassifier.CollaborationUse
    {
        get => CollaborationUse;
        set => CollaborationUse = value;
    }

    List<IFeature> IClassifier.Feature
    {
        get => Feature;
        set => Feature = value;
    }

    List<IClassifier> IClassifier.General
    {
        get => General;
        set => General = value;
    }

    List<IGeneralization> IClassifier.Generalization
    {
        get => Generalization;
        set => Generalization = value;
    }

    List<INamedElement> IClassifier.InheritedMember
    {
        get => InheritedMember;
        set => InheritedMember = value;
    }

    bool IClassifier.IsAbstract
    {
        get => IsAbstract;
        set => IsAbstract = value;
    }

    bool IClassifier.IsFinalSpecialization
    {
        get => IsFinalSpecialization;
        set => IsFinalSpecialization = value;
    }

    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }

    List<IUseCase> IClassifier.OwnedUseCase
    {
        get => OwnedUseCase;
        set => OwnedUseCase = value;
    }

    List<IGeneralizationSet> IClassifier.PowertypeExtent
    {
        get => PowertypeExtent;
        set => PowertypeExtent = value;
    }

    List<IClassifier> IClassifier.RedefinedClassifier
    {
        get => RedefinedClassifier;
        set => RedefinedClassifier = value;
    }

    ICollaborationUse? IClassifier.Representation
    {
        get => Representation;
        set => Representation = value;
    }

    List<ISubstitution> IClassifier.Substitution
    {
        get => Substitution;
        set => Substitution = value;
    }

    IClassifierTemplateParameter? IClassifier.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

    List<IUseCase> IClassifier.UseCase
    {
        get => UseCase;
        set => UseCase = value;
    }

    List<IElementImport> INamespace.ElementImport
    {
        get => ElementImport;
        set => ElementImport = value;
    }

    List<IPackageableElement> INamespace.ImportedMember
    {
        get => ImportedMember;
        set => ImportedMember = value;
    }

    List<INamedElement> INamespace.Member
    {
        get => Member;
        set => Member = value;
    }

    List<INamedElement> INamespace.OwnedMember
    {
        get => OwnedMember;
        set => OwnedMember = value;
    }

    List<IConstraint> INamespace.OwnedRule
    {
        get => OwnedRule;
        set => OwnedRule = value;
    }

    List<IPackageImport> INamespace.PackageImport
    {
        get => PackageImport;
        set => PackageImport = value;
    }

    /// <summary>
    /// IType.Package and the public Package property share one field, so setting either changes
    /// what SaveContent writes under "package".
    /// </summary>
    IPackage? IType.Package
    {
        get => Package;
        set => Package = value;
    }

    /// <summary>
    /// The setter casts the incoming ITemplateSignature to IRedefinableTemplateSignature. Null
    /// passes through, but a signature object that does not implement that interface makes the
    /// explicit cast throw InvalidCastException.
    /// </summary>
    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value;
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding
    {
        get => TemplateBinding;
        set => TemplateBinding = value;
    }

    bool IRedefinableElement.IsLeaf
    {
        get => IsLeaf;
        set => IsLeaf = value;
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get => RedefinedElement;
        set => RedefinedElement = value;
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Name is not declared in this class; the interface member forwards to the inherited Name
    /// property that LoadContent also fills.
    /// </summary>
    string? INamedElement.Name
    {
        get => Name;
        set => Name = value;
    }

    IStringExpression? INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }

    INamespace? INamedElement.Namespace
    {
        get => Namespace;
        set => Namespace = value;
    }

    string? INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    VisibilityKind? INamedElement.Visibility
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

    /// <summary>
    /// Owner is exposed through IElement with the same IRedefinableElement type as the field, so no
    /// cast is involved here.
    /// </summary>
    IRedefinableElement? IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }

    ITemplateParameter? IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    /// <summary>
    /// IParameterableElement.TemplateParameter shares its field with IClassifier.TemplateParameter.
    /// The setter casts to IClassifierTemplateParameter, which throws for a non-null parameter of
    /// another kind.
    /// </summary>
    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get => TemplateParameter;
        set => TemplateParameter = (IClassifierTemplateParameter?)value;
    }
    /// <summary>
    /// The constructor is internal, so outside code gets instances through the static Load methods.
    /// Setting XmiType tags the element as a UML signal for the rest of the XMI handling.
    /// </summary>
    internal Signal(XmiFile file, XmiElement? parent) : base(file, parent)
    {
        XmiType = XmiType.UmlSignal;
    }

    /// <summary>
    /// Loads the member called name from under parentXElem, whether it is a child element or an
    /// attribute, and returns null when there is nothing to load.
    /// </summary>
    public static ISignal? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }
        // The base loader gets the first chance. If it yields something that already implements
        // ISignal, that instance is returned unchanged and none of the branches below run.
        if (XmiElement.Load(file, owner, parentXElem, name) is not ISignal element)
        {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)  //this is all so that if a reference is to a nonexistent element in the xml, the element won't get created due to SetReferenceFromAttribute
            {
                return null;
            }
            // The new Signal takes owner as its parent, the same object later passed as parent to
            // its own children.
            element = new Signal(file, owner);

            // With only an attribute present, its value is kept as a reference and no content is
            // loaded. For example, a parent with representation="abc" and no representation child
            // ends here with SetReferenceFromAttribute("abc"). When a child element exists, even
            // alongside an attribute, the else branch loads the child's content instead.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
            ((Signal)element).LoadContent(parentXElem.Element(name));
            }
        }

        // The result is either the element returned by the base loader or the freshly built
        // Signal, never a different ISignal.
        return element;
    }

    /// <summary>
    /// Unlike the named overload, xelem is the signal's own element, so there is no
    /// attribute-reference path. A non-null xelem always yields a Signal whose content was loaded,
    /// unless the base loader already returned an ISignal.
    /// </summary>
    public static ISignal? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null; 
        }
        if (XmiElement.Load(file, owner, xelem) is not ISignal element)
        {
            element = new Signal(file, owner);
            ((Signal)element).LoadContent(xelem);
        }
        return element;
    }

    /// <summary>
    /// A null element returns early and leaves every property as it was. Otherwise each property is
    /// overwritten, including with empty or null results when the XML lacks that member.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }
        // The inherited content is loaded before the Signal-specific members, so anything the base
        // sets up is in place when the members below are read.
        base.LoadContent(xelem);
        // Each LoadList call replaces the whole list with what it builds from the entries of that
        // name. Passing this as parent makes every nested element belong to this Signal.
        OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
        CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
        Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
        General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
        InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        // GetAttributeOrElementValue accepts the flag either as an attribute or as a child
        // element. That matches SaveContent, which writes the flags as attributes.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        // Single-valued members use the name-based Load overloads, which return null when neither
        // a child element nor an attribute of that name exists. A missing member therefore clears
        // any earlier value.
        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
        PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => { return GeneralizationSet.Load(file, parent, elem); });
        RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
        ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
        ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });
        Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
        OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
        PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
        Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
        // Name and qualifiedName are read as raw strings, so either may end up null when the XML
        // does not carry them.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility goes through VisibilityKind's own loader rather than the string helpers.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
        // Owner and the owning template parameter are loaded last, with this as parent like every
        // other member.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }
    /// <summary>
    /// Writes this Signal's content into an element whose start tag the caller has already opened.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // The three flags must be written while the start tag is still open, because XmlWriter
        // rejects attributes after child content. Moving them after base.SaveContent would fail as
        // soon as that call wrote an element.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        // Lists go out through SaveArray under the same names LoadContent reads, so a saved Signal
        // can be loaded back member by member.
        SaveArray(xw, "ownedAttribute", this.OwnedAttribute);
        SaveArray(xw, "attribute", this.Attribute);
        SaveArray(xw, "collaborationUse", this.CollaborationUse);
        SaveArray(xw, "feature", this.Feature);
        SaveArray(xw, "general", this.General);
        SaveArray(xw, "generalization", this.Generalization);
        // The single-valued references mixed in below are cast to IXmiElement and saved only when
        // non-null. An unset reference leaves no element at all, not an empty one.
        SaveArray(xw, "inheritedMember", this.InheritedMember);
        ((IXmiElement?)this.OwnedTemplateSignature)?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", this.OwnedUseCase);
        SaveArray(xw, "powertypeExtent", this.PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", this.RedefinedClassifier);
        ((IXmiElement?)this.Representation)?.Save(xw, "representation");
        SaveArray(xw, "substitution", this.Substitution);
        ((IXmiElement?)this.TemplateParameter)?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", this.UseCase);
        SaveArray(xw, "elementImport", this.ElementImport);
        SaveArray(xw, "importedMember", this.ImportedMember);
        SaveArray(xw, "member", this.Member);
        SaveArray(xw, "ownedMember", this.OwnedMember);
        SaveArray(xw, "ownedRule", this.OwnedRule);
        SaveArray(xw, "packageImport", this.PackageImport);
        ((IXmiElement?)this.Package)?.Save(xw, "package");
        SaveArray(xw, "templateBinding", this.TemplateBinding);
        SaveArray(xw, "redefinedElement", this.RedefinedElement);
        SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
        SaveArray(xw, "clientDependency", this.ClientDependency);
        ((IXmiElement?)this.NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement?)this.Namespace)?.Save(xw, "namespace");
        // qualifiedName is written as a child element, not an attribute. LoadContent reads either
        // form, so the round trip still works.
        if (this.QualifiedName != null) 
        { 
            xw.WriteElementString("qualifiedName", this.QualifiedName);
        }
        // Visibility is skipped entirely when null, and otherwise writes itself under the
        // "visibility" name.
        this.Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", this.OwnedComment);
        // Owned elements and the owner are saved last, after comments, in the same order
        // LoadContent reads them.
        SaveArray(xw, "ownedElement", this.OwnedElement);
        ((IXmiElement?)this.Owner)?.Save(xw, "owner");
        ((IXmiElement?)this.OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
    }
}
