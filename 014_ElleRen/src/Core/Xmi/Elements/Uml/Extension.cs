/*
 * Represents a UML Extension element that is read from and written to XMI. Single-valued members
 * live in private fields and multi-valued members in lists. The public properties are the one
 * store: the explicit interface implementations for the association, classifier, namespace,
 * named-element and template views all forward to them, so every view reads and writes the same
 * data. The static Load overloads either use what XmiElement.Load returns or build a new Extension
 * and fill it through LoadContent, which loads base data first and then each member under its XMI
 * name. SaveContent writes the boolean flags as attributes, then base data, then the non-null
 * single members and each list under the same names.
 */
namespace ElleRen.Core.Xmi.Elements.Uml;

using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

/// <summary>
/// Besides IExtension, the class serves the IAssociation, IRelationship, IClassifier, IElement,
/// INamespace, IType, ITemplateableElement, IRedefinableElement, INamedElement and
/// IParameterableElement views through the explicit implementations further down. Code that holds
/// any of those interfaces therefore changes the same fields as code that holds an Extension.
/// </summary>
public class Extension : XmiElement, IExtension
{
    #region Data

    /// <summary>
    /// Backing fields for the single-valued and boolean members. The references start as null and
    /// the flags as false, so a freshly constructed Extension that is never loaded saves every flag
    /// as false and leaves out every single-valued child.
    /// </summary>
    private bool _isRequired;
    private IClass? _metaclass;
    private IExtensionEnd? _ownedEnd;
    private bool _isDerived;
    private bool _isAbstract;
    private bool _isFinalSpecialization;
    private IRedefinableTemplateSignature? _ownedTemplateSignature;
    private ICollaborationUse? _representation;
    private IClassifierTemplateParameter? _templateParameter;
    private IRedefinableElement? _owner;
    private IPackage? _package;
    private bool _isLeaf;

    #endregion

    #region Properties

    /// <summary>
    /// Saved as the "isRequired" attribute. LoadContent reads it from either an attribute or a
    /// child element of that name.
    /// </summary>
    public bool IsRequired
    {
        get { return _isRequired; }
        set { _isRequired = value; }
    }

    public IClass? Metaclass
    {
        get { return _metaclass; }
        set { _metaclass = value; }
    }

    /// <summary>
    /// Typed as a single IExtensionEnd. The IAssociation view below exposes it as a list, so the
    /// two views differ in shape but share this one field.
    /// </summary>
    public IExtensionEnd? OwnedEnd
    {
        get { return _ownedEnd; }
        set { _ownedEnd = value; }
    }

    /// <summary>
    /// Each list-valued member starts as an empty list, so a new Extension can be read and saved
    /// without null checks. LoadContent replaces these lists with new instances rather than adding
    /// to them, so a reference to the old list taken before loading no longer reflects the
    /// element's contents.
    /// </summary>
    private List<IType> _endType = new List<IType>();

    public List<IType> EndType
    {
        get { return _endType; }
        set { _endType = value; }
    }

    public bool IsDerived
    {
        get { return _isDerived; }
        set { _isDerived = value; }
    }

    private List<IProperty> _memberEnd = new List<IProperty>();

    public List<IProperty> MemberEnd
    {
        get { return _memberEnd; }
        set { _memberEnd = value; }
    }

    private List<IProperty> _navigableOwnedEnd = new List<IProperty>();

    public List<IProperty> NavigableOwnedEnd
    {
        get { return _navigableOwnedEnd; }
        set { _navigableOwnedEnd = value; }
    }

    private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> RelatedElement
    {
        get { return _relatedElement; }
        set { _relatedElement = value; }
    }

    private List<IProperty> _attribute = new List<IProperty>();

    public List<IProperty> Attribute
    {
        get { return _attribute; }
        set { _attribute = value; }
    }

    private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();

    public List<ICollaborationUse> CollaborationUse
    {
        get { return _collaborationUse; }
        set { _collaborationUse = value; }
    }

