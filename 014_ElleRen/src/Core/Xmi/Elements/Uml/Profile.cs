/*
 * Represents a UML profile that is read from and written back to XMI. The static Load overloads
 * either reuse what the shared XmiElement loader returns or build a new Profile, which is then
 * filled by LoadContent or turned into a reference through SetReferenceFromAttribute. LoadContent
 * runs the base loader first. It then reads each package, namespace, template and element feature
 * from the child or attribute of the matching name, building nested objects through each type's
 * own Load with this profile as their parent. SaveContent runs the base writer first and then
 * writes the same feature names in the same sequence. Each feature is held in one private field,
 * shared by its public property and, where one exists, by its explicit interface member.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class Profile : XmiElement, IProfile {

    /// <summary>
    /// The constructor is internal, so code outside the assembly gets profiles through Load. It
    /// only passes file and parent to the base and tags the element as a UML profile. Every feature
    /// keeps its field default until LoadContent runs.
    /// </summary>
    internal Profile(XmiFile file, XmiElement? parent) : base(file, parent) {
        XmiType = XmiType.UmlProfile;
    }

    /// <summary>
    /// Loads the feature called name under parentXElem. If the shared loader already returns an
    /// IProfile, that object is used as it is. Otherwise there are three cases. With neither a
    /// child element nor an attribute named name, the result is null. With only the attribute, a
    /// new Profile holds a reference built from the attribute text. With a child element, its
    /// contents are loaded, even if the attribute also exists. For example, when name is
    /// "appliedProfile", &lt;x appliedProfile="p1"/&gt; takes the reference branch, and
    /// &lt;x&gt;&lt;appliedProfile&gt;…&lt;/appliedProfile&gt;&lt;/x&gt; takes the content branch.
    /// </summary>
    public static new IProfile? Load(XmiFile? file, XmiElement? owner, XElement? parentXElem, string name) {
        // Without a parent element there is nothing to search, so null is returned before the
        // shared loader is tried.
        if (parentXElem == null) {
            return null;
        }

        // Any result that does not implement IProfile, including null, falls through to the checks
        // below rather than being returned.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IProfile result) {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) {
                return null;
            }

            result = new Profile(file, owner);
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) {
                result.SetReferenceFromAttribute(parentXElem.Attribute(name)?.Value);
            } else {
                // This finds the element that contains the profile's contents
                ((Profile)result).LoadContent(parentXElem.Element(name));
            }
        }

        return result;
    }

    /// <summary>
    /// Loads a profile from an element that is itself the profile's content rather than its parent.
    /// </summary>
    public static new IProfile? Load(XmiFile? file, XmiElement? owner, XElement? xelem) {
        if (xelem == null) {
            return null;
        }

        // Unlike the named overload, this one has no reference branch and no missing-element
        // check. Any non-IProfile result from the shared loader leads straight to a new Profile
        // whose content is read from xelem itself.
        if (XmiElement.Load(file, owner, xelem) is not IProfile result) {
            result = new Profile(file, owner);
            ((Profile)result).LoadContent(xelem);
        }

        return result;
    }

    /// <summary>
    /// Fills the profile from xelem, with base.LoadContent first so that inherited state is in
    /// place before the profile's own features. List features go through LoadList with a factory
    /// lambda that calls the element type's three-argument Load. Single features go through the
    /// type's named Load. In both cases this profile is passed as the parent of each created
    /// object.
    /// </summary>
    protected override void LoadContent(XElement? xelem) {
        if (xelem == null) {
            return;
        }

        base.LoadContent(xelem);

        // MetaclassReference and ElementImport have the same IElementImport type, but they are
        // separate lists read from different names. MetamodelReference and PackageImport work the
        // same way.
        MetaclassReference = XmiElement.LoadList<IElementImport>(File, this, xelem, "metaclassReference", (file, parent, elem) => {
            return Uml.ElementImport.Load(file, parent, elem);
        });

        MetamodelReference = XmiElement.LoadList<IPackageImport>(File, this, xelem, "metamodelReference", (file, parent, elem) => {
            return Uml.PackageImport.Load(file, parent, elem);
        });

        // URI is read through GetAttributeOrElementValue, but SaveContent writes it back only as a
        // child element.
        URI = xelem.GetAttributeOrElementValue("URI");

        NestedPackage = XmiElement.LoadList<IPackage>(File, this, xelem, "nestedPackage", (file, parent, elem) => {
            return Package.Load(file, parent, elem);
        });

        NestingPackage = Package.Load(File, this, xelem, "nestingPackage");

        OwnedStereotype = XmiElement.LoadList<IStereotype>(File, this, xelem, "ownedStereotype", (file, parent, elem) => {
            return Stereotype.Load(file, parent, elem);
        });

        OwnedType = XmiElement.LoadList<IType>(File, this, xelem, "ownedType", (file, parent, elem) => {
            return Type.Load(file, parent, elem);
        });

        PackageMerge = XmiElement.LoadList<IPackageMerge>(File, this, xelem, "packageMerge", (file, parent, elem) => {
            return Uml.PackageMerge.Load(file, parent, elem);
        });

        // PackagedElement and ImportedMember both build their entries through
        // PackageableElement.Load; only the name they are read from differs.
        PackagedElement = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "packagedElement", (file, parent, elem) => {
            return PackageableElement.Load(file, parent, elem);
        });

        ProfileApplication = XmiElement.LoadList<IProfileApplication>(File, this, xelem, "profileApplication", (file, parent, elem) => {
            return Uml.ProfileApplication.Load(file, parent, elem);
        });

        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

        // OwnedTemplateSignature, OwningTemplateParameter and TemplateParameter are single
        // features. Each is read once by name and is set to whatever the named Load returns,
        // including null.
        OwnedTemplateSignature = TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

        TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => {
            return Uml.TemplateBinding.Load(file, parent, elem);
        });

        ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => {
            return Uml.ElementImport.Load(file, parent, elem);
        });

        ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => {
            return PackageableElement.Load(file, parent, elem);
        });

        Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => {
            return NamedElement.Load(file, parent, elem);
        });

        OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => {
            return NamedElement.Load(file, parent, elem);
        });

        OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => {
            return Constraint.Load(file, parent, elem);
        });

        PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => {
            return Uml.PackageImport.Load(file, parent, elem);
        });

        OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

        TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");

        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => {
            return Dependency.Load(file, parent, elem);
        });

        // Name has no field in this class; the value goes to the inherited Name property.
        Name = xelem.GetAttributeOrElementValue("name");

        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");

        QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => {
            return Comment.Load(file, parent, elem);
        });

        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => {
            return RedefinableElement.Load(file, parent, elem);
        });

        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }


    /// <summary>
    /// Writes base content first and then the profile's features, in the same sequence of feature
    /// names that LoadContent reads. A single feature that is null is skipped; otherwise it is
    /// written through its own Save, with the feature name as the tag. Each list is passed to
    /// SaveArray as it stands.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw) {
        base.SaveContent(xw);

        SaveArray(xw, "metaclassReference", MetaclassReference);

        SaveArray(xw, "metamodelReference", MetamodelReference);

        // URI and QualifiedName are plain strings, so they are written with WriteElementString
        // only when non-null. An empty string is still written, as an empty element.
        if (URI != null) {
            xw.WriteElementString("URI", URI);
        }

        SaveArray(xw, "nestedPackage", NestedPackage);

        NestingPackage?.Save(xw, "nestingPackage");

        SaveArray(xw, "ownedStereotype", OwnedStereotype);

        SaveArray(xw, "ownedType", OwnedType);

        SaveArray(xw, "packageMerge", PackageMerge);

        SaveArray(xw, "packagedElement", PackagedElement);

        SaveArray(xw, "profileApplication", ProfileApplication);

        Visibility?.Save(xw, "visibility");

        OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");

        SaveArray(xw, "templateBinding", TemplateBinding);

        SaveArray(xw, "elementImport", ElementImport);

        SaveArray(xw, "importedMember", ImportedMember);

        SaveArray(xw, "member", Member);

        SaveArray(xw, "ownedMember", OwnedMember);

        SaveArray(xw, "ownedRule", OwnedRule);

        SaveArray(xw, "packageImport", PackageImport);

        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");

        TemplateParameter?.Save(xw, "templateParameter");

        SaveArray(xw, "clientDependency", ClientDependency);

        NameExpression?.Save(xw, "nameExpression");

        Namespace?.Save(xw, "namespace");

        if (QualifiedName != null) {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }

        SaveArray(xw, "ownedComment", OwnedComment);

        SaveArray(xw, "ownedElement", OwnedElement);

        Owner?.Save(xw, "owner");
    }



    #region Fields

    /// <summary>
    /// Each list feature starts as an empty list, so a Profile that was constructed but never
    /// loaded returns empty lists rather than null. Single features start as null.
    /// </summary>
    private List<IElementImport> _metaclassReference = [];
    private List<IPackageImport> _metamodelReference = [];
    private string? _URI;
    private List<IPackage> _nestedPackage = [];
    private IPackage? _nestingPackage;
    private List<IStereotype> _ownedStereotype = [];
    private List<IType> _ownedType = [];
    private List<IPackageMerge> _packageMerge = [];
    private List<IPackageableElement> _packagedElement = [];
    private List<IProfileApplication> _profileApplication = [];
    private VisibilityKind? _visibility;
    private ITemplateSignature? _ownedTemplateSignature;
    private List<ITemplateBinding> _templateBinding = [];
    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];
    private ITemplateParameter? _owningTemplateParameter;
    private ITemplateParameter? _templateParameter;
    private List<IDependency> _clientDependency = [];
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    private string? _qualifiedName;
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement? _owner;

    #endregion


    #region Properties

    /// <summary>
    /// These are plain get/set wrappers over the fields. A setter stores the caller's list object
    /// itself rather than copying its entries, so later changes to that list show through the
    /// profile.
    /// </summary>
    public List<IElementImport> MetaclassReference {
        get => _metaclassReference;
        set => _metaclassReference = value;
    }

    public List<IPackageImport> MetamodelReference {
        get => _metamodelReference;
        set => _metamodelReference = value;
    }

    public string? URI {
        get => _URI;
        set => _URI = value;
    }

    public List<IPackage> NestedPackage {
        get => _nestedPackage;
        set => _nestedPackage = value;
    }

    public IPackage? NestingPackage {
        get => _nestingPackage;
        set => _nestingPackage = value;
    }

    public List<IStereotype> OwnedStereotype {
        get => _ownedStereotype;
        set => _ownedStereotype = value;
    }

    public List<IType> OwnedType {
        get => _ownedType;
        set => _ownedType = value;
    }

    public List<IPackageMerge> PackageMerge {
        get => _packageMerge;
        set => _packageMerge = value;
    }

    public List<IPackageableElement> PackagedElement {
        get => _packagedElement;
        set => _packagedElement = value;
    }

    public List<IProfileApplication> ProfileApplication {
        get => _profileApplication;
        set => _profileApplication = value;
    }

    public VisibilityKind? Visibility {
        get => _visibility;
        set => _visibility = value;
    }

    public ITemplateSignature? OwnedTemplateSignature {
        get => _ownedTemplateSignature;
        set => _ownedTemplateSignature = value;
    }

    public List<ITemplateBinding> TemplateBinding {
        get => _templateBinding;
        set => _templateBinding = value;
    }

    public List<IElementImport> ElementImport {
        get => _elementImport;
        set => _elementImport = value;
    }

    public List<IPackageableElement> ImportedMember {
        get => _importedMember;
        set => _importedMember = value;
    }

    public List<INamedElement> Member {
        get => _member;
        set => _member = value;
    }

    public List<INamedElement> OwnedMember {
        get => _ownedMember;
        set => _ownedMember = value;
    }

    public List<IConstraint> OwnedRule {
        get => _ownedRule;
        set => _ownedRule = value;
    }

    public List<IPackageImport> PackageImport {
        get => _packageImport;
        set => _packageImport = value;
    }

    public ITemplateParameter? OwningTemplateParameter {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }

    public ITemplateParameter? TemplateParameter {
        get => _templateParameter;
        set => _templateParameter = value;
    }

    public List<IDependency> ClientDependency {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    public IStringExpression? NameExpression {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    public INamespace? Namespace {
        get => _namespace;
        set => _namespace = value;
    }

    public string? QualifiedName {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    public List<IComment> OwnedComment {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    public List<IRedefinableElement> OwnedElement {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    public IRedefinableElement? Owner {
        get => _owner;
        set => _owner = value;
    }

    #endregion

    #region Explicit interface implementations

    /// <summary>
    /// Each explicit interface member forwards to the public property. A feature set through an
    /// interface view and one set through the class therefore read and write the same field.
    /// </summary>
    string? IPackage.URI {
        get => URI;
        set => URI = value;
    }

    List<IPackage> IPackage.NestedPackage {
        get => NestedPackage;
        set => NestedPackage = value;
    }

    IPackage? IPackage.NestingPackage {
        get => NestingPackage;
        set => NestingPackage = value;
    }

    List<IStereotype> IPackage.OwnedStereotype {
        get => OwnedStereotype;
        set => OwnedStereotype = value;
    }

    List<IType> IPackage.OwnedType {
        get => OwnedType;
        set => OwnedType = value;
    }

    List<IPackageMerge> IPackage.PackageMerge {
        get => PackageMerge;
        set => PackageMerge = value;
    }

    List<IPackageableElement> IPackage.PackagedElement {
        get => PackagedElement;
        set => PackagedElement = value;
    }

    List<IProfileApplication> IPackage.ProfileApplication {
        get => ProfileApplication;
        set => ProfileApplication = value;
    }

    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding {
        get => TemplateBinding;
        set => TemplateBinding = value;
    }

    List<IElementImport> INamespace.ElementImport {
        get => ElementImport;
        set => ElementImport = value;
    }

    List<IPackageableElement> INamespace.ImportedMember {
        get => ImportedMember;
        set => ImportedMember = value;
    }

    List<INamedElement> INamespace.Member {
        get => Member;
        set => Member = value;
    }

    List<INamedElement> INamespace.OwnedMember {
        get => OwnedMember;
        set => OwnedMember = value;
    }

    List<IConstraint> INamespace.OwnedRule {
        get => OwnedRule;
        set => OwnedRule = value;
    }

    List<IPackageImport> INamespace.PackageImport {
        get => PackageImport;
        set => PackageImport = value;
    }

    ITemplateParameter? IParameterableElement.OwningTemplateParameter {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    ITemplateParameter? IParameterableElement.TemplateParameter {
        get => TemplateParameter;
        set => TemplateParameter = value;
    }

    List<IDependency> INamedElement.ClientDependency {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Name has no field or property of its own in this class; it forwards to the inherited Name,
    /// the same member that LoadContent assigns.
    /// </summary>
    string? INamedElement.Name {
        get => Name;
        set => Name = value;
    }

    IStringExpression? INamedElement.NameExpression {
        get => NameExpression;
        set => NameExpression = value;
    }

    INamespace? INamedElement.Namespace {
        get => Namespace;
        set => Namespace = value;
    }

    string? INamedElement.QualifiedName {
        get => QualifiedName;
        set => QualifiedName = value;
    }

    VisibilityKind? INamedElement.Visibility {
        get => Visibility;
        set => Visibility = value;
    }

    List<IComment> IElement.OwnedComment {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    List<IRedefinableElement> IElement.OwnedElement {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    IRedefinableElement? IElement.Owner {
        get => Owner;
        set => Owner = value;
    }

    #endregion
}
