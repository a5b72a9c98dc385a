/*
 * Holds a UML node read from an XMI model and writes it back to XML. Callers obtain a Node through
 * one of the two static Load overloads. Each overload first asks the base XmiElement.Load for an
 * existing INode. Only when that gives nothing does it build a new Node, which it either fills
 * through LoadContent or, when the model carries just an attribute, turns into a reference.
 * LoadContent walks the element once and replaces every property with values taken from matching
 * child elements or attributes. SaveContent writes the same properties back through an
 * XmlTextWriter, attributes first. The interface views (IClass, IClassifier, INamespace and the
 * rest) forward to the public properties, so every view shares the same backing fields.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each listed UML interface is satisfied either by a public property of the same name or by an
    /// explicit implementation further down that forwards to one; none keeps state of its own.
    /// Collections that UML treats as derived, such as Member, Feature, InheritedMember or Part,
    /// are plain stored lists here. Nothing in this class computes them from OwnedMember,
    /// OwnedAttribute or General, so code that edits one list must update the related lists itself.
    /// </summary>
    public class Node : XmiElement, INode, IClass, IBehavioredClassifier, IClassifier, INamespace, INamedElement, IElement, IXmiElement, IType, IPackageableElement, IParameterableElement, ITemplateableElement, IRedefinableElement, IEncapsulatedClassifier, IStructuredClassifier, IDeploymentTarget
    {
        /// <summary>
        /// Nodes held inside this one. LoadContent reads them with this class's own three-argument
        /// Load, so each nested element that needs a fresh Node goes through the same LoadContent
        /// again. Like every list property here, the setter takes any list, null included, and
        /// replaces the backing field outright.
        /// </summary>
        public System.Collections.Generic.List<INode> NestedNode
        {
            get { return _nestedNode; }
            set { _nestedNode = value; }
        }

        /// <summary>
        /// Shared with the explicit IClass.Extension below; both read and write _extension. Inside
        /// this class the bare name Extension means this property, so LoadContent has to spell out
        /// the full type name to reach the Extension type's Load.
        /// </summary>
        public System.Collections.Generic.List<IExtension> Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        /// <summary>
        /// Flags such as this start as false on a new Node. LoadContent overwrites them from an
        /// isAbstract attribute or element, and SaveContent always writes them back as attributes.
        /// </summary>
        bool _isAbstract;
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }

        /// <summary>
        /// Read from isActive and saved even when false, so saved output always carries the
        /// attribute.
        /// </summary>
        bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// Items come from Classifier.Load, so each entry is whatever concrete classifier that
        /// loader produces, not necessarily a Node.
        /// </summary>
        public System.Collections.Generic.List<IClassifier> NestedClassifier
        {
            get { return _nestedClassifier; }
            set { _nestedClassifier = value; }
        }

        /// <summary>
        /// Separate from Attribute and Part even though all three hold IProperty and are filled by
        /// Property.Load; nothing here copies entries between them.
        /// </summary>
        public System.Collections.Generic.List<IProperty> OwnedAttribute
        {
            get { return _ownedAttribute; }
            set { _ownedAttribute = value; }
        }

        /// <summary>
        /// Filled from ownedOperation entries. It is not merged into Feature, which is read from
        /// its own entries.
        /// </summary>
        public System.Collections.Generic.List<IOperation> OwnedOperation
        {
            get { return _ownedOperation; }
            set { _ownedOperation = value; }
        }

        /// <summary>
        /// Filled from ownedReception entries by Reception.Load and written back under the same
        /// name.
        /// </summary>
        public System.Collections.Generic.List<IReception> OwnedReception
        {
            get { return _ownedReception; }
            set { _ownedReception = value; }
        }

        /// <summary>
        /// Stored independently of General and Generalization; assigning one leaves the others as
        /// they were.
        /// </summary>
        public System.Collections.Generic.List<IClass> SuperClass
        {
            get { return _superClass; }
            set { _superClass = value; }
        }

        /// <summary>
        /// One of the two IDeploymentTarget members. It holds the packageable elements, while
        /// Deployment below holds the deployment relations; each is read from its own entry name.
        /// </summary>
        public System.Collections.Generic.List<IPackageableElement> DeployedElement
        {
            get { return _deployedElement; }
            set { _deployedElement = value; }
        }

        /// <summary>
        /// The bare name Deployment inside this class means this property, so LoadContent reaches
        /// the Deployment type's Load by its full name.
        /// </summary>
        public System.Collections.Generic.List<IDeployment> Deployment
        {
            get { return _deployment; }
            set { _deployment = value; }
        }

        /// <summary>
        /// Single-valued reference. It stays null when no classifierBehavior value is loaded, and
        /// SaveContent then writes nothing for it because it uses a null-conditional Save.
        /// </summary>
        IBehavior _classifierBehavior;
        public IBehavior ClassifierBehavior
        {
            get { return _classifierBehavior; }
            set { _classifierBehavior = value; }
        }

        /// <summary>
        /// Kept apart from SuperClass and General; an interface realization recorded here does not
        /// show up in either.
        /// </summary>
        public System.Collections.Generic.List<IInterfaceRealization> InterfaceRealization
        {
            get { return _interfaceRealization; }
            set { _interfaceRealization = value; }
        }

        public System.Collections.Generic.List<IBehavior> OwnedBehavior
        {
            get { return _ownedBehavior; }
            set { _ownedBehavior = value; }
        }

        /// <summary>
        /// Filled by Port.Load from ownedPort entries. It is exposed through
        /// IEncapsulatedClassifier as well as directly.
        /// </summary>
        public System.Collections.Generic.List<IPort> OwnedPort
        {
            get { return _ownedPort; }
            set { _ownedPort = value; }
        }

        /// <summary>
        /// Holds IProperty entries read from attribute entries. It is a separate list from
        /// OwnedAttribute, so the two can disagree.
        /// </summary>
        public System.Collections.Generic.List<IProperty> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        /// <summary>
        /// The list of collaboration uses. The single Representation reference further down is held
        /// in its own field and is not required to be a member of this list.
        /// </summary>
        public System.Collections.Generic.List<ICollaborationUse> CollaborationUse
        {
            get { return _collaborationUse; }
            set { _collaborationUse = value; }
        }

        /// <summary>
        /// Stored as loaded and not recomputed from OwnedOperation or OwnedAttribute.
        /// </summary>
        public System.Collections.Generic.List<IFeature> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        /// <summary>
        /// General classifiers as plain references. Generalization below holds the relation
        /// objects, and nothing here keeps the two in step.
        /// </summary>
        public System.Collections.Generic.List<IClassifier> General
        {
            get { return _general; }
            set { _general = value; }
        }

        public System.Collections.Generic.List<IGeneralization> Generalization
        {
            get { return _generalization; }
            set { _generalization = value; }
        }

        /// <summary>
        /// Read from inheritedMember entries rather than worked out from General, so it holds only
        /// what the XML listed.
        /// </summary>
        public System.Collections.Generic.List<INamedElement> InheritedMember
        {
            get { return _inheritedMember; }
            set { _inheritedMember = value; }
        }

        /// <summary>
        /// Read from isFinalSpecialization and saved as an attribute like the other flags.
        /// </summary>
        bool _isFinalSpecialization;
        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }

        /// <summary>
        /// Typed as the redefinable signature. The ITemplateableElement view below accepts a plain
        /// ITemplateSignature and casts it to this type on set.
        /// </summary>
        IRedefinableTemplateSignature _ownedTemplateSignature;
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }

        /// <summary>
        /// Use cases owned by this node. The UseCase list further down is filled from separate
        /// useCase entries.
        /// </summary>
        public System.Collections.Generic.List<IUseCase> OwnedUseCase
        {
            get { return _ownedUseCase; }
            set { _ownedUseCase = value; }
        }

        /// <summary>
        /// Generalization sets for which this node is the powertype, loaded through
        /// GeneralizationSet.Load.
        /// </summary>
        public System.Collections.Generic.List<IGeneralizationSet> PowertypeExtent
        {
            get { return _powertypeExtent; }
            set { _powertypeExtent = value; }
        }

        /// <summary>
        /// Classifiers this node redefines. It is separate from the RedefinedElement list, which
        /// IRedefinableElement exposes.
        /// </summary>
        public System.Collections.Generic.List<IClassifier> RedefinedClassifier
        {
            get { return _redefinedClassifier; }
            set { _redefinedClassifier = value; }
        }

        /// <summary>
        /// A single collaboration use read from a representation entry, distinct from the
        /// CollaborationUse list.
        /// </summary>
        ICollaborationUse _representation;
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }

        /// <summary>
        /// Inside this class Substitution names this property, so the type's Load is called by its
        /// full name when loading.
        /// </summary>
        public System.Collections.Generic.List<ISubstitution> Substitution
        {
            get { return _substitution; }
            set { _substitution = value; }
        }

        /// <summary>
        /// Shared by IClassifier.TemplateParameter and IParameterableElement.TemplateParameter. The
        /// latter casts what it is given to IClassifierTemplateParameter before storing it here.
        /// </summary>
        IClassifierTemplateParameter _templateParameter;
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        /// <summary>
        /// Filled from useCase entries with the same UseCase loader as OwnedUseCase, but into a
        /// separate list.
        /// </summary>
        public System.Collections.Generic.List<IUseCase> UseCase
        {
            get { return _useCase; }
            set { _useCase = value; }
        }

        /// <summary>
        /// Element imports as relation objects. ImportedMember below is a separate stored list, not
        /// derived from these.
        /// </summary>
        public System.Collections.Generic.List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        /// <summary>
        /// Stored as read; adding an ElementImport or PackageImport does not add anything here.
        /// </summary>
        public System.Collections.Generic.List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        /// <summary>
        /// Member and OwnedMember are both plain lists of INamedElement. Nothing ensures that owned
        /// members also appear in Member.
        /// </summary>
        public System.Collections.Generic.List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        public System.Collections.Generic.List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        /// <summary>
        /// Constraints owned by this node, loaded through Constraint.Load from ownedRule entries.
        /// </summary>
        public System.Collections.Generic.List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        /// <summary>
        /// The property name hides the PackageImport type inside this class, so LoadContent uses
        /// the qualified name.
        /// </summary>
        public System.Collections.Generic.List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        /// <summary>
        /// A single reference to a package. It is exposed through IType and is null when no package
        /// value is loaded.
        /// </summary>
        IPackage _package;
        public IPackage Package
        {
            get { return _package; }
            set { _package = value; }
        }

        /// <summary>
        /// Bindings of this node to templates, filled through TemplateBinding.Load and exposed
        /// through ITemplateableElement.
        /// </summary>
        public System.Collections.Generic.List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
        }

        /// <summary>
        /// Read from isLeaf and saved as an attribute. It is the last of the four flags SaveContent
        /// writes before the base content.
        /// </summary>
        bool _isLeaf;
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        /// <summary>
        /// Kept apart from RedefinedClassifier; each list is loaded from its own entry name.
        /// </summary>
        public System.Collections.Generic.List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        /// <summary>
        /// Classifiers that form the context for redefinition, loaded with Classifier.Load.
        /// </summary>
        public System.Collections.Generic.List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        /// <summary>
        /// Dependencies in which this node is the client, loaded from clientDependency entries.
        /// </summary>
        public System.Collections.Generic.List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        /// <summary>
        /// Optional expression for the name. It is null unless a nameExpression value is loaded,
        /// and it does not replace the plain Name string.
        /// </summary>
        IStringExpression _nameExpression;
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        /// <summary>
        /// Inside this class Namespace names this property, so LoadContent reaches the Namespace
        /// type's Load by its full name.
        /// </summary>
        INamespace _namespace;
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// Stored exactly as read, not built from Namespace and Name. SaveContent writes it as an
        /// element only when it is non-null.
        /// </summary>
        string _qualifiedName;
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        /// <summary>
        /// SaveContent calls Save on this with ?., so a VisibilityKind value here may be null, and
        /// a null visibility writes no entry.
        /// </summary>
        VisibilityKind _visibility;
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>
        /// Comments attached to this node, loaded through Comment.Load.
        /// </summary>
        public System.Collections.Generic.List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        /// <summary>
        /// Typed as IRedefinableElement, which is also the element type IElement.OwnedElement uses.
        /// Items come from RedefinableElement.Load.
        /// </summary>
        public System.Collections.Generic.List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>
        /// Owner as read from an owner entry. The parent passed to the constructor does not set it.
        /// </summary>
        IRedefinableElement _owner;
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// A single reference to the template parameter that owns this node, if one was loaded.
        /// </summary>
        ITemplateParameter _owningTemplateParameter;
        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        /// <summary>
        /// Connectors owned by this node, read by Connector.Load and exposed through
        /// IStructuredClassifier.
        /// </summary>
        public System.Collections.Generic.List<IConnector> OwnedConnector
        {
            get { return _ownedConnector; }
            set { _ownedConnector = value; }
        }

        /// <summary>
        /// Stored as loaded rather than picked out of OwnedAttribute.
        /// </summary>
        public System.Collections.Generic.List<IProperty> Part
        {
            get { return _part; }
            set { _part = value; }
        }

        /// <summary>
        /// Roles as IConnectableElement, loaded through ConnectableElement.Load. It is the last
        /// list LoadContent and SaveContent handle.
        /// </summary>
        public System.Collections.Generic.List<IConnectableElement> Role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// From here on, the explicit interface members only forward to the public properties. A
        /// caller holding this object as IClass, IClassifier or any other listed interface sees the
        /// same lists and values as one holding it as Node.
        /// </summary>
        System.Collections.Generic.List<IExtension> IClass.Extension
        {
            get
            {
                return this.Extension;
            }

            set
            {
                this.Extension = value;
            }
        }

        bool IClass.IsActive
        {
            get
            {
                return IsActive;
            }
            set
            {
                IsActive = value;
            }
        }

        System.Collections.Generic.List<IClassifier> IClass.NestedClassifier
        {
            get
            {
                return NestedClassifier;
            }
            set
            {
                NestedClassifier = value;
            }
        }

        System.Collections.Generic.List<IOperation> IClass.OwnedOperation
        {
            get
            {
                return OwnedOperation;
            }
            set
            {
                OwnedOperation = value;
            }
        }

        System.Collections.Generic.List<IReception> IClass.OwnedReception
        {
            get
            {
                return OwnedReception;
            }
            set
            {
                OwnedReception = value;
            }
        }

        System.Collections.Generic.List<IClass> IClass.SuperClass
        {
            get
            {
                return SuperClass;
            }
            set
            {
                SuperClass = value;
            }
        }


        /// <summary>
        /// Gives IDeploymentTarget access to DeployedElement. The same list object is returned, so
        /// changes made through either view are visible in both.
        /// </summary>
        System.Collections.Generic.List<IPackageableElement> IDeploymentTarget.DeployedElement
        {
            get
            {
                return DeployedElement;
            }
            set
            {
                DeployedElement = value;
            }
        }

        System.Collections.Generic.List<IDeployment> IDeploymentTarget.Deployment
        {
            get
            {
                return this.Deployment;
            }

            set
            {
                this.Deployment = value;
            }
        }

        /// <summary>
        /// Assigning through IBehavioredClassifier writes the same field that SaveContent later
        /// saves under classifierBehavior.
        /// </summary>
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

        System.Collections.Generic.List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
        {
            get
            {
                return this.InterfaceRealization;
            }

            set
            {
                this.InterfaceRealization = value;
            }
        }

        System.Collections.Generic.List<IBehavior> IBehavioredClassifier.OwnedBehavior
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

        System.Collections.Generic.List<IPort> IEncapsulatedClassifier.OwnedPort
        {
            get
            {
                return OwnedPort;
            }
            set
            {
                OwnedPort = value;
            }
        }

        System.Collections.Generic.List<IProperty> IClassifier.Attribute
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

        System.Collections.Generic.List<ICollaborationUse> IClassifier.CollaborationUse
        {
            get
            {
                return this.CollaborationUse;
            }

            set
            {
                this.CollaborationUse = value;
            }
        }

        System.Collections.Generic.List<IFeature> IClassifier.Feature
        {
            get
            {
                return this.Feature;
            }

            set
            {
                this.Feature = value;
            }
        }

        System.Collections.Generic.List<IClassifier> IClassifier.General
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

        System.Collections.Generic.List<IGeneralization> IClassifier.Generalization
        {
            get
            {
                return this.Generalization;
            }

            set
            {
                this.Generalization = value;
            }
        }

        System.Collections.Generic.List<INamedElement> IClassifier.InheritedMember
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
        /// The flag is the same field whether it is set through IClassifier or through the public
        /// IsAbstract.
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

        System.Collections.Generic.List<IUseCase> IClassifier.OwnedUseCase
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

        System.Collections.Generic.List<IGeneralizationSet> IClassifier.PowertypeExtent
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

        System.Collections.Generic.List<IClassifier> IClassifier.RedefinedClassifier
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

        System.Collections.Generic.List<ISubstitution> IClassifier.Substitution
        {
            get
            {
                return this.Substitution;
            }

            set
            {
                this.Substitution = value;
            }
        }

        IClassifierTemplateParameter IClassifier.TemplateParameter
        {
            get
            {
                return this.TemplateParameter;
            }

            set
            {
                this.TemplateParameter = value;
            }
        }

        System.Collections.Generic.List<IUseCase> IClassifier.UseCase
        {
            get
            {
                return this.UseCase;
            }

            set
            {
                this.UseCase = value;
            }
        }

        System.Collections.Generic.List<IElementImport> INamespace.ElementImport
        {
            get
            {
                return this.ElementImport;
            }

            set
            {
                this.ElementImport = value;
            }
        }

        System.Collections.Generic.List<IPackageableElement> INamespace.ImportedMember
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

        System.Collections.Generic.List<INamedElement> INamespace.Member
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

        System.Collections.Generic.List<INamedElement> INamespace.OwnedMember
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

        System.Collections.Generic.List<IConstraint> INamespace.OwnedRule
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

        System.Collections.Generic.List<IPackageImport> INamespace.PackageImport
        {
            get
            {
                return this.PackageImport;
            }

            set
            {
                this.PackageImport = value;
            }
        }

        /// <summary>
        /// IType.Package is the same single field as the public Package property.
        /// </summary>
        IPackage IType.Package
        {
            get
            {
                return this.Package;
            }

            set
            {
                this.Package = value;
            }
        }

        /// <summary>
        /// The setter uses a direct cast. Null passes through, but a signature that is not an
        /// IRedefinableTemplateSignature throws InvalidCastException before the assignment, leaving
        /// the stored value unchanged.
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

        System.Collections.Generic.List<ITemplateBinding> ITemplateableElement.TemplateBinding
        {
            get
            {
                return this.TemplateBinding;
            }

            set
            {
                this.TemplateBinding = value;
            }
        }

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

        System.Collections.Generic.List<IRedefinableElement> IRedefinableElement.RedefinedElement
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

        System.Collections.Generic.List<IClassifier> IRedefinableElement.RedefinitionContext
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

        System.Collections.Generic.List<IDependency> INamedElement.ClientDependency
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
        /// Forwards to Name. Name is not declared in this class, so it comes from a base class, and
        /// LoadContent sets it from a name attribute or element.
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

        /// <summary>
        /// Same field as the public Namespace; this forwarder reads and writes it without checking
        /// the value.
        /// </summary>
        INamespace INamedElement.Namespace
        {
            get
            {
                return this.Namespace;
            }

            set
            {
                this.Namespace = value;
            }
        }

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

        System.Collections.Generic.List<IComment> IElement.OwnedComment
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

        System.Collections.Generic.List<IRedefinableElement> IElement.OwnedElement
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
        /// Owner is typed IRedefinableElement here too, so IElement callers get the same reference
        /// stored in _owner.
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
        /// Reading widens the stored IClassifierTemplateParameter to ITemplateParameter. Writing
        /// casts back: null is accepted, and any other ITemplateParameter type throws
        /// InvalidCastException with nothing stored.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get
            {
                return this.TemplateParameter;
            }

            set
            {
                this.TemplateParameter = (IClassifierTemplateParameter)value;
            }
        }

        /// <summary>
        /// The same OwnedAttribute list, exposed through IStructuredClassifier.
        /// </summary>
        System.Collections.Generic.List<IProperty> IStructuredClassifier.OwnedAttribute
        {
            get
            {
                return OwnedAttribute;
            }
            set
            {
                OwnedAttribute = value;
            }
        }

        System.Collections.Generic.List<IConnector> IStructuredClassifier.OwnedConnector
        {
            get
            {
                return OwnedConnector;
            }
            set
            {
                OwnedConnector = value;
            }
        }

        System.Collections.Generic.List<IProperty> IStructuredClassifier.Part
        {
            get
            {
                return Part;
            }
            set
            {
                Part = value;
            }
        }

        System.Collections.Generic.List<IConnectableElement> IStructuredClassifier.Role
        {
            get
            {
                return Role;
            }
            set
            {
                Role = value;
            }
        }

        /// <summary>
        /// Every list starts empty, so a Node fresh from the constructor, before LoadContent runs,
        /// returns an empty list rather than null from each list property.
        /// </summary>
        private System.Collections.Generic.List<INode> _nestedNode = new System.Collections.Generic.List<INode>();
        private System.Collections.Generic.List<IExtension> _extension = new System.Collections.Generic.List<IExtension>();
        private System.Collections.Generic.List<IClassifier> _nestedClassifier = new System.Collections.Generic.List<IClassifier>();
        private System.Collections.Generic.List<IProperty> _ownedAttribute = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<IOperation> _ownedOperation = new System.Collections.Generic.List<IOperation>();
        private System.Collections.Generic.List<IReception> _ownedReception = new System.Collections.Generic.List<IReception>();
        private System.Collections.Generic.List<IClass> _superClass = new System.Collections.Generic.List<IClass>();
        private System.Collections.Generic.List<IPackageableElement> _deployedElement = new System.Collections.Generic.List<IPackageableElement>();
        private System.Collections.Generic.List<IDeployment> _deployment = new System.Collections.Generic.List<IDeployment>();
        private System.Collections.Generic.List<IInterfaceRealization> _interfaceRealization = new System.Collections.Generic.List<IInterfaceRealization>();
        private System.Collections.Generic.List<IBehavior> _ownedBehavior = new System.Collections.Generic.List<IBehavior>();
        private System.Collections.Generic.List<IPort> _ownedPort = new System.Collections.Generic.List<IPort>();
        private System.Collections.Generic.List<IProperty> _attribute = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<ICollaborationUse> _collaborationUse = new System.Collections.Generic.List<ICollaborationUse>();
        private System.Collections.Generic.List<IFeature> _feature = new System.Collections.Generic.List<IFeature>();
        private System.Collections.Generic.List<IClassifier> _general = new System.Collections.Generic.List<IClassifier>();
        private System.Collections.Generic.List<IGeneralization> _generalization = new System.Collections.Generic.List<IGeneralization>();
        private System.Collections.Generic.List<INamedElement> _inheritedMember = new System.Collections.Generic.List<INamedElement>();
        private System.Collections.Generic.List<IUseCase> _ownedUseCase = new System.Collections.Generic.List<IUseCase>();
        private System.Collections.Generic.List<IGeneralizationSet> _powertypeExtent = new System.Collections.Generic.List<IGeneralizationSet>();
        private System.Collections.Generic.List<IClassifier> _redefinedClassifier = new System.Collections.Generic.List<IClassifier>();
        private System.Collections.Generic.List<ISubstitution> _substitution = new System.Collections.Generic.List<ISubstitution>();
        private System.Collections.Generic.List<IUseCase> _useCase = new System.Collections.Generic.List<IUseCase>();
        private System.Collections.Generic.List<IElementImport> _elementImport = new System.Collections.Generic.List<IElementImport>();
        private System.Collections.Generic.List<IPackageableElement> _importedMember = new System.Collections.Generic.List<IPackageableElement>();
        private System.Collections.Generic.List<INamedElement> _member = new System.Collections.Generic.List<INamedElement>();
        private System.Collections.Generic.List<INamedElement> _ownedMember = new System.Collections.Generic.List<INamedElement>();
        private System.Collections.Generic.List<IConstraint> _ownedRule = new System.Collections.Generic.List<IConstraint>();
        private System.Collections.Generic.List<IPackageImport> _packageImport = new System.Collections.Generic.List<IPackageImport>();
        private System.Collections.Generic.List<ITemplateBinding> _templateBinding = new System.Collections.Generic.List<ITemplateBinding>();
        private System.Collections.Generic.List<IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private System.Collections.Generic.List<IClassifier> _redefinitionContext = new System.Collections.Generic.List<IClassifier>();
        private System.Collections.Generic.List<IDependency> _clientDependency = new System.Collections.Generic.List<IDependency>();
        private System.Collections.Generic.List<IComment> _ownedComment = new System.Collections.Generic.List<IComment>();
        private System.Collections.Generic.List<IRedefinableElement> _ownedElement = new System.Collections.Generic.List<IRedefinableElement>();
        private System.Collections.Generic.List<IConnector> _ownedConnector = new System.Collections.Generic.List<IConnector>();
        private System.Collections.Generic.List<IProperty> _part = new System.Collections.Generic.List<IProperty>();
        private System.Collections.Generic.List<IConnectableElement> _role = new System.Collections.Generic.List<IConnectableElement>();

        /// <summary>
        /// Internal, so code outside the assembly cannot call it directly. It hands file and parent
        /// to the base constructor and marks the element's XmiType as UmlNode.
        /// </summary>
        internal Node(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlNode;
        }

        /// <summary>
        /// Reads the node stored under the child element or attribute called name of parentXElem.
        /// An INode from XmiElement.Load is returned as is. Otherwise a child element with that
        /// name is parsed into a new Node. An attribute with that name and no such element gives a
        /// new Node that only records a reference taken from the attribute value. When both are
        /// present, the element wins.
        /// </summary>
        public static INode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent means there is nothing to search, so the result is null, not an
            // empty Node.
            if (parentXElem == null)
            {
                return null; //this is the case when an element does not exist
            }
            // The as cast turns any result that is not an INode into null, so an element of
            // another type found by the base loader also leads to building a fresh Node.
            INode o = XmiElement.Load(file, owner, parentXElem, name) as INode;
            if (o == null)
            {
                // Neither an element nor an attribute of that name exists, so there is nothing to
                // load.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
                {
                    return null; //this can be the case when an element attribute does not exist
                }
                o = new Node(file, owner);
                // Attribute-only case. The attribute text goes to SetReferenceFromAttribute and
                // LoadContent is not called, so every list on this Node stays empty and every flag
                // stays false.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                {
                    o.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else
                {
                    ((Node)o).LoadContent(parentXElem.Element(name));
                }
            }
            return o;
        }

        /// <summary>
        /// Parses xelem itself as the node; the nestedNode factory in LoadContent calls this
        /// overload. Unlike the named overload it has no reference path: when the base loader gives
        /// no INode, the whole element is read into a new Node.
        /// </summary>
        public static INode Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null; //this can be the case when an element does not exist
            }
            // The base loader is tried first here as well, and a non-INode result again falls
            // through to building a new Node.
            INode o = XmiElement.Load(file, owner, xelem) as INode;
            if (o == null)
            {
                o = new Node(file, owner);
                ((Node)o).LoadContent(xelem);
            }
            return o;
        }

        /// <summary>
        /// Reads base content first, then assigns every property of this class in turn. Lists come
        /// from LoadList with a factory that calls the matching type's Load. Single references use
        /// that type's named Load with this element as parent. Flags and strings go through
        /// GetAttributeOrElementValue. Each assignment replaces the whole field, so calling it
        /// again discards the earlier values instead of merging.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves the Node exactly as constructed, with empty lists and false
            // flags.
            if (xelem == null)
            {
                return;
            }
            base.LoadContent(xelem);

            // Nested nodes reuse this class's three-argument Load. That overload consults
            // XmiElement.Load first and only builds and reads a new Node when the result is not an
            // INode.
            NestedNode = LoadList(File, this, xelem, "nestedNode",
                                   (file, parent, elem) => Load(file, parent, elem));

            // The full type name is needed because inside Node the bare Extension means the
            // List<IExtension> property, which has no Load. The same holds for every type
            // qualified below whose name matches a property of this class.
            Extension = LoadList(File, this, xelem, "extension",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem));

            // GetBoolean turns the text found under the name into a flag. Whatever it returns for
            // a missing entry overwrites the false the field started with.
            IsAbstract = xelem.GetAttributeOrElementValue("isAbstract").GetBoolean();
            IsActive = xelem.GetAttributeOrElementValue("isActive").GetBoolean();

            NestedClassifier = LoadList(File, this, xelem, "nestedClassifier",
                                   (file, parent, elem) => Classifier.Load(file, parent, elem));

            OwnedAttribute = LoadList(File, this, xelem, "ownedAttribute",
                                   (file, parent, elem) => Property.Load(file, parent, elem));

            OwnedOperation = LoadList(File, this, xelem, "ownedOperation",
                                   (file, parent, elem) => Operation.Load(file, parent, elem));

            OwnedReception = LoadList(File, this, xelem, "ownedReception",
                                   (file, parent, elem) => Reception.Load(file, parent, elem));

            SuperClass = LoadList(File, this, xelem, "superClass",
                                   (file, parent, elem) => Class.Load(file, parent, elem));

            DeployedElement = LoadList(File, this, xelem, "deployedElement",
                                   (file, parent, elem) => PackageableElement.Load(file, parent, elem));

            Deployment = LoadList(File, this, xelem, "deployment",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Deployment.Load(file, parent, elem));

            // Single-valued, so it uses Behavior's named Load with this element as parent. List
            // factories instead receive each child element directly.
            ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");

            InterfaceRealization = LoadList(File, this, xelem, "interfaceRealization",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem));

            OwnedBehavior = LoadList(File, this, xelem, "ownedBehavior",
                                   (file, parent, elem) => Behavior.Load(file, parent, elem));

            OwnedPort = LoadList(File, this, xelem, "ownedPort",
                                   (file, parent, elem) => Port.Load(file, parent, elem));

            // Uses the same Property loader as OwnedAttribute and Part. The three lists are read
            // independently, and nothing here links one to another.
            Attribute = LoadList(File, this, xelem, "attribute",
                                   (file, parent, elem) => Property.Load(file, parent, elem));

            CollaborationUse = LoadList(File, this, xelem, "collaborationUse",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));

            Feature = LoadList(File, this, xelem, "feature",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));

            General = LoadList(File, this, xelem, "general",
                                   (file, parent, elem) => Classifier.Load(file, parent, elem));

            Generalization = LoadList(File, this, xelem, "generalization",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));

            InheritedMember = LoadList(File, this, xelem, "inheritedMember",
                                   (file, parent, elem) => NamedElement.Load(file, parent, elem));

            // Read between InheritedMember and OwnedTemplateSignature. It has no effect on how the
            // lists around it are loaded.
            IsFinalSpecialization = xelem.GetAttributeOrElementValue("isFinalSpecialization").GetBoolean();

            // Stores straight into the redefinable signature type, so no cast is involved on this
            // path.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

            OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

            PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent",
                                   (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));

            RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier",
                                   (file, parent, elem) => Classifier.Load(file, parent, elem));

            // One collaboration use from a representation entry, kept apart from the
            // CollaborationUse list filled above.
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");

            Substitution = LoadList(File, this, xelem, "substitution",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));

            // Sets the shared template-parameter field directly as a classifier template
            // parameter.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");

            UseCase = LoadList(File, this, xelem, "useCase",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

            ElementImport = LoadList(File, this, xelem, "elementImport",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));

            ImportedMember = LoadList(File, this, xelem, "importedMember",
                                   (file, parent, elem) => PackageableElement.Load(file, parent, elem));

            // Member and OwnedMember below use the same NamedElement loader but different entry
            // names, so each holds only what the XML lists under its own name.
            Member = LoadList(File, this, xelem, "member",
                                   (file, parent, elem) => NamedElement.Load(file, parent, elem));

            OwnedMember = LoadList(File, this, xelem, "ownedMember",
                                   (file, parent, elem) => NamedElement.Load(file, parent, elem));

            OwnedRule = LoadList(File, this, xelem, "ownedRule",
                                   (file, parent, elem) => Constraint.Load(file, parent, elem));

            PackageImport = LoadList(File, this, xelem, "packageImport",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));

            // The bare name Package would mean the property here, hence the full name.
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");

            TemplateBinding = LoadList(File, this, xelem, "templateBinding",
                                   (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));

            // The last flag read. Like the others, it accepts either the attribute or the element
            // form.
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();

            RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
                                   (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
                                   (file, parent, elem) => Classifier.Load(file, parent, elem));

            ClientDependency = LoadList(File, this, xelem, "clientDependency",
                                   (file, parent, elem) => Dependency.Load(file, parent, elem));

            // Name and QualifiedName are plain strings taken from an attribute or element.
            // QualifiedName is not built from Namespace and Name.
            Name = xelem.GetAttributeOrElementValue("name");

            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

            // Read as a single reference from a namespace entry and not inferred from the owner
            // passed to the constructor.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

            // Visibility is loaded like a single reference through VisibilityKind.Load, not parsed
            // as a string.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

            OwnedComment = LoadList(File, this, xelem, "ownedComment",
                                   (file, parent, elem) => Comment.Load(file, parent, elem));

            OwnedElement = LoadList(File, this, xelem, "ownedElement",
                                   (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            // Read like any other single reference, from an owner entry.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");

            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

            OwnedConnector = LoadList(File, this, xelem, "ownedConnector",
                                   (file, parent, elem) => Connector.Load(file, parent, elem));

            Part = LoadList(File, this, xelem, "part",
                                   (file, parent, elem) => Property.Load(file, parent, elem));

            // Last list read, matching the last list SaveContent writes.
            Role = LoadList(File, this, xelem, "role",
                                   (file, parent, elem) => ConnectableElement.Load(file, parent, elem));

        }

        /// <summary>
        /// Writes this Node's data into the element the caller has already opened on the writer.
        /// XmlTextWriter accepts attributes only while a start tag is still open, so the four flags
        /// go before base.SaveContent and every element written below. If they came after element
        /// content had begun, the writer would throw.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {

            // Flags are written even when false. LoadContent reads either the attribute or the
            // element form, so this output loads back.
            xw.WriteAttributeString("isAbstract", _isAbstract.BooleanToString());
            xw.WriteAttributeString("isActive", _isActive.BooleanToString());
            xw.WriteAttributeString("isFinalSpecialization", _isFinalSpecialization.BooleanToString());
            xw.WriteAttributeString("isLeaf", _isLeaf.BooleanToString());
            base.SaveContent(xw);
            // Lists go through SaveArray under the same names LoadContent reads, so saved output
            // can be loaded back entry for entry.
            SaveArray(xw, "nestedNode", NestedNode);
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
            SaveArray(xw, "deployedElement", DeployedElement);
            SaveArray(xw, "deployment", Deployment);
            // Single references use a null-conditional Save: a null value writes nothing, and on
            // loading, an absent entry gives null again.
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
            // The signature is saved from the same field both template-signature views write to.
            OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            // The representation is saved on its own, whether or not the same object is also in
            // the CollaborationUse list saved above.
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
            // The package is written only when one is set.
            Package?.Save(xw, "package");
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Written as a child element. LoadContent reads it back through
            // GetAttributeOrElementValue, which accepts that form. A null name is skipped, while
            // an empty string still produces an empty element.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            // A null visibility writes no entry.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written under owner like any other reference, whether or not it matches the
            // parent given to the constructor.
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            // Role is the last list written, so it ends this Node's content.
            SaveArray(xw, "role", Role);
        }
    }
}
