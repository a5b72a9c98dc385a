/*
 * Maps a UML use case between XMI markup and an in-memory object, and exposes its data through the
 * UML interfaces the class implements. The static Load overloads first ask XmiElement.Load for an
 * existing result and only build a new UseCase when that gives nothing usable. Content then flows
 * through LoadContent, which calls the base loader and then fills every property from a same-named
 * attribute or child element. SaveContent writes the same properties back, attributes before any
 * child content. Explicit interface members forward to the public properties, so each property has
 * exactly one backing field whichever interface view is used.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Represents a use case.
/// </summary>
public class UseCase : XmiElement, IUseCase
{

    #region Private Old Variables
    /// <summary>
    /// Every list field starts as an empty list through a collection expression, so a UseCase built
    /// by the constructor alone reports empty collections, not null; LoadContent later replaces
    /// each one with the result of LoadList.
    /// </summary>
    private List<IExtend> _extend = [];
    private List<IExtensionPoint> _extensionPoint = [];
    private List<IInclude> _include = [];
    private List<IClassifier> _subject = [];
    /// <summary>
    /// Single-valued references such as this one start as null and stay null unless LoadContent or
    /// a caller assigns them; SaveContent writes nothing for a null reference.
    /// </summary>
    private IBehavior? _classifierBehavior;
    private List<IInterfaceRealization> _interfaceRealization = [];
    private List<IBehavior> _ownedBehavior = [];
    private List<IProperty> _attribute = [];
    private List<ICollaborationUse> _collaborationUse = [];
    private List<IFeature> _feature = [];
    private List<IClassifier> _general = [];
    private List<IGeneralization> _generalization = [];
    private List<INamedElement> _inheritedMember = [];
    /// <summary>
    /// The three booleans default to false and are overwritten in LoadContent with
    /// XmlUtils.GetBoolean applied to the attribute or element value of the same name.
    /// </summary>
    private bool _isAbstract;
    private bool _isFinalSpecialization;
    private IRedefinableTemplateSignature? _ownedTemplateSignature;
    private List<IUseCase> _ownedUseCase = [];
    private List<IGeneralizationSet> _powertypeExtent = [];
    private List<IClassifier> _redefinedClassifier = [];
    private ICollaborationUse? _representation;
    private List<ISubstitution> _substitution = [];
    private IClassifierTemplateParameter? _templateParameter;
    private List<IUseCase> _useCase = [];
    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];
    private IPackage? _package;
    private List<ITemplateBinding> _templateBinding = [];
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];
    private List<IDependency> _clientDependency = [];
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    /// <summary>
    /// Kept as a plain string rather than an element reference, so SaveContent writes it as element
    /// text and LoadContent reads it back as text.
    /// </summary>
    private string? _qualifiedName;
    /// <summary>
    /// Nullable so that an absent visibility can be told apart from any set value; SaveContent
    /// skips it when null.
    /// </summary>
    private VisibilityKind? _visibility;
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement? _owner;
    private ITemplateParameter? _owningTemplateParameter;
    #endregion

    // Properties
    /// <summary>
    /// Specifies the extend relationships owned by this use case.
    /// </summary>
    public List<IExtend> Extend { get => _extend; set => _extend = value; }
    /// <summary>
    /// Specifies the locations in a flow of events where extensions can be inserted.
    /// </summary>
    public List<IExtensionPoint> ExtensionPoint { get => _extensionPoint; set => _extensionPoint = value; }
    /// <summary>
    /// Specifies the include relationships owned by this use case.
    /// </summary>
    public List<IInclude> Include { get => _include; set => _include = value; }
    /// <summary>
    /// Specifies the set of classifiers (i.e., case subjects) to which this use case applies.
    /// </summary>
    public List<IClassifier> Subject { get => _subject; set => _subject = value; }
    
    /// <summary>
    /// Each explicit interface member reads and writes through its public counterpart, so a value
    /// set through IBehavioredClassifier, IClassifier or INamespace is the same value later seen
    /// through the class or any other interface.
    /// </summary>
    IBehavior? IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior; set => ClassifierBehavior = value; }
    public IBehavior? ClassifierBehavior { get => _classifierBehavior; set => _classifierBehavior = value; }
    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => this.InterfaceRealization; set => this.InterfaceRealization = value; }
    public List<IInterfaceRealization> InterfaceRealization { get => _interfaceRealization; set => _interfaceRealization = value; }
    List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior; set => OwnedBehavior = value; }
    public List<IBehavior> OwnedBehavior { get => _ownedBehavior; set => _ownedBehavior = value; }
    List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }
    public List<IProperty> Attribute { get => _attribute; set => _attribute = value; }
    List<ICollaborationUse> IClassifier.CollaborationUse { get => this.CollaborationUse; set => this.CollaborationUse = value; }
    public List<ICollaborationUse> CollaborationUse { get => _collaborationUse; set => _collaborationUse = value; }
    List<IFeature> IClassifier.Feature { get => this.Feature; set => this.Feature = value; }
    public List<IFeature> Feature { get => _feature; set => _feature = value; }
    List<IClassifier> IClassifier.General { get => General; set => General = value; }
    public List<IClassifier> General { get => _general; set => _general = value; }
    List<IGeneralization> IClassifier.Generalization { get => this.Generalization; set => this.Generalization = value; }
    public List<IGeneralization> Generalization { get => _generalization; set => _generalization = value; }
    List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }
    public List<INamedElement> InheritedMember { get => _inheritedMember; set => _inheritedMember = value; }
    bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }
    public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }
    bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }
    public bool IsFinalSpecialization { get => _isFinalSpecialization; set => _isFinalSpecialization = value; }
    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
    public IRedefinableTemplateSignature? OwnedTemplateSignature { get => _ownedTemplateSignature; set => _ownedTemplateSignature = value; }
    List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }
    public List<IUseCase> OwnedUseCase { get => _ownedUseCase; set => _ownedUseCase = value; }
    List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }
    public List<IGeneralizationSet> PowertypeExtent { get => _powertypeExtent; set => _powertypeExtent = value; }
    List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }
    public List<IClassifier> RedefinedClassifier { get => _redefinedClassifier; set => _redefinedClassifier = value; }
    ICollaborationUse? IClassifier.Representation { get => Representation; set => Representation = value; }
    public ICollaborationUse? Representation { get => _representation; set => _representation = value; }
    List<ISubstitution> IClassifier.Substitution { get => this.Substitution; set => this.Substitution = value; }
    public List<ISubstitution> Substitution { get => _substitution; set => _substitution = value; }
    IClassifierTemplateParameter? IClassifier.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = value; }
    public IClassifierTemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
    /// <summary>
    /// The public property cannot be named UseCase because C# forbids a member with the same name
    /// as its enclosing type, so IClassifier.UseCase maps onto UseCaseValue, which LoadContent and
    /// SaveContent use with the "useCase" tag.
    /// </summary>
    List<IUseCase> IClassifier.UseCase { get => UseCaseValue; set => UseCaseValue = value; }
    public List<IUseCase> UseCaseValue { get => _useCase; set => _useCase = value; }
    List<IElementImport> INamespace.ElementImport { get => this.ElementImport; set => this.ElementImport = value; }
    public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value; }
    List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
    public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value; }
    List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
    public List<INamedElement> Member { get => _member; set => _member = value; }
    List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
    public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
    List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
    public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value; }
    List<IPackageImport> INamespace.PackageImport { get => this.PackageImport; set => this.PackageImport = value; }
    public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value; }
    IPackage? IType.Package { get => this.Package; set => this.Package = value; }
    public IPackage? Package { get => _package; set => _package = value; }
    /// <summary>
    /// Shares _ownedTemplateSignature with IClassifier.OwnedTemplateSignature; the setter casts to
    /// IRedefinableTemplateSignature?, so null is accepted but a signature of any other runtime
    /// type throws InvalidCastException.
    /// </summary>
    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value; }
    List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => this.TemplateBinding; set => this.TemplateBinding = value; }
    public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value; }
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
    /// <summary>
    /// Forwards to Name, the same property LoadContent fills from the "name" attribute or element.
    /// </summary>
    string? INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
    INamespace? INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
    public INamespace? Namespace { get => _namespace; set => _namespace = value; }
    string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
    VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
    /// <summary>
    /// Owner and OwnedElement are typed as IRedefinableElement here, and LoadContent builds them
    /// with RedefinableElement.Load.
    /// </summary>
    IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }
    public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
    ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
    public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
    /// <summary>
    /// Shares _templateParameter with IClassifier.TemplateParameter; the setter's cast means null
    /// is accepted, while a template parameter that is not an IClassifierTemplateParameter throws
    /// InvalidCastException.
    /// </summary>
    ITemplateParameter? IParameterableElement.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = (IClassifierTemplateParameter?)value; }

    #region Constructor/Final Methods
    /// <summary>
    /// Internal, so outside the assembly instances come from the Load methods; the object is
    /// created empty and filled by LoadContent afterwards.
    /// </summary>
    internal UseCase(XmiFile file, XmiElement parent)
        : base(file, parent)
    {

        // Set after the base constructor runs so the element is tagged as a UML use case before
        // any loading.
        base.XmiType = XmiType.UmlUseCase;


    }

    /// <summary>
    /// Resolves the property called name under parentXElem, which may appear either as a child
    /// element holding the full use case or as an attribute holding a reference, for example &lt;x
    /// subject="id"/&gt; versus &lt;x&gt;&lt;subject/&gt;&lt;/x&gt;.
    /// </summary>
    public static IUseCase? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        // A null parent means nothing can be looked up, so the result is null.
        if (parentXElem == null)
        {
            return null;
        }

        // The generic loader is tried first; the as-cast turns any result that is not an IUseCase
        // into null, which sends control to the local fallback below.
        IUseCase? ret = XmiElement.Load(file, owner, parentXElem, name) as IUseCase;

        if (ret == null)
        {
            // With neither an element nor an attribute of that name, there is no use case to
            // build, so null is returned instead of an empty object.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            // The new instance is owned by owner, the element that holds the property being read.
            ret = new UseCase(file, owner);

            // The attribute path is taken only when the element is absent; if both exist, the
            // child element wins and is parsed fully.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // Stores the attribute's value as a reference through SetReferenceFromAttribute;
                // no content is parsed on this path.
                ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((UseCase)ret).LoadContent(parentXElem.Element(name));
            }
        }
        // Either the generic loader's use case, a reference-only instance, or a fully parsed new
        // instance.
        return ret;
    }

    /// <summary>
    /// Hides the base Load with a narrower IUseCase return type; unlike the named overload, xelem
    /// is the use case element itself, not its parent.
    /// </summary>
    public static new IUseCase? Load(XmiFile file, XmiElement owner, XElement? xelem)
    {
        // Null input yields null without creating an object.
        if (xelem == null)
        {
            return null;
        }

        // As in the named overload, a use case from the generic loader is returned unchanged and a
        // result of any other type is treated as absent.
        IUseCase? ret = XmiElement.Load(file, owner, xelem) as IUseCase;

        if (ret == null)
        {
            // Without a usable generic result, the element is always parsed into a new instance
            // owned by owner.
            ret = new UseCase(file, owner);
            ((UseCase)ret).LoadContent(xelem);
        }
        // Never null once xelem is non-null, because the fallback always builds an instance.
        return ret;
    }

    /// <summary>
    /// Fills every property from xelem; the reads run in a fixed sequence, and each one is
    /// independent of the others apart from sharing this as parent.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        // A null element returns early, leaving the constructor defaults (empty lists, null
        // references, false flags) untouched.
        if (xelem == null)
        {
            return;
        }


        // Runs the base loader before the use-case-specific reads so shared element data is in
        // place first.
        base.LoadContent(xelem);

        // Each LoadList call gathers the children with the given tag and builds every one with the
        // supplied factory, passing this as parent; for example, two <extend> children give two
        // IExtend items from Extend.Load.
        Extend = LoadList<IExtend>(File, this, xelem, "extend", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Extend.Load(file, parent, elem));
        ExtensionPoint = LoadList<IExtensionPoint>(File, this, xelem, "extensionPoint", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ExtensionPoint.Load(file, parent, elem));
        Include = LoadList<IInclude>(File, this, xelem, "include", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Include.Load(file, parent, elem));
        Subject = LoadList<IClassifier>(File, this, xelem, "subject", (file, parent, elem) => Classifier.Load(file, parent, elem));
        // Single-valued references use the named Load overloads, which search xelem for a child
        // element or attribute of that name and return null when neither exists.
        ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
        InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem));
        OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (file, parent, elem) => Behavior.Load(file, parent, elem));
        Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => Property.Load(file, parent, elem));
        CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));
        Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));
        General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => Classifier.Load(file, parent, elem));
        Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));
        InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        // The flag may be given as an attribute or as element text, because
        // GetAttributeOrElementValue is used rather than a direct attribute read.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        // Nested use cases recurse through this class's own element-based Load, so each one is
        // built through the same path with this use case as its owner.
        OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => Load(file, parent, elem));
        PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));
        RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
        Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        // Also loaded with this class's own Load, so "useCase" entries become UseCase instances
        // unless the generic loader returns a use case first.
        UseCaseValue = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => Load(file, parent, elem));
        ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
        ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
        Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
        PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
        Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are read as plain strings, not as element references.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded through VisibilityKind.Load with the same named lookup as the
        // element references.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        // Owner is built from xelem like any other property, with this passed as its parent.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }
    #endregion

    /// <summary>
    /// See base class.
    /// </summary>
    /// <param name="xw">See base class.</param>
    public override void SaveContent(XmlTextWriter xw)
    {
        // Attributes go out first because XmlTextWriter accepts attributes only while the start
        // tag is still open; written after child content, they would raise an
        // InvalidOperationException.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        // LoadContent reads these three flags back through GetAttributeOrElementValue, which is
        // why writing them as attributes round-trips.
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

        // The base content follows the attributes, and all child elements written below come after
        // it.
        base.SaveContent(xw);

        // Each list is handed to SaveArray with the same tag LoadContent uses to read it, so the
        // names must stay in step on both sides.
        SaveArray(xw, "extend", Extend);
        SaveArray(xw, "extensionPoint", ExtensionPoint);
        SaveArray(xw, "include", Include);
        SaveArray(xw, "subject", Subject);
        ((IXmiElement?)ClassifierBehavior)?.Save(xw, "classifierBehavior");
        SaveArray(xw, "interfaceRealization", InterfaceRealization);
        SaveArray(xw, "ownedBehavior", OwnedBehavior);
        SaveArray(xw, "attribute", Attribute);
        SaveArray(xw, "collaborationUse", CollaborationUse);
        SaveArray(xw, "feature", Feature);
        SaveArray(xw, "general", General);
        SaveArray(xw, "generalization", Generalization);
        SaveArray(xw, "inheritedMember", InheritedMember);
        ((IXmiElement?)OwnedTemplateSignature)?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", OwnedUseCase);
        SaveArray(xw, "powertypeExtent", PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
        ((IXmiElement?)Representation)?.Save(xw, "representation");
        SaveArray(xw, "substitution", Substitution);
        ((IXmiElement?)TemplateParameter)?.Save(xw, "templateParameter");
        // Written under "useCase", the tag LoadContent reads back into UseCaseValue.
        SaveArray(xw, "useCase", UseCaseValue);
        SaveArray(xw, "elementImport", ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", PackageImport);
        ((IXmiElement?)Package)?.Save(xw, "package");
        SaveArray(xw, "templateBinding", TemplateBinding);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        ((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
        ((IXmiElement?)Namespace)?.Save(xw, "namespace");
        // QualifiedName is written only when non-null, as element text rather than an attribute;
        // LoadContent's GetAttributeOrElementValue accepts either form.
        if (this.QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", this.QualifiedName);
        }
        // A null visibility writes nothing, so nothing is emitted for an unset value.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        // OwnedElement and Owner are written last among the references, in the same order
        // LoadContent reads them.
        SaveArray(xw, "ownedElement", OwnedElement);
        ((IXmiElement?)Owner)?.Save(xw, "owner");
        ((IXmiElement?)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
    }
}
