/*
 * Holds one UML component from an XMI document, with every component, class, classifier, namespace
 * and named-element property kept in a settable field. The two static Load methods decide whether
 * an XML node gives back an element the base loader already resolves, a reference built from an
 * attribute value, or a new Component filled by LoadContent. LoadContent lets the base read its
 * own data first, then replaces each field from the matching attribute or child element.
 * SaveContent writes the five flags as attributes before the base content and the child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each UML property is stored once in a private field and exposed by a public property. Where
    /// an interface in the hierarchy also declares the property, an explicit implementation
    /// forwards to the public one, so reads and writes through IClass, IClassifier, INamespace,
    /// INamedElement and the others all reach the same backing field.
    /// </summary>
    public class Component : XmiElement, IComponent
    {
        /// <summary>
        /// Internal, so code outside the assembly obtains a Component only through the static Load
        /// methods; file and parent go straight to the base element.
        /// </summary>
        internal Component(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Every constructed Component, whether made by either Load path or elsewhere in the
            // assembly, reports UmlComponent as its XMI kind.
            XmiType = XmiType.UmlComponent;
        }

        /// <summary>
        /// Starts true, and LoadContent passes true as the fallback to GetBoolean. A document that
        /// omits isIndirectlyInstantiated therefore keeps the component indirectly instantiated,
        /// unlike the other four flags, whose fields start false.
        /// </summary>
        private bool _isIndirectlyInstantiated = true;
        public bool IsIndirectlyInstantiated { get => _isIndirectlyInstantiated; set => _isIndirectlyInstantiated = value; }

        /// <summary>
        /// List fields begin as empty lists, so a new component has no null collections before
        /// loading. The setters swap the whole list rather than copying into it, and LoadContent
        /// uses them to replace every list.
        /// </summary>
        private List<IPackageableElement> _packagedElement = new();
        public List<IPackageableElement> PackagedElement { get => _packagedElement; set => _packagedElement = value; }

        private List<IInterface> _provided = new();
        public List<IInterface> Provided { get => _provided; set => _provided = value; }

        private List<IComponentRealization> _realization = new();
        public List<IComponentRealization> Realization { get => _realization; set => _realization = value; }

        private List<IInterface> _required = new();
        public List<IInterface> Required { get => _required; set => _required = value; }

        private List<IExtension> _extension = new();
        public List<IExtension> Extension { get => _extension; set => _extension = value; }
        /// <summary>
        /// IClass declares Extension too; this member routes that view to the public property so
        /// both share _extension.
        /// </summary>
        List<IExtension> IClass.Extension { get => Extension; set => Extension = value; }

        private bool _isAbstract;
        public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }
        /// <summary>
        /// Lets code holding only an IClassifier read or set the same flag that SaveContent writes
        /// as the isAbstract attribute.
        /// </summary>
        bool IClassifier.IsAbstract { get => IsAbstract; set => IsAbstract = value; }

        private bool _isActive;
        public bool IsActive { get => _isActive; set => _isActive = value; }
        bool IClass.IsActive { get => IsActive; set => IsActive = value; }

        private List<IClassifier> _nestedClassifier = new();
        public List<IClassifier> NestedClassifier { get => _nestedClassifier; set => _nestedClassifier = value; }
        List<IClassifier> IClass.NestedClassifier { get => NestedClassifier; set => NestedClassifier = value; }

        private List<IProperty> _ownedAttribute = new();
        public List<IProperty> OwnedAttribute { get => _ownedAttribute; set => _ownedAttribute = value; }
        List<IProperty> IStructuredClassifier.OwnedAttribute { get => OwnedAttribute; set => OwnedAttribute = value; }

        private List<IOperation> _ownedOperation = new();
        public List<IOperation> OwnedOperation { get => _ownedOperation; set => _ownedOperation = value; }
        List<IOperation> IClass.OwnedOperation { get => OwnedOperation; set => OwnedOperation = value; }

        private List<IReception> _ownedReception = new();
        public List<IReception> OwnedReception { get => _ownedReception; set => _ownedReception = value; }
        List<IReception> IClass.OwnedReception { get => OwnedReception; set => OwnedReception = value; }

        private List<IClass> _superClass = new();
        public List<IClass> SuperClass { get => _superClass; set => _superClass = value; }
        List<IClass> IClass.SuperClass { get => SuperClass; set => SuperClass = value; }

        /// <summary>
        /// Single-valued references start null; SaveContent writes them only when set.
        /// </summary>
        private IBehavior? _classifierBehavior;
        public IBehavior? ClassifierBehavior { get => _classifierBehavior; set => _classifierBehavior = value; }
        IBehavior? IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior; set => ClassifierBehavior = value; }

        private List<IInterfaceRealization> _interfaceRealization = new();
        public List<IInterfaceRealization> InterfaceRealization { get => _interfaceRealization; set => _interfaceRealization = value; }
        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => InterfaceRealization; set => InterfaceRealization = value; }

        private List<IBehavior> _ownedBehavior = new();
        public List<IBehavior> OwnedBehavior { get => _ownedBehavior; set => _ownedBehavior = value; }
        List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior; set => OwnedBehavior = value; }

        private List<IPort> _ownedPort = new();
        public List<IPort> OwnedPort { get => _ownedPort; set => _ownedPort = value; }
        List<IPort> IEncapsulatedClassifier.OwnedPort { get => OwnedPort; set => OwnedPort = value; }

        private List<IProperty> _attribute = new();
        public List<IProperty> Attribute { get => _attribute; set => _attribute = value; }
        List<IProperty> IClassifier.Attribute { get => Attribute; set => Attribute = value; }

        private List<ICollaborationUse> _collaborationUse = new();
        public List<ICollaborationUse> CollaborationUse { get => _collaborationUse; set => _collaborationUse = value; }
        List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }

        private List<IFeature> _feature = new();
        public List<IFeature> Feature { get => _feature; set => _feature = value; }
        List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }

        private List<IClassifier> _general = new();
        public List<IClassifier> General { get => _general; set => _general = value; }
        List<IClassifier> IClassifier.General { get => General; set => General = value; }

        private List<IGeneralization> _generalization = new();
        public List<IGeneralization> Generalization { get => _generalization; set => _generalization = value; }
        List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }

        private List<INamedElement> _inheritedMember = new();
        public List<INamedElement> InheritedMember { get => _inheritedMember; set => _inheritedMember = value; }
        List<INamedElement> IClassifier.InheritedMember { get => InheritedMember; set => InheritedMember = value; }

        private bool _isFinalSpecialization;
        public bool IsFinalSpecialization { get => _isFinalSpecialization; set => _isFinalSpecialization = value; }
        bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization; set => IsFinalSpecialization = value; }

        private IRedefinableTemplateSignature? _ownedTemplateSignature;
        public IRedefinableTemplateSignature? OwnedTemplateSignature { get => _ownedTemplateSignature; set => _ownedTemplateSignature = value; }
        IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
        /// <summary>
        /// ITemplateableElement deals in the wider ITemplateSignature type, but the field holds
        /// IRedefinableTemplateSignature. The setter therefore casts: null passes through, while a
        /// non-null signature that does not implement IRedefinableTemplateSignature makes the cast
        /// throw InvalidCastException.
        /// </summary>
        ITemplateSignature? ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value; }

        private List<IUseCase> _ownedUseCase = new();
        public List<IUseCase> OwnedUseCase { get => _ownedUseCase; set => _ownedUseCase = value; }
        List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase; set => OwnedUseCase = value; }

        private List<IGeneralizationSet> _powertypeExtent = new();
        public List<IGeneralizationSet> PowertypeExtent { get => _powertypeExtent; set => _powertypeExtent = value; }
        List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent; set => PowertypeExtent = value; }

        private List<IClassifier> _redefinedClassifier = new();
        public List<IClassifier> RedefinedClassifier { get => _redefinedClassifier; set => _redefinedClassifier = value; }
        List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier; set => RedefinedClassifier = value; }

        private ICollaborationUse? _representation;
        public ICollaborationUse? Representation { get => _representation; set => _representation = value; }
        ICollaborationUse? IClassifier.Representation { get => Representation; set => Representation = value; }

        private List<ISubstitution> _substitution = new();
        public List<ISubstitution> Substitution { get => _substitution; set => _substitution = value; }
        List<ISubstitution> IClassifier.Substitution { get => Substitution; set => Substitution = value; }

        private IClassifierTemplateParameter? _templateParameter;
        public IClassifierTemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
        IClassifierTemplateParameter? IClassifier.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
        /// <summary>
        /// The same narrowing as the template signature: a value set through IParameterableElement
        /// must be null or an IClassifierTemplateParameter, otherwise the explicit cast throws
        /// InvalidCastException.
        /// </summary>
        ITemplateParameter? IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter?)value; }

        private List<IUseCase> _useCase = new();
        public List<IUseCase> UseCase { get => _useCase; set => _useCase = value; }
        List<IUseCase> IClassifier.UseCase { get => UseCase; set => UseCase = value; }

        private List<IElementImport> _elementImport = new();
        public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value; }
        List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }

        private List<IPackageableElement> _importedMember = new();
        public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value; }
        List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }

        private List<INamedElement> _member = new();
        public List<INamedElement> Member { get => _member; set => _member = value; }
        List<INamedElement> INamespace.Member { get => Member; set => Member = value; }

        private List<INamedElement> _ownedMember = new();
        public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value; }
        List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }

        private List<IConstraint> _ownedRule = new();
        public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value; }
        List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }

        private List<IPackageImport> _packageImport = new();
        public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value; }
        List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

        private IPackage? _package;
        public IPackage? Package { get => _package; set => _package = value; }
        IPackage? IType.Package { get => Package; set => Package = value; }

        private List<ITemplateBinding> _templateBinding = new();
        public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value; }
        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }

        private bool _isLeaf;
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

        private List<IRedefinableElement> _redefinedElement = new();
        public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

        private List<IClassifier> _redefinitionContext = new();
        public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

        private List<IDependency> _clientDependency = new();
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

        /// <summary>
        /// Name has no field in this class; the interface member forwards to the inherited Name,
        /// which LoadContent sets from the name value.
        /// </summary>
        string? INamedElement.Name { get => Name; set => Name = value; }

        private IStringExpression? _nameExpression;
        public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
        IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        private INamespace? _namespace;
        public INamespace? Namespace { get => _namespace; set => _namespace = value; }
        INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        private string? _qualifiedName;
        public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        /// <summary>
        /// Nullable, so a component read without a visibility value keeps null and SaveContent
        /// writes no visibility element.
        /// </summary>
        private VisibilityKind? _visibility;
        public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
        VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        private List<IComment> _ownedComment = new();
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        private List<IRedefinableElement> _ownedElement = new();
        /// <summary>
        /// The element type is IRedefinableElement both here and in IElement, and the explicit
        /// member has to match that type exactly.
        /// </summary>
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        private IRedefinableElement? _owner;
        public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
        IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }

        private ITemplateParameter? _owningTemplateParameter;
        public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
        ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }

        private List<IConnector> _ownedConnector = new();
        public List<IConnector> OwnedConnector { get => _ownedConnector; set => _ownedConnector = value; }
        List<IConnector> IStructuredClassifier.OwnedConnector { get => OwnedConnector; set => OwnedConnector = value; }

        private List<IProperty> _part = new();
        public List<IProperty> Part { get => _part; set => _part = value; }
        List<IProperty> IStructuredClassifier.Part { get => Part; set => Part = value; }

        private List<IConnectableElement> _role = new();
        public List<IConnectableElement> Role { get => _role; set => _role = value; }
        List<IConnectableElement> IStructuredClassifier.Role { get => Role; set => Role = value; }

        /// <summary>
        /// Loads the component stored under a given property name of a parent node. It returns an
        /// existing element when the base loader finds one, a reference-only Component when the
        /// name appears only as an attribute, or a fully loaded Component when a child element
        /// carries the name.
        /// </summary>
        public static IComponent? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
        {
            // A missing parent yields null before any lookup, so callers may pass an absent node.
            if (parentXElem == null) { return null; }

            // The base loader gets the first chance. A result that is not an IComponent becomes
            // null through the as cast and is handled like no result.
            var ret = XmiElement.Load(file, owner, parentXElem, name) as IComponent;
            if (ret == null)
            {
                // See if the element is present with this particular name.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    // An absent property gives null rather than an empty Component, so callers can
                    // tell "not present" from "present with defaults".
                    return null;
                }

                // Built before choosing between the reference and content paths, because both need
                // an instance with file and owner set.
                ret = new Component(file, owner);

                // See if the parent element has an attribute with the provided name.
                // This indicates that the referenced value should be loaded.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // The attribute's value goes to SetReferenceFromAttribute and the component
                    // returns without LoadContent, so all its own fields keep their constructor
                    // defaults.
                    ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    return ret;
                }

                ((Component)ret).LoadContent(parentXElem.Element(name));
            }

            // Either the base loader's component or the new one filled from the child element
            // named by name.
            return ret;
        }

        /// <summary>
        /// Loads a component from the node itself rather than from a named child. Unlike the named
        /// overload, it never returns null for a non-null node, because it falls back to building a
        /// new Component.
        /// </summary>
        public static IComponent? Load(XmiFile file, XmiElement owner, XElement? xelem)
        {
            // A null node is the only case that gives null here.
            if (xelem == null) { return null; }

            // When the base loader already yields an IComponent, that object is returned as is and
            // LoadContent is not run again on it.
            var ret = XmiElement.Load(file, owner, xelem) as IComponent;
            if (ret == null)
            {
                // Fallback for any node the base loader does not resolve to an IComponent: the
                // whole node is read as component content.
                ret = new Component(file, owner);
                ((Component)ret).LoadContent(xelem);
            }

            return ret;
        }

        /// <summary>
        /// Fills every field from xelem. Run order matters: the base reads its part first, then
        /// each property in turn. A null node leaves the object untouched.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null) { return; }
            // Runs before the component's own properties so base-level data is in place before any
            // child element is created with this component as its parent.
            base.LoadContent(xelem);
            // The true fallback keeps an omitted value consistent with the field's initial value.
            // Reading it through GetAttributeOrElementValue also accepts the attribute that
            // SaveContent writes.
            this.IsIndirectlyInstantiated = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isIndirectlyInstantiated"), true);
            // LoadList builds each list from the given name with this component as parent, and the
            // result replaces the whole field. The lambdas are static, so they capture nothing and
            // get file and parent only through their parameters.
            this.PackagedElement = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "packagedElement", static (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            this.Provided = XmiElement.LoadList<IInterface>(File, this, xelem, "provided", static (file, parent, elem) => Interface.Load(file, parent, elem));
            this.Realization = XmiElement.LoadList<IComponentRealization>(File, this, xelem, "realization", static (file, parent, elem) => ComponentRealization.Load(file, parent, elem));
            this.Required = XmiElement.LoadList<IInterface>(File, this, xelem, "required", static (file, parent, elem) => Interface.Load(file, parent, elem));
            // The Uml qualifier is needed where a type shares its name with a property of this
            // class, such as Extension. Without it, the unqualified name would bind to the List
            // property instead of the element type.
            this.Extension = XmiElement.LoadList<IExtension>(File, this, xelem, "extension", static (file, parent, elem) => Uml.Extension.Load(file, parent, elem));
            // These flags read without an explicit fallback and are written back as attributes by
            // SaveContent under the same names.
            this.IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            this.IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            this.NestedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "nestedClassifier", static (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
            this.OwnedAttribute = XmiElement.LoadList<IProperty>(File, this, xelem, "ownedAttribute", static (file, parent, elem) => Uml.Property.Load(file, parent, elem));
            this.OwnedOperation = XmiElement.LoadList<IOperation>(File, this, xelem, "ownedOperation", static (file, parent, elem) => Uml.Operation.Load(file, parent, elem));
            this.OwnedReception = XmiElement.LoadList<IReception>(File, this, xelem, "ownedReception", static (file, parent, elem) => Uml.Reception.Load(file, parent, elem));
            this.SuperClass = XmiElement.LoadList<IClass>(File, this, xelem, "superClass", static (file, parent, elem) => Uml.Class.Load(file, parent, elem));
            // Single-valued references go through each type's named Load overload, the same shape
            // as Component.Load above, taking the parent node and the property name.
            this.ClassifierBehavior = Behavior.Load(this.File, this, xelem, "classifierBehavior");
            this.InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", static (file, parent, elem) => Uml.InterfaceRealization.Load(file, parent, elem));
            this.OwnedBehavior = XmiElement.LoadList<IBehavior>(File, this, xelem, "ownedBehavior", static (file, parent, elem) => Behavior.Load(file, parent, elem));
            this.OwnedPort = XmiElement.LoadList<IPort>(File, this, xelem, "ownedPort", static (file, parent, elem) => Uml.Port.Load(file, parent, elem));
            this.Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute", static (file, parent, elem) => Property.Load(file, parent, elem));
            this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", static (file, parent, elem) => Uml.CollaborationUse.Load(file, parent, elem));
            this.Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature", static (file, parent, elem) => Uml.Feature.Load(file, parent, elem));
            this.General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general", static (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
            this.Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization", static (file, parent, elem) => Uml.Generalization.Load(file, parent, elem));
            this.InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember", static (file, parent, elem) => NamedElement.Load(file, parent, elem));
            this.IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Set through the public, narrower property, so none of the explicit interface casts
            // are involved while loading.
            this.OwnedTemplateSignature = RedefinableTemplateSignature.Load(this.File, this, xelem, "ownedTemplateSignature");
            this.OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase", static (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
            this.PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", static (file, parent, elem) => Uml.GeneralizationSet.Load(file, parent, elem));
            this.RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", static (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
            this.Representation = Uml.CollaborationUse.Load(this.File, this, xelem, "representation");
            this.Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution", static (file, parent, elem) => Uml.Substitution.Load(file, parent, elem));
            this.TemplateParameter = ClassifierTemplateParameter.Load(this.File, this, xelem, "templateParameter");
            this.UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase", static (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
            this.ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", static (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
            this.ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", static (file, parent, elem) => Uml.PackageableElement.Load(file, parent, elem));
            this.Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", static (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
            this.OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", static (file, parent, elem) => NamedElement.Load(file, parent, elem));
            this.OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", static (file, parent, elem) => Uml.Constraint.Load(file, parent, elem));
            this.PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", static (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
            this.Package = Uml.Package.Load(this.File, this, xelem, "package");
            this.TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", static (file, parent, elem) => Uml.TemplateBinding.Load(file, parent, elem));
            this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            this.RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", static (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            this.RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", static (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
            this.ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", static (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings read directly, not element objects, so they
            // need no parent or loader.
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = Uml.Namespace.Load(this.File, this, xelem, "namespace");
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is read with the same named-load pattern as the element references and is
            // saved back as a visibility element.
            this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", static (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", static (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            // Owner is read like the other single references, with this component passed as the
            // parent of whatever object the loader builds.
            this.Owner = Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
            this.OwningTemplateParameter = Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
            this.OwnedConnector = XmiElement.LoadList<IConnector>(File, this, xelem, "ownedConnector", static (file, parent, elem) => Uml.Connector.Load(file, parent, elem));
            this.Part = XmiElement.LoadList<IProperty>(File, this, xelem, "part", static (file, parent, elem) => Uml.Property.Load(file, parent, elem));
            // The last of the structured-classifier lists; SaveContent writes part and role last
            // as well.
            this.Role = XmiElement.LoadList<IConnectableElement>(File, this, xelem, "role", static (file, parent, elem) => Uml.ConnectableElement.Load(file, parent, elem));
        }

        /// <summary>
        /// Writes the component's content into the element that the writer currently has open.
        /// Attributes come first, then the base content, then the child elements and references in
        /// nearly the order LoadContent reads them.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // All five flags are always written, including ones that equal their defaults.
            // Attributes must come before base.SaveContent and the child elements, because an
            // XmlTextWriter can only add attributes to a start tag before any content follows it.
            xw.WriteAttributeString("isIndirectlyInstantiated", XmlUtils.BooleanToString(_isIndirectlyInstantiated));
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Placed after the attributes and before this class's children, mirroring LoadContent,
            // where the base reads first.
            base.SaveContent(xw);
            // Each list goes out under the same name LoadContent passes to LoadList, so a saved
            // component can be read back by name.
            this.SaveArray(xw, "packagedElement", this.PackagedElement);
            this.SaveArray(xw, "provided", this.Provided);
            this.SaveArray(xw, "realization", this.Realization);
            this.SaveArray(xw, "required", this.Required);
            this.SaveArray(xw, "extension", this.Extension);
            this.SaveArray(xw, "nestedClassifier", this.NestedClassifier);
            this.SaveArray(xw, "ownedAttribute", this.OwnedAttribute);
            this.SaveArray(xw, "ownedOperation", this.OwnedOperation);
            this.SaveArray(xw, "ownedReception", this.OwnedReception);
            this.SaveArray(xw, "superClass", this.SuperClass);
            // Unset single references are skipped through the null-conditional call; a set one
            // saves itself under its property name, where the named Load overloads look for it.
            this.ClassifierBehavior?.Save(xw, "classifierBehavior");
            this.SaveArray(xw, "interfaceRealization", this.InterfaceRealization);
            this.SaveArray(xw, "ownedBehavior", this.OwnedBehavior);
            this.SaveArray(xw, "ownedPort", this.OwnedPort);
            this.SaveArray(xw, "attribute", this.Attribute);
            this.SaveArray(xw, "collaborationUse", this.CollaborationUse);
            this.SaveArray(xw, "feature", this.Feature);
            this.SaveArray(xw, "general", this.General);
            this.SaveArray(xw, "generalization", this.Generalization);
            this.SaveArray(xw, "inheritedMember", this.InheritedMember);
            this.OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
            this.SaveArray(xw, "ownedUseCase", this.OwnedUseCase);
            this.SaveArray(xw, "powertypeExtent", this.PowertypeExtent);
            this.SaveArray(xw, "redefinedClassifier", this.RedefinedClassifier);
            this.Representation?.Save(xw, "representation");
            this.SaveArray(xw, "substitution", this.Substitution);
            this.TemplateParameter?.Save(xw, "templateParameter");
            this.SaveArray(xw, "useCase", this.UseCase);
            this.SaveArray(xw, "elementImport", this.ElementImport);
            this.SaveArray(xw, "importedMember", this.ImportedMember);
            this.SaveArray(xw, "member", this.Member);
            this.SaveArray(xw, "ownedMember", this.OwnedMember);
            this.SaveArray(xw, "ownedRule", this.OwnedRule);
            this.SaveArray(xw, "packageImport", this.PackageImport);
            this.Package?.Save(xw, "package");
            this.SaveArray(xw, "templateBinding", this.TemplateBinding);
            this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
            this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
            this.SaveArray(xw, "clientDependency", this.ClientDependency);
            this.NameExpression?.Save(xw, "nameExpression");
            this.Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when it holds a value. LoadContent
            // reads it with GetAttributeOrElementValue, the same call it uses for the flags
            // written as attributes.
            if (this.QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", this.QualifiedName);
            }
            // Saved like the element references, so it appears only when a visibility was loaded
            // or set.
            this.Visibility?.Save(xw, "visibility");
            this.SaveArray(xw, "ownedComment", this.OwnedComment);
            this.SaveArray(xw, "ownedElement", this.OwnedElement);
            // Owner and OwningTemplateParameter, like the other single references, produce nothing
            // when null.
            this.Owner?.Save(xw, "owner");
            this.OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            this.SaveArray(xw, "ownedConnector", this.OwnedConnector);
            this.SaveArray(xw, "part", this.Part);
            // Closes the child list output; ownership of the open element stays with the caller,
            // which ends it after SaveContent returns.
            this.SaveArray(xw, "role", this.Role);
        }
    }
}
