/*
 * Holds a UML information item that is read from and written back to an XMI document. The two
 * static Load overloads either take an element that XmiElement.Load already resolves to an
 * information item or build a new one. LoadContent fills every UML property from an XElement, and
 * SaveContent writes the values back through an XmlTextWriter. Each value lives in one private
 * field and is reached two ways: through a public property and through an explicit implementation
 * of the UML interface that declares it, so both paths share the same storage. Every child is
 * loaded with this instance as its parent and with the same XmiFile. In both directions the base
 * XmiElement content is handled before this class's element content.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements IInformationItem by storing each classifier, namespace, type, templateable,
    /// redefinable, named-element, element and parameterable-element value. Beyond storing these
    /// values and moving them to and from XML, it has no behaviour of its own.
    /// </summary>
    public class InformationItem : XmiElement, IInformationItem
    {
        #region Local Variables

        /// <summary>
        /// List fields start as empty lists, so an item that is constructed but never loaded
        /// exposes no null collections. LoadContent and the public setters replace these lists
        /// outright rather than adding to them.
        /// </summary>
        private List<IClassifier> _represented = new List<IClassifier>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        /// <summary>
        /// Flags default to false, and SaveContent writes all three as attributes even when they
        /// are false.
        /// </summary>
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        /// <summary>
        /// Single-valued references stay null until they are loaded or set, and SaveContent skips
        /// each one that is still null.
        /// </summary>
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private ICollaborationUse _representation;
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        /// <summary>
        /// The IClassifier.TemplateParameter and IParameterableElement.TemplateParameter explicit
        /// properties both read and write this field.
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
        /// <summary>
        /// Loaded through StringExpression.Load under the name nameExpression and saved only when
        /// non-null.
        /// </summary>
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// Read from the entry named qualifiedName as plain text; nothing in this class derives it
        /// from Namespace or Name.
        /// </summary>
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is a reference type here: it is loaded through its own Load method like
        /// the other single elements and saved only when non-null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// OwnedElement and Owner are typed as redefinable elements and are loaded through
        /// RedefinableElement.Load.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;

        #endregion
        #region IClassifier Properties

        /// <summary>
        /// Each setter swaps the stored list instance, so a caller still holding the old list will
        /// not see changes made through the new one.
        /// </summary>
        public List<IClassifier> Represented { get { return _represented; } set { _represented = value; } }

        public List<IProperty> Attribute { get { return _attribute; } set { _attribute = value; } }

        public List<ICollaborationUse> CollaborationUse { get { return _collaborationUse; } set { _collaborationUse = value; } }

        public List<IFeature> Feature { get { return _feature; } set { _feature = value; } }

        public List<IClassifier> General { get { return _general; } set { _general = value; } }

        public List<IGeneralization> Generalization { get { return _generalization; } set { _generalization = value; } }

        public List<INamedElement> InheritedMember { get { return _inheritedMember; } set { _inheritedMember = value; } }

        /// <summary>
        /// IsAbstract, IsFinalSpecialization and IsLeaf are the only values SaveContent writes as
        /// attributes.
        /// </summary>
        public bool IsAbstract { get { return _isAbstract; } set { _isAbstract = value; } }

        public bool IsFinalSpecialization { get { return _isFinalSpecialization; } set { _isFinalSpecialization = value; } }

        /// <summary>
        /// The explicit ITemplateableElement view casts this value to ITemplateSignature on read.
        /// </summary>
        public IRedefinableTemplateSignature OwnedTemplateSignature { get { return _ownedTemplateSignature; } set { _ownedTemplateSignature = value; } }

        public List<IUseCase> OwnedUseCase { get { return _ownedUseCase; } set { _ownedUseCase = value; } }

        public List<IGeneralizationSet> PowertypeExtent { get { return _powertypeExtent; } set { _powertypeExtent = value; } }

        public List<IClassifier> RedefinedClassifier { get { return _redefinedClassifier; } set { _redefinedClassifier = value; } }

        public ICollaborationUse Representation { get { return _representation; } set { _representation = value; } }

        public List<ISubstitution> Substitution { get { return _substitution; } set { _substitution = value; } }

        public IClassifierTemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }

        public List<IUseCase> UseCase { get { return _useCase; } set { _useCase = value; } }

        #endregion
        #region INamespace Properties

        public List<IElementImport> ElementImport { get { return _elementImport; } set { _elementImport = value; } }

        public List<IPackageableElement> ImportedMember { get { return _importedMember; } set { _importedMember = value; } }

        public List<INamedElement> Member { get { return _member; } set { _member = value; } }

        public List<INamedElement> OwnedMember { get { return _ownedMember; } set { _ownedMember = value; } }

        public List<IConstraint> OwnedRule { get { return _ownedRule; } set { _ownedRule = value; } }

        public List<IPackageImport> PackageImport { get { return _packageImport; } set { _packageImport = value; } }

        #endregion
        #region IType Properties

        /// <summary>
        /// Loaded through Uml.Package.Load under the name package; it is a single reference, not a
        /// list.
        /// </summary>
        public IPackage Package { get { return _package; } set { _package = value; } }

        #endregion
        #region ITemplateableElement Properties

        public List<ITemplateBinding> TemplateBinding { get { return _templateBinding; } set { _templateBinding = value; } }

        #endregion
        #region IRedefinableElement Properties

        public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }

        public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }

        public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }

        #endregion
        #region INamedElement Properties

        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }

        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }

        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }

        /// <summary>
        /// Setting this does not change Name or Namespace, and changing those does not update it.
        /// </summary>
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }

        #endregion
        #region IElement Properties

        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }

        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }

        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }

        #endregion
        #region IParameterableElement Properties

        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }

        #endregion
        #region IClassifier Explicit Properties

        /// <summary>
        /// Explicit implementations forward to the public properties rather than to the fields, so
        /// any logic added to a public accessor also applies when the item is used through the
        /// interface.
        /// </summary>
        List<IProperty> IClassifier.Attribute { get { return Attribute; } set { Attribute = value; } }

        List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse; set => CollaborationUse = value; }

        List<IFeature> IClassifier.Feature { get => Feature; set => Feature = value; }

        List<IClassifier> IClassifier.General { get { return General; } set { General = value; } }

        List<IGeneralization> IClassifier.Generalization { get => Generalization; set => Generalization = value; }

        List<INamedElement> IClassifier.InheritedMember { get { return InheritedMember; } set { InheritedMember = value; } }

        bool IClassifier.IsAbstract { get { return IsAbstract; } set { IsAbstract = value; } }

        bool IClassifier.IsFinalSpecialization { get { return IsFinalSpecialization; } set { IsFinalSpecialization = value; } }

        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get { return OwnedTemplateSignature; } set { OwnedTemplateSignature = value; } }

        List<IUseCase> IClassifier.OwnedUseCase { get { return OwnedUseCase; } set { OwnedUseCase = value; } }

        List<IGeneralizationSet> IClassifier.PowertypeExtent { get { return PowertypeExtent; } set { PowertypeExtent = value; } }

        List<IClassifier> IClassifier.RedefinedClassifier { get { return RedefinedClassifier; } set { RedefinedClassifier = value; } }

        ICollaborationUse IClassifier.Representation { get { return Representation; } set { Representation = value; } }

        List<ISubstitution> IClassifier.Substitution { get => Substitution; set => Substitution = value; }

        IClassifierTemplateParameter IClassifier.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }

        List<IUseCase> IClassifier.UseCase { get => UseCase; set => UseCase = value; }

        #endregion
        #region INamespace Explicit Properties

        /// <summary>
        /// These forward to the same storage as the public namespace properties, so an import added
        /// through INamespace is visible through ElementImport.
        /// </summary>
        List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }

        List<IPackageableElement> INamespace.ImportedMember { get { return ImportedMember; } set { ImportedMember = value; } }

        List<INamedElement> INamespace.Member { get { return Member; } set { Member = value; } }

        List<INamedElement> INamespace.OwnedMember { get { return OwnedMember; } set { OwnedMember = value; } }

        List<IConstraint> INamespace.OwnedRule { get { return OwnedRule; } set { OwnedRule = value; } }

        List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

        #endregion
        #region IType Explicit Properties

        IPackage IType.Package { get => Package; set => Package = value; }

        #endregion
        #region ITemplateableElement Explicit Properties

        /// <summary>
        /// The getter casts the stored IRedefinableTemplateSignature to ITemplateSignature, and the
        /// setter casts the other way. Setting a value that is not an IRedefinableTemplateSignature
        /// throws InvalidCastException; null passes through both casts.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get { return (ITemplateSignature)OwnedTemplateSignature; } set { OwnedTemplateSignature = (IRedefinableTemplateSignature)value; } }

        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }

        #endregion
        #region IRedefinableElement Explicit Properties

        bool IRedefinableElement.IsLeaf { get { return IsLeaf; } set { IsLeaf = value; } }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement { get { return RedefinedElement; } set { RedefinedElement = value; } }

        List<IClassifier> IRedefinableElement.RedefinitionContext { get { return RedefinitionContext; } set { RedefinitionContext = value; } }

        #endregion
        #region INamedElement Explicit Properties

        List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }

        /// <summary>
        /// Name has no field in this class; it maps to the Name member inherited from XmiElement,
        /// which LoadContent also assigns.
        /// </summary>
        string INamedElement.Name { get { return Name; } set { Name = value; } }

        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }

        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }

        VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }

        #endregion
        #region IElement Explicit Properties

        List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }

        List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }

        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }

        #endregion
        #region IParameterableElement Explicit Properties

        ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return OwningTemplateParameter; } set { OwningTemplateParameter = value; } }

        /// <summary>
        /// Shares the TemplateParameter field with IClassifier.TemplateParameter. The setter throws
        /// InvalidCastException for any value that is not an IClassifierTemplateParameter; null is
        /// stored as null.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IClassifierTemplateParameter)value; }

        #endregion
        /// <summary>
        /// Only code in this assembly can call this constructor; elsewhere, items come from the
        /// Load methods.
        /// </summary>
        internal InformationItem(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // Every new instance is tagged UmlInformationItem, including each one created by
            // either Load overload.
            XmiType = XmiType.UmlInformationItem;
        }

        #region Static Methods

        /// <summary>
        /// Reads the item stored under the child element or attribute called name inside
        /// parentXElem.
        /// </summary>
        public static IInformationItem Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent element gives null at once, before XmiElement.Load is consulted.
            if (parentXElem == null) return null;
            // The as cast turns any base result that is not an IInformationItem into null. In that
            // case a fresh InformationItem is built below rather than reusing the other element.
            IInformationItem response = XmiElement.Load(file, owner, parentXElem, name) as IInformationItem;
            if (response == null)
            {
                // If there is neither a child element nor an attribute with that name, there is
                // nothing to read and the result is null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

                response = new InformationItem(file, owner);
                // An attribute with no matching child element is treated as a reference. For
                // example, with name "item", <x item="id7"/> gives a new item whose reference is
                // set from "id7", with no content loaded. When a child element exists it wins,
                // even if an attribute of the same name is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    response.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else((InformationItem)response).LoadContent(parentXElem.Element(name));
            }
            // The result is the base element, a reference-only item, or a freshly loaded item; in
            // the new cases its parent is owner.
            return response;
        }

        /// <summary>
        /// Reads the item from xelem itself rather than from a named child of it.
        /// </summary>
        public static IInformationItem Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            // As in the other overload, only a base result that is already an IInformationItem is
            // reused.
            IInformationItem response = XmiElement.Load(file, owner, xelem) as IInformationItem;
            if (response == null)
            {
                // Content is always loaded here, because this overload has no attribute form to
                // treat as a reference.
                response = new InformationItem(file, owner);
                ((InformationItem)response).LoadContent(xelem);
            }
            return response;
        }


        #endregion

        /// <summary>
        /// Fills every property from xelem and overwrites whatever the fields held before,
        /// including the initial empty lists.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            // The base content is read first, before any of the properties below.
            base.LoadContent(xelem);
            // LoadList builds each list from the entries with the given name, and the lambda picks
            // which type's Load creates each entry. For example, represented, general,
            // redefinedClassifier and redefinitionContext all go through Classifier.Load. This
            // item is passed as the parent of every entry.
            Represented = LoadList<IClassifier>(File, this, xelem, "represented", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
            // The Uml. qualifier is needed because, inside this class, the simple name
            // CollaborationUse resolves to the property and not the type. The same applies to
            // Feature, UseCase, ElementImport, PackageImport, Package, Namespace, TemplateBinding
            // and TemplateParameter below. Generalization and Substitution are written with the
            // full namespace instead.
            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => { return Uml.CollaborationUse.Load(file, parent, elem); });
            Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => { return Uml.Feature.Load(file, parent, elem); });
            General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
            // The flag's text is looked up through GetAttributeOrElementValue and converted by
            // XmlUtils.GetBoolean; SaveContent writes it back as an attribute with the same name.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued members use each type's named Load overload, keyed by the child name,
            // in the same form as this class's own named Load.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => { return Uml.UseCase.Load(file, parent, elem); });
            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => { return GeneralizationSet.Load(file, parent, elem); });
            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            // Representation and the CollaborationUse list both load through CollaborationUse, one
            // as a single named entry and one as a list of entries.
            Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
            // The loaded value is stored in the field that IParameterableElement.TemplateParameter
            // also exposes.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => { return Uml.UseCase.Load(file, parent, elem); });
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => { return Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });
            Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => { return Uml.PackageImport.Load(file, parent, elem); });
            Package = Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => { return Uml.TemplateBinding.Load(file, parent, elem); });
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings taken directly from their entries.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as an element object by VisibilityKind.Load, not parsed from
            // text here.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            // Owner is loaded from an entry inside xelem, independently of the owner argument that
            // was given to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }
                
        /// <summary>
        /// Writes this item's values in the order shown, using the same names LoadContent reads.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // The flags have to come before any child content. XmlTextWriter only accepts
            // attributes while the current start tag is still open, so moving these after
            // base.SaveContent or a SaveArray call would fail once element content has been
            // written.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // Base content is written after the flags and before every element written below.
            base.SaveContent(xw);
            // Each list goes to SaveArray under the same name LoadContent uses for it.
            SaveArray(xw, "represented", Represented);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // Single members are saved only when they are non-null, so an absent reference
            // produces no output.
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
            // QualifiedName is written as a child element rather than as an attribute like the
            // flags, and only when it is set; Name is not written in this method.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            // OwningTemplateParameter is the last value written, matching its place as the last
            // value LoadContent reads.
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }
    }
}
