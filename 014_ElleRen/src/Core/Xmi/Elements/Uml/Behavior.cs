/*
 * Holds one element read from an XMI document that answers to many UML interfaces at once, keeping
 * one private field per property and routing every explicit interface member to a public property
 * over that field. The two static Load methods decide how an element is obtained. First they ask
 * the base XmiElement.Load for an existing IBehavior. If none comes back, they build a new
 * Behavior and either record a reference taken from an attribute or fill it from a child element
 * through LoadContent. LoadContent runs the base loader first and then reads each property by its
 * XMI name. SaveContent writes the boolean flags as attributes, then the base content, then each
 * non-null reference and every list as child elements.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each interface member below is implemented explicitly and only forwards to a public
    /// property, so reading through any interface or through the class reaches the same backing
    /// field and sees the same value.
    /// </summary>
    public class Behavior : XmiElement, IBehavior
    {
        // IElement
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;

        // IParameterableElement
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        /// <summary>
        /// The setter casts the incoming ITemplateParameter to IClassifierTemplateParameter, so
        /// assigning any other non-null implementation through this interface throws
        /// InvalidCastException; null passes the cast and clears the field.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter)value; }
        /// <summary>
        /// Getting the list through the interface hands out the same List instance the class holds,
        /// so adding to it changes this element directly.
        /// </summary>
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        // INamedElement
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        /// <summary>
        /// Each of these forwards to its public property in the INamedElement region, so this
        /// element keeps exactly one value per property.
        /// </summary>
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        // IPackageableElement
        private IPackage _package;
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        /// <summary>
        /// The IType member maps onto the same Package property that LoadContent fills from the
        /// package entry.
        /// </summary>
        IPackage IType.Package { get => Package; set => Package = value; }
        /// <summary>
        /// Forwards to TemplateBinding, which LoadContent replaces with a new list loaded from
        /// templateBinding entries.
        /// </summary>
        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }

        // IRedefinableElement
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        /// <summary>
        /// Casts to IRedefinableTemplateSignature and stores into the same field as the IClassifier
        /// member further down, so both interfaces always report one signature; a non-null value of
        /// another type throws InvalidCastException.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
        /// <summary>
        /// Forwards to IsLeaf, which SaveContent always writes as an attribute, even when it is
        /// false.
        /// </summary>
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

        // INamespace
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        /// <summary>
        /// All six INamespace members forward to the public properties in the INamespace region.
        /// </summary>
        List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
        List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
        List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
        List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
        List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
        List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

        // IClassifier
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
        List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }
        List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }
        List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }
        List<IClassifier> IClassifier.General { get => General; set => General = value; }
        List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }
        List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }
        /// <summary>
        /// IClassifier.IsAbstract and the IClass property share the single _isAbstract field
        /// declared with the behavior fields.
        /// </summary>
        bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }
        bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }
        /// <summary>
        /// Same backing field as the ITemplateableElement member above, so setting either changes
        /// both.
        /// </summary>
        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
        List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }
        List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }
        List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }
        ICollaborationUse IClassifier.Representation { get => Representation; set => Representation = value; }
        List<ISubstitution> IClassifier.Substitution { get => Substitution; set => Substitution = value; }
        /// <summary>
        /// Uses the same field as IParameterableElement.TemplateParameter, which accepts only
        /// values castable to IClassifierTemplateParameter.
        /// </summary>
        IClassifierTemplateParameter IClassifier.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = value; }
        List<IUseCase> IClassifier.UseCase { get => this.UseCase; set => this.UseCase = value; }

        // IStructuredClassifier
        private List<IConnector> _ownedConnector = new List<IConnector>();
        private List<IProperty> _part = new List<IProperty>();
        private List<IConnectableElement> _role = new List<IConnectableElement>();
        /// <summary>
        /// OwnedAttribute is shared with the IClass region, so both interfaces see one list.
        /// </summary>
        List<IProperty> IStructuredClassifier.OwnedAttribute { get => OwnedAttribute; set => OwnedAttribute = value; }
        List<IConnector> IStructuredClassifier.OwnedConnector { get => OwnedConnector; set => OwnedConnector = value; }
        List<IProperty> IStructuredClassifier.Part { get => Part; set => Part = value; }
        List<IConnectableElement> IStructuredClassifier.Role { get => Role; set => Role = value; }

        // IClass
        private List<IClassifier> _nestedClassifier = new List<IClassifier>();
        private List<IProperty> _ownedAttribute = new List<IProperty>();
        private List<IOperation> _ownedOperation = new List<IOperation>();
        private List<IReception> _ownedReception = new List<IReception>();
        private List<IClass> _superClass = new List<IClass>();
        /// <summary>
        /// IClass.Extension reaches the same _extension list that sits with the behavior fields.
        /// </summary>
        List<IExtension> IClass.Extension { get => this.Extension; set => this.Extension = value; }
        bool IClass.IsActive { get => IsActive; set => IsActive = value; }
        List<IClassifier> IClass.NestedClassifier { get => NestedClassifier; set => NestedClassifier = value; }
        List<IOperation> IClass.OwnedOperation { get => OwnedOperation; set => OwnedOperation = value; }
        List<IReception> IClass.OwnedReception { get => OwnedReception; set => OwnedReception = value; }
        List<IClass> IClass.SuperClass { get => SuperClass; set => SuperClass = value; }

        // IEncapsulatedClassifier
        private List<IPort> _ownedPort = new List<IPort>();
        List<IPort> IEncapsulatedClassifier.OwnedPort { get => OwnedPort; set => OwnedPort = value; }

        // IBehavioredClassifier
        private IBehavior _classifierBehavior;
        private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();
        private List<IBehavior> _ownedBehavior = new List<IBehavior>();
        IBehavior IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior; set => ClassifierBehavior = value; }
        List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior; set => OwnedBehavior = value; }
        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => this.InterfaceRealization; set => this.InterfaceRealization = value; }

        // IBehavior
        private IBehavioredClassifier _context;
        /// <summary>
        /// Starts as true, and LoadContent passes true as the second argument when it reads
        /// isReentrant, so the two agree when the entry is absent.
        /// </summary>
        private bool _isReentrant = true;
        private List<IParameter> _ownedParameter = new List<IParameter>();
        private List<IParameterSet> _ownedParameterSet = new List<IParameterSet>();
        private List<IConstraint> _postcondition = new List<IConstraint>();
        private List<IConstraint> _precondition = new List<IConstraint>();
        private IBehavioralFeature _specification;
        private List<IBehavior> _redefinedBehavior = new List<IBehavior>();
        private List<IExtension> _extension = new List<IExtension>();
        /// <summary>
        /// Backs IsAbstract for both IClassifier and IClass.
        /// </summary>
        private bool _isAbstract;
        private bool _isActive;

        #region IBehavior Members

        /// <summary>
        /// LoadContent fills this from the context entry through BehavioredClassifier.Load, and
        /// SaveContent writes it only when it is non-null.
        /// </summary>
        public IBehavioredClassifier Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public bool IsReentrant
        {
            get { return _isReentrant; }
            set { _isReentrant = value; }
        }

        /// <summary>
        /// List setters store the given instance itself, not a copy, so later changes the caller
        /// makes to that list appear in this element and in what SaveContent writes.
        /// </summary>
        public List<IParameter> OwnedParameter
        {
            get { return _ownedParameter; }
            set { _ownedParameter = value; }
        }

        public List<IParameterSet> OwnedParameterSet
        {
            get { return _ownedParameterSet; }
            set { _ownedParameterSet = value; }
        }

        public List<IConstraint> Postcondition
        {
            get { return _postcondition; }
            set { _postcondition = value; }
        }

        public List<IConstraint> Precondition
        {
            get { return _precondition; }
            set { _precondition = value; }
        }

        /// <summary>
        /// Read from the specification entry and written back only when non-null.
        /// </summary>
        public IBehavioralFeature Specification
        {
            get { return _specification; }
            set { _specification = value; }
        }

        /// <summary>
        /// Each entry is loaded with this class's three-argument Load, so nested behaviours are
        /// built the same way as this one.
        /// </summary>
        public List<IBehavior> RedefinedBehavior
        {
            get { return _redefinedBehavior; }
            set { _redefinedBehavior = value; }
        }

        public List<IExtension> Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        #endregion

        #region IClass Members

        /// <summary>
        /// A single flag serves both the IClassifier and the IClass view; SaveContent always writes
        /// it as an attribute.
        /// </summary>
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }

        /// <summary>
        /// Loaded from isActive and always saved as an attribute.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// Entries come from nestedClassifier through Classifier.Load, so each item may be any
        /// IClassifier that loader yields.
        /// </summary>
        public List<IClassifier> NestedClassifier
        {
            get { return _nestedClassifier; }
            set { _nestedClassifier = value; }
        }

        public List<IProperty> OwnedAttribute
        {
            get { return _ownedAttribute; }
            set { _ownedAttribute = value; }
        }

        public List<IOperation> OwnedOperation
        {
            get { return _ownedOperation; }
            set { _ownedOperation = value; }
        }

        public List<IReception> OwnedReception
        {
            get { return _ownedReception; }
            set { _ownedReception = value; }
        }

        /// <summary>
        /// Each superClass entry goes through Class.Load, so the list holds IClass values.
        /// </summary>
        public List<IClass> SuperClass
        {
            get { return _superClass; }
            set { _superClass = value; }
        }

        #endregion

        #region IBehavioredClassifier Members

        /// <summary>
        /// Filled by the four-argument Load with the name classifierBehavior, which accepts the
        /// value either as a child element or as a reference attribute.
        /// </summary>
        public IBehavior ClassifierBehavior
        {
            get { return _classifierBehavior; }
            set { _classifierBehavior = value; }
        }

        public List<IInterfaceRealization> InterfaceRealization
        {
            get { return _interfaceRealization; }
            set { _interfaceRealization = value; }
        }

        /// <summary>
        /// Like RedefinedBehavior, every entry is loaded with this class's own three-argument Load.
        /// </summary>
        public List<IBehavior> OwnedBehavior
        {
            get { return _ownedBehavior; }
            set { _ownedBehavior = value; }
        }

        #endregion

        #region IEncapsulatedClassifier Members

        public List<IPort> OwnedPort
        {
            get { return _ownedPort; }
            set { _ownedPort = value; }
        }

        #endregion

        #region IClassifier Members

        public List<IProperty> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public List<ICollaborationUse> CollaborationUse
        {
            get { return _collaborationUse; }
            set { _collaborationUse = value; }
        }

        public List<IFeature> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        public List<IClassifier> General
        {
            get { return _general; }
            set { _general = value; }
        }

        public List<IGeneralization> Generalization
        {
            get { return _generalization; }
            set { _generalization = value; }
        }

        public List<INamedElement> InheritedMember
        {
            get { return _inheritedMember; }
            set { _inheritedMember = value; }
        }

        /// <summary>
        /// Loaded from isFinalSpecialization and always written as an attribute.
        /// </summary>
        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }

        /// <summary>
        /// Also reached through ITemplateableElement.OwnedTemplateSignature, whose setter casts
        /// before storing here.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }

        public List<IUseCase> OwnedUseCase
        {
            get { return _ownedUseCase; }
            set { _ownedUseCase = value; }
        }

        public List<IGeneralizationSet> PowertypeExtent
        {
            get { return _powertypeExtent; }
            set { _powertypeExtent = value; }
        }

        public List<IClassifier> RedefinedClassifier
        {
            get { return _redefinedClassifier; }
            set { _redefinedClassifier = value; }
        }

        /// <summary>
        /// Loaded through CollaborationUse.Load with the name representation and written back only
        /// when non-null.
        /// </summary>
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }

        public List<ISubstitution> Substitution
        {
            get { return _substitution; }
            set { _substitution = value; }
        }

        /// <summary>
        /// Reached both directly through IClassifier and through IParameterableElement, whose
        /// setter casts before storing here.
        /// </summary>
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        public List<IUseCase> UseCase
        {
            get { return _useCase; }
            set { _useCase = value; }
        }

        #endregion

        #region IElement Members

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>
        /// Loaded through RedefinableElement.Load from the owner entry; it is a separate value from
        /// the parent passed to the constructor.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        #endregion

        #region IParameterableElement Members

        /// <summary>
        /// Loaded from owningTemplateParameter and written back only when non-null.
        /// </summary>
        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        #endregion

        #region INamedElement Members

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// Read as a plain string from an attribute or element; SaveContent writes it back only as
        /// a child element and only when it is non-null.
        /// </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        /// <summary>
        /// Visibility is an object with its own Save, loaded through VisibilityKind.Load and
        /// skipped on save when it is null.
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        #endregion

        #region INamespace Members

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        #endregion

        #region IPackageableElement Members

        public IPackage Package
        {
            get { return _package; }
            set { _package = value; }
        }

        #endregion

        #region ITemplateableElement Members

        public List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
        }

        #endregion

        #region IRedefinableElement Members

        /// <summary>
        /// Loaded from isLeaf and always written back as an attribute.
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        /// <summary>
        /// Filled from redefinitionContext entries through Classifier.Load.
        /// </summary>
        public List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        #endregion

        #region IStructuredClassifier Members

        public List<IConnector> OwnedConnector
        {
            get { return _ownedConnector; }
            set { _ownedConnector = value; }
        }

        public List<IProperty> Part
        {
            get { return _part; }
            set { _part = value; }
        }

        /// <summary>
        /// Filled from role entries through ConnectableElement.Load.
        /// </summary>
        public List<IConnectableElement> Role
        {
            get { return _role; }
            set { _role = value; }
        }

        #endregion

        /// <summary>
        /// Only hands the file and parent to XmiElement; every property keeps its initial value,
        /// true for IsReentrant and an empty list or null elsewhere, until LoadContent runs.
        /// </summary>
        public Behavior(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the property called name on parentXElem, which may appear either as a child
        /// element carrying the content or as an attribute carrying a reference.
        /// </summary>
        public static IBehavior Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent element yields null rather than an exception.
            if (parentXElem == null) return null;
            
            // The base loader is tried first, and whatever it returns is used when it casts to
            // IBehavior; anything else becomes null through as.
            IBehavior it = XmiElement.Load(file, owner, parentXElem, name) as IBehavior;

            // Only when the base loader gives nothing usable is a new Behavior built here.
            if (it == null)
            {
                // If neither a child element nor an attribute with that name exists, nothing is
                // created and null is returned.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // The new element's parent is owner, the element whose property is being loaded.
                it = new Behavior(file, owner);
                
                // Given <x classifierBehavior="a"/>, only the attribute exists, so "a" is stored
                // as a reference; given <x><classifierBehavior .../></x>, the element's content is
                // loaded; when both exist the element wins.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    it.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else ((Behavior)it).LoadContent(parentXElem.Element(name));
            }

            // Returns the base loader's result, the newly built element, or null from the two
            // early exits.
            return it;
        }
        
        /// <summary>
        /// Loads from an element that already is the behaviour itself, as the LoadList factories in
        /// LoadContent pass it.
        /// </summary>
        public static IBehavior Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // A null element returns null, so callers need no check of their own.
            if (xelem == null) return null;

            // As in the named overload, a usable result from the base loader is returned without
            // rereading the XML.
            IBehavior it = XmiElement.Load(file, owner, xelem) as IBehavior;
            if (it == null)
            {
                // Otherwise a new Behavior parented to owner is filled from xelem directly; unlike
                // the named overload, no attribute reference form is tried.
                it = new Behavior(file, owner);
                ((Behavior)it).LoadContent(xelem);
            }

            return it;
        }
        
        /// <summary>
        /// Reads every property of this element from xelem, each under its XMI name and each
        /// through the loader of its own item type.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // Returns with nothing set when there is no element, leaving the constructor's initial
            // values in place.
            if (xelem == null) return;

            // The base content is loaded before any property here, so the inherited state is set
            // up first.
            base.LoadContent(xelem);

            // Child objects get this element as their parent, so what they load is attached
            // beneath it.
            Context = BehavioredClassifier.Load(File, this, xelem, "context");
            // GetAttributeOrElementValue lets the flag come from either an attribute or a child
            // element, matching how SaveContent writes it as an attribute.
            IsReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);

            // Every LoadList call replaces the whole list, so items added before LoadContent are
            // dropped rather than merged.
            OwnedParameter = LoadList<IParameter>(File, this, xelem, "ownedParameter",
                (file, parent, elem) => Parameter.Load(file, parent, elem));

            OwnedParameterSet = LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet",
                (file, parent, elem) => ParameterSet.Load(file, parent, elem));
            Postcondition = LoadList<IConstraint>(File, this, xelem, "postcondition",
                (file, parent, elem) => Constraint.Load(file, parent, elem));

            Precondition = LoadList<IConstraint>(File, this, xelem, "precondition",
                (file, parent, elem) => Constraint.Load(file, parent, elem));
            Specification = BehavioralFeature.Load(File, this, xelem, "specification");
            
            // The factory calls the three-argument Load of this class, so nested behaviours
            // recurse through the same LoadContent.
            RedefinedBehavior = LoadList<IBehavior>(File, this, xelem, "redefinedBehavior",
                (file, parent, elem) => Load(file, parent, elem));

            // The type name is fully qualified because a bare Extension here would bind to this
            // class's Extension property, a List, which has no Load; the same holds for the other
            // qualified loaders below.
            Extension = LoadList<IExtension>(File, this, xelem, "extension",
                (file, parent, elem) => Xmi.Elements.Uml.Extension.Load(file, parent, elem));
            // Unlike isReentrant, no second argument is given for these flags.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            
            NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier",
                (file, parent, elem) => Classifier.Load(file, parent, elem));

            OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute",
                (file, parent, elem) => Property.Load(file, parent, elem));

            OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation",
                (file, parent, elem) => Operation.Load(file, parent, elem));

            OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception",
                (file, parent, elem) => Reception.Load(file, parent, elem));

            SuperClass = LoadList<IClass>(File, this, xelem, "superClass",
                (file, parent, elem) => Class.Load(file, parent, elem));
            // The four-argument Load accepts either the inline element or a reference attribute
            // for classifierBehavior.
            ClassifierBehavior = Load(File, this, xelem, "classifierBehavior");

            InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization",
                (file, parent, elem) => Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem));

            OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior",
                (file, parent, elem) => Load(file, parent, elem));

            OwnedPort = LoadList<IPort>(File, this, xelem, "ownedPort",
                (file, parent, elem) => Port.Load(file, parent, elem));

            Attribute = LoadList<IProperty>(File, this, xelem, "attribute",
                (file, parent, elem) => Property.Load(file, parent, elem));

            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse",
                (file, parent, elem) => Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));

            Feature = LoadList<IFeature>(File, this, xelem, "feature",
                (file, parent, elem) => Xmi.Elements.Uml.Feature.Load(file, parent, elem));

            General = LoadList<IClassifier>(File, this, xelem, "general",
                (file, parent, elem) => Classifier.Load(file, parent, elem));

            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization",
                (file, parent, elem) => Xmi.Elements.Uml.Generalization.Load(file, parent, elem));

            // Member lists are loaded as read; inheritance is not computed here.
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Stored into the field shared with ITemplateableElement.OwnedTemplateSignature.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase",
                (file, parent, elem) => Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent",
                (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));

            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            // Qualified so it resolves to the CollaborationUse type rather than this class's
            // CollaborationUse list property.
            Representation = Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");

            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution",
                (file, parent, elem) => Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
            // Qualified by type so that ClassifierTemplateParameter.Load returns the
            // IClassifierTemplateParameter this property needs.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");

            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase",
                (file, parent, elem) => Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport",
                (file, parent, elem) => Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember",
                (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            
            Member = LoadList<INamedElement>(File, this, xelem, "member",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));

            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule",
                (file, parent, elem) => Constraint.Load(file, parent, elem));

            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport",
                (file, parent, elem) => Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
            // Qualified because a bare Package would mean this class's Package property.
            Package = Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding",
                (file, parent, elem) => Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency",
                (file, parent, elem) => Dependency.Load(file, parent, elem));

            // Name and QualifiedName are read as raw strings, while NameExpression and Visibility
            // are loaded as objects.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Qualified because Namespace alone would resolve to this class's Namespace property.
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment",
                (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
                (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Owner is read from the XML and does not take its value from the parent given to the
            // constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            // Qualified because TemplateParameter alone would be this class's TemplateParameter
            // property.
            OwningTemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

            OwnedConnector = LoadList<IConnector>(File, this, xelem, "ownedConnector",
                (file, parent, elem) => Connector.Load(file, parent, elem));
            Part = LoadList<IProperty>(File, this, xelem, "part",
                (file, parent, elem) => Property.Load(file, parent, elem));
            // Role is the last property read; reordering these assignments does not change
            // results, since each reads only its own entry.
            Role = LoadList<IConnectableElement>(File, this, xelem, "role",
                (file, parent, elem) => ConnectableElement.Load(file, parent, elem));
        }

        /// <summary>
        /// Writes this element's content into an element that the writer already has open,
        /// attributes first and then child elements.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The five flags go out first because XmlTextWriter accepts attributes only before the
            // open element gets any content; writing them after a child element throws
            // InvalidOperationException.
            xw.WriteAttributeString("isReentrant", XmlUtils.BooleanToString(_isReentrant));
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            
            // Base content is written after the flags and before any child element of this class.
            base.SaveContent(xw);
            // Single references use ?. so a null one writes nothing; on reload the missing entry
            // brings the property back as null.
            Context?.Save(xw, "context");
            
            // Lists are written through SaveArray under the same names LoadContent reads them
            // from, so a saved element can be loaded again.
            SaveArray(xw, "ownedParameter", OwnedParameter);
            SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
            SaveArray(xw, "postcondition", Postcondition);
            SaveArray(xw, "precondition", Precondition);
            Specification?.Save(xw, "specification");
            SaveArray(xw, "redefinedBehavior", RedefinedBehavior);
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
            // Written under classifierBehavior, the name the four-argument Load looks for on
            // reload.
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
            // Written as an element while LoadContent reads an attribute or an element, so the
            // value round-trips.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility is saved as its own child object under the name VisibilityKind.Load reads
            // back.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is saved as a child element like any other reference.
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            // Role is written last, matching its place at the end of LoadContent.
            SaveArray(xw, "role", Role);
        }
    }
}