    private List<IFeature> _feature = new List<IFeature>();

    public List<IFeature> Feature
    {
        get { return _feature; }
        set { _feature = value; }
    }

    private List<IClassifier> _general = new List<IClassifier>();

    public List<IClassifier> General
    {
        get { return _general; }
        set { _general = value; }
    }

    private List<IGeneralization> _generalization = new List<IGeneralization>();

    public List<IGeneralization> Generalization
    {
        get { return _generalization; }
        set { _generalization = value; }
    }

    private List<INamedElement> _inheritedMember = new List<INamedElement>();

    public List<INamedElement> InheritedMember
    {
        get { return _inheritedMember; }
        set { _inheritedMember = value; }
    }

    public bool IsAbstract
    {
        get { return _isAbstract; }
        set { _isAbstract = value; }
    }

    public bool IsFinalSpecialization
    {
        get { return _isFinalSpecialization; }
        set { _isFinalSpecialization = value; }
    }

    public IRedefinableTemplateSignature? OwnedTemplateSignature
    {
        get { return _ownedTemplateSignature; }
        set { _ownedTemplateSignature = value; }
    }

    private List<IUseCase> _ownedUseCase = new List<IUseCase>();

    public List<IUseCase> OwnedUseCase
    {
        get { return _ownedUseCase; }
        set { _ownedUseCase = value; }
    }

    private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();

    public List<IGeneralizationSet> PowertypeExtent
    {
        get { return _powertypeExtent; }
        set { _powertypeExtent = value; }
    }

    private List<IClassifier> _redefinedClassifier = new List<IClassifier>();

    public List<IClassifier> RedefinedClassifier
    {
        get { return _redefinedClassifier; }
        set { _redefinedClassifier = value; }
    }

    public ICollaborationUse? Representation
    {
        get { return _representation; }
        set { _representation = value; }
    }

    private List<ISubstitution> _substitution = new List<ISubstitution>();

    public List<ISubstitution> Substitution
    {
        get { return _substitution; }
        set { _substitution = value; }
    }

    public IClassifierTemplateParameter? TemplateParameter
    {
        get { return _templateParameter; }
        set { _templateParameter = value; }
    }

    private List<IUseCase> _useCase = new List<IUseCase>();

    public List<IUseCase> UseCase
    {
        get { return _useCase; }
        set { _useCase = value; }
    }

    private List<IComment> _ownedComment = new List<IComment>();

    public List<IComment> OwnedComment
    {
        get { return _ownedComment; }
        set { _ownedComment = value; }
    }

    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> OwnedElement
    {
        get { return _ownedElement; }
        set { _ownedElement = value; }
    }

    public IRedefinableElement? Owner
    {
        get { return _owner; }
        set { _owner = value; }
    }

    private List<IElementImport> _elementImport = new List<IElementImport>();

    public List<IElementImport> ElementImport
    {
        get { return _elementImport; }
        set { _elementImport = value; }
    }

    private List<IPackageableElement> _importedMember = new List<IPackageableElement>();

    public List<IPackageableElement> ImportedMember
    {
        get { return _importedMember; }
        set { _importedMember = value; }
    }

    private List<INamedElement> _member = new List<INamedElement>();

    public List<INamedElement> Member
    {
        get { return _member; }
        set { _member = value; }
    }

    private List<INamedElement> _ownedMember = new List<INamedElement>();

    public List<INamedElement> OwnedMember
    {
        get { return _ownedMember; }
        set { _ownedMember = value; }
    }

    private List<IConstraint> _ownedRule = new List<IConstraint>();

    public List<IConstraint> OwnedRule
    {
        get { return _ownedRule; }
        set { _ownedRule = value; }
    }

    private List<IPackageImport> _packageImport = new List<IPackageImport>();

    public List<IPackageImport> PackageImport
    {
        get { return _packageImport; }
        set { _packageImport = value; }
    }

