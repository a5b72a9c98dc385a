/*
 * Models one UML class read from and written back to XMI XML. Every UML property has a private
 * field, which is exposed both as a public property and through explicit interface members that
 * forward to that same property. A static Load overload either reuses the instance returned by
 * XmiElement.Load or builds a new Class and fills it via LoadContent, which runs the base loader
 * first and then reads each child element or attribute by name. SaveContent works in the other
 * direction: it writes the boolean attributes, then the base content, then one element or array
 * per property, and skips single references that are null.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The constructor is internal, so callers outside the assembly obtain instances through the
    /// static Load overloads. Many UML interfaces declare members with the same name, and the
    /// explicit implementations further down route all of them to the public properties here.
    /// </summary>
    public class Class : XmiElement, IClass
    {
        /// <summary>
        /// Each list-valued property starts as an empty list, so reading it gives a usable list
        /// until something else is assigned. The setter stores the reference it is given without
        /// copying it, so a caller that keeps the assigned list shares it with this element.
        /// Assigning null is not rejected, and SaveContent would then pass null to SaveArray.
        /// </summary>
        public List<IExtension> Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }
        private List<IExtension> _extension = new List<IExtension>();

        /// <summary>
        /// This is one of four boolean flags (IsAbstract, IsActive, IsFinalSpecialization, IsLeaf).
        /// Each defaults to false, is read in LoadContent from an attribute or child element of the
        /// same name, and is always written back by SaveContent as an attribute, even when false.
        /// </summary>
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }
        private bool _isAbstract = false;

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        private bool _isActive = false;

        /// <summary>
        /// NestedClassifier is filled through Classifier.Load rather than Class.Load, so its
        /// entries are typed only as IClassifier.
        /// </summary>
        public List<IClassifier> NestedClassifier
        {
            get { return _nestedClassifier; }
            set { _nestedClassifier = value; }
        }
        private List<IClassifier> _nestedClassifier = new List<IClassifier>();

        public List<IProperty> OwnedAttribute
        {
            get { return _ownedAttribute; }
            set { _ownedAttribute = value; }
        }
        private List<IProperty> _ownedAttribute = new List<IProperty>();

        public List<IOperation> OwnedOperation
        {
            get { return _ownedOperation; }
            set { _ownedOperation = value; }
        }
        private List<IOperation> _ownedOperation = new List<IOperation>();

        public List<IReception> OwnedReception
        {
            get { return _ownedReception; }
            set { _ownedReception = value; }
        }
        private List<IReception> _ownedReception = new List<IReception>();

        /// <summary>
        /// SuperClass entries are loaded with the three-argument Class.Load, so each nested
        /// superClass element becomes its own Class or reuses an existing one.
        /// </summary>
        public List<IClass> SuperClass
        {
            get { return _superClass; }
            set { _superClass = value; }
        }
        private List<IClass> _superClass = new List<IClass>();

        /// <summary>
        /// This is a single-valued reference that defaults to null. SaveContent writes a
        /// classifierBehavior element only when it is non-null, and
        /// IBehavioredClassifier.ClassifierBehavior reads and writes the same field.
        /// </summary>
        public IBehavior ClassifierBehavior
        {
            get { return _classifierBehavior; }
            set { _classifierBehavior = value; }
        }
        private IBehavior _classifierBehavior = null;

        public List<IInterfaceRealization> InterfaceRealization
        {
            get { return _interfaceRealization; }
            set { _interfaceRealization = value; }
        }
        private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();

        public List<IBehavior> OwnedBehavior
        {
            get { return _ownedBehavior; }
            set { _ownedBehavior = value; }
        }
        private List<IBehavior> _ownedBehavior = new List<IBehavior>();

        public List<IPort> OwnedPort
        {
            get { return _ownedPort; }
            set { _ownedPort = value; }
        }
        private List<IPort> _ownedPort = new List<IPort>();

        /// <summary>
        /// Attribute and OwnedAttribute are separate lists even though both hold IProperty and are
        /// loaded by the same Property.Load factory. Adding to one does not affect the other.
        /// </summary>
        public List<IProperty> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }
        private List<IProperty> _attribute = new List<IProperty>();

        public List<ICollaborationUse> CollaborationUse
        {
            get { return _collaborationUse; }
            set { _collaborationUse = value; }
        }
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();

        public List<IFeature> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        private List<IFeature> _feature = new List<IFeature>();

        public List<IClassifier> General
        {
            get { return _general; }
            set { _general = value; }
        }
        private List<IClassifier> _general = new List<IClassifier>();

        public List<IGeneralization> Generalization
        {
            get { return _generalization; }
            set { _generalization = value; }
        }
        private List<IGeneralization> _generalization = new List<IGeneralization>();

        public List<INamedElement> InheritedMember
        {
            get { return _inheritedMember; }
            set { _inheritedMember = value; }
        }
        private List<INamedElement> _inheritedMember = new List<INamedElement>();

        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }
        private bool _isFinalSpecialization = false;

        /// <summary>
        /// The field has the narrower IRedefinableTemplateSignature type. ITemplateableElement
        /// exposes it as ITemplateSignature, and that setter casts the value to fit this field.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }
        private IRedefinableTemplateSignature _ownedTemplateSignature = null;

        public List<IUseCase> OwnedUseCase
        {
            get { return _ownedUseCase; }
            set { _ownedUseCase = value; }
        }
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();

        public List<IGeneralizationSet> PowertypeExtent
        {
            get { return _powertypeExtent; }
            set { _powertypeExtent = value; }
        }
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();

        public List<IClassifier> RedefinedClassifier
        {
            get { return _redefinedClassifier; }
            set { _redefinedClassifier = value; }
        }
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();

        /// <summary>
        /// Representation is a single CollaborationUse kept apart from the CollaborationUse list.
        /// It is read from a child or attribute named "representation" and is written only when it
        /// is set.
        /// </summary>
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }
        private ICollaborationUse _representation = null;

        public List<ISubstitution> Substitution
        {
            get { return _substitution; }
            set { _substitution = value; }
        }
        private List<ISubstitution> _substitution = new List<ISubstitution>();

        /// <summary>
        /// One backing field serves both IClassifier.TemplateParameter and
        /// IParameterableElement.TemplateParameter, so a value set through either interface is
        /// visible through the other.
        /// </summary>
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }
        private IClassifierTemplateParameter _templateParameter = null;

        public List<IUseCase> UseCase
        {
            get { return _useCase; }
            set { _useCase = value; }
        }
        private List<IUseCase> _useCase = new List<IUseCase>();

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }
        private List<IElementImport> _elementImport = new List<IElementImport>();

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }
        private List<INamedElement> _member = new List<INamedElement>();

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }
        private List<INamedElement> _ownedMember = new List<INamedElement>();

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }
        private List<IConstraint> _ownedRule = new List<IConstraint>();

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }
        private List<IPackageImport> _packageImport = new List<IPackageImport>();

        public IPackage Package
        {
            get { return _package; }
            set { _package = value; }
        }
        private IPackage _package = null;

        public List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
        }
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();

        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }
        private bool _isLeaf = false;

        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        public List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }
        private List<IDependency> _clientDependency = new List<IDependency>();

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }
        private IStringExpression _nameExpression = null;

        /// <summary>
        /// Namespace and Package are stored references read from their own child elements. Nothing
        /// in this class derives one from the other or keeps them in step.
        /// </summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        private INamespace _namespace = null;

        /// <summary>
        /// QualifiedName is a plain stored string that is not computed from Namespace or Name.
        /// LoadContent accepts it as an attribute or a child element, and SaveContent writes it
        /// back as a child element only when it is non-null.
        /// </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        private string _qualifiedName = null;

        /// <summary>
        /// VisibilityKind is a reference type here, since it defaults to null and is loaded and
        /// saved like the other element references. SaveContent skips it while it is null.
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }
        private VisibilityKind _visibility = null;

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }
        private List<IComment> _ownedComment = new List<IComment>();

        /// <summary>
        /// OwnedElement is typed as a list of IRedefinableElement, and LoadContent fills it through
        /// RedefinableElement.Load.
        /// </summary>
        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        /// <summary>
        /// Owner is loaded from a child or attribute named "owner". It is set independently of the
        /// XmiElement parent passed to the constructor, so the two may differ.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        private IRedefinableElement _owner = null;

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }
        private ITemplateParameter _owningTemplateParameter = null;

        public List<IConnector> OwnedConnector
        {
            get { return _ownedConnector; }
            set { _ownedConnector = value; }
        }
        private List<IConnector> _ownedConnector = new List<IConnector>();

        public List<IProperty> Part
        {
            get { return _part; }
            set { _part = value; }
        }
        private List<IProperty> _part = new List<IProperty>();

        public List<IConnectableElement> Role
        {
            get { return _role; }
            set { _role = value; }
        }
        private List<IConnectableElement> _role = new List<IConnectableElement>();

        /// <summary>
        /// The base constructor runs first with the file and parent. XmiType is then set so that
        /// code checking the element kind sees UmlClass before any content is loaded.
        /// </summary>
        internal Class(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = Elements.XmiType.UmlClass;
        }

        #region IBehavioredClassifier

        #region IBehavioredClassifier implementation

        /// <summary>
        /// The explicit IBehavioredClassifier members forward to the public properties, so reads
        /// and writes through the interface reach the same fields as direct access.
        /// </summary>
        IBehavior IBehavioredClassifier.ClassifierBehavior
        {
            get { return ClassifierBehavior; }
            set { ClassifierBehavior = value; }
        }

        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
        {
            get { return InterfaceRealization; }
            set { InterfaceRealization = value; }
        }

        List<IBehavior> IBehavioredClassifier.OwnedBehavior
        {
            get { return OwnedBehavior; }
            set { OwnedBehavior = value; }
        }
        #endregion //IBehavioredClassifier implementation

        #endregion //IBehavioredClassifier

        #region IClassifier

        #region IClassifier implementation

        /// <summary>
        /// Each IClassifier member forwards to the same-named public property. Changing the backing
        /// field or adding validation in the public property therefore also affects access through
        /// this interface.
        /// </summary>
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

        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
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

        ICollaborationUse IClassifier.Representation
        {
            get { return Representation; }
            set { Representation = value; }
        }

        List<ISubstitution> IClassifier.Substitution
        {
            get { return Substitution; }
            set { Substitution = value; }
        }

        IClassifierTemplateParameter IClassifier.TemplateParameter
        {
            get { return TemplateParameter; }
            set { TemplateParameter = value; }
        }

        List<IUseCase> IClassifier.UseCase
        {
            get { return UseCase; }
            set { UseCase = value; }
        }
        #endregion IClassifier implementation

        #endregion IClassifier

        #region INamespace

        #region INamespace implementation

        /// <summary>
        /// The INamespace members forward to the public namespace-related lists. Member,
        /// OwnedMember and ImportedMember are stored lists filled by LoadContent and are not
        /// computed from one another.
        /// </summary>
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
        #endregion INamespace implementation

        #endregion INamespace

        #region IType

        #region IType implementation

        /// <summary>
        /// IType.Package forwards to the public Package property and its single backing field.
        /// </summary>
        IPackage IType.Package
        {
            get { return Package; }
            set { Package = value; }
        }
        #endregion IType implementation

        #endregion IType

        #region ITemplateableElement

        #region ITemplateableElement implementation

        /// <summary>
        /// The getter returns the stored signature widened to ITemplateSignature. The setter casts
        /// the incoming value back, so assigning an ITemplateSignature that is not an
        /// IRedefinableTemplateSignature throws InvalidCastException, while null passes through
        /// unchanged.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get { return OwnedTemplateSignature; }
            set { OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
        }

        List<ITemplateBinding> ITemplateableElement.TemplateBinding
        {
            get { return TemplateBinding; }
            set { TemplateBinding = value; }
        }
        #endregion ITemplateableElement implementation

        #endregion ITemplateableElement

        #region IRedefinableElement

        #region IRedefinableElement implementation

        /// <summary>
        /// The IRedefinableElement members forward to IsLeaf, RedefinedElement and
        /// RedefinitionContext. IsLeaf is the only one of the three written as an attribute.
        /// </summary>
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
        #endregion IRedefinableElement implementation

        #endregion IRedefinableElement

        #region INamedElement

        #region INamedElement implementation

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so this member forwards to the Name inherited from
        /// the base element. LoadContent assigns that Name from the "name" attribute or element.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }
        #endregion INamedElement implementation

        #endregion INamedElement

        #region IElement

        #region IElement implementation

        /// <summary>
        /// The IElement members forward to OwnedComment, OwnedElement and Owner, keeping the same
        /// IRedefinableElement types the fields use.
        /// </summary>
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

        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }
        #endregion IElement implementation

        #endregion IElement

        #region IParameterableElement

        #region IParameterableElement implementation

        /// <summary>
        /// OwningTemplateParameter has its own field. TemplateParameter reuses the classifier
        /// template parameter field through a cast.
        /// </summary>
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return OwningTemplateParameter; }
            set { OwningTemplateParameter = value; }
        }

        /// <summary>
        /// The setter casts to IClassifierTemplateParameter, so an ITemplateParameter of any other
        /// kind throws InvalidCastException. Null is stored as null, which clears the value for
        /// IClassifier.TemplateParameter as well.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return TemplateParameter; }
            set { TemplateParameter = (IClassifierTemplateParameter)value; }
        }
        #endregion IParameterableElement implementation

        #endregion IParameterableElement

        #region IEncapsulatedClassifier

        #region IEncapsulatedClassifier implementation

        /// <summary>
        /// IEncapsulatedClassifier.OwnedPort forwards to the public OwnedPort list.
        /// </summary>
        List<IPort> IEncapsulatedClassifier.OwnedPort
        {
            get { return OwnedPort; }
            set { OwnedPort = value; }
        }
        #endregion IEncapsulatedClassifier implementation

        #endregion IEncapsulatedClassifier

        #region IStructuredClassifier

        #region IStructuredClassifier implementation

        /// <summary>
        /// The IStructuredClassifier members forward to OwnedAttribute, OwnedConnector, Part and
        /// Role. Part and OwnedAttribute are independent lists, even though both are loaded through
        /// Property.Load.
        /// </summary>
        List<IProperty> IStructuredClassifier.OwnedAttribute
        {
            get { return OwnedAttribute; }
            set { OwnedAttribute = value; }
        }

        List<IConnector> IStructuredClassifier.OwnedConnector
        {
            get { return OwnedConnector; }
            set { OwnedConnector = value; }
        }

        List<IProperty> IStructuredClassifier.Part
        {
            get { return Part; }
            set { Part = value; }
        }

        List<IConnectableElement> IStructuredClassifier.Role
        {
            get { return Role; }
            set { Role = value; }
        }
        #endregion IStructuredClassifier implementation

        #endregion IStructuredClassifier

        /// <summary>
        /// Resolves a property named name that hangs off parentXElem, where the class may be given
        /// either as a child element or as a reference attribute. Null is returned when the parent
        /// is null or when neither form is present.
        /// </summary>
        public static IClass Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The base loader is tried first, and "as IClass" discards any result of another type.
            // So a null or non-class result from XmiElement.Load leads to building a new Class
            // below.
            IClass result = XmiElement.Load(file, owner, parentXElem, name) as IClass;
            if (result == null)
            {
                // An absent property is reported as null rather than as an empty Class. Callers
                // such as SaveContent rely on null to skip the element.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                // The new Class gets owner as its parent, not the element that parentXElem
                // represents.
                result = new Class(file, owner);
                // If only the attribute exists, for example superClass="id" with no superClass
                // child, its value is passed to SetReferenceFromAttribute and no content is
                // loaded. If a child element exists, it is loaded in full even when an attribute
                // of the same name is also present, so the child element wins.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((Class)result).LoadContent(parentXElem.Element(name));
            }
            // The result is either the instance from XmiElement.Load or a new Class filled from
            // the element or the attribute.
            return result;
        }

        /// <summary>
        /// Loads a Class directly from its own element. This is the overload the SuperClass list
        /// factory uses, and a null element yields null.
        /// </summary>
        public static IClass Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            // As in the named overload, any non-IClass result from the base loader is ignored and
            // a new Class is built from xelem.
            IClass result = XmiElement.Load(file, owner, xelem) as IClass;
            if (result == null)
            {
                // Unlike the named overload, there is no attribute-reference path here: a new
                // instance always has LoadContent run on the whole element.
                result = new Class(file, owner);
                ((Class)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Fills every property from xelem, passing this element as the parent to each child
        /// loader. A null element leaves all current values in place.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            // The base content is loaded first, so anything XmiElement.LoadContent sets is in
            // place before the UML-specific properties are read.
            base.LoadContent(xelem);
            // Each LoadList call receives a factory taking (file, parent, element) that picks the
            // concrete loader for that child kind. The property is then assigned the returned
            // list, replacing whatever list it held before.
            Extension = LoadList<IExtension>(File, this, xelem, "extension", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem); });
            // Booleans are read from an attribute or child element through
            // GetAttributeOrElementValue and converted by XmlUtils.GetBoolean. This mirrors
            // SaveContent, which writes the same flags as attributes.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Operation.Load(file, parent, elem); });
            OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Reception.Load(file, parent, elem); });
            // Class.Load is called here with the three-argument overload on each superClass child,
            // so superclasses are loaded through this same code.
            SuperClass = LoadList<IClass>(File, this, xelem, "superClass", (XmiFile file, XmiElement parent, XElement elem) => { return Class.Load(file, parent, elem); });
            // Single-valued references use the named Load overloads on the child type. These
            // receive xelem and the property name rather than a list factory.
            ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
            InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (XmiFile file, XmiElement owner, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, owner, elem); });
            OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Behavior.Load(file, parent, elem); });
            OwnedPort = LoadList<IPort>(File, this, xelem, "ownedPort", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Port.Load(file, parent, elem); });
            Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
            Feature = LoadList<IFeature>(File, this, xelem, "feature", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
            General = LoadList<IClassifier>(File, this, xelem, "general", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // The signature is loaded as a RedefinableTemplateSignature to match the field type,
            // which keeps the ITemplateableElement cast valid for loaded values.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem); });
            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
            // This value is also what IParameterableElement.TemplateParameter returns, because
            // both views share one field.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (XmiFile file, XmiElement parent, XElement elem) => { return PackageableElement.Load(file, parent, elem); });
            Member = LoadList<INamedElement>(File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are taken as raw strings from an attribute or child element,
            // without going through any element loader.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as an element reference through VisibilityKind.Load and stays
            // null when that loader returns null.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            // Owner is read from the XML like any other reference and is not derived from the
            // parent passed to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            OwnedConnector = LoadList<IConnector>(File, this, xelem, "ownedConnector", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Connector.Load(file, parent, elem); });
            Part = LoadList<IProperty>(File, this, xelem, "part", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem); });
            Role = LoadList<IConnectableElement>(File, this, xelem, "role", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ConnectableElement.Load(file, parent, elem); });
        }

        /// <summary>
        /// Writes this class's content into an element that the caller has already opened on xw.
        /// The names used match those LoadContent reads.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The four boolean attributes are written before base.SaveContent and before any child
            // element. XmlTextWriter accepts attributes only while the start tag is still open and
            // throws InvalidOperationException once element content has been written.
            xw.WriteAttributeString("isAbstract", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isActive", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isActive));
            xw.WriteAttributeString("isFinalSpecialization", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            // SaveArray is called with the element name and the list. The names mirror the
            // LoadList names in LoadContent so that a saved class can be loaded again.
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
            // Single references are written only when set. Leaving out the element keeps a later
            // reload on the absent path, and for references loaded through Class.Load that gives
            // null rather than an empty object.
            if (ClassifierBehavior != null)
                ClassifierBehavior.Save(xw, "classifierBehavior");
            SaveArray(xw, "interfaceRealization", InterfaceRealization);
            SaveArray(xw, "ownedBehavior", OwnedBehavior);
            SaveArray(xw, "ownedPort", OwnedPort);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // The signature is saved as-is, and the null check keeps the ownedTemplateSignature
            // element out of the output when none is set.
            if (OwnedTemplateSignature != null)
                OwnedTemplateSignature.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            if (Representation != null)
                Representation.Save(xw, "representation");
            SaveArray(xw, "substitution", Substitution);
            // One field backs both TemplateParameter views, so this single write covers both
            // interfaces.
            if (TemplateParameter != null)
                TemplateParameter.Save(xw, "templateParameter");
            SaveArray(xw, "useCase", UseCase);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            if (Package != null)
                Package.Save(xw, "package");
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            if (NameExpression != null)
                NameExpression.Save(xw, "nameExpression");
            if (Namespace != null)
                Namespace.Save(xw, "namespace");
            // QualifiedName is written as a child element, not an attribute. LoadContent reads it
            // back either way through GetAttributeOrElementValue.
            if(QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            if (Visibility != null)
                Visibility.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is saved through its own Save method under the "owner" name, in the same way
            // as the other single-valued references.
            if (Owner != null)
                Owner.Save(xw, "owner");
            if (OwningTemplateParameter != null)
                OwningTemplateParameter.Save(xw, "owningTemplateParameter");
            // The structured-classifier lists are written last, after all inherited and namespace
            // properties.
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            SaveArray(xw, "role", Role);
        }
    }
}
