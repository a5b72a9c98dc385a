/*
 * Represents a UML association class that is read from and written back to XMI, holding one
 * property for each feature of the many UML interfaces it implements. Explicit interface
 * implementations forward every interface member to the matching public property. The static Load
 * overloads either accept the element that XmiElement.Load produces or build a new instance, which
 * fills itself from a child element through LoadContent or becomes a reference when only an
 * attribute of that name exists. LoadContent reads each feature by its XMI name after the base
 * class has read its own part. SaveContent writes the features back: boolean flags as attributes
 * first, then nested elements.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Combines the class and association features of UML in one object. Each list property starts as
/// an empty list and each single-valued reference starts as null, so a freshly constructed instance
/// can be saved or added to before any load.
/// </summary>
public class AssociationClass : XmiElement, IAssociationClass
{
    /// <summary>
    /// LoadContent assigns a new list to every list property rather than adding to the existing
    /// one. A reference to one of these lists taken before a load will not see the loaded items.
    /// </summary>
    public List<IExtension> Extension { get; set; } = new();
    public bool IsAbstract { get; set; }
    public bool IsActive { get; set; }
    public List<IClassifier> NestedClassifier { get; set; } = new();
    public List<IProperty> OwnedAttribute { get; set; } = new();
    public List<IOperation> OwnedOperation { get; set; } = new();
    public List<IReception> OwnedReception { get; set; } = new();
    public List<IClass> SuperClass { get; set; } = new();
    public List<IType> EndType { get; set; } = new();
    public bool IsDerived { get; set; }
    public List<IProperty> MemberEnd { get; set; } = new();
    public List<IProperty> NavigableOwnedEnd { get; set; } = new();
    public List<IProperty> OwnedEnd { get; set; } = new();
    /// <summary>
    /// Stays null unless the source holds a classifierBehavior element or attribute; SaveContent
    /// writes nothing for it while it is null.
    /// </summary>
    public IBehavior ClassifierBehavior { get; set; }
    public List<IInterfaceRealization> InterfaceRealization { get; set; } = new();
    public List<IBehavior> OwnedBehavior { get; set; } = new();
    public List<IPort> OwnedPort { get; set; } = new();
    public List<IProperty> Attribute { get; set; } = new();
    public List<ICollaborationUse> CollaborationUse { get; set; } = new();
    public List<IFeature> Feature { get; set; } = new();
    public List<IClassifier> General { get; set; } = new();
    public List<IGeneralization> Generalization { get; set; } = new();
    public List<INamedElement> InheritedMember { get; set; } = new();
    public bool IsFinalSpecialization { get; set; }
    /// <summary>
    /// Backs both IClassifier.OwnedTemplateSignature and
    /// ITemplateableElement.OwnedTemplateSignature, so a signature assigned through either view is
    /// seen through the other.
    /// </summary>
    public IRedefinableTemplateSignature OwnedTemplateSignature { get; set; }
    public List<IUseCase> OwnedUseCase { get; set; } = new();
    public List<IGeneralizationSet> PowertypeExtent { get; set; } = new();
    public List<IClassifier> RedefinedClassifier { get; set; } = new();
    public ICollaborationUse Representation { get; set; }
    public List<ISubstitution> Substitution { get; set; } = new();
    /// <summary>
    /// Backs both IClassifier.TemplateParameter and IParameterableElement.TemplateParameter. A
    /// value set through one interface is what the other returns.
    /// </summary>
    public IClassifierTemplateParameter TemplateParameter { get; set; }
    public List<IUseCase> UseCase { get; set; } = new();
    public List<IElementImport> ElementImport { get; set; } = new();
    public List<IPackageableElement> ImportedMember { get; set; } = new();
    public List<INamedElement> Member { get; set; } = new();
    public List<INamedElement> OwnedMember { get; set; } = new();
    public List<IConstraint> OwnedRule { get; set; } = new();
    public List<IPackageImport> PackageImport { get; set; } = new();
    public IPackage Package { get; set; }
    public List<ITemplateBinding> TemplateBinding { get; set; } = new();
    public bool IsLeaf { get; set; }
    public List<IRedefinableElement> RedefinedElement { get; set; } = new();
    public List<IClassifier> RedefinitionContext { get; set; } = new();
    public List<IDependency> ClientDependency { get; set; } = new();
    public IStringExpression NameExpression { get; set; }
    public INamespace Namespace { get; set; }
    /// <summary>
    /// Kept as plain text: LoadContent reads it from an attribute or child element, and SaveContent
    /// writes it back only when it is not null.
    /// </summary>
    public string QualifiedName { get; set; }
    public VisibilityKind Visibility { get; set; }
    public List<IComment> OwnedComment { get; set; } = new();
    /// <summary>
    /// Typed as IRedefinableElement to match the IElement.OwnedElement view below, which forwards
    /// here directly.
    /// </summary>
    public List<IRedefinableElement> OwnedElement { get; set; } = new();
    public IRedefinableElement Owner { get; set; }
    public ITemplateParameter OwningTemplateParameter { get; set; }
    public List<IConnector> OwnedConnector { get; set; } = new();
    public List<IProperty> Part { get; set; } = new();
    public List<IConnectableElement> Role { get; set; } = new();
    /// <summary>
    /// Last of the backing properties. Every interface member from here down is stored in one of
    /// the properties above.
    /// </summary>
    public List<IRedefinableElement> RelatedElement { get; set; } = new();

    // Explicit interface implementations
    List<IExtension> IClass.Extension { get => Extension; set => Extension = value; }
    /// <summary>
    /// Each explicit implementation reads and writes the public property of the same name. A value
    /// set through an interface is therefore visible on the class and the other way round. Only the
    /// two setters that cast their value add any logic.
    /// </summary>
    bool IClass.IsActive { get => IsActive; set => IsActive = value; }
    List<IClassifier> IClass.NestedClassifier { get => NestedClassifier; set => NestedClassifier = value; }
    List<IOperation> IClass.OwnedOperation { get => OwnedOperation; set => OwnedOperation = value; }
    List<IReception> IClass.OwnedReception { get => OwnedReception; set => OwnedReception = value; }
    List<IClass> IClass.SuperClass { get => SuperClass; set => SuperClass = value; }
    List<IType> IAssociation.EndType { get => EndType; set => EndType = value; }
    bool IAssociation.IsDerived { get => IsDerived; set => IsDerived = value; }
    List<IProperty> IAssociation.MemberEnd { get => MemberEnd; set => MemberEnd = value; }
    List<IProperty> IAssociation.NavigableOwnedEnd { get => NavigableOwnedEnd; set => NavigableOwnedEnd = value; }
    List<IProperty> IAssociation.OwnedEnd { get => OwnedEnd; set => OwnedEnd = value; }
    IBehavior IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior; set => ClassifierBehavior = value; }
    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => InterfaceRealization; set => InterfaceRealization = value; }
    List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior; set => OwnedBehavior = value; }
    List<IPort> IEncapsulatedClassifier.OwnedPort { get => OwnedPort; set => OwnedPort = value; }
    List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }
    List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }
    List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }
    List<IClassifier> IClassifier.General { get => General; set => General = value; }
    List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }
    List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }
    bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }
    bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }
    /// <summary>
    /// Shares its storage with the ITemplateableElement view further down, which takes the wider
    /// ITemplateSignature type.
    /// </summary>
    IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
    List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }
    List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }
    List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }
    ICollaborationUse IClassifier.Representation { get => Representation; set => Representation = value; }
    List<ISubstitution> IClassifier.Substitution { get => Substitution; set => Substitution = value; }
    IClassifierTemplateParameter IClassifier.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
    List<IUseCase> IClassifier.UseCase { get => UseCase; set => UseCase = value; }
    List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
    List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
    List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
    List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
    List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
    List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }
    IPackage IType.Package { get => Package; set => Package = value; }
    /// <summary>
    /// The setter casts to IRedefinableTemplateSignature. A signature of any other type throws
    /// InvalidCastException, while null passes through and clears the shared property.
    /// </summary>
    ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
    List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }
    bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
    List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
    List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
    /// <summary>
    /// Name is not declared in this class, so this forwards to the inherited Name member, which
    /// LoadContent also fills from the "name" attribute or element.
    /// </summary>
    string INamedElement.Name { get => Name; set => Name = value; }
    IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
    INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
    /// <summary>
    /// Reads and writes the same string that LoadContent and SaveContent use, so a name set here is
    /// written back as a qualifiedName element.
    /// </summary>
    string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
    VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
    List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
    List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
    IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
    ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
    /// <summary>
    /// The setter casts to IClassifierTemplateParameter. Any other ITemplateParameter throws
    /// InvalidCastException, and null clears the property shared with the IClassifier view.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter)value; }
    List<IProperty> IStructuredClassifier.OwnedAttribute { get => OwnedAttribute; set => OwnedAttribute = value; }
    List<IConnector> IStructuredClassifier.OwnedConnector { get => OwnedConnector; set => OwnedConnector = value; }
    List<IProperty> IStructuredClassifier.Part { get => Part; set => Part = value; }
    List<IConnectableElement> IStructuredClassifier.Role { get => Role; set => Role = value; }
    /// <summary>
    /// RelatedElement is loaded and saved like the other lists, under the XMI name relatedElement.
    /// </summary>
    List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }

    /// <summary>
    /// Internal, so code outside the assembly obtains instances through the static Load methods.
    /// Setting XmiType marks the element as a UML association class for the rest of the model.
    /// </summary>
    internal AssociationClass(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlAssociationClass;
    }

    /// <summary>
    /// Loads the feature called name that sits under parentXElem, for example a property of another
    /// element whose type is an association class.
    /// </summary>
    public static IAssociationClass Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        // A missing parent gives null, without reading anything from the file.
        if (parentXElem == null)
            return null;
        // Uses the result of XmiElement.Load only when it already implements IAssociationClass. A
        // null result, or an element of another kind, falls through to building a new instance
        // here.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IAssociationClass result)
        {
            // When the parent has neither a child element nor an attribute with this name, the
            // feature is absent and the method returns null.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
            result = new AssociationClass(file, owner);
            // An attribute without a matching child element becomes a reference. For name "x", a
            // parent with x="a1" and no <x> child gives an instance whose reference is set from
            // "a1". If a child <x> exists, it is parsed in full and any attribute x is ignored.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((AssociationClass)result).LoadContent(parentXElem.Element(name));
        }
        // A non-null result is either the element from XmiElement.Load or the instance built
        // above.
        return result;
    }

    /// <summary>
    /// Loads from the association-class element itself, so no presence check by name is needed. For
    /// a non-null xelem, this overload always returns an instance.
    /// </summary>
    public static IAssociationClass Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;
        // As in the named overload, an existing result is used only if it implements
        // IAssociationClass. Otherwise a new instance is created with owner as its parent.
        if (XmiElement.Load(file, owner, xelem) is not IAssociationClass result)
        {
            result = new AssociationClass(file, owner);
            ((AssociationClass)result).LoadContent(xelem);
        }
        return result;
    }

    /// <summary>
    /// Fills every feature of this class from xelem. Single-valued features use the Load overloads
    /// that take a name, and lists go through LoadList with a factory for each item.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // A null element leaves every property as it was, including any list filled by an earlier
        // load.
        if (xelem == null)
            return;
        // The base class reads its part before this class assigns its own features. Everything
        // after this point overwrites the previous value, lists included.
        base.LoadContent(xelem);
        // Fully qualified, because inside this class the simple name Extension refers to the
        // property of that name, not to the element type whose Load is wanted. The same holds for
        // the other qualified factories below.
        Extension = LoadList(File, this, xelem, "extension", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem));
        // Each flag may come from an attribute or from a child element of the same name, and is
        // then turned into a bool by XmlUtils.GetBoolean.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
        NestedClassifier = LoadList(File, this, xelem, "nestedClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
        OwnedAttribute = LoadList(File, this, xelem, "ownedAttribute", (file, parent, elem) => Property.Load(file, parent, elem));
        OwnedOperation = LoadList(File, this, xelem, "ownedOperation", (file, parent, elem) => Operation.Load(file, parent, elem));
        OwnedReception = LoadList(File, this, xelem, "ownedReception", (file, parent, elem) => Reception.Load(file, parent, elem));
        SuperClass = LoadList(File, this, xelem, "superClass", (file, parent, elem) => Uml.Class.Load(file, parent, elem));
        EndType = LoadList(File, this, xelem, "endType", (file, parent, elem) => Type.Load(file, parent, elem));
        IsDerived = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));
        MemberEnd = LoadList(File, this, xelem, "memberEnd", (file, parent, elem) => Property.Load(file, parent, elem));
        NavigableOwnedEnd = LoadList(File, this, xelem, "navigableOwnedEnd", (file, parent, elem) => Property.Load(file, parent, elem));
        OwnedEnd = LoadList(File, this, xelem, "ownedEnd", (file, parent, elem) => Property.Load(file, parent, elem));
        // The named overload returns null when the feature is absent, so ClassifierBehavior is
        // cleared rather than kept from a previous load.
        ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
        InterfaceRealization = LoadList(File, this, xelem, "interfaceRealization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem));
        OwnedBehavior = LoadList(File, this, xelem, "ownedBehavior", (file, parent, elem) => Behavior.Load(file, parent, elem));
        OwnedPort = LoadList(File, this, xelem, "ownedPort", (file, parent, elem) => Port.Load(file, parent, elem));
        Attribute = LoadList(File, this, xelem, "attribute", (file, parent, elem) => Property.Load(file, parent, elem));
        CollaborationUse = LoadList(File, this, xelem, "collaborationUse", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));
        Feature = LoadList(File, this, xelem, "feature", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));
        General = LoadList(File, this, xelem, "general", (file, parent, elem) => Classifier.Load(file, parent, elem));
        Generalization = LoadList(File, this, xelem, "generalization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));
        InheritedMember = LoadList(File, this, xelem, "inheritedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        // Stored as IRedefinableTemplateSignature. The ITemplateableElement view therefore reads
        // this same value.
        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
        PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent", (file, parent, elem) => Uml.GeneralizationSet.Load(file, parent, elem));
        RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
        Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList(File, this, xelem, "substitution", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
        // One value that fills both template-parameter views of this class.
        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        UseCase = LoadList(File, this, xelem, "useCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
        ElementImport = LoadList(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
        ImportedMember = LoadList(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
        Member = LoadList(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedMember = LoadList(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedRule = LoadList(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
        PackageImport = LoadList(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
        // Qualified with Uml because the bare name Package refers to the property being assigned.
        Package = Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
        // Stored as the raw string read from the attribute or child element.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Loaded by name like the other single-valued features; SaveContent skips it when the
        // result is null.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        // Owner is read from the XMI like any other reference. It does not come from the owner
        // passed to Load, which is used only as the parent.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        OwnedConnector = LoadList(File, this, xelem, "ownedConnector", (file, parent, elem) => Connector.Load(file, parent, elem));
        Part = LoadList(File, this, xelem, "part", (file, parent, elem) => Property.Load(file, parent, elem));
        Role = LoadList(File, this, xelem, "role", (file, parent, elem) => ConnectableElement.Load(file, parent, elem));
        RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
    }

    /// <summary>
    /// Writes the content of an element whose start tag the caller has already written. Attributes
    /// go first, then nested elements, so the output can be read back by LoadContent.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // All five flags are written before anything else because XmlTextWriter cannot add an
        // attribute once element content has started. Moving these below base.SaveContent or any
        // SaveArray call would throw InvalidOperationException.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(IsAbstract));
        xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(IsActive));
        xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(IsDerived));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(IsFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(IsLeaf));
        // Runs after this class's attributes and before its child elements, so anything the base
        // class writes lands between the two.
        base.SaveContent(xw);
        // Every list is handed to SaveArray under the same XMI name that LoadContent reads. This
        // keeps each list able to round-trip.
        SaveArray(xw, "extension", Extension);
        SaveArray(xw, "nestedClassifier", NestedClassifier);
        SaveArray(xw, "ownedAttribute", OwnedAttribute);
        SaveArray(xw, "ownedOperation", OwnedOperation);
        SaveArray(xw, "ownedReception", OwnedReception);
        SaveArray(xw, "superClass", SuperClass);
        SaveArray(xw, "endType", EndType);
        SaveArray(xw, "memberEnd", MemberEnd);
        SaveArray(xw, "navigableOwnedEnd", NavigableOwnedEnd);
        SaveArray(xw, "ownedEnd", OwnedEnd);
        // Single-valued references are written only when set; a null reference leaves no element.
        // Load by name then returns null for it again.
        ClassifierBehavior?.Save(xw, "classifierBehavior");
        SaveArray(xw, "interfaceRealization", InterfaceRealization);
        SaveArray(xw, "ownedBehavior", OwnedBehavior);
        SaveArray(xw, "ownedPort", OwnedPort);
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
        // Written as a child element rather than an attribute. LoadContent reads it through
        // GetAttributeOrElementValue, which accepts either form.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        // Visibility is saved by its own Save method only when it is not null.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        SaveArray(xw, "ownedConnector", OwnedConnector);
        SaveArray(xw, "part", Part);
        SaveArray(xw, "role", Role);
        // Written last, after the connector, part and role lists.
        SaveArray(xw, "relatedElement", RelatedElement);
    }
}