    public IPackage? Package
    {
        get { return _package; }
        set { _package = value; }
    }

    private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();

    public List<ITemplateBinding> TemplateBinding
    {
        get { return _templateBinding; }
        set { _templateBinding = value; }
    }

    public bool IsLeaf
    {
        get { return _isLeaf; }
        set { _isLeaf = value; }
    }

    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

    public List<IRedefinableElement> RedefinedElement
    {
        get { return _redefinedElement; }
        set { _redefinedElement = value; }
    }

    private List<IClassifier> _redefinitionContext = new List<IClassifier>();

    public List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }

    private List<IDependency> _clientDependency = new List<IDependency>();

    public List<IDependency> ClientDependency
    {
        get { return _clientDependency; }
        set { _clientDependency = value; }
    }

    /// <summary>
    /// These fields are declared among the properties rather than in the Data region. They work the
    /// same way as the fields above.
    /// </summary>
    private IStringExpression? _nameExpression;

    public IStringExpression? NameExpression
    {
        get { return _nameExpression; }
        set { _nameExpression = value; }
    }

    private INamespace? _namespace;
    private string? _qualifiedName;
    private VisibilityKind? _visibility;
    private ITemplateParameter? _owningTemplateParameter;

    public INamespace? Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    /// <summary>
    /// Kept exactly as loaded or set. Nothing here builds it from Namespace and Name, so changing
    /// either of those leaves this value as it was.
    /// </summary>
    public string? QualifiedName
    {
        get { return _qualifiedName; }
        set { _qualifiedName = value; }
    }

    /// <summary>
    /// Nullable, so an unset visibility can be told apart from any set value. SaveContent writes it
    /// only when it is non-null.
    /// </summary>
    public VisibilityKind? Visibility
    {
        get { return _visibility; }
        set { _visibility = value; }
    }

    public ITemplateParameter? OwningTemplateParameter
    {
        get { return _owningTemplateParameter; }
        set { _owningTemplateParameter = value; }
    }

    #endregion

    #region Interface implementations

    /// <summary>
    /// The explicit implementations from here on forward to the public properties of the same name.
    /// Changing what a public property stores therefore changes every interface view of it as well.
    /// </summary>
    List<IType> IAssociation.EndType
    {
        get { return EndType; }
        set { EndType = value; }
    }

    bool IAssociation.IsDerived
    {
        get { return IsDerived; }
        set { IsDerived = value; }
    }

    List<IProperty> IAssociation.MemberEnd
    {
        get { return MemberEnd; }
        set { MemberEnd = value; }
    }

    List<IProperty> IAssociation.NavigableOwnedEnd
    {
        get { return NavigableOwnedEnd; }
        set { NavigableOwnedEnd = value; }
    }

    /// <summary>
    /// IAssociation expects a list of properties, but this class keeps one ExtensionEnd. The getter
    /// builds a new one-element list on each call, so adding to or removing from the returned list
    /// does not change the Extension. The setter keeps only the first item: a list of two ends
    /// stores the first, and an empty list sets OwnedEnd to null.
    /// </summary>
    List<IProperty> IAssociation.OwnedEnd
    {
        get { return new List<IProperty> { OwnedEnd! }; }
        set { OwnedEnd = (IExtensionEnd?)value.FirstOrDefault(); }
    }

    List<IRedefinableElement> IRelationship.RelatedElement
    {
        get { return RelatedElement; }
        set { RelatedElement = value; }
    }

    List<IProperty> IClassifier.Attribute
    {
        get { return Attribute; }
        set { Attribute = value; }
    }

    List<ICollaborationUse> IClassifier.CollaborationUse
    {
        get { return CollaborationUse; }
        set { CollaborationUse = value; }
    }

    List<IFeature> IClassifier.Feature
    {
        get { return Feature; }
        set { Feature = value; }
    }

    List<IClassifier> IClassifier.General
    {
        get { return General; }
        set { General = value; }
    }

    List<IGeneralization> IClassifier.Generalization
    {
        get { return Generalization; }
        set { Generalization = value; }
    }

    List<INamedElement> IClassifier.InheritedMember
    {
        get { return InheritedMember; }
        set { InheritedMember = value; }
    }

    bool IClassifier.IsAbstract
    {
        get { return IsAbstract; }
        set { IsAbstract = value; }
    }

    bool IClassifier.IsFinalSpecialization
    {
        get { return IsFinalSpecialization; }
        set { IsFinalSpecialization = value; }
    }

    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature
    {
        get { return OwnedTemplateSignature; }
        set { OwnedTemplateSignature = value; }
    }

    List<IUseCase> IClassifier.OwnedUseCase
    {
        get { return OwnedUseCase; }
        set { OwnedUseCase = value; }
    }

    List<IGeneralizationSet> IClassifier.PowertypeExtent
    {
        get { return PowertypeExtent; }
        set { PowertypeExtent = value; }
    }

    List<IClassifier> IClassifier.RedefinedClassifier
    {
        get { return RedefinedClassifier; }
        set { RedefinedClassifier = value; }
    }

    ICollaborationUse? IClassifier.Representation
    {
        get { return Representation; }
        set { Representation = value; }
    }

    List<ISubstitution> IClassifier.Substitution
    {
        get { return Substitution; }
        set { Substitution = value; }
    }

    IClassifierTemplateParameter? IClassifier.TemplateParameter
    {
        get { return TemplateParameter; }
        set { TemplateParameter = value; }
    }

    List<IUseCase> IClassifier.UseCase
    {
        get { return UseCase; }
        set { UseCase = value; }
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

    List<IElementImport> INamespace.ElementImport
    {
        get { return ElementImport; }
        set { ElementImport = value; }
    }

    List<IPackageableElement> INamespace.ImportedMember
    {
        get { return ImportedMember; }
        set { ImportedMember = value; }
    }

    List<INamedElement> INamespace.Member
    {
        get { return Member; }
        set { Member = value; }
    }

    List<INamedElement> INamespace.OwnedMember
    {
        get { return OwnedMember; }
        set { OwnedMember = value; }
    }

    List<IConstraint> INamespace.OwnedRule
    {
        get { return OwnedRule; }
        set { OwnedRule = value; }
    }

    List<IPackageImport> INamespace.PackageImport
    {
        get { return PackageImport; }
        set { PackageImport = value; }
    }

    IPackage? IType.Package
    {
        get { return Package; }
        set { Package = value; }
    }

    /// <summary>
    /// The field holds the narrower IRedefinableTemplateSignature, so the setter casts the general
    /// ITemplateSignature it receives. A null value passes through the cast as null.
    /// </summary>
    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature
    {
        get { return OwnedTemplateSignature; }
        set { OwnedTemplateSignature = (IRedefinableTemplateSignature?)value; }
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding
    {
        get { return TemplateBinding; }
        set { TemplateBinding = value; }
    }

    bool IRedefinableElement.IsLeaf
    {
        get { return IsLeaf; }
        set { IsLeaf = value; }
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get { return RedefinedElement; }
        set { RedefinedElement = value; }
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get { return RedefinitionContext; }
        set { RedefinitionContext = value; }
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    /// <summary>
    /// Name is not declared in this class; it is inherited from XmiElement. LoadContent assigns it
    /// from the "name" attribute or element.
    /// </summary>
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
        get { return Namespace; }
        set { Namespace = value; }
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

    ITemplateParameter? IParameterableElement.OwningTemplateParameter
    {
        get { return OwningTemplateParameter; }
        set { OwningTemplateParameter = value; }
    }

    /// <summary>
    /// Shares the TemplateParameter field with the IClassifier view. The setter narrows to
    /// IClassifierTemplateParameter, and a null passes through as null.
    /// </summary>
    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get { return TemplateParameter; }
        set { TemplateParameter = (IClassifierTemplateParameter?)value; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Internal, so code outside the assembly obtains instances only through the Load methods.
    /// Tagging XmiType as UmlExtension records the element's kind for the base class.
    /// </summary>
    internal Extension(XmiFile file, XmiElement? parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlExtension;
    }

    #endregion

    #region Load/Save methods

    /// <summary>
    /// Resolves the member called name under parentXElem. The member can be a child element, which
    /// is parsed in full, or an attribute, which is treated as a reference. Returns null when
    /// parentXElem is null or when neither form is present.
    /// </summary>
    public static IExtension? Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // XmiElement.Load is tried first. A new Extension is built only when its result is null or
        // is not an IExtension.
        var item = XmiElement.Load(file, owner, parentXElem, name) as IExtension;

        if (item == null)
        {
            // Neither a child element nor an attribute of this name exists, so there is nothing to
            // build and null is returned.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            // The owner becomes the parent of the new element, which ties it to the element that
            // declared the member.
            item = new Extension(file, owner);

            // see if this is a reference
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // Used only when there is an attribute and no child element. For example, <x
                // metaclass="id1"/> stores "id1" as a reference to resolve later. If both forms
                // are present, the else branch parses the child element and the attribute is
                // ignored.
                item.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                (item as Extension)?.LoadContent(parentXElem.Element(name));
            }
        }

        return item;
    }

    /// <summary>
    /// Used by list loading, where xelem is already the element to parse rather than a parent that
    /// holds it. There is no attribute form here, so the result is either what XmiElement.Load
    /// returns or a newly parsed Extension.
    /// </summary>
    public static IExtension? Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        var item = XmiElement.Load(file, owner, xelem) as IExtension;

        if (item == null)
        {
            item = new Extension(file, owner);
            (item as Extension)?.LoadContent(xelem);
        }

        return item;
    }

    /// <summary>
    /// Fills this instance from xelem and replaces every member it touches. A null element leaves
    /// the instance unchanged.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }

        // Base data loads first, so the inherited state is already set before the local members
        // are loaded.
        base.LoadContent(xelem); // load all base data

        // load local data
        IsRequired = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isRequired"));

        // Single-valued members are loaded through the Load(file, owner, parent, name) form of
        // their own type. Each one can therefore be an inline child element or an attribute
        // reference, and it is null when neither is present.
        Metaclass = Class.Load(File, this, xelem, "metaclass");

        OwnedEnd = ExtensionEnd.Load(File, this, xelem, "ownedEnd");

        // LoadList receives a factory for each child element. Each factory calls the two-argument
        // Load overload of the matching type with the element itself. Fully qualified type names
        // are used where a property of this class has the same name as the type.
        EndType = XmiElement.LoadList<IType>(File, this, xelem, "endType",
            (file, parent, elem) => { return Type.Load(file, parent, elem); });

        IsDerived = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));

        MemberEnd = XmiElement.LoadList<IProperty>(File, this, xelem, "memberEnd",
            (file, parent, elem) => { return Property.Load(file, parent, elem); });

        NavigableOwnedEnd = XmiElement.LoadList<IProperty>(File, this, xelem, "navigableOwnedEnd",
            (file, parent, elem) => { return Property.Load(file, parent, elem); });

        RelatedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "relatedElement",
            (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });

        Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute",
            (file, parent, elem) => { return Property.Load(file, parent, elem); });

        CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });

        Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });

        General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general",
            (file, parent, elem) => { return Classifier.Load(file, parent, elem); });

        Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });

        InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember",
            (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });

        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));

        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));

        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

        OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });

        PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem); });

        RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier",
            (file, parent, elem) => { return Classifier.Load(file, parent, elem); });

        Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");

        Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });

        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");

        UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });

        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });

        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
            (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });

        // Owner is read from an "owner" entry in the XML. It is separate from the parent passed to
        // the constructor, and the two can differ.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");

        ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });

        ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember",
            (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });

        Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member",
            (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });

        OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember",
            (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });

        OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });

        PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });

        Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");

        TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });

        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));

        RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
            (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });

        RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
            (file, parent, elem) => { return Classifier.Load(file, parent, elem); });

        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency",
            (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });

        // Read as a plain string from either an attribute or a child element, with no reference
        // lookup, and stored into the inherited Name.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");

        // VisibilityKind has its own static Load, so visibility goes through the same name lookup
        // as the other single members rather than through plain string parsing.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }

    /// <summary>
    /// Writes this element's content in the same order as the loaded fields, for XmlTextWriter
    /// output. The five flags are written straight from their fields, and the remaining members are
    /// written through their properties.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // An XmlWriter accepts attributes only before any child content of the current element.
        // These five flags are written before base.SaveContent and before the child elements below
        // so that no element content comes ahead of them.
        xw.WriteAttributeString("isRequired", XmlUtils.BooleanToString(_isRequired));
        xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(_isDerived));
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

        // Base data goes between the local attributes and the local child elements, which matches
        // the order in which LoadContent reads it.
        base.SaveContent(xw); // save all base data

        // save local data
        Metaclass?.Save(xw, "metaclass");

        // Single-valued members are written only when non-null. A missing child then loads back as
        // null, because Load returns null when neither an element nor an attribute of that name
        // exists.
        OwnedEnd?.Save(xw, "ownedEnd");

        // Each list goes through SaveArray under the same name that LoadContent passes to
        // LoadList, so a saved list loads back into the matching property.
        SaveArray(xw, "endType", EndType);

        SaveArray(xw, "memberEnd", MemberEnd);

        SaveArray(xw, "navigableOwnedEnd", NavigableOwnedEnd);

        SaveArray(xw, "relatedElement", RelatedElement);

        SaveArray(xw, "attribute", Attribute);

        SaveArray(xw, "collaborationUse", CollaborationUse);

        SaveArray(xw, "feature", Feature);

        SaveArray(xw, "general", General);

        SaveArray(xw, "generalization", Generalization);

        SaveArray(xw, "inheritedMember", InheritedMember);

        OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");

        SaveArray(xw, "ownedUseCase", OwnedUseCase);

        SaveArray(xw, "powertypeExtent", PowertypeExtent);

        SaveArray(xw, "redefinedClassifier", RedefinedClassifier);

        Representation?.Save(xw, "representation");

        SaveArray(xw, "substitution", Substitution);

        TemplateParameter?.Save(xw, "templateParameter");

        SaveArray(xw, "useCase", UseCase);

        SaveArray(xw, "ownedComment", OwnedComment);

        SaveArray(xw, "ownedElement", OwnedElement);

        Owner?.Save(xw, "owner");

        SaveArray(xw, "elementImport", ElementImport);

        SaveArray(xw, "importedMember", ImportedMember);

        SaveArray(xw, "member", Member);

        SaveArray(xw, "ownedMember", OwnedMember);

        SaveArray(xw, "ownedRule", OwnedRule);

        SaveArray(xw, "packageImport", PackageImport);

        Package?.Save(xw, "package");

        SaveArray(xw, "templateBinding", TemplateBinding);

        SaveArray(xw, "redefinedElement", RedefinedElement);

        SaveArray(xw, "redefinitionContext", RedefinitionContext);

        SaveArray(xw, "clientDependency", ClientDependency);

        NameExpression?.Save(xw, "nameExpression");

        Namespace?.Save(xw, "namespace");

        // Written as a child element and only when set. LoadContent accepts either an attribute or
        // an element, so both forms read back into QualifiedName.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        // A null Visibility writes nothing, and on reload it stays null because
        // VisibilityKind.Load finds no entry.
        Visibility?.Save(xw, "visibility");

        // The last local member written. It matches the last member that LoadContent reads.
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
    }

    #endregion
}
