/*
 * Reads and writes one UML encapsulated classifier from and to XMI XML. The static Load methods
 * first try the shared XmiElement loader and return its result when it already implements
 * IEncapsulatedClassifier. Otherwise they build a new instance, which either records a reference
 * taken from an attribute value or fills itself through LoadContent. LoadContent reads base
 * content first, then every list, flag and single association from same-named attributes or child
 * elements, passing this instance as the owner of each loaded child. SaveContent writes the
 * reverse, with flags as attributes ahead of all child elements, and the explicit interface
 * members forward to the public properties so every interface view shares one storage.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Every list property starts as an empty list, so an instance made by the constructor can be
/// enumerated or saved before any loading. Single-valued references start as null and flags as
/// false.
/// </summary>
public class EncapsulatedClassifier : XmiElement, IEncapsulatedClassifier
{
  /// <summary>
  /// Backing fields for IsAbstract, IsFinalSpecialization, OwnedTemplateSignature, Representation
  /// and TemplateParameter. SaveContent reads the two flag fields directly, which gives the same
  /// values as the properties.
  /// </summary>
  private bool _isAbstract;
  private bool _isFinalSpecialization;
  private IRedefinableTemplateSignature _ownedTemplateSignature;
  private ICollaborationUse _representation;
  private IClassifierTemplateParameter _templateParameter;

  /// <summary>
  /// Only passes file and parent to the base; no XML is read here, so callers must run LoadContent
  /// or set the properties themselves.
  /// </summary>
  public EncapsulatedClassifier(XmiFile file, XmiElement parent) : base(file, parent)
  {
  }

  /// <summary>
  /// Read from and written to the "ownedPort" child elements by LoadContent and SaveContent, like
  /// the other list properties below.
  /// </summary>
  public List<IPort> OwnedPort { get; set; } = new List<IPort>();

  public List<IProperty> OwnedAttribute { get; set; } = new List<IProperty>();

  public List<IConnector> OwnedConnector { get; set; } = new List<IConnector>();

  public List<IProperty> Part { get; set; } = new List<IProperty>();

  public List<IConnectableElement> Role { get; set; } = new List<IConnectableElement>();

  public List<IProperty> Attribute { get; set; } = new List<IProperty>();

  public List<ICollaborationUse> CollaborationUse { get; set; } = new List<ICollaborationUse>();

  public List<IFeature> Feature { get; set; } = new List<IFeature>();

  public List<IClassifier> General { get; set; } = new List<IClassifier>();

  public List<IGeneralization> Generalization { get; set; } = new List<IGeneralization>();

  public List<INamedElement> InheritedMember { get; set; } = new List<INamedElement>();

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

  public IRedefinableTemplateSignature OwnedTemplateSignature
  {
    get => _ownedTemplateSignature;
    set => _ownedTemplateSignature = value;
  }

  public List<IUseCase> OwnedUseCase { get; set; } = new List<IUseCase>();

  public List<IGeneralizationSet> PowertypeExtent { get; set; } = new List<IGeneralizationSet>();

  public List<IClassifier> RedefinedClassifier { get; set; } = new List<IClassifier>();

  public ICollaborationUse Representation
  {
    get => _representation;
    set => _representation = value;
  }

  public List<ISubstitution> Substitution { get; set; } = new List<ISubstitution>();

  public IClassifierTemplateParameter TemplateParameter
  {
    get => _templateParameter;
    set => _templateParameter = value;
  }

  public List<IUseCase> UseCase { get; set; } = new List<IUseCase>();

  public List<IElementImport> ElementImport { get; set; } = new List<IElementImport>();

  public List<IPackageableElement> ImportedMember { get; set; } = new List<IPackageableElement>();

  public List<INamedElement> Member { get; set; } = new List<INamedElement>();

  public List<INamedElement> OwnedMember { get; set; } = new List<INamedElement>();

  public List<IConstraint> OwnedRule { get; set; } = new List<IConstraint>();

  public List<IPackageImport> PackageImport { get; set; } = new List<IPackageImport>();

  public IPackage Package { get; set; }

  public List<ITemplateBinding> TemplateBinding { get; set; } = new List<ITemplateBinding>();

  public bool IsLeaf { get; set; }

  public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

  public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();

  public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

  public IStringExpression NameExpression { get; set; }

  public INamespace Namespace { get; set; }

  public string QualifiedName { get; set; }

  public VisibilityKind Visibility { get; set; }

  public List<IComment> OwnedComment { get; set; } = new List<IComment>();

  public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

  public IRedefinableElement Owner { get; set; }

  public ITemplateParameter OwningTemplateParameter { get; set; }

  /// <summary>
  /// Each explicit interface member reads and assigns the matching public property. Replacing a
  /// list through any interface therefore replaces the list that SaveContent later writes.
  /// </summary>
  List<IProperty> IStructuredClassifier.OwnedAttribute
  {
    get => OwnedAttribute;
    set => OwnedAttribute = value;
  }

  List<IConnector> IStructuredClassifier.OwnedConnector
  {
    get => OwnedConnector;
    set => OwnedConnector = value;
  }

  List<IProperty> IStructuredClassifier.Part
  {
    get => Part;
    set => Part = value;
  }

  List<IConnectableElement> IStructuredClassifier.Role
  {
    get => Role;
    set => Role = value;
  }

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

  /// <summary>
  /// Goes through the public IsAbstract property and its _isAbstract field, the same storage
  /// SaveContent reads.
  /// </summary>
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

  IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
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

  ICollaborationUse IClassifier.Representation
  {
    get => Representation;
    set => Representation = value;
  }

  List<ISubstitution> IClassifier.Substitution
  {
    get => Substitution;
    set => Substitution = value;
  }

  IClassifierTemplateParameter IClassifier.TemplateParameter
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

  IPackage IType.Package
  {
    get => Package;
    set => Package = value;
  }

  /// <summary>
  /// The setter casts to IRedefinableTemplateSignature. A null value passes through, but an
  /// ITemplateSignature of any other type throws InvalidCastException.
  /// </summary>
  ITemplateSignature ITemplateableElement.OwnedTemplateSignature
  {
    get => OwnedTemplateSignature;
    set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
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
  /// Name is not declared in this class; it is the inherited member that LoadContent fills from the
  /// "name" attribute or element.
  /// </summary>
  string INamedElement.Name
  {
    get => Name;
    set => Name = value;
  }

  IStringExpression INamedElement.NameExpression
  {
    get => NameExpression;
    set => NameExpression = value;
  }

  INamespace INamedElement.Namespace
  {
    get => Namespace;
    set => Namespace = value;
  }

  string INamedElement.QualifiedName
  {
    get => QualifiedName;
    set => QualifiedName = value;
  }

  VisibilityKind INamedElement.Visibility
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

  IRedefinableElement IElement.Owner
  {
    get => Owner;
    set => Owner = value;
  }

  ITemplateParameter IParameterableElement.OwningTemplateParameter
  {
    get => OwningTemplateParameter;
    set => OwningTemplateParameter = value;
  }

  /// <summary>
  /// Shares storage with IClassifier.TemplateParameter, so both views return the same object. The
  /// setter cast throws InvalidCastException for any ITemplateParameter that is not an
  /// IClassifierTemplateParameter, while null is accepted.
  /// </summary>
  ITemplateParameter IParameterableElement.TemplateParameter
  {
    get => TemplateParameter;
    set => TemplateParameter = (IClassifierTemplateParameter)value;
  }

  /// <summary>
  /// Loads the property called name from the element parentXElem. A null parent gives null.
  /// </summary>
  public static IEncapsulatedClassifier Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
  {
    if (parentXElem is null)
      return null;

    // When the shared loader already yields an IEncapsulatedClassifier, that object is returned as
    // it is and nothing below runs.
    if (XmiElement.Load(file, owner, parentXElem, name) is not IEncapsulatedClassifier result)
    {
      // With neither a child element nor an attribute called name, the property is absent and the
      // result is null rather than an empty instance.
      if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
        return null;

      result = new EncapsulatedClassifier(file, owner);
      // An attribute alone is treated as a reference to another element. Example: for name
      // "general", <x general="a1"/> makes a new instance whose reference is set from the value
      // "a1", while <x><general>…</general></x> loads the full child. When both the element and
      // the attribute exist, the element wins.
      if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
        result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
      else
        ((EncapsulatedClassifier)result).LoadContent(parentXElem.Element(name));
    }

    return result;
  }

  /// <summary>
  /// Loads xelem itself rather than a named child. For a non-null element the result is never null,
  /// because a new instance is built whenever the shared loader gives nothing usable.
  /// </summary>
  public static IEncapsulatedClassifier Load(XmiFile file, XmiElement owner, XElement xelem)
  {
    if (xelem is null)
      return null;

    if (XmiElement.Load(file, owner, xelem) is not IEncapsulatedClassifier result)
    {
      result = new EncapsulatedClassifier(file, owner);
      ((EncapsulatedClassifier)result).LoadContent(xelem);
    }

    return result;
  }

  /// <summary>
  /// A null element leaves every property unchanged.
  /// </summary>
  protected override void LoadContent(XElement xelem)
  {
    if (xelem is null)
      return;

    // Base content is read before the members declared here.
    base.LoadContent(xelem);
    // Each list is replaced by the list LoadList returns, so any entries held before loading are
    // dropped. Passing this as the owner ties every loaded child to this classifier.
    OwnedPort = LoadList(File, this, xelem, "ownedPort", Uml.Port.Load);
    OwnedAttribute = LoadList(File, this, xelem, "ownedAttribute", Property.Load);
    OwnedConnector = LoadList(File, this, xelem, "ownedConnector", Connector.Load);
    Part = LoadList(File, this, xelem, "part", Property.Load);
    Role = LoadList(File, this, xelem, "role", ConnectableElement.Load);
    Attribute = LoadList(File, this, xelem, "attribute", Property.Load);
    CollaborationUse = LoadList(File, this, xelem, "collaborationUse", Uml.CollaborationUse.Load);
    Feature = LoadList(File, this, xelem, "feature", Uml.Feature.Load);
    General = LoadList(File, this, xelem, "general", Classifier.Load);
    Generalization = LoadList(File, this, xelem, "generalization", Uml.Generalization.Load);
    InheritedMember = LoadList(File, this, xelem, "inheritedMember", NamedElement.Load);
    // Flags accept either an attribute or a child element of the same name, converted by
    // XmlUtils.GetBoolean.
    IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
    IsFinalSpecialization =
      XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
    // Single-valued members use the named Load overloads of their types, as this class does in its
    // first Load method.
    OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
    OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase", Uml.UseCase.Load);
    PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent", GeneralizationSet.Load);
    RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier", Classifier.Load);
    Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
    Substitution = LoadList(File, this, xelem, "substitution", Uml.Substitution.Load);
    TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
    UseCase = LoadList(File, this, xelem, "useCase", Uml.UseCase.Load);
    ElementImport = LoadList(File, this, xelem, "elementImport", Uml.ElementImport.Load);
    ImportedMember = LoadList(File, this, xelem, "importedMember", PackageableElement.Load);
    Member = LoadList(File, this, xelem, "member", NamedElement.Load);
    OwnedMember = LoadList(File, this, xelem, "ownedMember", NamedElement.Load);
    OwnedRule = LoadList(File, this, xelem, "ownedRule", Constraint.Load);
    PackageImport = LoadList(File, this, xelem, "packageImport", Uml.PackageImport.Load);
    Package = Uml.Package.Load(File, this, xelem, "package");
    TemplateBinding = LoadList(File, this, xelem, "templateBinding", Uml.TemplateBinding.Load);
    IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
    RedefinedElement = LoadList(File, this, xelem, "redefinedElement", RedefinableElement.Load);
    RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", Classifier.Load);
    ClientDependency = LoadList(File, this, xelem, "clientDependency", Dependency.Load);
    // Name and QualifiedName are kept as the raw string found in the attribute or element.
    Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
    NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
    Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
    QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
    // Visibility is loaded through its own Load method instead of being parsed from text here.
    Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
    OwnedComment = LoadList(File, this, xelem, "ownedComment", Uml.Comment.Load);
    OwnedElement = LoadList(File, this, xelem, "ownedElement", RedefinableElement.Load);
    Owner = RedefinableElement.Load(File, this, xelem, "owner");
    OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
  }

  /// <summary>
  /// Writes into an element that the caller has already started. The three flags are always
  /// written, even when false.
  /// </summary>
  public override void SaveContent(System.Xml.XmlTextWriter xw)
  {
    // Attributes must come before base.SaveContent and every child element, because XmlTextWriter
    // accepts attributes only while the start tag is still open. Moving them later would make the
    // writer throw InvalidOperationException.
    xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
    xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
    xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(IsLeaf));
    base.SaveContent(xw);
    // Lists are written through SaveArray under the same names that LoadContent reads, so a saved
    // classifier can be read back.
    SaveArray(xw, "ownedPort", OwnedPort);
    SaveArray(xw, "ownedAttribute", OwnedAttribute);
    SaveArray(xw, "ownedConnector", OwnedConnector);
    SaveArray(xw, "part", Part);
    SaveArray(xw, "role", Role);
    SaveArray(xw, "attribute", Attribute);
    SaveArray(xw, "collaborationUse", CollaborationUse);
    SaveArray(xw, "feature", Feature);
    SaveArray(xw, "general", General);
    SaveArray(xw, "generalization", Generalization);
    SaveArray(xw, "inheritedMember", InheritedMember);
    // Null single-valued members are skipped with ?. so that nothing is emitted for them.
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
    // QualifiedName is written as a child element only when it is not null. LoadContent reads it
    // back from either an attribute or an element.
    if (QualifiedName is not null)
      xw.WriteElementString("qualifiedName", QualifiedName);
    // Visibility is written by its own Save method under the name "visibility", matching what
    // LoadContent reads.
    Visibility?.Save(xw, "visibility");
    SaveArray(xw, "ownedComment", OwnedComment);
    SaveArray(xw, "ownedElement", OwnedElement);
    Owner?.Save(xw, "owner");
    OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
  }
}
