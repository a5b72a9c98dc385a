/*
 * Represents a UML structured classifier that is read from an XMI document and written back to it.
 * It holds its relations as lists of interface-typed elements, plus a few single references and
 * three boolean flags. Reading starts in one of the two static Load overloads. Each first defers
 * to XmiElement.Load and otherwise builds a new instance and fills it through LoadContent, which
 * uses one element-type loader per named collection. SaveContent writes the same state back
 * through an XmlTextWriter: the flags as attributes first, then the base content, then each list
 * and optional reference. The explicit interface members all forward to the public properties, so
 * every interface view of the object shares one set of backing fields.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each collection uses the same XML name in LoadContent and SaveContent. A classifier that was
    /// saved therefore reloads into the same properties, except for the members whose saving is
    /// left to the base class.
    /// </summary>
    public class StructuredClassifier : XmiElement, IStructuredClassifier
    {
        /// <summary>
        /// The setter replaces the whole list instead of copying into it. A caller that kept the
        /// old list reference does not see items added to the new one.
        /// </summary>
        public List<IProperty> OwnedAttribute { get { return _ownedAttribute; } set { _ownedAttribute = value; } }
        public List<IConnector> OwnedConnector { get { return _ownedConnector; } set { _ownedConnector = value; } }
        /// <summary>
        /// Part, Attribute and OwnedAttribute are separate lists even though all three hold
        /// IProperty. Each is filled only from its own XML name, so nothing here keeps them
        /// consistent with one another.
        /// </summary>
        public List<IProperty> Part { get { return _part; } set { _part = value; } }
        public List<IConnectableElement> Role { get { return _role; } set { _role = value; } }
        public List<IProperty> Attribute { get { return _attribute; } set { _attribute = value; } }
        public List<ICollaborationUse> CollaborationUse { get { return _collaborationUse; } set { _collaborationUse = value; } }
        public List<IFeature> Feature { get { return _feature; } set { _feature = value; } }
        public List<IClassifier> General { get { return _general; } set { _general = value; } }
        public List<IGeneralization> Generalization { get { return _generalization; } set { _generalization = value; } }
        public List<INamedElement> InheritedMember { get { return _inheritedMember; } set { _inheritedMember = value; } }
        public bool IsAbstract { get { return _isAbstract; } set { _isAbstract = value; } }
        public bool IsFinalSpecialization { get { return _isFinalSpecialization; } set { _isFinalSpecialization = value; } }
        /// <summary>
        /// Typed as IRedefinableTemplateSignature, which is narrower than the ITemplateSignature
        /// that ITemplateableElement declares. The explicit member further down bridges the two
        /// types with a cast.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature { get { return _ownedTemplateSignature; } set { _ownedTemplateSignature = value; } }
        public List<IUseCase> OwnedUseCase { get { return _ownedUseCase; } set { _ownedUseCase = value; } }
        public List<IGeneralizationSet> PowertypeExtent { get { return _powertypeExtent; } set { _powertypeExtent = value; } }
        public List<IClassifier> RedefinedClassifier { get { return _redefinedClassifier; } set { _redefinedClassifier = value; } }
        public ICollaborationUse Representation { get { return _representation; } set { _representation = value; } }
        public List<ISubstitution> Substitution { get { return _substitution; } set { _substitution = value; } }
        /// <summary>
        /// Stored as IClassifierTemplateParameter. IParameterableElement also exposes this
        /// property, but under the wider ITemplateParameter type.
        /// </summary>
        public IClassifierTemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }
        public List<IUseCase> UseCase { get { return _useCase; } set { _useCase = value; } }
        public List<IElementImport> ElementImport { get { return _elementImport; } set { _elementImport = value; } }
        public List<IPackageableElement> ImportedMember { get { return _importedMember; } set { _importedMember = value; } }
        public List<INamedElement> Member { get { return _member; } set { _member = value; } }
        public List<INamedElement> OwnedMember { get { return _ownedMember; } set { _ownedMember = value; } }
        public List<IConstraint> OwnedRule { get { return _ownedRule; } set { _ownedRule = value; } }
        public List<IPackageImport> PackageImport { get { return _packageImport; } set { _packageImport = value; } }
        public IPackage Package { get { return _package; } set { _package = value; } }
        public List<ITemplateBinding> TemplateBinding { get { return _templateBinding; } set { _templateBinding = value; } }
        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
        public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
        public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        /// <summary>
        /// Held as a plain string read from XML, not computed from Namespace and Name. Changing
        /// either of those does not update it.
        /// </summary>
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
        /// <summary>
        /// The explicit implementations from here on only forward to the public property of the
        /// same name. Reading or writing through IClassifier, INamespace, IElement or any other
        /// interface view therefore touches the same backing field as the class member.
        /// </summary>
        List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }
        List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }
        List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }
        List<IClassifier> IClassifier.General { get => General; set => General = value; }
        List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }
        List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }
        bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }
        bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }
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
        /// The interface accepts any ITemplateSignature, but storage requires
        /// IRedefinableTemplateSignature. Assigning another signature type through this view throws
        /// InvalidCastException. Null passes the cast and clears the field.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        /// <summary>
        /// No field backs Name in this class. It forwards to the Name member inherited from the
        /// base, which LoadContent also assigns.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        /// <summary>
        /// Same narrowing rule as OwnedTemplateSignature. A template parameter that is not an
        /// IClassifierTemplateParameter fails the cast when set through IParameterableElement,
        /// while null is accepted.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter)value; }
        /// <summary>
        /// Scalar and single-reference state. The nullable references start as null until
        /// LoadContent or a setter fills them. SaveContent writes each of them only when it is
        /// non-null.
        /// </summary>
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        private IRedefinableTemplateSignature? _ownedTemplateSignature;
        private ICollaborationUse? _representation;
        private IClassifierTemplateParameter? _templateParameter;
        private IPackage? _package;
        private bool _isLeaf;
        private IStringExpression? _nameExpression;
        private INamespace? _namespace;
        private string? _qualifiedName;
        private VisibilityKind? _visibility;
        /// <summary>
        /// Every list starts empty rather than null. A new instance can be enumerated and saved
        /// without null checks until a setter assigns null. LoadContent then replaces each list
        /// with the one LoadList returns.
        /// </summary>
        private List<IProperty> _ownedAttribute = new List<IProperty>();
        private List<IConnector> _ownedConnector = new List<IConnector>();
        private List<IProperty> _part = new List<IProperty>();
        private List<IConnectableElement> _role = new List<IConnectableElement>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        private List<IUseCase> _useCase = new List<IUseCase>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement? _owner;
        private ITemplateParameter? _owningTemplateParameter;

        /// <summary>
        /// Stores nothing of its own. File and parent go to the base, and every other member keeps
        /// the field defaults above until LoadContent runs or a setter is called.
        /// </summary>
        public StructuredClassifier(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the member called name beneath parentXElem into a structured classifier. The
        /// member may be found through the generic loader, as a nested element, or as an attribute
        /// carrying a reference.
        /// </summary>
        public static new IStructuredClassifier? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
        {
            // Without a parent element there is nothing to search, so the result is null before
            // any lookup.
            if (parentXElem == null) return null;
            // The generic loader gets the first chance. If it yields something that implements
            // IStructuredClassifier, that object is returned unchanged. A result of any other type
            // becomes null through the as cast, so the local lookup below still runs.
            IStructuredClassifier? value = XmiElement.Load(file, owner, parentXElem, name) as IStructuredClassifier;
            if (value != null) return value;
            // ---------------------------------------------------------------
            // We need to check to see if the attribute or element name exsits
            // ---------------------------------------------------------------
            XElement? xelem = parentXElem.Element(name);
            // The member is searched for both as a child element and as an attribute of the
            // parent. Which of the two exists decides whether a full object is parsed or only a
            // reference is recorded.
            XAttribute? attribute = parentXElem.Attribute(name);
            // If both are missing return null
            if (xelem is null && attribute is null) return null;
            // If its only a reference load the reference
            value = new StructuredClassifier(file, owner!);
            // Only the attribute-only case becomes a reference. For example, with name "general"
            // and a parent like <x general="a1"/>, the attribute text "a1" is passed to
            // SetReferenceFromAttribute. If an element and an attribute of that name both exist,
            // the element wins and is parsed in full.
            if (xelem is null && attribute is not null)
                value.SetReferenceFromAttribute(XmlUtils.GetValue(attribute));
            else
                ((StructuredClassifier)value).LoadContent(parentXElem.Element(name)!);
            // Either way the result is a new StructuredClassifier whose parent is owner. The
            // caller gets a reference holder or a populated object, never null, once one of the
            // two forms was found.
            return value;
        }

        /// <summary>
        /// Loads from the element itself rather than from a named member of a parent. No
        /// attribute-reference case applies, so a new instance is always filled from xelem when the
        /// generic loader does not supply one.
        /// </summary>
        public static new IStructuredClassifier? Load(XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem == null) return null;
            IStructuredClassifier? value = XmiElement.Load(file, owner, xelem) as IStructuredClassifier;
            // An object from the generic loader is returned without calling LoadContent again.
            if (value != null) return value;

            // The new instance is created before its content is read, because LoadContent passes
            // this to every child loader as the parent of the nested elements.
            value = new StructuredClassifier(file, owner!);
            ((StructuredClassifier)value).LoadContent(xelem);

            return value;
        }

        /// <summary>
        /// Fills every member from xelem. Each list comes from LoadList with a type-specific
        /// loader, each flag from an attribute or element value, and each single reference from a
        /// named Load overload.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            // A null element leaves the instance at its defaults, including the empty lists,
            // rather than throwing.
            if (xelem == null) return;

            // The base loads first, so whatever it reads from this element is in place before the
            // derived members below are assigned.
            base.LoadContent(xelem);
            // Each lambda is static, so it captures nothing. It receives the file, the parent and
            // one child element, and passes them to the matching type's Load. That keeps each
            // child's parent set to this classifier.
            OwnedAttribute = XmiElement.LoadList(File, this, xelem, "ownedAttribute", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Property.Load(file, parent, elem));
            OwnedConnector = XmiElement.LoadList(File, this, xelem, "ownedConnector", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Connector.Load(file, parent, elem));
            Part = XmiElement.LoadList(File, this, xelem, "part", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Property.Load(file, parent, elem));
            Role = XmiElement.LoadList(File, this, xelem, "role", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.ConnectableElement.Load(file, parent, elem));
            Attribute = XmiElement.LoadList(File, this, xelem, "attribute", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Property.Load(file, parent, elem));
            CollaborationUse = XmiElement.LoadList(File, this, xelem, "collaborationUse", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.CollaborationUse.Load(file, parent, elem));
            Feature = XmiElement.LoadList(File, this, xelem, "feature", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Feature.Load(file, parent, elem));
            General = XmiElement.LoadList(File, this, xelem, "general", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Classifier.Load(file, parent, elem));
            Generalization = XmiElement.LoadList(File, this, xelem, "generalization", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Generalization.Load(file, parent, elem));
            InheritedMember = XmiElement.LoadList(File, this, xelem, "inheritedMember", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.NamedElement.Load(file, parent, elem));
            // The flag is read from either an attribute or a child element named isAbstract, then
            // converted by XmlUtils.GetBoolean. isFinalSpecialization and isLeaf follow the same
            // pattern.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued members use the Load overload of each type that takes the member name.
            // They are looked up under this element in the same way as this class's own named Load
            // above.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = XmiElement.LoadList(File, this, xelem, "ownedUseCase", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.UseCase.Load(file, parent, elem));
            PowertypeExtent = XmiElement.LoadList(File, this, xelem, "powertypeExtent", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.GeneralizationSet.Load(file, parent, elem));
            RedefinedClassifier = XmiElement.LoadList(File, this, xelem, "redefinedClassifier", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Classifier.Load(file, parent, elem));
            // Representation and TemplateParameter each hold at most one value. They are read with
            // the named single loader rather than LoadList, unlike the collection members around
            // them.
            Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = XmiElement.LoadList(File, this, xelem, "substitution", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Substitution.Load(file, parent, elem));
            TemplateParameter = Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = XmiElement.LoadList(File, this, xelem, "useCase", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.UseCase.Load(file, parent, elem));
            ElementImport = XmiElement.LoadList(File, this, xelem, "elementImport", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = XmiElement.LoadList(File, this, xelem, "importedMember", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.PackageableElement.Load(file, parent, elem));
            Member = XmiElement.LoadList(File, this, xelem, "member", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.NamedElement.Load(file, parent, elem));
            OwnedMember = XmiElement.LoadList(File, this, xelem, "ownedMember", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.NamedElement.Load(file, parent, elem));
            OwnedRule = XmiElement.LoadList(File, this, xelem, "ownedRule", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Constraint.Load(file, parent, elem));
            PackageImport = XmiElement.LoadList(File, this, xelem, "packageImport", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.PackageImport.Load(file, parent, elem));
            // Package is a single reference loaded by name. It is reached through IType.Package as
            // well as through the class property.
            Package = Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = XmiElement.LoadList(File, this, xelem, "templateBinding", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.TemplateBinding.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Classifier.Load(file, parent, elem));
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings taken as they appear, from an attribute or
            // a child element of that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility comes from VisibilityKind.Load, so it is read through the same
            // named-loader pattern as the element references rather than parsed as a string here.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.Comment.Load(file, parent, elem));
            // OwnedElement and Owner are loaded as IRedefinableElement through
            // RedefinableElement.Load, matching the types that their properties and fields
            // declare.
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", static (XmiFile file, XmiElement parent, XElement? elem) => Uml.RedefinableElement.Load(file, parent, elem));
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }

        /// <summary>
        /// Writes this classifier's state into the element currently open on xw. The order is
        /// attributes first, then base content, then child content named as in LoadContent.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open. The three
            // flags are therefore written before base.SaveContent and every element below, which
            // keeps them ahead of any child content.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base writes its own part after the flag attributes. Any attributes it adds
            // itself must still come before the elements written here.
            base.SaveContent(xw);
            // Each list is written under the same name LoadContent reads it from, for example
            // "ownedAttribute" or "part", so the output can be read back into the same property.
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
            // Optional single references are saved only when set. The null-conditional call skips
            // a missing signature, representation, template parameter and the like, rather than
            // writing an empty element.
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
            // QualifiedName is written as a child element even when it was read from an attribute.
            // That still round-trips, because loading accepts either form.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility, like the other optional members, is skipped when null. Otherwise it
            // saves itself under the name "visibility".
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            // The last member written is the owning template parameter, again only when present.
            // Nothing after it closes the element, which is left to whoever called SaveContent.
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }
    }
}
