/*
 * Represents a UML actor read from and written back to an XMI document, holding every classifier,
 * namespace, template and naming property as plain fields. The static Load methods first ask
 * XmiElement.Load for an existing result. If that yields nothing usable as IActor, they build a
 * new Actor and either turn it into a reference from an attribute value or call LoadContent on a
 * child element. LoadContent runs the base loader first and then fills each property, passing this
 * actor as the parent of every child it creates. SaveContent writes the three boolean flags as
 * attributes before the base content and the child elements. The explicit interface members
 * forward to the public properties, so every interface view shares the same fields.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Through IActor this class implements IBehavioredClassifier, IClassifier, INamespace, IType,
    /// ITemplateableElement, IRedefinableElement, INamedElement, IElement and
    /// IParameterableElement. Each of those is satisfied by an explicit member that forwards to a
    /// public property.
    /// </summary>
    public class Actor : XmiElement, IActor
    {
        /// <summary>
        /// Single optional child; stays null when the XML has no classifierBehavior, and
        /// SaveContent then writes nothing for it.
        /// </summary>
        private IBehavior _classifierBehavior;
        /// <summary>
        /// List fields start as empty lists, so a new Actor can be filled in code before any load.
        /// LoadContent replaces each list with whatever XmiElement.LoadList returns.
        /// </summary>
        private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();
        private List<IBehavior> _ownedBehavior = new List<IBehavior>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        /// <summary>
        /// The three flags (_isAbstract, _isFinalSpecialization, _isLeaf) default to false until
        /// LoadContent reads them. SaveContent writes them as attributes.
        /// </summary>
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        /// <summary>
        /// One field backs both IClassifier.OwnedTemplateSignature and
        /// ITemplateableElement.OwnedTemplateSignature. A value set through either view is seen by
        /// the other.
        /// </summary>
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private ICollaborationUse _representation;
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        /// <summary>
        /// Shared by IClassifier.TemplateParameter and IParameterableElement.TemplateParameter. The
        /// second view narrows its input to IClassifierTemplateParameter before storing it here.
        /// </summary>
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
        /// Plain text read from an attribute or element called qualifiedName. On save it goes out
        /// as a child element, and only when non-null.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind must be a reference type here, since SaveContent calls Save on it through
        /// ?.; a null visibility is simply not written.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// Typed as a list of IRedefinableElement, and LoadContent fills it with
        /// RedefinableElement.Load for each ownedElement entry.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        /// <summary>
        /// Optional single reference; LoadContent sets it from an owner attribute or element, and
        /// it can remain null.
        /// </summary>
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;
        /// <summary>
        /// Internal, so code outside this assembly gets actors through the static Load methods
        /// rather than by construction.
        /// </summary>
        internal Actor(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Runs after the base constructor, tagging the element as a UML actor regardless of
            // what the base set.
            XmiType = XmiType.UmlActor;
        }

        /// <summary>
        /// Backing accessor used both by the IBehavioredClassifier view and by LoadContent and
        /// SaveContent.
        /// </summary>
        public IBehavior ClassifierBehavior
        {
            get
            {
                return _classifierBehavior;
            }
            set
            {
                _classifierBehavior = value;
            }
        }
        /// <summary>
        /// Explicit implementations forward to the public property of the same name, so there is
        /// one field per property. Assigning a list through an interface replaces the stored list
        /// rather than copying items into it.
        /// </summary>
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
        IBehavior IBehavioredClassifier.ClassifierBehavior
        {
            get
            {
                return ClassifierBehavior;
            }
            set
            {
                ClassifierBehavior = value;
            }
        }
        List<IBehavior> IBehavioredClassifier.OwnedBehavior
        {
            get
            {
                return OwnedBehavior;
            }
            set
            {
                OwnedBehavior = value;
            }
        }
        /// <summary>
        /// The getter hands out the stored List itself, so adding to or clearing the returned list
        /// changes this actor directly.
        /// </summary>
        public List<IInterfaceRealization> InterfaceRealization
        {
            get
            {
                return _interfaceRealization;
            }
            set
            {
                _interfaceRealization = value;
            }
        }
        public List<IBehavior> OwnedBehavior
        {
            get
            {
                return _ownedBehavior;
            }
            set
            {
                _ownedBehavior = value;
            }
        }
        /// <summary>
        /// Start of the IClassifier view; every member below up to UseCase only forwards to the
        /// matching public property.
        /// </summary>
        List<IProperty> IClassifier.Attribute
        {
            get
            {
                return Attribute;
            }
            set
            {
                Attribute = value;
            }
        }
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
        List<IClassifier> IClassifier.General
        {
            get
            {
                return General;
            }
            set
            {
                General = value;
            }
        }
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
        List<INamedElement> IClassifier.InheritedMember
        {
            get
            {
                return InheritedMember;
            }
            set
            {
                InheritedMember = value;
            }
        }
        /// <summary>
        /// A bool forward; reading it before LoadContent runs gives false.
        /// </summary>
        bool IClassifier.IsAbstract
        {
            get
            {
                return IsAbstract;
            }
            set
            {
                IsAbstract = value;
            }
        }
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
        /// Same field as the ITemplateableElement view, which needs a cast on set because its type
        /// is wider.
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
        List<IUseCase> IClassifier.OwnedUseCase
        {
            get
            {
                return OwnedUseCase;
            }
            set
            {
                OwnedUseCase = value;
            }
        }
        List<IGeneralizationSet> IClassifier.PowertypeExtent
        {
            get
            {
                return PowertypeExtent;
            }
            set
            {
                PowertypeExtent = value;
            }
        }
        List<IClassifier> IClassifier.RedefinedClassifier
        {
            get
            {
                return RedefinedClassifier;
            }
            set
            {
                RedefinedClassifier = value;
            }
        }
        ICollaborationUse IClassifier.Representation
        {
            get
            {
                return Representation;
            }
            set
            {
                Representation = value;
            }
        }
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
        /// Reads and writes the same _templateParameter that
        /// IParameterableElement.TemplateParameter uses.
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
        /// Holds IProperty entries loaded from attribute children. Setting null is accepted here,
        /// and SaveArray then receives null.
        /// </summary>
        public List<IProperty> Attribute
        {
            get
            {
                return _attribute;
            }
            set
            {
                _attribute = value;
            }
        }
        public List<ICollaborationUse> CollaborationUse
        {
            get
            {
                return _collaborationUse;
            }
            set
            {
                _collaborationUse = value;
            }
        }
        public List<IFeature> Feature
        {
            get
            {
                return _feature;
            }
            set
            {
                _feature = value;
            }
        }
        public List<IClassifier> General
        {
            get
            {
                return _general;
            }
            set
            {
                _general = value;
            }
        }
        public List<IGeneralization> Generalization
        {
            get
            {
                return _generalization;
            }
            set
            {
                _generalization = value;
            }
        }
        public List<INamedElement> InheritedMember
        {
            get
            {
                return _inheritedMember;
            }
            set
            {
                _inheritedMember = value;
            }
        }
        /// <summary>
        /// Written on save as an attribute via XmlUtils.BooleanToString. It is read back from
        /// either an attribute or an element of the same name.
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                return _isAbstract;
            }
            set
            {
                _isAbstract = value;
            }
        }
        public bool IsFinalSpecialization
        {
            get
            {
                return _isFinalSpecialization;
            }
            set
            {
                _isFinalSpecialization = value;
            }
        }
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get
            {
                return _ownedTemplateSignature;
            }
            set
            {
                _ownedTemplateSignature = value;
            }
        }
        public List<IUseCase> OwnedUseCase
        {
            get
            {
                return _ownedUseCase;
            }
            set
            {
                _ownedUseCase = value;
            }
        }
        public List<IGeneralizationSet> PowertypeExtent
        {
            get
            {
                return _powertypeExtent;
            }
            set
            {
                _powertypeExtent = value;
            }
        }
        public List<IClassifier> RedefinedClassifier
        {
            get
            {
                return _redefinedClassifier;
            }
            set
            {
                _redefinedClassifier = value;
            }
        }
        public ICollaborationUse Representation
        {
            get
            {
                return _representation;
            }
            set
            {
                _representation = value;
            }
        }
        public List<ISubstitution> Substitution
        {
            get
            {
                return _substitution;
            }
            set
            {
                _substitution = value;
            }
        }
        public IClassifierTemplateParameter TemplateParameter
        {
            get
            {
                return _templateParameter;
            }
            set
            {
                _templateParameter = value;
            }
        }
        public List<IUseCase> UseCase
        {
            get
            {
                return _useCase;
            }
            set
            {
                _useCase = value;
            }
        }
        /// <summary>
        /// Start of the INamespace view; these six members forward to ElementImport,
        /// ImportedMember, Member, OwnedMember, OwnedRule and PackageImport.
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
        List<IPackageableElement> INamespace.ImportedMember
        {
            get
            {
                return ImportedMember;
            }
            set
            {
                ImportedMember = value;
            }
        }
        List<INamedElement> INamespace.Member
        {
            get
            {
                return Member;
            }
            set
            {
                Member = value;
            }
        }
        List<INamedElement> INamespace.OwnedMember
        {
            get
            {
                return OwnedMember;
            }
            set
            {
                OwnedMember = value;
            }
        }
        List<IConstraint> INamespace.OwnedRule
        {
            get
            {
                return OwnedRule;
            }
            set
            {
                OwnedRule = value;
            }
        }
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
        /// Filled from elementImport children, each parsed by the ElementImport type's Load with
        /// this actor as parent.
        /// </summary>
        public List<IElementImport> ElementImport
        {
            get
            {
                return _elementImport;
            }
            set
            {
                _elementImport = value;
            }
        }
        public List<IPackageableElement> ImportedMember
        {
            get
            {
                return _importedMember;
            }
            set
            {
                _importedMember = value;
            }
        }
        public List<INamedElement> Member
        {
            get
            {
                return _member;
            }
            set
            {
                _member = value;
            }
        }
        public List<INamedElement> OwnedMember
        {
            get
            {
                return _ownedMember;
            }
            set
            {
                _ownedMember = value;
            }
        }
        public List<IConstraint> OwnedRule
        {
            get
            {
                return _ownedRule;
            }
            set
            {
                _ownedRule = value;
            }
        }
        public List<IPackageImport> PackageImport
        {
            get
            {
                return _packageImport;
            }
            set
            {
                _packageImport = value;
            }
        }
        /// <summary>
        /// IType needs only Package, which shares one field with the public property below.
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
        public IPackage Package
        {
            get
            {
                return _package;
            }
            set
            {
                _package = value;
            }
        }
        /// <summary>
        /// The interface accepts any ITemplateSignature, but the cast lets only an
        /// IRedefinableTemplateSignature or null through. Any other signature type throws
        /// InvalidCastException.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get
            {
                return OwnedTemplateSignature;
            }
            set
            {
                OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
            }
        }
        /// <summary>
        /// Forwards to TemplateBinding, a list read from templateBinding children and saved with
        /// SaveArray.
        /// </summary>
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
        public List<ITemplateBinding> TemplateBinding
        {
            get
            {
                return _templateBinding;
            }
            set
            {
                _templateBinding = value;
            }
        }
        /// <summary>
        /// Start of the IRedefinableElement view: IsLeaf, RedefinedElement and RedefinitionContext
        /// forward to the public properties.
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
        /// Unlike most properties, this is written as an attribute in SaveContent, ahead of all
        /// child content.
        /// </summary>
        public bool IsLeaf
        {
            get
            {
                return _isLeaf;
            }
            set
            {
                _isLeaf = value;
            }
        }
        public List<IRedefinableElement> RedefinedElement
        {
            get
            {
                return _redefinedElement;
            }
            set
            {
                _redefinedElement = value;
            }
        }
        public List<IClassifier> RedefinitionContext
        {
            get
            {
                return _redefinitionContext;
            }
            set
            {
                _redefinitionContext = value;
            }
        }
        /// <summary>
        /// Start of the INamedElement view, forwarding six members to the public properties.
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
        /// Forwards to the Name member that this class does not declare itself, so it comes from a
        /// base type. LoadContent assigns it from the name attribute or element.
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
        INamespace INamedElement.Namespace
        {
            get
            {
                return Namespace;
            }
            set
            {
                Namespace = value;
            }
        }
        /// <summary>
        /// QualifiedName is stored as read, not computed from Namespace or Name.
        /// </summary>
        string INamedElement.QualifiedName
        {
            get
            {
                return QualifiedName;
            }
            set
            {
                QualifiedName = value;
            }
        }
        /// <summary>
        /// Forwards to the VisibilityKind object, which LoadContent builds with
        /// VisibilityKind.Load.
        /// </summary>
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
        public List<IDependency> ClientDependency
        {
            get
            {
                return _clientDependency;
            }
            set
            {
                _clientDependency = value;
            }
        }
        public IStringExpression NameExpression
        {
            get
            {
                return _nameExpression;
            }
            set
            {
                _nameExpression = value;
            }
        }
        public INamespace Namespace
        {
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
            }
        }
        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }
        public VisibilityKind Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }
        /// <summary>
        /// Start of the IElement view: OwnedComment, OwnedElement and Owner forward to the public
        /// properties below.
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
        /// Owner is typed IRedefinableElement in both views, matching what RedefinableElement.Load
        /// produces in LoadContent.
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
        public List<IComment> OwnedComment
        {
            get
            {
                return _ownedComment;
            }
            set
            {
                _ownedComment = value;
            }
        }
        public List<IRedefinableElement> OwnedElement
        {
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }
        public IRedefinableElement Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
        /// <summary>
        /// Forwards to OwningTemplateParameter, which is a different field from TemplateParameter
        /// even though both hold template parameters.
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
        /// <summary>
        /// The getter widens _templateParameter to ITemplateParameter. The setter casts back, so a
        /// parameter that is not an IClassifierTemplateParameter throws InvalidCastException, while
        /// null clears the shared field.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get
            {
                return TemplateParameter;
            }
            set
            {
                TemplateParameter = (IClassifierTemplateParameter)value;
            }
        }
        /// <summary>
        /// Loaded from owningTemplateParameter with the TemplateParameter type's Load, and saved
        /// only when non-null.
        /// </summary>
        public ITemplateParameter OwningTemplateParameter
        {
            get
            {
                return _owningTemplateParameter;
            }
            set
            {
                _owningTemplateParameter = value;
            }
        }

        /// <summary>
        /// Loads the actor stored under name inside parentXElem. If XmiElement.Load gives nothing
        /// usable as IActor, the XML decides the outcome. A parent with only an attribute of that
        /// name yields a new Actor set as a reference to the attribute's text. A parent with a
        /// child element of that name yields a new Actor parsed from that element. When both exist,
        /// the element wins, because the reference branch requires that no element is present.
        /// </summary>
        public static IActor Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // Without a parent there is nothing to look under, so null is returned before
            // XmiElement.Load is touched.
            if (parentXElem == null)
                return null;
            // The as cast turns any result that is not an IActor into null, and the code below
            // then builds a fresh Actor from the same XML.
            IActor result = XmiElement.Load(file, owner, parentXElem, name) as IActor;
            if (result == null)
            {
                // Neither form is present, so there is no actor to create and null is returned
                // rather than an empty Actor.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                // The new actor gets owner as its parent, tying it to the element being loaded.
                result = new Actor(file, owner);
                // Attribute-only case: SetReferenceFromAttribute receives the attribute text via
                // XmlUtils.GetValue, and LoadContent is not called.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((Actor)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }
        /// <summary>
        /// Loads an actor from an element that is itself the actor, not a parent holding it under a
        /// name.
        /// </summary>
        public static IActor Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            // As in the named overload, a base result of another type is discarded by the as cast
            // and replaced by a new Actor.
            IActor result = XmiElement.Load(file, owner, xelem) as IActor;
            if (result == null)
            {
                // The new actor is filled from xelem itself, so every property comes from that
                // element's own attributes and children.
                result = new Actor(file, owner);
                ((Actor)result).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Fills every property from xelem, replacing whatever the fields held before. Each child
        /// loader gets this actor as parent, so nested elements are attached to it as they are
        /// built.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves the actor as constructed: empty lists, null references and
            // false flags.
            if (xelem == null)
                return;
            // The base loader runs first so whatever XmiElement reads from the element is in place
            // before the actor's own properties.
            base.LoadContent(xelem);
            // Single children go through the type's Load with a name. Per the named-overload
            // pattern, that yields null when neither an element nor an attribute of that name
            // exists.
            ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
            // The type is fully qualified because inside this class the simple name
            // InterfaceRealization binds to the list property, not the type. The same applies
            // wherever a property and a type share a name, such as CollaborationUse, Feature,
            // UseCase and Package.
            InterfaceRealization = XmiElement.LoadList(File, this, xelem, "interfaceRealization",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem));
            OwnedBehavior = XmiElement.LoadList(File, this, xelem, "ownedBehavior",
                (file, parent, elem) => Behavior.Load(file, parent, elem));
            Attribute = XmiElement.LoadList(File, this, xelem, "attribute",
                (file, parent, elem) => Property.Load(file, parent, elem));
            CollaborationUse = XmiElement.LoadList(File, this, xelem, "collaborationUse",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));
            Feature = XmiElement.LoadList(File, this, xelem, "feature",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));
            // General, RedefinedClassifier and RedefinitionContext all build their entries with
            // Classifier.Load, so each item is an IClassifier under a different role.
            General = XmiElement.LoadList(File, this, xelem, "general",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            Generalization = XmiElement.LoadList(File, this, xelem, "generalization",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));
            InheritedMember = XmiElement.LoadList(File, this, xelem, "inheritedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            // GetAttributeOrElementValue accepts the flag either as an attribute or as a child
            // element. SaveContent writes it as an attribute, so a saved file is read back through
            // the attribute form.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = XmiElement.LoadList(File, this, xelem, "ownedUseCase",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
            PowertypeExtent = XmiElement.LoadList(File, this, xelem, "powertypeExtent",
                (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));
            RedefinedClassifier = XmiElement.LoadList(File, this, xelem, "redefinedClassifier",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            // Representation is one CollaborationUse looked up by name, separate from the
            // CollaborationUse list loaded above.
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = XmiElement.LoadList(File, this, xelem, "substitution",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
            // Stored through the public property, so the IParameterableElement view sees the same
            // value afterwards.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = XmiElement.LoadList(File, this, xelem, "useCase",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
            ElementImport = XmiElement.LoadList(File, this, xelem, "elementImport",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = XmiElement.LoadList(File, this, xelem, "importedMember",
                (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = XmiElement.LoadList(File, this, xelem, "member",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = XmiElement.LoadList(File, this, xelem, "ownedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = XmiElement.LoadList(File, this, xelem, "ownedRule",
                (file, parent, elem) => Constraint.Load(file, parent, elem));
            PackageImport = XmiElement.LoadList(File, this, xelem, "packageImport",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = XmiElement.LoadList(File, this, xelem, "templateBinding",
                (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency",
                (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are read as raw strings, not as child XMI elements.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is parsed by VisibilityKind's own Load, which is given this actor and the
            // element.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment",
                (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner comes from the XML like any other property; it is not derived from the parent
            // passed to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

        }
        /// <summary>
        /// Writes this actor's content into an element that xw already has open. XmlTextWriter only
        /// accepts attributes before any content of the current element, so the three flags must
        /// precede base.SaveContent and the child elements.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // BooleanToString turns each flag into text; the three attributes are always written,
            // even when false.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base content comes after the attributes and before the children, as in
            // LoadContent. From here on, single children are cast to IXmiElement; null skips the
            // write, while a non-null value that is not an IXmiElement throws
            // InvalidCastException.
            base.SaveContent(xw);
            ((IXmiElement)ClassifierBehavior)?.Save(xw, "classifierBehavior");
            // Lists go through SaveArray with the same name that LoadContent reads, in nearly the
            // same order, so a saved actor can be loaded back by name.
            SaveArray(xw, "interfaceRealization", InterfaceRealization);
            SaveArray(xw, "ownedBehavior", OwnedBehavior);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            ((IXmiElement)OwnedTemplateSignature)?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            ((IXmiElement)Representation)?.Save(xw, "representation");
            SaveArray(xw, "substitution", Substitution);
            ((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
            SaveArray(xw, "useCase", UseCase);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            ((IXmiElement)Package)?.Save(xw, "package");
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // QualifiedName is written as a child element, unlike the flags. LoadContent reads it
            // back because GetAttributeOrElementValue accepts either form.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility saves itself under the visibility name; a null value writes nothing.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            // OwnedElement is written as a list, and after it the optional Owner and
            // OwningTemplateParameter are written last when non-null.
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");

        }


    }
}
