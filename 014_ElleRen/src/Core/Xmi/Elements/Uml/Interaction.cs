/*
 * Reads a UML interaction element out of an XMI document into an object model and writes it back
 * out. One backing field exists per feature of the many UML metaclass interfaces the class
 * implements. The public properties expose those fields, and each explicit interface member
 * forwards to the matching public property, so every interface view reads and writes the same
 * state. Reading goes through the two static Load overloads: each either keeps what the base
 * XmiElement.Load returns or builds a new instance and calls LoadContent, which sets every
 * property after the base part is read. SaveContent writes five flags as attributes, then the base
 * content, then each list and single reference as child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GarreTix.Common.Utils;
using ElleRen.Core;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// One object plays the roles of interaction, fragment, behavior, class, classifier, namespace
    /// and every other listed interface at once. Several of these interfaces declare members with
    /// the same name and type, so the public properties carry the data and the explicit
    /// implementations further down only route to them.
    /// </summary>
    public class Interaction : XmiElement, IInteraction, IInteractionFragment, INamedElement, IElement, IXmiElement, IBehavior, IClass, IBehavioredClassifier, IClassifier, INamespace, IType, IPackageableElement, IParameterableElement, ITemplateableElement, IRedefinableElement, IEncapsulatedClassifier, IStructuredClassifier
    {
        /// <summary>
        /// Every list field starts as an empty list, so an object that was constructed but never
        /// loaded returns a list rather than null from its getters. LoadContent later replaces each
        /// list reference with whatever LoadList returns.
        /// </summary>
        private List<IAction> _action = new();
        private List<IGate> _formalGate = new();
        /// <summary>
        /// Entries are built by InteractionFragment.Load in LoadContent, so each is typed only as
        /// IInteractionFragment and not as a concrete fragment kind.
        /// </summary>
        private List<IInteractionFragment> _fragment = new();
        /// <summary>
        /// Lifelines are read from children named "lifeline"; the separate _covered list below
        /// holds the same element type but is filled from a different child name.
        /// </summary>
        private List<ILifeline> _lifeline = new();
        private List<IMessage> _message = new();
        /// <summary>
        /// Both _covered and _lifeline are filled through Lifeline.Load, but they come from the
        /// child names "covered" and "lifeline" and are stored and saved apart.
        /// </summary>
        private List<ILifeline> _covered = new();
        /// <summary>
        /// Single references like this one stay null until LoadContent finds a matching child
        /// element or attribute. SaveContent writes nothing for them while they are null.
        /// </summary>
        private IInteraction _enclosingInteraction;
        private IInteractionOperand _enclosingOperand;
        private List<IGeneralOrdering> _generalOrdering = new();
        private IBehavioredClassifier _context;
        /// <summary>
        /// Starts true, and LoadContent passes true as the second argument to GetBoolean for this
        /// flag, matching this initial value. The four other flags use the one-argument call.
        /// </summary>
        private bool _isReentrant = true;
        private List<IParameter> _ownedParameter = new();
        private List<IParameterSet> _ownedParameterSet = new();
        private List<IConstraint> _postcondition = new();
        private List<IConstraint> _precondition = new();
        private IBehavioralFeature _specification;
        private List<IBehavior> _redefinedBehavior = new();
        private List<IDependency> _clientDependency = new();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Holds a plain string, null until loaded; SaveContent writes it only when it is not null.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is used with the as operator in SaveContent, so it is a reference type
        /// and this field starts as null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new();
        /// <summary>
        /// Both _ownedElement and _owner are typed as IRedefinableElement, and LoadContent reads
        /// both through RedefinableElement.Load.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new();
        private IRedefinableElement _owner;
        private List<IExtension> _extension = new();
        /// <summary>
        /// These bool fields start false. Together with _isReentrant, _isFinalSpecialization and
        /// _isLeaf, they are the only values this class's SaveContent writes as attributes instead
        /// of child elements.
        /// </summary>
        private bool _isAbstract;
        private bool _isActive;
        private List<IClassifier> _nestedClassifier = new();
        private List<IProperty> _ownedAttribute = new();
        private List<IOperation> _ownedOperation = new();
        private List<IReception> _ownedReception = new();
        private List<IClass> _superClass = new();
        /// <summary>
        /// A single behavior reference, loaded from "classifierBehavior" through Behavior.Load; it
        /// is separate from the _ownedBehavior list.
        /// </summary>
        private IBehavior _classifierBehavior;
        private List<IInterfaceRealization> _interfaceRealization = new();
        private List<IBehavior> _ownedBehavior = new();
        private List<IPort> _ownedPort = new();
        private List<IProperty> _attribute = new();
        private List<ICollaborationUse> _collaborationUse = new();
        private List<IFeature> _feature = new();
        private List<IClassifier> _general = new();
        private List<IGeneralization> _generalization = new();
        private List<INamedElement> _inheritedMember = new();
        private bool _isFinalSpecialization;
        /// <summary>
        /// The field holds the narrower redefinable signature type. The ITemplateableElement view
        /// accepts any ITemplateSignature and casts down when set.
        /// </summary>
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private List<IUseCase> _ownedUseCase = new();
        private List<IGeneralizationSet> _powertypeExtent = new();
        private List<IClassifier> _redefinedClassifier = new();
        private ICollaborationUse _representation;
        private List<ISubstitution> _substitution = new();
        /// <summary>
        /// Shared by the public TemplateParameter, IClassifier.TemplateParameter and
        /// IParameterableElement.TemplateParameter; the last of these casts on set.
        /// </summary>
        private IClassifierTemplateParameter _templateParameter;
        private List<IUseCase> _useCase = new();
        private List<IElementImport> _elementImport = new();
        private List<IPackageableElement> _importedMember = new();
        /// <summary>
        /// _member, _ownedMember and _inheritedMember all hold INamedElement and all load through
        /// NamedElement.Load, but each comes from its own child name.
        /// </summary>
        private List<INamedElement> _member = new();
        private List<INamedElement> _ownedMember = new();
        private List<IConstraint> _ownedRule = new();
        private List<IPackageImport> _packageImport = new();
        private IPackage _package;
        private List<ITemplateBinding> _templateBinding = new();
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new();
        private List<IClassifier> _redefinitionContext = new();
        /// <summary>
        /// Separate from _templateParameter: this field is loaded from "owningTemplateParameter"
        /// and serves IParameterableElement.OwningTemplateParameter.
        /// </summary>
        private ITemplateParameter _owningTemplateParameter;
        private List<IConnector> _ownedConnector = new();
        private List<IProperty> _part = new();
        private List<IConnectableElement> _role = new();

        /// <summary>
        /// The constructor is internal, so code outside this assembly gets instances from the Load
        /// methods. The file and parent go to the base class, and the XmiType tag is set here, so
        /// the object is marked as an interaction even before LoadContent runs.
        /// </summary>
        internal Interaction(XmiFile file, XmiElement parent)
            : base (file, parent)
        {
            XmiType = XmiType.UmlInteraction;
        }

        /// <summary>
        /// Resolves the feature called name under parentXElem into an interaction. The base
        /// XmiElement.Load is asked first, and any IInteraction it returns is kept as it is.
        /// Otherwise a child element named name takes priority over an attribute of that name. With
        /// the element, a new Interaction is filled from it; with only the attribute, its value is
        /// handed to SetReferenceFromAttribute on a new object. With neither, the result is null.
        /// </summary>
        public static IInteraction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent gives null rather than an exception, so LoadContent can call this
            // for optional features without checking first.
            if (parentXElem == null)
                return null;
            // The as cast turns a result of any other element kind into null. That sends control
            // into the fallback below, which builds a fresh Interaction instead.
            IInteraction result = XmiElement.Load(file, owner, parentXElem, name) as IInteraction;
            if (result == null)
            {
                // With no child element and no attribute named name there is nothing to read, so
                // null is returned and the caller's property stays null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new Interaction(file, owner);
                // Example: for <x enclosingInteraction="a1"/> the attribute exists but no element
                // does, so the new object is given "a1" through SetReferenceFromAttribute and no
                // content is read. If a child <enclosingInteraction> element also existed, the
                // else branch would load that element and ignore the attribute.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    (result as Interaction).SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    (result as Interaction).LoadContent(parentXElem.Element(name));
            }
            // In the newly built case the object's parent is owner, the same parent the base
            // loader was asked to use.
            return result;
        }
		
        /// <summary>
        /// This overload is for callers that already hold the element itself rather than its parent
        /// and a feature name. It tries the base loader first and, when that yields no interaction,
        /// builds one and fills it from xelem; the attribute-reference path does not apply here.
        /// </summary>
        public static IInteraction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // A null element yields null, the same as in the named overload.
            if (xelem == null)
                return null;
            IInteraction result = XmiElement.Load(file, owner, xelem) as IInteraction;
            if (result == null)
            {
                // Unlike the named overload, this one does not check that the element has content:
                // any non-null element that the base did not resolve is read through LoadContent.
                result = new Interaction(file, owner);
                (result as Interaction).LoadContent(xelem);
            }
            return result;
        }
		

        #region IInteraction Members

        /// <summary>
        /// Each public property here is a plain pass-through to its field. The setter stores the
        /// given list reference itself, not a copy, so later changes the caller makes to that list
        /// show up in this object. A null assigned here is kept as null.
        /// </summary>
        public List<IAction> Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }

        public List<IGate> FormalGate
        {
            get
            {
                return _formalGate;
            }
            set
            {
                _formalGate = value;
            }
        }

        /// <summary>
        /// LoadContent replaces this list wholesale. Code that kept the list from before a load
        /// still holds the old, now detached instance.
        /// </summary>
        public List<IInteractionFragment> Fragment
        {
            get
            {
                return _fragment;
            }
            set
            {
                _fragment = value;
            }
        }

        /// <summary>
        /// Read from children named "lifeline"; it is kept apart from Covered even though both use
        /// the same item type and loader.
        /// </summary>
        public List<ILifeline> Lifeline
        {
            get
            {
                return _lifeline;
            }
            set
            {
                _lifeline = value;
            }
        }

        public List<IMessage> Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// Also the target of IInteractionFragment.Covered, so a value set through either view is
        /// seen by both.
        /// </summary>
        public List<ILifeline> Covered
        {
            get
            {
                return _covered;
            }
            set
            {
                _covered = value;
            }
        }

        /// <summary>
        /// Loaded with this class's own named Load, so a nested enclosingInteraction element is
        /// read recursively into another Interaction object.
        /// </summary>
        public IInteraction EnclosingInteraction
        {
            get
            {
                return _enclosingInteraction;
            }
            set
            {
                _enclosingInteraction = value;
            }
        }

        /// <summary>
        /// Read through InteractionOperand.Load under the name "enclosingOperand", and saved back
        /// under the same name when not null.
        /// </summary>
        public IInteractionOperand EnclosingOperand
        {
            get
            {
                return _enclosingOperand;
            }
            set
            {
                _enclosingOperand = value;
            }
        }

        public List<IGeneralOrdering> GeneralOrdering
        {
            get
            {
                return _generalOrdering;
            }
            set
            {
                _generalOrdering = value;
            }
        }

        /// <summary>
        /// Read from "context" through BehavioredClassifier.Load; IBehavior.Context routes here.
        /// </summary>
        public IBehavioredClassifier Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        /// Written as the "isReentrant" attribute by SaveContent, ahead of all child elements.
        /// </summary>
        public bool IsReentrant
        {
            get
            {
                return _isReentrant;
            }
            set
            {
                _isReentrant = value;
            }
        }

        public List<IParameter> OwnedParameter
        {
            get
            {
                return _ownedParameter;
            }
            set
            {
                _ownedParameter = value;
            }
        }

        public List<IParameterSet> OwnedParameterSet
        {
            get
            {
                return _ownedParameterSet;
            }
            set
            {
                _ownedParameterSet = value;
            }
        }

        public List<IConstraint> Postcondition
        {
            get
            {
                return _postcondition;
            }
            set
            {
                _postcondition = value;
            }
        }

        public List<IConstraint> Precondition
        {
            get
            {
                return _precondition;
            }
            set
            {
                _precondition = value;
            }
        }

        /// <summary>
        /// Loaded through BehavioralFeature.Load from "specification"; it stays null if the element
        /// has neither a child nor an attribute of that name.
        /// </summary>
        public IBehavioralFeature Specification
        {
            get
            {
                return _specification;
            }
            set
            {
                _specification = value;
            }
        }

        public List<IBehavior> RedefinedBehavior
        {
            get
            {
                return _redefinedBehavior;
            }
            set
            {
                _redefinedBehavior = value;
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

        /// <summary>
        /// The property is named Namespace and has type INamespace. Inside LoadContent the loader
        /// is therefore written as Uml.Namespace, so the name refers to the type and not to this
        /// property.
        /// </summary>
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

        /// <summary>
        /// The value is a plain string. It is read in LoadContent as an attribute-or-element value
        /// and written in SaveContent as a child element only when it is not null.
        /// </summary>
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

        /// <summary>
        /// Loaded through VisibilityKind.Load and saved through VisibilityKind's own Save, not
        /// through IXmiElement.
        /// </summary>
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

        /// <summary>
        /// Typed as a list of IRedefinableElement, the same type IElement.OwnedElement uses, so the
        /// explicit member further down needs no conversion.
        /// </summary>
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

        /// <summary>
        /// A single reference loaded from "owner"; IElement.Owner reads and writes this same
        /// property.
        /// </summary>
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

        public List<IExtension> Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                _extension = value;
            }
        }

        /// <summary>
        /// Shared with IClassifier.IsAbstract; it is one of the five flags SaveContent writes as
        /// attributes.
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

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
            }
        }

        public List<IClassifier> NestedClassifier
        {
            get
            {
                return _nestedClassifier;
            }
            set
            {
                _nestedClassifier = value;
            }
        }

        /// <summary>
        /// Shared with IStructuredClassifier.OwnedAttribute. Attribute and Part hold the same item
        /// type but are separate lists, each read from its own child name.
        /// </summary>
        public List<IProperty> OwnedAttribute
        {
            get
            {
                return _ownedAttribute;
            }
            set
            {
                _ownedAttribute = value;
            }
        }

        public List<IOperation> OwnedOperation
        {
            get
            {
                return _ownedOperation;
            }
            set
            {
                _ownedOperation = value;
            }
        }

        public List<IReception> OwnedReception
        {
            get
            {
                return _ownedReception;
            }
            set
            {
                _ownedReception = value;
            }
        }

        public List<IClass> SuperClass
        {
            get
            {
                return _superClass;
            }
            set
            {
                _superClass = value;
            }
        }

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

        public List<IPort> OwnedPort
        {
            get
            {
                return _ownedPort;
            }
            set
            {
                _ownedPort = value;
            }
        }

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

        /// <summary>
        /// Stored with the narrower redefinable type. IClassifier exposes that same type, while
        /// ITemplateableElement exposes the wider ITemplateSignature and casts on set.
        /// </summary>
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

        /// <summary>
        /// Three views share this property: the public one, IClassifier.TemplateParameter and
        /// IParameterableElement.TemplateParameter.
        /// </summary>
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

        /// <summary>
        /// Member, OwnedMember and InheritedMember are loaded independently from their own child
        /// names; LoadContent does not derive one from another.
        /// </summary>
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
        /// Shared with IRedefinableElement.IsLeaf and saved as the "isLeaf" attribute.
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
        /// Distinct from TemplateParameter above; it holds the value read from
        /// "owningTemplateParameter".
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

        public List<IConnector> OwnedConnector
        {
            get
            {
                return _ownedConnector;
            }
            set
            {
                _ownedConnector = value;
            }
        }

        public List<IProperty> Part
        {
            get
            {
                return _part;
            }
            set
            {
                _part = value;
            }
        }

        /// <summary>
        /// The last public property; Role items are read through Uml.ConnectableElement.Load in
        /// LoadContent.
        /// </summary>
        public List<IConnectableElement> Role
        {
            get
            {
                return _role;
            }
            set
            {
                _role = value;
            }
        }

        #endregion


        #region IInteractionFragment Members


        /// <summary>
        /// The explicit implementations in this region and those below go through the public
        /// properties rather than the fields. Reads and writes made through an interface view
        /// therefore reach the same storage, and any logic added to a public accessor also applies
        /// to them.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered
        {
            get
            {
                return Covered;
            }
            set
            {
                Covered = value;
            }
        }

        /// <summary>
        /// Setting this through the fragment view changes the same value that the public
        /// EnclosingInteraction property returns.
        /// </summary>
        IInteraction IInteractionFragment.EnclosingInteraction
        {
            get
            {
                return EnclosingInteraction;
            }
            set
            {
                EnclosingInteraction = value;
            }
        }

        IInteractionOperand IInteractionFragment.EnclosingOperand
        {
            get
            {
                return EnclosingOperand;
            }
            set
            {
                EnclosingOperand = value;
            }
        }

        /// <summary>
        /// The this qualifier only makes clear that the call reaches the class's public
        /// GeneralOrdering property.
        /// </summary>
        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
        {
            get
            {
                return this.GeneralOrdering;
            }
            set
            {
                this.GeneralOrdering = value;
            }
        }

        #endregion


        #region IBehavior Members


        /// <summary>
        /// The behavior view's members forward in the same way, so IsReentrant keeps its true
        /// default when read through IBehavior.
        /// </summary>
        IBehavioredClassifier IBehavior.Context
        {
            get
            {
                return Context;
            }
            set
            {
                Context = value;
            }
        }

        bool IBehavior.IsReentrant
        {
            get
            {
                return IsReentrant;
            }
            set
            {
                IsReentrant = value;
            }
        }

        List<IParameter> IBehavior.OwnedParameter
        {
            get
            {
                return OwnedParameter;
            }
            set
            {
                OwnedParameter = value;
            }
        }

        List<IParameterSet> IBehavior.OwnedParameterSet
        {
            get
            {
                return OwnedParameterSet;
            }
            set
            {
                OwnedParameterSet = value;
            }
        }

        List<IConstraint> IBehavior.Postcondition
        {
            get
            {
                return Postcondition;
            }
            set
            {
                Postcondition = value;
            }
        }

        List<IConstraint> IBehavior.Precondition
        {
            get
            {
                return Precondition;
            }
            set
            {
                Precondition = value;
            }
        }

        IBehavioralFeature IBehavior.Specification
        {
            get
            {
                return Specification;
            }
            set
            {
                Specification = value;
            }
        }
        /// <summary>
        /// Forwards to the public RedefinedBehavior property, which is filled from
        /// "redefinedBehavior" items via Behavior.Load.
        /// </summary>
        List<IBehavior> IBehavior.RedefinedBehavior
        {
            get
            {
                return RedefinedBehavior;
            }
            set
            {
                RedefinedBehavior = value;
            }
        }

        #endregion

        #region INamedElement Members

        /// <summary>
        /// Named-element features route to the public properties; Name is the exception, because
        /// this class does not declare it.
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
        /// Name is not declared in this class. The call reaches the Name member that Interaction
        /// inherits from XmiElement, which LoadContent also sets.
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
        /// Forwards to the public Visibility property, which may be null for an element read
        /// without a visibility value.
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

        #endregion



        #region IElement Members


        /// <summary>
        /// The element view shares the OwnedComment, OwnedElement and Owner storage with the public
        /// properties.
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
        /// A single owner reference, typed as IRedefinableElement to match the public property.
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

        #endregion

        #region IClass Members

        /// <summary>
        /// The class view covers Extension, IsActive, NestedClassifier, OwnedOperation,
        /// OwnedReception and SuperClass, each routed to the public property of the same name.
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

        List<IClassifier> IClass.NestedClassifier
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

        List<IOperation> IClass.OwnedOperation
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

        List<IReception> IClass.OwnedReception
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

        /// <summary>
        /// SuperClass items are read through Class.Load, so each entry is typed as IClass.
        /// </summary>
        List<IClass> IClass.SuperClass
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

        #endregion

        #region IBehavioredClassifier Members


        /// <summary>
        /// Single behavior reference; through IBehavioredClassifier it is the same value as the
        /// public ClassifierBehavior.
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

        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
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

        #endregion

        #region IEncapsulatedClassifier Members

        /// <summary>
        /// OwnedPort is the only member routed for the encapsulated-classifier view.
        /// </summary>
        List<IPort> IEncapsulatedClassifier.OwnedPort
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

        #endregion

        #region IClassifier Members

        /// <summary>
        /// Attribute is routed here; OwnedAttribute is routed through IStructuredClassifier further
        /// down.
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
                return this.CollaborationUse;
            }
            set
            {
                this.CollaborationUse = value;
            }
        }

        List<IFeature> IClassifier.Feature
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
                return this.Generalization;
            }
            set
            {
                this.Generalization = value;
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
        /// Flag shared with the public IsAbstract, which LoadContent reads with the one-argument
        /// GetBoolean call.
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
        /// IClassifier uses the same IRedefinableTemplateSignature type as the field, so no cast is
        /// needed here, unlike in the ITemplateableElement view below.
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
                return this.Substitution;
            }
            set
            {
                this.Substitution = value;
            }
        }

        /// <summary>
        /// This view uses the same IClassifierTemplateParameter type as the property, so it assigns
        /// without a cast.
        /// </summary>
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

        List<IUseCase> IClassifier.UseCase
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
        #endregion


        #region INamespace Members

        /// <summary>
        /// The namespace view's members all forward to list properties that LoadContent fills
        /// independently.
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
                return this.PackageImport;
            }
            set
            {
                this.PackageImport = value;
            }
        }

        #endregion


        #region IType Members

        /// <summary>
        /// Package is a single reference read from "package" through Uml.Package.Load.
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
        #endregion


        #region ITemplateableElement Members


        /// <summary>
        /// The interface accepts any ITemplateSignature, but storage holds only
        /// IRedefinableTemplateSignature. The explicit cast lets null through and throws
        /// InvalidCastException for any other signature type, leaving the old value in place.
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
        /// TemplateBinding is a list, so no conversion is involved, unlike the signature above.
        /// </summary>
        List<ITemplateBinding> ITemplateableElement.TemplateBinding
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

        #endregion


        #region IRedefinableElement Members


        /// <summary>
        /// The redefinable-element view maps IsLeaf, RedefinedElement and RedefinitionContext one
        /// to one onto the public properties.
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

        #endregion

        #region IParameterableElement Members


        /// <summary>
        /// Reaches OwningTemplateParameter, which is separate from the TemplateParameter routed
        /// just below.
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
        /// The getter widens to ITemplateParameter without a cast. The setter casts to
        /// IClassifierTemplateParameter, so null is accepted and any other kind of template
        /// parameter throws InvalidCastException.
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

        #endregion

        #region IStructuredClassifier Members



        /// <summary>
        /// This is the same storage as the public OwnedAttribute, separate from the Part list
        /// routed below.
        /// </summary>
        List<IProperty> IStructuredClassifier.OwnedAttribute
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

        List<IConnector> IStructuredClassifier.OwnedConnector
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

        List<IProperty> IStructuredClassifier.Part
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

        /// <summary>
        /// Role is the last routed member; it forwards to the public Role list.
        /// </summary>
        List<IConnectableElement> IStructuredClassifier.Role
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

        #endregion


        /// <summary>
        /// Replaces each property with values read from xelem; a null element leaves the object as
        /// it was. Each list feature is read by LoadList with a delegate that builds one item from
        /// one child element. Single references use the named Load overload of their type. Booleans
        /// and strings use the attribute-or-element helpers.
        /// </summary>
        protected override void LoadContent(System.Xml.Linq.XElement xelem)
        {
            if (xelem == null)
                return;
            // The base type's part of the element is read before any of this class's features are
            // set.
            base.LoadContent(xelem);
            // The delegate names Uml.Action because, inside this class, the bare name Action means
            // the Action property and not the loader type.
            this.Action = XmiElement.LoadList<IAction>(File, this, xelem, "action", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Action.Load(file, parent, elem); });
            this.FormalGate = XmiElement.LoadList<IGate>(File, this, xelem, "formalGate", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Gate.Load(file, parent, elem); });
            // Fragments are built by InteractionFragment.Load, so each item's concrete kind
            // depends on that loader, not on this class.
            this.Fragment = XmiElement.LoadList<IInteractionFragment>(File, this, xelem, "fragment", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return InteractionFragment.Load(file, parent, elem); });
            // Uml.Lifeline and, on the next line, Uml.Message are qualified for the same reason as
            // Uml.Action: the properties share the type names.
            this.Lifeline = XmiElement.LoadList<ILifeline>(File, this, xelem, "lifeline", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Lifeline.Load(file, parent, elem); });
            this.Message = XmiElement.LoadList<IMessage>(File, this, xelem, "message", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Message.Load(file, parent, elem); });
            // Uses the lifeline loader again, but for children named "covered", storing them
            // separately from Lifeline.
            this.Covered = XmiElement.LoadList<ILifeline>(File, this, xelem, "covered", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Lifeline.Load(file, parent, elem); });
            // Uses this class's own named overload, so a nested enclosing interaction is loaded
            // recursively.
            this.EnclosingInteraction = Interaction.Load(File, this, xelem, "enclosingInteraction");
            this.EnclosingOperand = InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            // Fully qualified because GeneralOrdering here also names the list property.
            this.GeneralOrdering = XmiElement.LoadList<IGeneralOrdering>(File, this, xelem, "generalOrdering", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.GeneralOrdering.Load(file, parent, elem); });
            this.Context = BehavioredClassifier.Load(File, this, xelem, "context");
            // The second argument true matches the initial value of the field, so reentrancy
            // starts from true both before and during loading.
            this.IsReentrant = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);
            this.OwnedParameter = XmiElement.LoadList<IParameter>(File, this, xelem, "ownedParameter", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Parameter.Load(file, parent, elem); });
            this.OwnedParameterSet = XmiElement.LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return ParameterSet.Load(file, parent, elem); });
            this.Postcondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "postcondition", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Constraint.Load(file, parent, elem); });
            this.Precondition = XmiElement.LoadList<IConstraint>(File, this, xelem, "precondition", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Constraint.Load(file, parent, elem); });
            this.Specification = BehavioralFeature.Load(File, this, xelem, "specification");
            this.RedefinedBehavior = XmiElement.LoadList<IBehavior>(File, this, xelem, "redefinedBehavior", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Behavior.Load(file, parent, elem); });
            this.ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Dependency.Load(file, parent, elem); });
            // Name is set on the member inherited from the base; the value is whatever the helper
            // returns for "name".
            this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // Uml.Namespace names the loader type, since Namespace alone would be this class's
            // property.
            this.Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility comes from VisibilityKind.Load with this object as parent, like the
            // element-backed features.
            this.Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            this.OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Comment.Load(file, parent, elem); });
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return RedefinableElement.Load(file, parent, elem); });
            this.Owner = RedefinableElement.Load(File, this, xelem, "owner");
            this.Extension = XmiElement.LoadList<IExtension>(File, this, xelem, "extension", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Extension.Load(file, parent, elem); });
            // IsAbstract and IsActive use GetBoolean without a default argument, unlike
            // isReentrant above.
            this.IsAbstract = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            this.IsActive = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            this.NestedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "nestedClassifier", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Classifier.Load(file, parent, elem); });
            this.OwnedAttribute = XmiElement.LoadList<IProperty>(File, this, xelem, "ownedAttribute", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Property.Load(file, parent, elem); });
            this.OwnedOperation = XmiElement.LoadList<IOperation>(File, this, xelem, "ownedOperation", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Operation.Load(file, parent, elem); });
            this.OwnedReception = XmiElement.LoadList<IReception>(File, this, xelem, "ownedReception", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Reception.Load(file, parent, elem); });
            // Super classes are read through Class.Load, one per "superClass" child.
            this.SuperClass = XmiElement.LoadList<IClass>(File, this, xelem, "superClass", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Class.Load(file, parent, elem); });
            this.ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
            this.InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.InterfaceRealization.Load(file, parent, elem); });
            this.OwnedBehavior = XmiElement.LoadList<IBehavior>(File, this, xelem, "ownedBehavior", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Behavior.Load(file, parent, elem); });
            this.OwnedPort = XmiElement.LoadList<IPort>(File, this, xelem, "ownedPort", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Port.Load(file, parent, elem); });
            // Attribute reads "attribute" children through Property.Load, the same loader used for
            // OwnedAttribute and Part, but into its own list.
            this.Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Property.Load(file, parent, elem); });
            this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.CollaborationUse.Load(file, parent, elem); });
            this.Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Feature.Load(file, parent, elem); });
            this.General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Classifier.Load(file, parent, elem); });
            this.Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Generalization.Load(file, parent, elem); });
            this.InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return NamedElement.Load(file, parent, elem); });
            this.IsFinalSpecialization = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // The signature is read through RedefinableTemplateSignature.Load, so it fits the
            // narrower field type directly.
            this.OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            this.OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.UseCase.Load(file, parent, elem); });
            this.PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return GeneralizationSet.Load(file, parent, elem); });
            this.RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Classifier.Load(file, parent, elem); });
            // Representation is a single CollaborationUse reference, unlike the CollaborationUse
            // list read a few lines above.
            this.Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
            this.Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Substitution.Load(file, parent, elem); });
            this.TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            this.UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.UseCase.Load(file, parent, elem); });
            // The list type is written as Uml.IElementImport and the loader as Uml.ElementImport,
            // since ElementImport is also a property name here.
            this.ElementImport = XmiElement.LoadList<Uml.IElementImport>(File, this, xelem, "elementImport", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.ElementImport.Load(file, parent, elem); });
            this.ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return PackageableElement.Load(file, parent, elem); });
            this.Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return NamedElement.Load(file, parent, elem); });
            this.OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return NamedElement.Load(file, parent, elem); });
            this.OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
            this.PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.PackageImport.Load(file, parent, elem); });
            this.Package = Uml.Package.Load(File, this, xelem, "package");
            this.TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.TemplateBinding.Load(file, parent, elem); });
            // IsLeaf also uses the one-argument GetBoolean call.
            this.IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return RedefinableElement.Load(file, parent, elem); });
            this.RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Classifier.Load(file, parent, elem); });
            // Uml.TemplateParameter names the loader type; the bare name would be the
            // TemplateParameter property.
            this.OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            this.OwnedConnector = XmiElement.LoadList<IConnector>(File, this, xelem, "ownedConnector", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.Connector.Load(file, parent, elem); });
            this.Part = XmiElement.LoadList<IProperty>(File, this, xelem, "part", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Property.Load(file, parent, elem); });
            // Role is the last feature read, and SaveContent also writes it last.
            this.Role = XmiElement.LoadList<IConnectableElement>(File, this, xelem, "role", delegate(XmiFile file, XmiElement parent, System.Xml.Linq.XElement elem) { return Uml.ConnectableElement.Load(file, parent, elem); });
        }

        /// <summary>
        /// Writes this object's features into the element already opened by the caller. The five
        /// flags come first as attributes, then the base content, then child elements in the same
        /// order LoadContent reads them, except that the flags are moved to the front.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // An XmlWriter cannot add attributes once child content has been written, so the flags
            // are written while the start tag is still open and before base.SaveContent or any
            // SaveArray call.
            xw.WriteAttributeString("isReentrant", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsReentrant));
            xw.WriteAttributeString("isAbstract", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsAbstract));
            xw.WriteAttributeString("isActive", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsActive));
            xw.WriteAttributeString("isFinalSpecialization", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsFinalSpecialization));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsLeaf));
            base.SaveContent(xw);
            // Each list is passed to SaveArray under the same child name LoadContent reads it
            // from, so the document can be read back by the same names.
            SaveArray(xw, "action", this.Action);
            SaveArray(xw, "formalGate", this.FormalGate);
            SaveArray(xw, "fragment", this.Fragment);
            SaveArray(xw, "lifeline", this.Lifeline);
            SaveArray(xw, "message", this.Message);
            // The single references that follow are written through IXmiElement.Save with their
            // feature name. The null-conditional call writes nothing when the reference is null or
            // does not implement IXmiElement.
            SaveArray(xw, "covered", this.Covered);
            (this.EnclosingInteraction as IXmiElement)?.Save(xw, "enclosingInteraction");
            (this.EnclosingOperand as IXmiElement)?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", this.GeneralOrdering);
            (this.Context as IXmiElement)?.Save(xw, "context");
            SaveArray(xw, "ownedParameter", this.OwnedParameter);
            SaveArray(xw, "ownedParameterSet", this.OwnedParameterSet);
            SaveArray(xw, "postcondition", this.Postcondition);
            SaveArray(xw, "precondition", this.Precondition);
            (this.Specification as IXmiElement)?.Save(xw, "specification");
            SaveArray(xw, "redefinedBehavior", this.RedefinedBehavior);
            SaveArray(xw, "clientDependency", this.ClientDependency);
            (this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // qualifiedName is written as a plain child element only when set. Visibility follows
            // through VisibilityKind's own Save and is skipped when null.
            if (this.QualifiedName != null) { xw.WriteElementString("qualifiedName", this.QualifiedName); }
            (this.Visibility as VisibilityKind)?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            (this.Owner as IXmiElement)?.Save(xw, "owner");
            SaveArray(xw, "extension", this.Extension);
            SaveArray(xw, "nestedClassifier", this.NestedClassifier);
            SaveArray(xw, "ownedAttribute", this.OwnedAttribute);
            SaveArray(xw, "ownedOperation", this.OwnedOperation);
            SaveArray(xw, "ownedReception", this.OwnedReception);
            // SuperClass is written as its list; ClassifierBehavior follows as a single reference.
            SaveArray(xw, "superClass", this.SuperClass);
            (this.ClassifierBehavior as IXmiElement)?.Save(xw, "classifierBehavior");
            SaveArray(xw, "interfaceRealization", this.InterfaceRealization);
            SaveArray(xw, "ownedBehavior", this.OwnedBehavior);
            SaveArray(xw, "ownedPort", this.OwnedPort);
            SaveArray(xw, "attribute", this.Attribute);
            SaveArray(xw, "collaborationUse", this.CollaborationUse);
            SaveArray(xw, "feature", this.Feature);
            SaveArray(xw, "general", this.General);
            SaveArray(xw, "generalization", this.Generalization);
            // OwnedTemplateSignature follows as a single reference, then the use-case, powertype
            // and redefined-classifier lists.
            SaveArray(xw, "inheritedMember", this.InheritedMember);
            (this.OwnedTemplateSignature as IXmiElement)?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", this.OwnedUseCase);
            SaveArray(xw, "powertypeExtent", this.PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", this.RedefinedClassifier);
            (this.Representation as IXmiElement)?.Save(xw, "representation");
            SaveArray(xw, "substitution", this.Substitution);
            (this.TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
            // The namespace lists follow, then Package as a single reference.
            SaveArray(xw, "useCase", this.UseCase);
            SaveArray(xw, "elementImport", this.ElementImport);
            SaveArray(xw, "importedMember", this.ImportedMember);
            SaveArray(xw, "member", this.Member);
            SaveArray(xw, "ownedMember", this.OwnedMember);
            SaveArray(xw, "ownedRule", this.OwnedRule);
            SaveArray(xw, "packageImport", this.PackageImport);
            (this.Package as IXmiElement)?.Save(xw, "package");
            SaveArray(xw, "templateBinding", this.TemplateBinding);
            SaveArray(xw, "redefinedElement", this.RedefinedElement);
            // OwningTemplateParameter, written next, is skipped when null like the other single
            // references.
            SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            (this.OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "ownedConnector", this.OwnedConnector);
            SaveArray(xw, "part", this.Part);
            // Role is the last child written, which also matches the read order in LoadContent.
            SaveArray(xw, "role", this.Role);
        }
    }
}
