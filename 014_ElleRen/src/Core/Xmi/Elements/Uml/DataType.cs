using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// A DataType is a type whose values have no identity. That is, they are pure values. DataTypes include primitive built-in types (such as Integer and String) as well as definable types (such as enumerations). A DataType can contain attributes to support the modeling of structured data types.
    /// </summary>
    public class DataType : XmiElement, IDataType
    { 
        #region IClassifier

        /// <summary>
        /// The Attributes owned by the Classifier. The associations owned by the Classifier are excluded. Subsetted by Classifier::feature
        /// </summary>
        public List<IProperty>          OwnedAttribute          { get; set; } = new List<IProperty>();

        /// <summary>
        /// An ordered list of the Operations owned by the Classifier.
        /// </summary>
        public List<IOperation>         OwnedOperation          { get; set; } = new List<IOperation>();

        /// <summary>
        /// All of the Properties that are direct attributes of the Classifier.
        /// </summary>
        public List<IProperty>          Attribute               { get; set; } = new List<IProperty>();

        /// <summary>
        /// The CollaborationUses owned by the Classifier.
        /// </summary>
        public List<ICollaborationUse>  CollaborationUse        { get; set; } = new List<ICollaborationUse>();

        /// <summary>
        /// Explicit interface members forward to the public properties, so both views share one
        /// list instance. Replacing a list through the interface replaces the public property too.
        /// </summary>
        List<IProperty> IClassifier.Attribute
        {
            get { return this.Attribute; }
            set { this.Attribute = value; }
        }

        List<ICollaborationUse> IClassifier.CollaborationUse
        {
            get { return this.CollaborationUse; }
            set { this.CollaborationUse = value; }
        }

        List<IFeature> IClassifier.Feature
        {
            get { return this.Feature; }
            set { this.Feature = value; }
        }

        List<IClassifier> IClassifier.General
        {
            get { return this.General; }
            set { this.General = value; }
        }

        List<IGeneralization> IClassifier.Generalization
        {
            get { return this.Generalization; }
            set { this.Generalization = value; }
        }

        List<INamedElement> IClassifier.InheritedMember
        {
            get { return this.InheritedMember; }
            set { this.InheritedMember = value; }
        }

        bool IClassifier.IsAbstract
        {
            get { return this.IsAbstract; }
            set { this.IsAbstract = value; }
        }

        bool IClassifier.IsFinalSpecialization
        {
            get { return this.IsFinalSpecialization; }
            set { this.IsFinalSpecialization = value; }
        }

        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
        {
            get { return this.OwnedTemplateSignature; }
            set { this.OwnedTemplateSignature = value; }
        }

        List<IUseCase> IClassifier.OwnedUseCase
        {
            get { return this.OwnedUseCase; }
            set { this.OwnedUseCase = value; }
        }

        List<IGeneralizationSet> IClassifier.PowertypeExtent
        {
            get { return this.PowertypeExtent; }
            set { this.PowertypeExtent = value; }
        }

        List<IClassifier> IClassifier.RedefinedClassifier
        {
            get { return this.RedefinedClassifier; }
            set { this.RedefinedClassifier = value; }
        }

        ICollaborationUse IClassifier.Representation
        {
            get { return this.Representation; }
            set { this.Representation = value; }
        }

        List<ISubstitution> IClassifier.Substitution
        {
            get { return this.Substitution; }
            set { this.Substitution = value; }
        }

        IClassifierTemplateParameter IClassifier.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = value; }
        }

        List<IUseCase> IClassifier.UseCase
        {
            get { return this.UseCase; }
            set { this.UseCase = value; }
        }

        /// <summary>
        /// References the ordered list of Features of the Classifier.
        /// </summary>
        public List<IFeature> Feature { get; set; } = new List<IFeature>();

        /// <summary>
        /// The general Classifiers of this Classifier.
        /// </summary>
        public List<IClassifier> General { get; set; } = new List<IClassifier>();

        /// <summary>
        /// Specifies the Generalization relationships for this Classifier. These Generalization relationships identify the parents of this Classifier.
        /// </summary>
        public List<IGeneralization> Generalization { get; set; } = new List<IGeneralization>();

        /// <summary>
        /// References all the NamedElements inherited by this Classifier from all its general Classifiers, including those not directly inherited from general Classifiers.
        /// </summary>
        public List<INamedElement> InheritedMember { get; set; } = new List<INamedElement>();

        /// <summary>
        /// Backing fields for the flags. SaveContent reads these directly, so any logic added to
        /// the property getters is bypassed when saving.
        /// </summary>
        private bool _isAbstract;

        /// <summary>
        /// If true, the Classifier does not provide a complete declaration and can typically not be instantiated. An abstract classifier is intended to be used by other classifiers e.g. as the target of general metarelationships or generalization relationships.
        /// </summary>
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }

        private bool _isFinalSpecialization;

        /// <summary>
        /// If true, this Classifier cannot be specialized by generalization. Note that this property is preserved through package merge operations; that is, a heavyweight Classifier that is involved in a package merge will always have the same value, true or false, as the corresponding Classifier in the model from whom the element was copied. This property does not have a notation. Instead, adopters may define such for a modeling tool. (This is a short form of the constraint LeafClassifierMustNotHaveSpecializations.)
        /// </summary>
        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }

        private IRedefinableTemplateSignature _ownedTemplateSignature;

        /// <summary>
        /// The optional owned template signature defines the formal template parameters.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }

        /// <summary>
        /// The UseCases defining the functionality of the subject, as invoked by Actors.
        /// </summary>
        public List<IUseCase> OwnedUseCase { get; set; } = new List<IUseCase>();

        /// <summary>
        /// References the GeneralizationSet instances of which this Classifier is a power type.
        /// </summary>
        public List<IGeneralizationSet> PowertypeExtent { get; set; } = new List<IGeneralizationSet>();

        /// <summary>
        /// References the Classifiers that are redefined by this Classifier.
        /// </summary>
        public List<IClassifier> RedefinedClassifier { get; set; } = new List<IClassifier>();

        private ICollaborationUse _representation;

        /// <summary>
        /// References what is represented by a Classifier. This is typically a CollaborationUse.
        /// </summary>
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }

        /// <summary>
        /// The Substitutions owned by this Classifier.
        /// </summary>
        public List<ISubstitution> Substitution { get; set; } = new List<ISubstitution>();

        private IClassifierTemplateParameter _templateParameter;

        /// <summary>
        /// The optional ClassifierTemplateParameter exposes this Classifier as a formal template parameter.
        /// </summary>
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        /// <summary>
        /// References the UseCases that are associated with this Classifier, stating that the specified behaviors apply to this Classifier.
        /// </summary>
        public List<IUseCase> UseCase { get; set; } = new List<IUseCase>();

        #endregion

        #region INamespace
    
        /// <summary>
        /// References the ElementImports owned by the Namespace.
        /// </summary>
        public List<IElementImport>     ElementImport           { get; set; } = new List<IElementImport>();

        /// <summary>
        /// References the PackageableElements that are members of this Namespace as a result of either PackageImports or ElementImports.
        /// </summary>
        public List<IPackageableElement>    ImportedMember      { get; set; } = new List<IPackageableElement>();

        /// <summary>
        /// A collection of NamedElements identifiable within the Namespace, either by being owned or by being introduced by importing or inheritance.
        /// </summary>
        public List<INamedElement>      Member                  { get; set; } = new List<INamedElement>();

        /// <summary>
        /// A collection of NamedElements owned by the Namespace.
        /// </summary>
        public List<INamedElement>      OwnedMember             { get; set; } = new List<INamedElement>();

        /// <summary>
        /// Specifies a set of Constraints owned by this Namespace.
        /// </summary>
        public List<IConstraint>        OwnedRule               { get; set; } = new List<IConstraint>();

        /// <summary>
        /// References the PackageImports owned by the Namespace.
        /// </summary>
        public List<IPackageImport>     PackageImport           { get; set; } = new List<IPackageImport>();

        /// <summary>
        /// Specifies the owning Package of this Type, if any.
        /// </summary>
        public IPackage                 Package { get; set; }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get { return this.ImportedMember; }
            set { this.ImportedMember = value; }
        }

        List<INamedElement> INamespace.Member
        {
            get { return this.Member; }
            set { this.Member = value; }
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get { return this.OwnedMember; }
            set { this.OwnedMember = value; }
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get { return this.OwnedRule; }
            set { this.OwnedRule = value; }
        }
        
        #endregion

        #region ITemplateableElement
        /// <summary>
        /// The optional template signature specifies the formal template parameters. The ownedTemplateSignature association specializes the ownedElement association.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get { return this.OwnedTemplateSignature; }
            // The setter casts, so assigning through ITemplateableElement a signature that is not
            // an IRedefinableTemplateSignature throws InvalidCastException. Null passes through
            // and clears the signature.
            set { this.OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
        }

        /// <summary>
        /// The optional set of TemplateBindings from this TemplateableElement to one or more templates.
        /// </summary>
        public List<ITemplateBinding> TemplateBinding { get; set; } = new List<ITemplateBinding>();

        #endregion

        #region IRedefinableElement

        private bool _isLeaf;

        /// <summary>
        /// Indicates whether it is possible to further redefine a RedefinableElement. If the value is true, then it is not possible to further redefine the RedefinableElement.
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        bool IRedefinableElement.IsLeaf
        {
            get { return this.IsLeaf; }
            set { this.IsLeaf = value; }
        }

        /// <summary>
        /// The redefinable element that is being redefined by this element.
        /// </summary>
        public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

        /// <summary>
        /// References the contexts that this element may be redefined from.
        /// </summary>

        public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();

        /// <summary>
        /// Specifies the dependencies for which this NamedElement acts as a client. The opposite property is supplierDependency.
        /// </summary>
        public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();
        #endregion

        #region INamedElement

        private IStringExpression _nameExpression;

        /// <summary>
        /// An optional string expression used to define the name.
        /// </summary>
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        private INamespace _namespace;

        /// <summary>
        /// The namespace that owns the NamedElement.
        /// </summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        private string _qualifiedName;

        /// <summary>
        /// A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces.
        /// </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        /// <summary>
        /// As a reference type, VisibilityKind starts as null here, not as any visibility kind.
        /// </summary>
        private VisibilityKind _visibility;

        /// <summary>
        /// Determines the visibility of a NamedElement.
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>
        /// Indicates the client dependencies that reference this NamedElement.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }

        /// <summary>
        /// The name of the NamedElement.
        /// </summary>
        string INamedElement.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// An optional string expression used to define the name, when the query name() is redefined.
        /// </summary>
        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }

        /// <summary>
        /// The namespace that owns the NamedElement.
        /// </summary>
        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }

        /// <summary>
        /// A name which allows the NamedElement to be identified within a hierarchy of nested Namespaces. It is constructed from the names of the containing namespaces starting at the root of the hierarchy and listing the names of each successive namespace, separated by the namespace separator. The qualifiedName is derived when required. Expressing the qualified name for an element is useful when the name of an element is required outside the namespace in which it is defined - for example, to identify an element in a model repository.
        /// </summary>
        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }

        /// <summary>
        /// Determines the visibility of a NamedElement. If not otherwise specified, then the default visibility for a NamedElement is public.
        /// </summary>
        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        #endregion

        #region IElement

        /// <summary>
        /// References the Comments owned by the Element.
        /// </summary>
        public List<IComment> OwnedComment { get; set; } = new List<IComment>();

        /// <summary>
        /// References the Elements owned by this Element.
        /// </summary>
        public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

        private IRedefinableElement _owner;

        /// <summary>
        /// References the Element that owns this Element.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }

        /// <summary>
        /// References the Elements owned by this Element.
        /// </summary>
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }

        /// <summary>
        /// References the Element that owns this Element.
        /// </summary>
        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }
        #endregion

        #region IParameterableElement

        private ITemplateParameter _owningTemplateParameter;

        /// <summary>
        /// The formal TemplateParameter that owns this ParameterableElement.
        /// </summary>
        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        /// <summary>
        /// The formal TemplateParameter that owns this ParameterableElement.
        /// </summary>
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return this.OwningTemplateParameter; }
            set { this.OwningTemplateParameter = value; }
        }

        /// <summary>
        /// The TemplateParameter that exposes this ParameterableElement as a formal parameter. 
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            // Same rule as the template signature. Through this view only an
            // IClassifierTemplateParameter or null can be stored; any other ITemplateParameter
            // throws InvalidCastException at the cast.
            set { this.TemplateParameter = (IClassifierTemplateParameter)value; }
        }

        List<IElementImport> INamespace.ElementImport { get => this.ElementImport; set => this.ElementImport = value; }
        List<IPackageImport> INamespace.PackageImport { get => this.PackageImport; set => this.PackageImport = value; }
        IPackage IType.Package { get => this.Package; set => this.Package = value; }
        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => this.TemplateBinding; set => this.TemplateBinding = value; }
        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => this.RedefinedElement; set => this.RedefinedElement = value; }
        List<IClassifier> IRedefinableElement.RedefinitionContext { get => this.RedefinitionContext; set => this.RedefinitionContext = value; }

        #endregion

        #region Constructors
        /// <summary>
        /// Internal, so code outside the assembly gets instances only through the Load methods.
        /// XmiType marks the element as a UML data type.
        /// </summary>
        internal DataType(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlDataType;
        }
        #endregion

        #region Load
        /// <summary>
        /// Returns the IDataType associated with the name element argument.
        /// </summary>
        /// <param name="file">The XmiFile containing the element.</param>
        /// <param name="parentXElem">The parent XElement containing the internal XElement.</param>
        /// <param name="name">The name of the internal XElement to load.</param>
        /// <returns>Returns the IDataType associated with the name element.</returns>
        public static IDataType Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A null parent gives null without reaching the base loader.
            if (parentXElem == null)
            {
                return null;
            }

            // The base loader is asked first, and its result is kept only if it is an IDataType.
            IDataType dataType = XmiElement.Load(file, owner, parentXElem, name) as IDataType;

            // Reached when the base loader yields nothing that is an IDataType. A new instance is
            // built only if the name occurs as a child element or an attribute, so a name that is
            // absent gives null, not an empty DataType.
            if (dataType == null)
            {
                // Only return element if it actually exists in the XmiDocument
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                dataType = new DataType(file, owner);

                // An attribute alone makes this a reference: only its value is passed on and no
                // content is loaded. When a child element of that name exists it wins, even if an
                // attribute of the same name is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    dataType.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((DataType)dataType).LoadContent(parentXElem.Element(name));
                }
            }

            return dataType;
        }
        /// <summary>
        /// Returns the IDataType associated with the XElement.
        /// </summary>
        /// <param name="file">The XmiFile containing the element.</param>
        /// <param name="xelem">The XElement containing the element.</param>
        /// <returns>Returns the IDataType associated with the name XElement.</returns>
        public static IDataType Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // The element itself is given, so unlike the overload above there is no existence
            // check and no attribute-reference path. A non-null xelem always yields an instance.
            if (xelem == null)
            {
                return null;
            }

            IDataType dataType = XmiElement.Load(file, owner, xelem) as IDataType;

            if (dataType == null)
            {
                dataType = new DataType(file, owner);
                ((DataType)dataType).LoadContent(xelem);
            }

            return dataType;
        }
        /// <summary>
        /// Loads the content of the data type from an XElement.
        /// </summary>
        /// <param name="xelem">The XElement representing the object.</param>
        protected override void LoadContent(XElement xelem)
        {
            // A null element returns before anything is touched, so every member keeps the value
            // it had.
            if (xelem == null)
            {
                return;
            }

            // Base content is loaded first. Properties assigned below overwrite anything of the
            // same name the base set, Name included.
            base.LoadContent(xelem);

            // Every collection is replaced with the list LoadList returns rather than appended to.
            // A list obtained from this element before loading is therefore no longer the one it
            // holds afterwards. The lambda turns each matching child into one item.
            OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (XmiFile file, XmiElement parent, XElement elem) => { return Property.Load(file, parent, elem); });
            OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (XmiFile file, XmiElement parent, XElement elem) => { return Operation.Load(file, parent, elem); });
            Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (XmiFile file, XmiElement parent, XElement elem) => { return Property.Load(file, parent, elem); });
            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
            Feature = LoadList<IFeature>(File, this, xelem, "feature", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
            // Entries come from Classifier.Load, so General, RedefinedClassifier and
            // RedefinitionContext can hold any classifier, not only data types.
            General = LoadList<IClassifier>(File, this, xelem, "general", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            // Each flag is read from either an attribute or a child element of the same name, so
            // files that write it either way load the same.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (XmiFile file, XmiElement parent, XElement elem) => { return GeneralizationSet.Load(file, parent, elem); });
            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (XmiFile file, XmiElement parent, XElement elem) => { return PackageableElement.Load(file, parent, elem); });
            Member = LoadList<INamedElement>(File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            // Name is assigned after base.LoadContent, so the value read here replaces any the
            // base set.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            // QualifiedName is read from either form, but SaveContent writes it only as a child
            // element.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes this data type's content onto the element the writer has open. The three flags go
        /// out as attributes before anything else. Once base.SaveContent or the calls below write
        /// child content, XmlTextWriter rejects further attributes on the open element with an
        /// InvalidOperationException, so these lines must stay ahead of them.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Flags are always written, false included, and they are taken from the backing fields
            // rather than the properties.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            
            base.SaveContent(xw);

            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // Single-valued members that are null are skipped entirely, so no empty element
            // appears in the output and they load back as null.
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
            // Null means no element at all. An empty string still writes an empty qualifiedName
            // element.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }

            // VisibilityKind is a reference type here, so an unset visibility stays null and is
            // left out of the output rather than written as a default.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }
        #endregion

    }
}
