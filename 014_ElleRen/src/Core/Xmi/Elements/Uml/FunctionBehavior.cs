/*
 * Reads and writes a UML function behavior element of an XMI model, keeping all its features in
 * one flat set of public properties that every interface in its hierarchy maps onto. Both static
 * Load overloads first ask XmiElement.Load for an element. Only when that yields no
 * IFunctionBehavior do they build a FunctionBehavior and fill it through LoadContent, which runs
 * the base loader and then pulls each feature out of the XML, passing File and this as owner to
 * the per-type loaders. The explicit interface members forward to those same properties, so a
 * value set through one interface is seen through every other. SaveContent writes the data back:
 * the flags as attributes first, then the base content, then child elements under the names
 * LoadContent reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The list properties start as empty lists, so a freshly constructed instance has no null
    /// collections until a setter or LoadContent replaces them; single references start as null.
    /// </summary>
    public class FunctionBehavior : XmiElement, IFunctionBehavior
    {
        /// <summary>
        /// Internal, so instances come from the Load factories or other code in this assembly; the
        /// file and parent go straight to XmiElement's constructor.
        /// </summary>
        internal FunctionBehavior(XmiFile file, XmiElement parent):base(file, parent)
        {
            // Fully qualified so the name binds to the XmiType type and its UmlFunctionBehavior
            // member rather than to the XmiType property being assigned. The tag is set once here,
            // before any content is loaded.
            XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlFunctionBehavior;
        }

        /// <summary>
        /// Loads the feature called name under parentXElem, which may be a nested element or an
        /// attribute holding a reference. Returns null when parentXElem is null. It also returns
        /// null when XmiElement.Load gives nothing usable and neither a child element nor an
        /// attribute of that name exists.
        /// </summary>
        public static IFunctionBehavior Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if(parentXElem == null)
                return null;

            // The as cast turns a result of another element type into null as well, so such a
            // result falls through to building a fresh FunctionBehavior instead of being returned.
            IFunctionBehavior xelem = XmiElement.Load(file, owner, parentXElem, name) as IFunctionBehavior;
            if(xelem == null)
            {
                // Both checks failing means the feature is absent, for example no context child
                // and no context attribute, so there is nothing to build and null is returned.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // The new object takes owner as its parent and stays empty until one of the two
                // branches below fills it.
                xelem = new FunctionBehavior(file, owner);
                // An attribute on its own is treated as a reference and only recorded through
                // SetReferenceFromAttribute with the attribute's value. When a child element
                // exists it wins even if an attribute of the same name is present too, and its
                // full content is loaded.
                if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    ((IXmiElement)xelem).SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((FunctionBehavior)xelem).LoadContent(parentXElem.Element(name));
            }
            // Returns the element found by XmiElement.Load, or the one just built and filled.
            return xelem;
        }

        /// <summary>
        /// Same lookup for an element the caller has already selected, so there is no
        /// attribute-reference branch. Anything XmiElement.Load does not yield as an
        /// IFunctionBehavior is built from xelem itself, and a null xelem gives null.
        /// </summary>
        public static IFunctionBehavior Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if(xelem == null)
                return null;

            // As in the named overload, a result of a different element type is discarded by the
            // as cast and replaced by a new FunctionBehavior.
            IFunctionBehavior e = XmiElement.Load(file, owner, xelem) as IFunctionBehavior;
            if(e == null)
            {
                e = new FunctionBehavior(file, owner);
                ((FunctionBehavior)e).LoadContent(xelem);
            }
            return e;
        }

        /// <summary>
        /// Fills every property from xelem; a null xelem leaves the object exactly as constructed.
        /// Each scalar and list is assigned wholesale, so calling this twice replaces the earlier
        /// values rather than merging into them.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if(xelem == null)
                return;

            // Base content is loaded before this class's features. SaveContent likewise writes the
            // base content before this class's child elements.
            base.LoadContent(xelem);

            // Each body child becomes one string in document order, and no body children give an
            // empty list. The language list is built the same way but independently, so its length
            // need not match Body's.
            Body = xelem.Elements("body").Select(x => XmlUtils.GetValue(x)).ToList();
            Language = xelem.Elements("language").Select(x => XmlUtils.GetValue(x)).ToList();
            // Single-valued features go through a Load that takes the feature name, the same shape
            // as this class's first Load overload, with this passed as the owner.
            Context = BehavioredClassifier.Load(File, this, xelem, "context");
            // isReentrant may come from an attribute or a child element. The extra true argument
            // matches the property's initializer of true, while the other flags below use the
            // one-argument GetBoolean.
            IsReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isReentrant"), true);
            // List features go through LoadList with a per-item loader delegate, here
            // Parameter.Load, and the resulting list replaces the initial empty one.
            OwnedParameter = Parameter.LoadList(File, this, xelem, "ownedParameter", Parameter.Load);
            OwnedParameterSet = XmiElement.LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet", ParameterSet.Load);
            Postcondition = Constraint.LoadList(File, this, xelem, "postcondition", Constraint.Load);
            Precondition = Constraint.LoadList(File, this, xelem, "precondition", Constraint.Load);
            Specification = BehavioralFeature.Load(File, this, xelem, "specification");
            RedefinedBehavior = Behavior.LoadList(File, this, xelem, "redefinedBehavior", Behavior.Load);
            // Qualified with Uml. because inside this class the bare name Extension means the
            // property being assigned, not the type. The same holds for InterfaceRealization,
            // CollaborationUse, Feature, Generalization, UseCase, Substitution, ElementImport,
            // PackageImport, Package, TemplateBinding, TemplateParameter and Namespace below.
            Extension = Uml.Extension.LoadList(File, this, xelem, "extension", Uml.Extension.Load);
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
            NestedClassifier = Classifier.LoadList(File, this, xelem, "nestedClassifier", Classifier.Load);
            OwnedAttribute = Property.LoadList(File, this, xelem, "ownedAttribute", Property.Load);
            OwnedOperation = Operation.LoadList(File, this, xelem, "ownedOperation", Operation.Load);
            OwnedReception = Reception.LoadList(File, this, xelem, "ownedReception", Reception.Load);
            SuperClass = Class.LoadList(File, this, xelem, "superClass", Class.Load);
            ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
            InterfaceRealization = Uml.InterfaceRealization.LoadList(File, this, xelem, "interfaceRealization", Uml.InterfaceRealization.Load);
            OwnedBehavior = Behavior.LoadList(File, this, xelem, "ownedBehavior", Behavior.Load);
            OwnedPort = Uml.Port.LoadList(File, this, xelem, "ownedPort", Uml.Port.Load);
            // Attribute, OwnedAttribute and Part all hold IProperty items loaded by Property.Load,
            // each from its own child name.
            Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute", Property.Load);
            CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", Uml.CollaborationUse.Load);
            Feature = Uml.Feature.LoadList(File, this, xelem, "feature", Uml.Feature.Load);
            General = Classifier.LoadList(File, this, xelem, "general", Classifier.Load);
            Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization", Uml.Generalization.Load);
            InheritedMember = NamedElement.LoadList(File, this, xelem, "inheritedMember", NamedElement.Load);
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Loaded as the narrower redefinable signature type; the ITemplateableElement setter
            // further down accepts only values of that type.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = Uml.UseCase.LoadList(File, this, xelem, "ownedUseCase", Uml.UseCase.Load);
            PowertypeExtent = GeneralizationSet.LoadList(File, this, xelem, "powertypeExtent", GeneralizationSet.Load);
            RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", Classifier.Load);
            Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution", Uml.Substitution.Load);
            // Loaded as a classifier template parameter; the IParameterableElement setter further
            // down accepts only values of that type.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase", Uml.UseCase.Load);
            ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", Uml.ElementImport.Load);
            ImportedMember = PackageableElement.LoadList(File, this, xelem, "importedMember", PackageableElement.Load);
            Member = NamedElement.LoadList(File, this, xelem, "member", NamedElement.Load);
            OwnedMember = NamedElement.LoadList(File, this, xelem, "ownedMember", NamedElement.Load);
            OwnedRule = Constraint.LoadList(File, this, xelem, "ownedRule", Constraint.Load);
            PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", Uml.PackageImport.Load);
            Package = Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", Uml.TemplateBinding.Load);
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = RedefinableElement.LoadList(File, this, xelem, "redefinedElement", RedefinableElement.Load);
            RedefinitionContext = Classifier.LoadList(File, this, xelem, "redefinitionContext", Classifier.Load);
            ClientDependency = Dependency.LoadList(File, this, xelem, "clientDependency", Dependency.Load);
            // Name and QualifiedName are plain strings read from an attribute or a child element
            // of that name. QualifiedName is stored as read, not built from Name and Namespace.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as a VisibilityKind object, not a string, and SaveContent
            // writes it back only when it is not null.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = Comment.LoadList(File, this, xelem, "ownedComment", Comment.Load);
            // OwnedElement and Owner are both read through RedefinableElement's loaders, so their
            // items are typed as redefinable elements.
            OwnedElement = RedefinableElement.LoadList(File, this, xelem, "ownedElement", RedefinableElement.Load);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            OwnedConnector = XmiElement.LoadList<IConnector>(File, this, xelem, "ownedConnector", Connector.Load);
            Part = XmiElement.LoadList<IProperty>(File, this, xelem, "part", Property.Load);
            Role = XmiElement.LoadList<IConnectableElement>(File, this, xelem, "role", ConnectableElement.Load);
        }

        #region IFunctionBehavior Members

        /// <summary>
        /// Body and Language hold one string for each body or language child, in document order.
        /// </summary>
        public List<string> Body {get; set;} = new List<string>();
        public List<string> Language {get; set;} = new List<string>();
        public IBehavioredClassifier Context {get; set;}
        /// <summary>
        /// Starts as true while the other four flags start as false, matching the true passed to
        /// GetBoolean in LoadContent.
        /// </summary>
        public bool IsReentrant {get; set;} = true;
        public List<IParameter> OwnedParameter {get; set;} = new List<IParameter>();
        public List<IParameterSet> OwnedParameterSet {get; set;} = new List<IParameterSet>();
        public List<IConstraint> Postcondition {get; set;} = new List<IConstraint>();
        public List<IConstraint> Precondition {get; set;} = new List<IConstraint>();
        /// <summary>
        /// Single-valued references like this one stay null until they are loaded or set, and
        /// SaveContent skips them while null.
        /// </summary>
        public IBehavioralFeature Specification {get; set;}
        public List<IBehavior> RedefinedBehavior {get; set;} = new List<IBehavior>();
        public List<IExtension> Extension {get; set;} = new List<IExtension>();
        public bool IsAbstract {get; set;}
        public bool IsActive {get; set;}
        public List<IClassifier> NestedClassifier {get; set;} = new List<IClassifier>();
        public List<IProperty> OwnedAttribute {get; set;} = new List<IProperty>();
        public List<IOperation> OwnedOperation {get; set;} = new List<IOperation>();
        public List<IReception> OwnedReception {get; set;} = new List<IReception>();
        public List<IClass> SuperClass {get; set;} = new List<IClass>();
        public IBehavior ClassifierBehavior {get; set;}
        public List<IInterfaceRealization> InterfaceRealization {get; set;} = new List<IInterfaceRealization>();
        public List<IBehavior> OwnedBehavior {get; set;} = new List<IBehavior>();
        public List<IPort> OwnedPort {get; set;} = new List<IPort>();
        public List<IProperty> Attribute {get; set;} = new List<IProperty>();
        public List<ICollaborationUse> CollaborationUse {get; set;} = new List<ICollaborationUse>();
        public List<IFeature> Feature {get; set;} = new List<IFeature>();
        public List<IClassifier> General {get; set;} = new List<IClassifier>();
        public List<IGeneralization> Generalization {get; set;} = new List<IGeneralization>();
        public List<INamedElement> InheritedMember {get; set;} = new List<INamedElement>();
        public bool IsFinalSpecialization {get; set;}
        public IRedefinableTemplateSignature OwnedTemplateSignature {get; set;}
        public List<IUseCase> OwnedUseCase {get; set;} = new List<IUseCase>();
        public List<IGeneralizationSet> PowertypeExtent {get; set;} = new List<IGeneralizationSet>();
        public List<IClassifier> RedefinedClassifier {get; set;} = new List<IClassifier>();
        public ICollaborationUse Representation {get; set;}
        public List<ISubstitution> Substitution {get; set;} = new List<ISubstitution>();
        public IClassifierTemplateParameter TemplateParameter {get; set;}
        public List<IUseCase> UseCase {get; set;} = new List<IUseCase>();
        public List<IElementImport> ElementImport {get; set;} = new List<IElementImport>();
        public List<IPackageableElement> ImportedMember {get; set;} = new List<IPackageableElement>();
        public List<INamedElement> Member {get; set;} = new List<INamedElement>();
        public List<INamedElement> OwnedMember {get; set;} = new List<INamedElement>();
        public List<IConstraint> OwnedRule {get; set;} = new List<IConstraint>();
        public List<IPackageImport> PackageImport {get; set;} = new List<IPackageImport>();
        public IPackage Package {get; set;}
        public List<ITemplateBinding> TemplateBinding {get; set;} = new List<ITemplateBinding>();
        public bool IsLeaf {get; set;}
        public List<IRedefinableElement> RedefinedElement {get; set;} = new List<IRedefinableElement>();
        public List<IClassifier> RedefinitionContext {get; set;} = new List<IClassifier>();
        public List<IDependency> ClientDependency {get; set;} = new List<IDependency>();
        public IStringExpression NameExpression {get; set;}
        public INamespace Namespace {get; set;}
        public string QualifiedName {get; set;}
        public VisibilityKind Visibility {get; set;}
        public List<IComment> OwnedComment {get; set;} = new List<IComment>();
        public List<IRedefinableElement> OwnedElement {get; set;} = new List<IRedefinableElement>();
        public IRedefinableElement Owner {get; set;}
        public ITemplateParameter OwningTemplateParameter {get; set;}
        public List<IConnector> OwnedConnector {get; set;} = new List<IConnector>();
        public List<IProperty> Part {get; set;} = new List<IProperty>();
        public List<IConnectableElement> Role {get; set;} = new List<IConnectableElement>();

        /// <summary>
        /// The explicit members from here to the end of the region forward to the public properties
        /// above. Each interface view therefore reads and writes the same storage, and assigning a
        /// list through one interface replaces the list seen through all of them.
        /// </summary>
        List<string> IOpaqueBehavior.Body
        {
            get => Body;
            set => Body = value;
        }

        List<string> IOpaqueBehavior.Language
        {
            get => Language;
            set => Language = value;
        }

        IBehavioredClassifier IBehavior.Context
        {
            get => Context;
            set => Context = value;
        }

        bool IBehavior.IsReentrant
        {
            get => IsReentrant;
            set => IsReentrant = value;
        }

        List<IParameter> IBehavior.OwnedParameter
        {
            get => OwnedParameter;
            set => OwnedParameter = value;
        }

        List<IParameterSet> IBehavior.OwnedParameterSet
        {
            get => OwnedParameterSet;
            set => OwnedParameterSet = value;
        }

        List<IConstraint> IBehavior.Postcondition
        {
            get => Postcondition;
            set => Postcondition = value;
        }

        List<IConstraint> IBehavior.Precondition
        {
            get => Precondition;
            set => Precondition = value;
        }

        IBehavioralFeature IBehavior.Specification
        {
            get => Specification;
            set => Specification = value;
        }

        List<IBehavior> IBehavior.RedefinedBehavior
        {
            get => RedefinedBehavior;
            set => RedefinedBehavior = value;
        }

        /// <summary>
        /// The IClass members map onto the same properties as the classifier and behavior members,
        /// so one object serves every one of those interface views.
        /// </summary>
        List<IExtension> IClass.Extension
        {
            get => Extension;
            set => Extension = value;
        }

        bool IClass.IsActive
        {
            get => IsActive;
            set => IsActive = value;
        }

        List<IClassifier> IClass.NestedClassifier
        {
            get => NestedClassifier;
            set => NestedClassifier = value;
        }

        List<IOperation> IClass.OwnedOperation
        {
            get => OwnedOperation;
            set => OwnedOperation = value;
        }

        List<IReception> IClass.OwnedReception
        {
            get => OwnedReception;
            set => OwnedReception = value;
        }

        List<IClass> IClass.SuperClass
        {
            get => SuperClass;
            set => SuperClass = value;
        }

        IBehavior IBehavioredClassifier.ClassifierBehavior
        {
            get => ClassifierBehavior;
            set => ClassifierBehavior = value;
        }

        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
        {
            get => InterfaceRealization;
            set => InterfaceRealization = value;
        }

        List<IBehavior> IBehavioredClassifier.OwnedBehavior
        {
            get => OwnedBehavior;
            set => OwnedBehavior = value;
        }

        /// <summary>
        /// OwnedPort here, and OwnedAttribute and the connector lists further down, read the same
        /// lists that SaveContent writes.
        /// </summary>
        List<IPort> IEncapsulatedClassifier.OwnedPort
        {
            get => OwnedPort;
            set => OwnedPort = value;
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

        /// <summary>
        /// The INamespace members expose the import and membership lists; Member, OwnedMember and
        /// ImportedMember are stored separately and are not derived from one another.
        /// </summary>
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
        /// The setter casts to IRedefinableTemplateSignature, so another kind of ITemplateSignature
        /// throws InvalidCastException, while null passes the cast and clears the property.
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
        /// Name is not declared among this class's properties, so this forwards to the inherited
        /// member that LoadContent also assigns.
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
        /// Shares storage with IClassifier.TemplateParameter. The setter casts to
        /// IClassifierTemplateParameter, so other template parameter kinds throw
        /// InvalidCastException and null clears the property.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get => TemplateParameter;
            set => TemplateParameter = (IClassifierTemplateParameter)value;
        }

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

        #endregion

        /// <summary>
        /// Writes the five boolean flags as attributes, then the base content, then one child per
        /// feature in nearly the order LoadContent reads them, so saved output loads back into the
        /// same properties.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Save Attributes
            xw.WriteAttributeString("isReentrant", XmlUtils.BooleanToString(IsReentrant));
            // All five flags are written every time, false included. They must come before
            // base.SaveContent and the element strings, because XmlTextWriter rejects an attribute
            // once child content has been written to the current element.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(IsAbstract));
            xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(IsActive));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(IsFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(IsLeaf));

            // Save base
            base.SaveContent(xw);

            // Save Elements
            if(Body != null)
                foreach(string bbody in Body)
                    xw.WriteElementString("body", bbody);
            // A null list is skipped just as an empty one writes nothing. Each string becomes its
            // own language element, which is how LoadContent reads them back.
            if(Language != null)
                foreach(string blanguage in Language)
                    xw.WriteElementString("language", blanguage);
            ((IXmiElement)Context)?.Save(xw, "context");
            // SaveArray writes each list feature under the name LoadContent reads. The single
            // references around it are cast to IXmiElement and saved only when not null, since a
            // null cast stays null and ?. skips the Save call.
            SaveArray(xw, "ownedParameter", OwnedParameter);
            SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
            SaveArray(xw, "postcondition", Postcondition);
            SaveArray(xw, "precondition", Precondition);
            ((IXmiElement)Specification)?.Save(xw, "specification");
            SaveArray(xw, "redefinedBehavior", RedefinedBehavior);
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
            ((IXmiElement)ClassifierBehavior)?.Save(xw, "classifierBehavior");
            SaveArray(xw, "interfaceRealization", InterfaceRealization);
            SaveArray(xw, "ownedBehavior", OwnedBehavior);
            SaveArray(xw, "ownedPort", OwnedPort);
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
            // Written as a child element even though LoadContent reads it through
            // GetAttributeOrElementValue; a null QualifiedName writes nothing.
            if(QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility saves itself under the visibility name and is skipped when null.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            // The structured-classifier lists close the element; each is written on its own, apart
            // from OwnedAttribute and Attribute, even though Part also holds properties.
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            SaveArray(xw, "role", Role);
        }
    }
}
