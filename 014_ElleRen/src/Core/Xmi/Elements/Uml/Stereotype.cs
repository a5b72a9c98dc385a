/*
 * Holds a UML stereotype read from an XMI document and writes it back. Each UML feature has one
 * private field and one public property. Each explicit interface member forwards to that property,
 * so every interface view of the same feature reads and writes one shared value. A stereotype is
 * built by one of the two static Load overloads, which either take the base loader's result or
 * create a new instance and fill it through LoadContent. SaveContent writes the same feature names
 * back out: the four boolean flags as attributes first, then base content, then one child entry
 * per list or reference.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements the whole interface chain reached through IStereotype by explicit forwarding
    /// members. This means code holding the object as IClass, IClassifier, INamespace or
    /// IStructuredClassifier and code using the public properties all see the same fields.
    /// </summary>
    public class Stereotype : XmiElement, IStereotype
    {
        /// <summary>
        /// Every list field starts as an empty list, so a stereotype that was constructed but not
        /// yet loaded hands out non-null collections. The setters accept any value, including null,
        /// so that only holds until something assigns over it.
        /// </summary>
        private List<IImage> _icon = new List<IImage>();
        /// <summary>
        /// Single-valued references such as this one start as null and stay null unless LoadContent
        /// finds a matching child or attribute. SaveContent skips them while they are null.
        /// </summary>
        private IProfile _profile;
        private List<IExtension> _extension = new List<IExtension>();
        /// <summary>
        /// The four boolean fields (_isAbstract, _isActive, _isFinalSpecialization, _isLeaf)
        /// default to false. SaveContent always writes them, so an unloaded stereotype still emits
        /// all four flags.
        /// </summary>
        private bool _isAbstract;
        private bool _isActive;
        private List<IClassifier> _nestedClassifier = new List<IClassifier>();
        private List<IProperty> _ownedAttribute = new List<IProperty>();
        private List<IOperation> _ownedOperation = new List<IOperation>();
        private List<IReception> _ownedReception = new List<IReception>();
        private List<IClass> _superClass = new List<IClass>();
        private IBehavior _classifierBehavior;
        private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();
        private List<IBehavior> _ownedBehavior = new List<IBehavior>();
        private List<IPort> _ownedPort = new List<IPort>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        private bool _isFinalSpecialization;
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private ICollaborationUse _representation;
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        private IClassifierTemplateParameter _templateParameter;
        private List<IUseCase> _useCase = new List<IUseCase>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private IPackage _package;
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Null until loaded. SaveContent writes the qualifiedName element only when this is
        /// non-null.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// Null-checked with ?. in SaveContent, which can only compile if VisibilityKind is a
        /// reference type. So this field can be null, unlike a plain enum, and is then left out of
        /// the output.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Both the owned-element list and the owner below are typed as IRedefinableElement, and
        /// the IElement members expose them with that same type.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;
        private List<IConnector> _ownedConnector = new List<IConnector>();
        private List<IProperty> _part = new List<IProperty>();
        private List<IConnectableElement> _role = new List<IConnectableElement>();

        /// <summary>
        /// Like every list property here, the setter stores the caller's list reference as-is.
        /// Later changes made through that list show up on this stereotype, and the reverse is also
        /// true.
        /// </summary>
        public List<IImage> Icon { get { return _icon; } set { _icon = value; } }

        public IProfile Profile { get { return _profile; } set { _profile = value; } }

        public List<IExtension> Extension { get { return _extension; } set { _extension = value; } }

        public bool IsAbstract { get { return _isAbstract; } set { _isAbstract = value; } }

        public bool IsActive { get { return _isActive; } set { _isActive = value; } }
        /// <summary>
        /// Forwards to the public Extension property, so assigning through IClass replaces the same
        /// _extension list that Load and Save use.
        /// </summary>
        List<IExtension> IClass.Extension
        {
            get
            {
                return Extension;
            }
            set
            {
                Extension = value;
            }
        }

        /// <summary>
        /// IClass.IsActive and the public IsActive share _isActive. A value set through either is
        /// what SaveContent writes as the isActive attribute.
        /// </summary>
        bool IClass.IsActive { get => IsActive; set => IsActive = value; }

        public List<IClassifier> NestedClassifier { get { return _nestedClassifier; } set { _nestedClassifier = value; } }

        public List<IProperty> OwnedAttribute { get { return _ownedAttribute; } set { _ownedAttribute = value; } }

        public List<IOperation> OwnedOperation { get { return _ownedOperation; } set { _ownedOperation = value; } }

        public List<IReception> OwnedReception { get { return _ownedReception; } set { _ownedReception = value; } }

        public List<IClass> SuperClass { get { return _superClass; } set { _superClass = value; } }
        /// <summary>
        /// These four IClass members forward to the public properties. A list assigned through the
        /// IClass view is the one LoadContent later overwrites and SaveContent serialises.
        /// </summary>
        List<IClassifier> IClass.NestedClassifier { get => NestedClassifier; set => NestedClassifier = value; }
        List<IOperation> IClass.OwnedOperation { get => OwnedOperation; set => OwnedOperation = value; }
        List<IReception> IClass.OwnedReception { get => OwnedReception; set => OwnedReception = value; }
        List<IClass> IClass.SuperClass { get => SuperClass; set => SuperClass = value; }

        public IBehavior ClassifierBehavior { get { return _classifierBehavior; } set { _classifierBehavior = value; } }

        public List<IInterfaceRealization> InterfaceRealization { get { return _interfaceRealization; } set { _interfaceRealization = value; } }

        public List<IBehavior> OwnedBehavior { get { return _ownedBehavior; } set { _ownedBehavior = value; } }
        /// <summary>
        /// The three IBehavioredClassifier members here and below forward to the public properties,
        /// so the behaviour reference and lists have a single backing field each.
        /// </summary>
        IBehavior IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior; set => ClassifierBehavior = value; }
        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
        {
            get
            {
                return InterfaceRealization;
            }
            set
            {
                InterfaceRealization = value;
            }
        }

        List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior; set => OwnedBehavior = value; }

        public List<IPort> OwnedPort { get { return _ownedPort; } set { _ownedPort = value; } }
        /// <summary>
        /// IEncapsulatedClassifier's port list is the same _ownedPort list exposed publicly.
        /// </summary>
        List<IPort> IEncapsulatedClassifier.OwnedPort { get => OwnedPort; set => OwnedPort = value; }

        public List<IProperty> Attribute { get { return _attribute; } set { _attribute = value; } }

        public List<ICollaborationUse> CollaborationUse { get { return _collaborationUse; } set { _collaborationUse = value; } }

        public List<IFeature> Feature { get { return _feature; } set { _feature = value; } }

        public List<IClassifier> General { get { return _general; } set { _general = value; } }

        public List<IGeneralization> Generalization { get { return _generalization; } set { _generalization = value; } }

        public List<INamedElement> InheritedMember { get { return _inheritedMember; } set { _inheritedMember = value; } }
        /// <summary>
        /// The IClassifier members from here on each forward to one public property.
        /// IClassifier.IsAbstract and IClassifier.IsFinalSpecialization therefore share their
        /// fields with the public flags.
        /// </summary>
        List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }
        List<ICollaborationUse> IClassifier.CollaborationUse
        {
            get
            {
                return CollaborationUse;
            }
            set
            {
                CollaborationUse = value;
            }
        }

        List<IFeature> IClassifier.Feature
        {
            get
            {
                return Feature;
            }
            set
            {
                Feature = value;
            }
        }

        List<IClassifier> IClassifier.General { get => General; set => General = value; }
        List<IGeneralization> IClassifier.Generalization
        {
            get
            {
                return Generalization;
            }
            set
            {
                Generalization = value;
            }
        }

        List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }
        /// <summary>
        /// Same field as the public IsAbstract, so the flag read through IClassifier matches the
        /// isAbstract attribute written on save.
        /// </summary>
        bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }

        public bool IsFinalSpecialization { get { return _isFinalSpecialization; } set { _isFinalSpecialization = value; } }

        public IRedefinableTemplateSignature OwnedTemplateSignature { get { return _ownedTemplateSignature; } set { _ownedTemplateSignature = value; } }

        public List<IUseCase> OwnedUseCase { get { return _ownedUseCase; } set { _ownedUseCase = value; } }

        public List<IGeneralizationSet> PowertypeExtent { get { return _powertypeExtent; } set { _powertypeExtent = value; } }

        public List<IClassifier> RedefinedClassifier { get { return _redefinedClassifier; } set { _redefinedClassifier = value; } }

        public ICollaborationUse Representation { get { return _representation; } set { _representation = value; } }

        public List<ISubstitution> Substitution { get { return _substitution; } set { _substitution = value; } }

        public IClassifierTemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }

        public List<IUseCase> UseCase { get { return _useCase; } set { _useCase = value; } }
        /// <summary>
        /// Forwards to the public property so the IClassifier view and the serialised
        /// isFinalSpecialization attribute agree.
        /// </summary>
        bool IClassifier.IsFinalSpecialization
        {
            get
            {
                return IsFinalSpecialization;
            }

            set
            {
                IsFinalSpecialization = value;
            }
        }

        /// <summary>
        /// IClassifier types this member as IRedefinableTemplateSignature, which matches the field
        /// exactly, so no conversion is needed here. The ITemplateableElement view further down
        /// needs a cast.
        /// </summary>
        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
        {
            get
            {
                return OwnedTemplateSignature;
            }

            set
            {
                OwnedTemplateSignature = value;
            }
        }

        List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }
        List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }
        List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }
        ICollaborationUse IClassifier.Representation { get => Representation; set => Representation = value; }
        List<ISubstitution> IClassifier.Substitution
        {
            get
            {
                return Substitution;
            }
            set
            {
                Substitution = value;
            }
        }

        /// <summary>
        /// IClassifier.TemplateParameter and IParameterableElement.TemplateParameter both end up in
        /// _templateParameter. Only the second one narrows its incoming value with a cast.
        /// </summary>
        IClassifierTemplateParameter IClassifier.TemplateParameter
        {
            get
            {
                return TemplateParameter;
            }
            set
            {
                TemplateParameter = value;
            }
        }

        List<IUseCase> IClassifier.UseCase
        {
            get
            {
                return UseCase;
            }
            set
            {
                UseCase = value;
            }
        }

        /// <summary>
        /// The INamespace members forward to public properties declared further down. Import and
        /// membership lists keep one backing field whichever view is used.
        /// </summary>
        List<IElementImport> INamespace.ElementImport
        {
            get
            {
                return ElementImport;
            }

            set
            {
                ElementImport = value;
            }
        }

        List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
        List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
        List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
        List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
        List<IPackageImport> INamespace.PackageImport
        {
            get
            {
                return PackageImport;
            }
            set
            {
                PackageImport = value;
            }
        }

        /// <summary>
        /// IType.Package forwards to the public Package, which LoadContent fills from a child named
        /// package and SaveContent writes back under that name.
        /// </summary>
        IPackage IType.Package
        {
            get
            {
                return Package;
            }
            set
            {
                Package = value;
            }
        }

        public List<IElementImport> ElementImport { get { return _elementImport; } set { _elementImport = value; } }

        public List<IPackageableElement> ImportedMember { get { return _importedMember; } set { _importedMember = value; } }

        public List<INamedElement> Member { get { return _member; } set { _member = value; } }

        public List<INamedElement> OwnedMember { get { return _ownedMember; } set { _ownedMember = value; } }

        public List<IConstraint> OwnedRule { get { return _ownedRule; } set { _ownedRule = value; } }

        public List<IPackageImport> PackageImport { get { return _packageImport; } set { _packageImport = value; } }

        public IPackage Package { get { return _package; } set { _package = value; } }

        public List<ITemplateBinding> TemplateBinding { get { return _templateBinding; } set { _templateBinding = value; } }
        /// <summary>
        /// ITemplateableElement declares this member with the wider ITemplateSignature type but
        /// shares the same field as IClassifier.OwnedTemplateSignature.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get
            {
                return OwnedTemplateSignature;
            }

            set
            {
                // The explicit cast means only an IRedefinableTemplateSignature, or null, can be
                // stored this way. Any other ITemplateSignature makes the setter throw
                // InvalidCastException before the field is touched.
                OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
            }
        }

        List<ITemplateBinding> ITemplateableElement.TemplateBinding
        {
            get
            {
                return TemplateBinding;
            }
            set
            {
                TemplateBinding = value;
            }
        }

        /// <summary>
        /// IRedefinableElement.IsLeaf forwards to the public IsLeaf, which is read from isLeaf on
        /// load and always written as an attribute on save.
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get
            {
                return IsLeaf;
            }

            set
            {
                IsLeaf = value;
            }
        }

        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

        public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }

        public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
        /// <summary>
        /// Both IRedefinableElement lists forward to the public RedefinedElement and
        /// RedefinitionContext properties.
        /// </summary>
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return RedefinedElement;
            }
            set
            {
                RedefinedElement = value;
            }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return RedefinitionContext;
            }
            set
            {
                RedefinitionContext = value;
            }
        }

        /// <summary>
        /// The INamedElement members forward to public properties. Name is not backed by a field of
        /// this class and resolves to the member inherited from XmiElement.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }
            set
            {
                ClientDependency = value;
            }
        }

        /// <summary>
        /// Reads and writes the inherited Name. LoadContent sets it from the name attribute or
        /// element.
        /// </summary>
        string INamedElement.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return NameExpression;
            }
            set
            {
                NameExpression = value;
            }
        }

        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        /// <summary>
        /// QualifiedName is a plain string that is loaded as-is. It is not computed from Namespace
        /// or Name anywhere in this class.
        /// </summary>
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return Visibility;
            }
            set
            {
                Visibility = value;
            }
        }

        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }

        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }

        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        /// <summary>
        /// The IElement members forward to public properties. The owned-comment list here is the
        /// one filled from ownedComment children.
        /// </summary>
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }
            set
            {
                OwnedComment = value;
            }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }
            set
            {
                OwnedElement = value;
            }
        }

        /// <summary>
        /// IElement.Owner shares _owner with the public Owner. LoadContent fills it from a child
        /// named owner, not from the parent passed to the constructor.
        /// </summary>
        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }
            set
            {
                Owner = value;
            }
        }

        /// <summary>
        /// IParameterableElement.OwningTemplateParameter forwards to the public property of the
        /// same type, with no conversion.
        /// </summary>
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get
            {
                return OwningTemplateParameter;
            }

            set
            {
                OwningTemplateParameter = value;
            }
        }

        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get
            {
                return TemplateParameter;
            }

            set
            {
                // Narrows the incoming ITemplateParameter to IClassifierTemplateParameter. Passing
                // any other template parameter kind throws InvalidCastException, while null is
                // stored as null.
                TemplateParameter = (IClassifierTemplateParameter)value;
            }
        }

        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }

        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }

        public List<IConnector> OwnedConnector { get { return _ownedConnector; } set { _ownedConnector = value; } }

        public List<IProperty> Part { get { return _part; } set { _part = value; } }

        public List<IConnectableElement> Role { get { return _role; } set { _role = value; } }
        /// <summary>
        /// OwnedAttribute is shared by IClass-era code and IStructuredClassifier. Part and Role are
        /// separate lists, filled from their own child names, and are not derived from
        /// OwnedAttribute.
        /// </summary>
        List<IProperty> IStructuredClassifier.OwnedAttribute { get => OwnedAttribute; set => OwnedAttribute = value; }
        List<IConnector> IStructuredClassifier.OwnedConnector { get => OwnedConnector; set => OwnedConnector = value; }
        List<IProperty> IStructuredClassifier.Part { get => Part; set => Part = value; }
        List<IConnectableElement> IStructuredClassifier.Role { get => Role; set => Role = value; }


        /// <summary>
        /// Only code in the same assembly can construct one. It tags the instance as a UML
        /// stereotype through XmiType, after the base constructor has recorded the file and parent.
        /// </summary>
        internal Stereotype(XmiFile file, XmiElement parent) : base(file, parent) { XmiType = XmiType.UmlStereotype; }

        /// <summary>
        /// Loads the stereotype stored under the child or attribute called name on parentXElem. The
        /// name string converts to an XName with no XML namespace, so only unqualified names match.
        /// </summary>
        public static IStereotype Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent element yields null rather than an exception.
            if (parentXElem == null) return null;
            // Asks the base loader first. The as-cast turns both a null result and an object that
            // is not an IStereotype into null, which sends control to the fallback below.
            IStereotype item = XmiElement.Load(file, owner, parentXElem, name) as IStereotype;
            if (item == null)
            {
                // Neither form present means there is nothing to load. For example, a parent with
                // no stereotype child and no stereotype attribute returns null here.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null)) return null;
                // The new instance is attached to owner as its parent, not to parentXElem's own
                // element object.
                item = new Stereotype(file, owner);
                // An attribute alone is treated as a reference by its value, as in
                // stereotype="id". When a child element exists, it is loaded as full content even
                // if an attribute of the same name is also present.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                    item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((Stereotype)item).LoadContent(parentXElem.Element(name));
            }
            // Returns either the base loader's stereotype or the newly built one, never a
            // partially chosen mix.
            return item;
        }

        /// <summary>
        /// Loads a stereotype directly from xelem, where the element itself is the stereotype
        /// rather than a parent holding it by name.
        /// </summary>
        public static IStereotype Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            // Same precedence as the named overload: a base-loader result that is an IStereotype
            // wins, and anything else falls through to building a new instance.
            IStereotype item = XmiElement.Load(file, owner, xelem) as IStereotype;
            if (item == null)
            {
                // With no reference form to consider, the fallback always reads the element's full
                // content.
                item = new Stereotype(file, owner);
                ((Stereotype)item).LoadContent(xelem);
            }
            return item;
        }

        /// <summary>
        /// Fills every feature from xelem by child or attribute name. Each assignment replaces the
        /// previous value, so loading twice leaves only the second element's data.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every field at its current value.
            if (xelem == null) return;
            // Base loading runs before any stereotype-specific feature is read. Every child loader
            // below then receives this instance as its parent.
            base.LoadContent(xelem);

            // LoadList receives a factory. The lambda passes the file, parent and element it is
            // given to the element type's own Load. The same pattern repeats for every list
            // feature below, each with its own child name and element type.
            Icon = LoadList<IImage>(File, this, xelem, "icon", (XmiFile file, XmiElement parent, XElement elem) => { return Image.Load(file, parent, elem); });
            // The type name is fully qualified because inside this class the simple name Profile
            // binds to the property. Profile.Load would then be looked up on IProfile instead of
            // on the Profile type. Extension, Behavior and the other same-named features use the
            // same qualification for the same reason.
            Profile = ElleRen.Core.Xmi.Elements.Uml.Profile.Load(File, this, xelem, "profile");
            Extension = LoadList<IExtension>(File, this, xelem, "extension", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem); });
            // Accepts the flag either as an attribute or as a child element. The four booleans are
            // read this way, while SaveContent writes them back only as attributes.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            // NestedClassifier, General, RedefinedClassifier and RedefinitionContext all go
            // through Classifier.Load, but each reads its own child name and fills its own list.
            NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Operation.Load(file, parent, elem); });
            OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Reception.Load(file, parent, elem); });
            // Superclasses are loaded as Class elements under superClass. General, loaded later
            // through Classifier.Load, is a separate list that is not derived from this one.
            SuperClass = LoadList<IClass>(File, this, xelem, "superClass", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Class.Load(file, parent, elem); });
            ClassifierBehavior = ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(File, this, xelem, "classifierBehavior");
            InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem); });
            OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(file, parent, elem); });
            OwnedPort = LoadList<IPort>(File, this, xelem, "ownedPort", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Port.Load(file, parent, elem); });
            // Attribute and OwnedAttribute both use Property.Load but read different child names,
            // attribute and ownedAttribute, so the same property can appear in either list or
            // both.
            Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
            Feature = LoadList<IFeature>(File, this, xelem, "feature", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
            General = LoadList<IClassifier>(File, this, xelem, "general", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
            // NamedElement has no same-named property in this class, so its Load can be called
            // without qualification. The same holds for Image and StringExpression.
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued features use a name-based Load that takes the parent element and a
            // child name, in the same shape as this class's first Load overload.
            OwnedTemplateSignature = ElleRen.Core.Xmi.Elements.Uml.RedefinableTemplateSignature.Load(File, (XmiElement)this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem); });
            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, (XmiElement)this, xelem, "representation");
            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
            // Loaded as a ClassifierTemplateParameter. This one field then serves both the
            // IClassifier and IParameterableElement template-parameter views.
            TemplateParameter =ElleRen.Core.Xmi.Elements.Uml.ClassifierTemplateParameter.Load(File, (XmiElement)this, xelem, "templateParameter");
            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageableElement.Load(file, parent, elem); });
            Member = LoadList<INamedElement>(File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            // The fully qualified Package type avoids binding to the Package property. The result
            // is a reference that SaveContent writes back under package.
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, (XmiElement)this, xelem, "package");
            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are raw strings taken from an attribute or child element of
            // those names. They are not validated or derived from each other.
            Name =  XmlUtils.GetAttributeOrElementValue(xelem, "name");
            // NameExpression and Namespace are loaded as elements by name, like the other single
            // references, so each may stay null.
            NameExpression = StringExpression.Load(File, (XmiElement)this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, (XmiElement)this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded through VisibilityKind's own Load, like an element rather than
            // a plain string. It can therefore be null when absent, which SaveContent handles with
            // ?..
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            // OwnedElement uses the unqualified RedefinableElement.Load because no property in
            // this class shares that type name. The next line qualifies the same type for Owner.
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            // Owner comes from an owner child of this element. It is independent of the parent
            // passed when the stereotype was constructed.
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, (XmiElement)this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, (XmiElement)this, xelem, "owningTemplateParameter");
            OwnedConnector = LoadList<IConnector>(File, this, xelem, "ownedConnector", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Connector.Load(file, parent, elem); });
            Part = LoadList<IProperty>(File, this, xelem, "part", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            // Role is the last feature read. Connector, part and role lists are loaded separately
            // and are not cross-checked against OwnedAttribute.
            Role = LoadList<IConnectableElement>(File, this, xelem, "role", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ConnectableElement.Load(file, parent, elem); });
        }

        /// <summary>
        /// Writes this stereotype's content into an element that the caller's writer already has
        /// open. Child names match those LoadContent reads, so a saved stereotype can be read back
        /// by name.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The flags go out before anything else because XmlTextWriter only accepts attributes
            // while the start tag is still open. If base.SaveContent writes any child or text, an
            // attribute written after it would throw InvalidOperationException.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // Base content follows the attributes and precedes every stereotype-specific child,
            // mirroring the base-first order in LoadContent.
            base.SaveContent(xw);
            // Each list goes through SaveArray under the same child name that LoadContent reads,
            // paired so that load and save stay in step when features are added.
            SaveArray(xw, "icon", Icon);
            // The null-conditional call skips an absent single reference entirely, so no empty
            // profile element is written.
            Profile?.Save(xw, "profile");
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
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
            // QualifiedName is written as an element only when non-null. LoadContent reads it from
            // either an attribute or an element, so this form reloads correctly.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            // A null Visibility produces no output, and on reload the field stays null instead of
            // taking a default kind.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            // Role is written last, matching its position as the last feature read by LoadContent.
            SaveArray(xw, "role", Role);
        }
    }
}
