/*
 * Holds a UML communication path read from an XMI document and written back to it, keeping its
 * association, classifier, namespace, naming and template properties as fields or lists. Callers
 * get instances through the two static Load methods. These return the object from the shared
 * XmiElement loader when it is already a communication path, and otherwise construct one and fill
 * it through LoadContent. LoadContent reads each property by name and passes this object as parent
 * to the Load method of each referenced type. SaveContent writes the same names back, and the
 * explicit interface members forward to the public properties, so every interface view shares one
 * backing store.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class CommunicationPath : XmiElement, ICommunicationPath
    {
        /// <summary>
        /// Backing fields for the scalar properties. Until LoadContent or a setter assigns them,
        /// the booleans stay false and the references stay null, and SaveContent writes whatever
        /// they hold at that moment.
        /// </summary>
        private bool _isDerived;
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        /// <summary>
        /// Typed as the redefinable signature, so the ITemplateableElement view below has to cast
        /// anything assigned through it to this narrower type.
        /// </summary>
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private ICollaborationUse _representation;
        private IClassifierTemplateParameter _templateParameter;
        private IRedefinableElement _owner;
        private IPackage _package;
        private bool _isLeaf;
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is a reference type here, since SaveContent calls it through the
        /// null-conditional operator, so this starts as null until it is loaded or assigned.
        /// </summary>
        private VisibilityKind _visibility;
        private ITemplateParameter _owningTemplateParameter;

        /// <summary>
        /// Internal, so outside this assembly instances come only from the Load methods. The
        /// XmiType tag is set here and fixes the kind of every object built through this
        /// constructor, whether it was loaded or created directly.
        /// </summary>
        internal CommunicationPath(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlCommunicationPath;
        }

        /// <summary>
        /// Looks up a named child of parentXElem. A null parent yields null. Any existing result
        /// that already implements ICommunicationPath is returned unchanged. Otherwise the name
        /// decides the case: a child element of that name is parsed in full; an attribute alone
        /// becomes a reference; neither yields null.
        /// </summary>
        public static ICommunicationPath Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // The pattern match both tests and captures. When the shared loader returns something
            // that is not a communication path, or null, result starts unassigned, and the block
            // below either returns null or creates a new instance.
            if (!(XmiElement.Load(file, owner, parentXElem, name) is ICommunicationPath result))
            {
                // With neither an element nor an attribute named name, there is nothing to build,
                // so null is returned before any object is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new CommunicationPath(file, owner);

                // An attribute is used only when no child element of the same name exists. For
                // example, with name "representation", a parent carrying only representation="X"
                // becomes a reference to X, while a parent with both an attribute and a child
                // element parses the child element and ignores the attribute.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((CommunicationPath)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }

        /// <summary>
        /// Variant for when the caller already holds the element itself, such as one entry of a
        /// list. A null element yields null, an existing communication path returned by the shared
        /// loader is reused, and otherwise a fresh instance is filled from the whole element.
        /// Unlike the named overload, this one has no attribute-reference case.
        /// </summary>
        public static ICommunicationPath Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            if (!(XmiElement.Load(file, owner, xelem) is ICommunicationPath result))
            {
                result = new CommunicationPath(file, owner);

                ((CommunicationPath)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Fills every property from xelem. A null element returns at once and leaves all defaults
        /// in place. Base content is loaded first so that state inherited from XmiElement is set
        /// before the properties below. The lists are then replaced in interface-region order, each
        /// by the result of LoadList. Scalars are read from either an attribute or a child element
        /// of the same name.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            base.LoadContent(xelem);
            // Each LoadList call gets the owning file and this object as parent, plus a factory
            // that turns one XML element into a typed item. Type.Load here is the single-element
            // overload, so every matched child is parsed into one list entry.
            EndType = LoadList(File, this, xelem, "endType", (file, parent, elem) => Type.Load(file, (XmiElement)parent, elem));
            // GetAttributeOrElementValue lets a flag appear as an attribute or as a child element,
            // which fits SaveContent writing the flags as attributes.
            IsDerived = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));
            MemberEnd = LoadList(File, this, xelem, "memberEnd", (file, parent, elem) => Property.Load(file, (XmiElement)parent, elem));
            NavigableOwnedEnd = LoadList(File, this, xelem, "navigableOwnedEnd", (file, parent, elem) => Property.Load(file, (XmiElement)parent, elem));
            OwnedEnd = LoadList(File, this, xelem, "ownedEnd", (file, parent, elem) => Property.Load(file, (XmiElement)parent, elem));
            RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, (XmiElement)parent, elem));
            Attribute = LoadList(File, this, xelem, "attribute", (file, parent, elem) => Property.Load(file, (XmiElement)parent, elem));
            CollaborationUse = LoadList(File, this, xelem, "collaborationUse", (file, parent, elem) => Elements.Uml.CollaborationUse.Load(file, (XmiElement)parent, elem));
            Feature = LoadList(File, this, xelem, "feature", (file, parent, elem) => Elements.Uml.Feature.Load(file, (XmiElement)parent, elem));
            General = LoadList(File, this, xelem, "general", (file, parent, elem) => Classifier.Load(file, (XmiElement)parent, elem));
            Generalization = LoadList(File, this, xelem, "generalization", (file, parent, elem) => Elements.Uml.Generalization.Load(file, (XmiElement)parent, elem));
            // This factory and those for powertypeExtent, member, ownedMember and packageImport
            // pass parent without the XmiElement cast, so those Load methods take the parent in
            // the form LoadList supplies it.
            InheritedMember = LoadList(File, this, xelem, "inheritedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued children use the named Load overloads, so each of these can come back
            // as a full object, as a reference built from an attribute, or as null when the name
            // is absent.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase", (file, parent, elem) => Elements.Uml.UseCase.Load(file, (XmiElement)parent, elem));
            PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent", (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));
            RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier", (file, parent, elem) => Classifier.Load(file, (XmiElement)parent, elem));
            Representation = Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = LoadList(File, this, xelem, "substitution", (file, parent, elem) => Elements.Uml.Substitution.Load(file, (XmiElement)parent, elem));
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = LoadList(File, this, xelem, "useCase", (file, parent, elem) => Elements.Uml.UseCase.Load(file, (XmiElement)parent, elem));
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, (XmiElement)parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, (XmiElement)parent, elem));
            // The explicit cast lets a null result through, but throws InvalidCastException if the
            // loader returns an object that does not implement IRedefinableElement.
            Owner = (IRedefinableElement)RedefinableElement.Load(File, this, xelem, "owner");
            ElementImport = LoadList(File, this, xelem, "elementImport", (file, parent, elem) => Elements.Uml.ElementImport.Load(file, (XmiElement)parent, elem));
            ImportedMember = LoadList(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, (XmiElement)parent, elem));
            Member = LoadList(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, (XmiElement)parent, elem));
            PackageImport = LoadList(File, this, xelem, "packageImport", (file, parent, elem) => Elements.Uml.PackageImport.Load(file, parent, elem));
            Package = Elements.Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = LoadList(File, this, xelem, "templateBinding", (file, parent, elem) => Elements.Uml.TemplateBinding.Load(file, (XmiElement)parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, (XmiElement)parent, elem));
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, (XmiElement)parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, (XmiElement)parent, elem));
            // Name is read directly as a string, so it holds whatever text the attribute or
            // element carries.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded through its own Load method like a child element, instead of
            // being parsed from a plain string as the flags are.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            // The last step of loading. SaveContent writes the same element names, so a member
            // added here needs a matching write there, and the reverse.
            OwningTemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }

        #region IAssociation Members

        /// <summary>
        /// Each list field starts as an empty list, so a freshly constructed instance that never
        /// went through LoadContent can still be enumerated without a null check.
        /// </summary>
        private List<IType> _endType = new List<IType>();

        /// <summary>
        /// The setter swaps the list reference itself. Code that kept the previous list will not
        /// see items later added through this property.
        /// </summary>
        public List<IType> EndType
        {
            get { return _endType; }
            set { _endType = value; }
        }

        public bool IsDerived
        {
            get { return _isDerived; }
            set { _isDerived = value; }
        }

        private List<IProperty> _memberEnd = new List<IProperty>();

        public List<IProperty> MemberEnd
        {
            get { return _memberEnd; }
            set { _memberEnd = value; }
        }

        private List<IProperty> _navigableOwnedEnd = new List<IProperty>();

        public List<IProperty> NavigableOwnedEnd
        {
            get { return _navigableOwnedEnd; }
            set { _navigableOwnedEnd = value; }
        }

        private List<IProperty> _ownedEnd = new List<IProperty>();

        public List<IProperty> OwnedEnd
        {
            get { return _ownedEnd; }
            set { _ownedEnd = value; }
        }

        /// <summary>
        /// Explicit IAssociation members forward to the public properties, so reading or writing
        /// through the interface touches the same fields as the class members. The IRelationship,
        /// IClassifier, IElement, INamespace, IType, IRedefinableElement and INamedElement regions
        /// below follow the same pattern.
        /// </summary>
        List<IType> IAssociation.EndType
        {
            get { return EndType; }
            set { EndType = value; }
        }

        bool IAssociation.IsDerived
        {
            get { return IsDerived; }
            set { IsDerived = value; }
        }

        List<IProperty> IAssociation.MemberEnd
        {
            get { return MemberEnd; }
            set { MemberEnd = value; }
        }

        List<IProperty> IAssociation.NavigableOwnedEnd
        {
            get { return NavigableOwnedEnd; }
            set { NavigableOwnedEnd = value; }
        }

        List<IProperty> IAssociation.OwnedEnd
        {
            get { return OwnedEnd; }
            set { OwnedEnd = value; }
        }

        #endregion

        #region IRelationship Members

        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> RelatedElement
        {
            get { return _relatedElement; }
            set { _relatedElement = value; }
        }

        /// <summary>
        /// The one IRelationship member. It shares the related-element list with the public
        /// property, so an edit through either view is visible through the other.
        /// </summary>
        List<IRedefinableElement> IRelationship.RelatedElement
        {
            get { return RelatedElement; }
            set { RelatedElement = value; }
        }

        #endregion

        #region IClassifier Members

        private List<IProperty> _attribute = new List<IProperty>();

        public List<IProperty> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();

        public List<ICollaborationUse> CollaborationUse
        {
            get { return _collaborationUse; }
            set { _collaborationUse = value; }
        }

        private List<IFeature> _feature = new List<IFeature>();

        public List<IFeature> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        private List<IClassifier> _general = new List<IClassifier>();

        public List<IClassifier> General
        {
            get { return _general; }
            set { _general = value; }
        }

        private List<IGeneralization> _generalization = new List<IGeneralization>();

        public List<IGeneralization> Generalization
        {
            get { return _generalization; }
            set { _generalization = value; }
        }

        private List<INamedElement> _inheritedMember = new List<INamedElement>();

        public List<INamedElement> InheritedMember
        {
            get { return _inheritedMember; }
            set { _inheritedMember = value; }
        }

        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }

        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }

        /// <summary>
        /// The single owned template signature is loaded by name and saved only when not null, so
        /// assigning null removes it from the next save.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }

        private List<IUseCase> _ownedUseCase = new List<IUseCase>();

        public List<IUseCase> OwnedUseCase
        {
            get { return _ownedUseCase; }
            set { _ownedUseCase = value; }
        }

        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();

        public List<IGeneralizationSet> PowertypeExtent
        {
            get { return _powertypeExtent; }
            set { _powertypeExtent = value; }
        }

        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();

        public List<IClassifier> RedefinedClassifier
        {
            get { return _redefinedClassifier; }
            set { _redefinedClassifier = value; }
        }

        /// <summary>
        /// Loaded through the named CollaborationUse overload. It may therefore hold a reference
        /// built from an attribute value instead of a fully parsed element.
        /// </summary>
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }

        private List<ISubstitution> _substitution = new List<ISubstitution>();

        public List<ISubstitution> Substitution
        {
            get { return _substitution; }
            set { _substitution = value; }
        }

        /// <summary>
        /// The same field serves IClassifier.TemplateParameter and
        /// IParameterableElement.TemplateParameter, so a value set through either view is seen by
        /// both.
        /// </summary>
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        private List<IUseCase> _useCase = new List<IUseCase>();

        public List<IUseCase> UseCase
        {
            get { return _useCase; }
            set { _useCase = value; }
        }

        /// <summary>
        /// The IClassifier view of the classifier lists. Every getter returns the live list, so
        /// callers that add items change this object directly.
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

        #endregion

        #region IElement Members

        private List<IComment> _ownedComment = new List<IComment>();

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>
        /// Loaded by name with an explicit cast to IRedefinableElement, and written as an "owner"
        /// child only when it is not null.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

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

        /// <summary>
        /// The IElement view of the owner reads and writes the same field as the public Owner
        /// property.
        /// </summary>
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        #endregion

        #region INamespace Members

        private List<IElementImport> _elementImport = new List<IElementImport>();

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        private List<INamedElement> _member = new List<INamedElement>();

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        private List<INamedElement> _ownedMember = new List<INamedElement>();

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        private List<IConstraint> _ownedRule = new List<IConstraint>();

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        private List<IPackageImport> _packageImport = new List<IPackageImport>();

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        /// <summary>
        /// The INamespace members forward to the public list properties, and LoadContent and
        /// SaveContent use the same element names for these lists.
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

        #endregion

        #region IType Members

        /// <summary>
        /// Set by LoadContent from a "package" child element or attribute, and written back only
        /// when it is not null.
        /// </summary>
        public IPackage Package
        {
            get { return _package; }
            set { _package = value; }
        }

        IPackage IType.Package
        {
            get { return Package; }
            set { Package = value; }
        }

        #endregion

        #region ITemplateableElement Members

        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();

        public List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
        }

        /// <summary>
        /// The interface accepts any ITemplateSignature, but the backing field holds the
        /// redefinable kind. Assigning a signature of another kind throws InvalidCastException,
        /// while null passes through the cast unchanged.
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

        #endregion

        #region IRedefinableElement Members

        /// <summary>
        /// IsLeaf is stored like the other flags and is always written as an attribute, including
        /// when it is false.
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        private List<IClassifier> _redefinitionContext = new List<IClassifier>();

        public List<IClassifier> RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        /// <summary>
        /// The IRedefinableElement members forward to the same public IsLeaf, RedefinedElement and
        /// RedefinitionContext properties that LoadContent fills.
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

        #endregion

        #region INamedElement Members

        private List<IDependency> _clientDependency = new List<IDependency>();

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

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Name is declared outside this class and is set by LoadContent from the "name" value.
        /// This interface member only forwards to it.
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

        #endregion

        #region IParameterableElement Members

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return OwningTemplateParameter; }
            set { OwningTemplateParameter = value; }
        }

        /// <summary>
        /// Through this interface the parameter is typed as the general ITemplateParameter, and the
        /// setter narrows it to IClassifierTemplateParameter. A value of another kind throws
        /// InvalidCastException.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return TemplateParameter; }
            set { TemplateParameter = (IClassifierTemplateParameter)value; }
        }

        #endregion

        /// <summary>
        /// Writes this element's content to an XmlTextWriter whose start tag is already open. The
        /// four flags go first because WriteAttributeString can only attach to the open start tag,
        /// and calling it after child content has been written throws InvalidOperationException.
        /// The flags are always written, even when false.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(_isDerived));
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // Base content is written after the flags and before the lists, so any attributes the
            // base class writes still land on the open tag ahead of child elements.
            base.SaveContent(xw);
            // SaveArray receives each list with the name that LoadContent reads it from, so the
            // output keeps the property names of the input.
            SaveArray(xw, "endType", EndType);
            SaveArray(xw, "memberEnd", MemberEnd);
            SaveArray(xw, "navigableOwnedEnd", NavigableOwnedEnd);
            SaveArray(xw, "ownedEnd", OwnedEnd);
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // Single references use the null-conditional call, so a null property writes nothing
            // and does not stop the rest of the save.
            OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            Representation?.Save(xw, "representation");
            SaveArray(xw, "substitution", Substitution);
            TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "useCase", UseCase);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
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
            // The qualified name is written as a child element and skipped when null. LoadContent
            // accepts it as either an element or an attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            // The last write, matching the last read in LoadContent.
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }
    }
}
