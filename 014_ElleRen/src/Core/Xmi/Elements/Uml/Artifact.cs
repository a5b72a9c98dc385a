/*
 * Represents a UML artifact that is read from and written to XMI. The static Load methods do one
 * of three things: resolve an element through XmiElement.Load, build a reference from an
 * attribute, or construct a new Artifact and fill it through LoadContent. LoadContent reads every
 * UML property from the attributes or child elements of one XElement. SaveContent writes the same
 * properties back through an XmlTextWriter, with the three flags as attributes and everything else
 * as child elements. All state sits in private fields behind plain get/set properties, and each
 * explicit interface member forwards to one of those properties, so every interface view of an
 * artifact reads and writes the same storage.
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
    /// UML Artifact - An artifact is a kind(???)of Classifier. 
    /// Specifically, it represents the specification of a 
    /// physical piece of information(??? pg190 Any physical piece of 
    /// information that is used or produced by a software development 
    /// process(??? or by deployment and operation of a system) is an 
    /// artifact(??? pg33)
    /// http://www.omg.org/cgi-bin/doc?ptc/2004-04-02.  
    /// Models are composed of model elements
    /// ie, package, class, interface, component
    /// </summary>
    public class Artifact : XmiElement, IArtifact, IClassifier, INamespace, INamedElement, IElement, IXmiElement, IType,
        IPackageableElement, IParameterableElement, ITemplateableElement, IRedefinableElement, IDeployedArtifact
    {
        /// <summary>
        /// Every collection starts as an empty list, so a newly constructed artifact has non-null
        /// lists before LoadContent runs. LoadContent then replaces each reference with the list
        /// returned by LoadList for the matching XMI name.
        /// </summary>
        private List<IManifestation> _manifestation = new List<IManifestation>();
        private List<IArtifact> _nestedArtifact = new List<IArtifact>();
        private List<IProperty> _ownedAttribute = new List<IProperty>();
        private List<IOperation> _ownedOperation = new List<IOperation>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        /// <summary>
        /// InheritedMember, Member, OwnedMember and ImportedMember are independent lists. Nothing
        /// in this class derives one from another; each is filled only from its own XMI name.
        /// </summary>
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        private List<IUseCase> _useCase = new List<IUseCase>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        /// <summary>
        /// The owned element list is typed as redefinable elements, and LoadContent fills it
        /// through RedefinableElement.Load.
        /// </summary>
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        /// <summary>
        /// Scalar fields keep the C# defaults (false or null) until LoadContent or a setter assigns
        /// them. A constructed but unloaded artifact therefore saves its three flags from false
        /// values and skips every null reference on save.
        /// </summary>
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        /// <summary>
        /// Backs both the IClassifier and the ITemplateableElement views of the owned template
        /// signature.
        /// </summary>
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private ICollaborationUse _representation;
        /// <summary>
        /// Shared by IClassifier.TemplateParameter and IParameterableElement.TemplateParameter, so
        /// a value set through either view is seen by the other.
        /// </summary>
        private IClassifierTemplateParameter _templateParameter;
        private IPackage _package;
        private bool _isLeaf;
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        /// <summary>
        /// VisibilityKind is a reference type here (SaveContent calls Save on it with ?.), and null
        /// means no visibility element is written.
        /// </summary>
        private VisibilityKind _visibility;
        /// <summary>
        /// Holds the owner as read from the XMI "owner" entry. It is separate from the parent
        /// passed to the constructor.
        /// </summary>
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;

        /// <summary>
        /// Internal, so code outside this assembly cannot construct an artifact directly and must
        /// obtain one through Load. XmiType is set after the base constructor has run, which tags
        /// the element as a UML artifact.
        /// </summary>
        internal Artifact(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlArtifact;
        }
        /// <summary>
        /// Loads the artifact stored under the given name beneath parentXElem. For example, a
        /// parent carrying an attribute with that name becomes a reference, while a parent
        /// containing a child element with that name becomes a fully loaded artifact.
        /// </summary>
        public static IArtifact Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent yields null instead of throwing, so callers can pass optional
            // elements straight through.
            if (parentXElem == null) return null;

            // The as cast gives null in two cases: when nothing was found, and when the found
            // element is not an IArtifact. Both cases fall into the construction branch below.
            IArtifact element = XmiElement.Load(file, owner, parentXElem, name) as IArtifact;
            if (element == null)
            {
                // With neither a child element nor an attribute of that name, the artifact is
                // absent and no object is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                // The new artifact gets owner as its parent, so it hangs under the element that
                // requested the load.
                element = new Artifact(file, owner);

                // Only the attribute-only form is treated as a reference, and its value is passed
                // to SetReferenceFromAttribute without loading content. If both a child element
                // and an attribute exist, the child element wins and is loaded in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((Artifact)element).LoadContent(parentXElem.Element(name));
            }
            // Returns either the instance found by XmiElement.Load or the one built here.
            return element;
        }

        /// <summary>
        /// Overload for an XElement that is itself the artifact. It has no reference-by-attribute
        /// path, so any element not resolved by XmiElement.Load is loaded in full.
        /// </summary>
        public static IArtifact Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            // The same lookup-then-construct pattern as the named overload. A non-artifact result
            // of the lookup is discarded by the as cast.
            IArtifact element = XmiElement.Load(file, owner, xelem) as IArtifact;
            if (element == null)
            {
                // A freshly built artifact is filled from this same element. LoadList uses this
                // overload for nested artifacts, so nesting recurses to any depth present in the
                // XMI.
                element = new Artifact(file, owner);
                ((Artifact)element).LoadContent(xelem);
            }
            return element;
        }

        /// <summary>
        /// Fills this artifact from one element. The base content comes first, then each UML
        /// property is read by its XMI name, either as an attribute or as a child element.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every field at its current value, including the empty lists
            // from the field initialisers.
            if (xelem == null) return;

            // Base content is read first, so the properties below are set on top of whatever the
            // base class reads.
            base.LoadContent(xelem);

            // GetAttributeOrElementValue accepts both XMI forms. This is what lets SaveContent
            // write fileName as an element and still read it back.
            FileName = XmlUtils.GetAttributeOrElementValue(xelem, "fileName");
            // The Uml. prefix is needed because, inside this class, a bare Manifestation resolves
            // to this class's property of that name, not to the class. The same applies to every
            // other prefixed Load call here, while Property, Operation and Classifier need no
            // prefix because this class declares no member with those names.
            Manifestation = LoadList<IManifestation>(File, this, xelem, "manifestation",
                (file, parent, elem) => Uml.Manifestation.Load(file, parent, elem));
            // Each nested artifact receives this artifact as its parent, and loading recurses
            // through the single-element Artifact.Load.
            NestedArtifact = LoadList<IArtifact>(File, this, xelem, "nestedArtifact",
                (file, parent, elem) => Artifact.Load(file, parent, elem));
            OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute",
                (file, parent, elem) => Property.Load(file, parent, elem));
            OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation",
                (file, parent, elem) => Operation.Load(file, parent, elem));
            Attribute = LoadList<IProperty>(File, this, xelem, "attribute",
                (file, parent, elem) => Property.Load(file, parent, elem));
            CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse",
                (file, parent, elem) => Uml.CollaborationUse.Load(file, parent, elem));
            Feature = LoadList<IFeature>(File, this, xelem, "feature",
                (file, parent, elem) => Uml.Feature.Load(file, parent, elem));
            // General entries are loaded through Classifier.Load, so each entry is whatever
            // classifier object that loader produces.
            General = LoadList<IClassifier>(File, this, xelem, "general",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization",
                (file, parent, elem) => Uml.Generalization.Load(file, parent, elem));
            InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            // Each flag is read from either an attribute or an element and converted by
            // XmlUtils.GetBoolean. SaveContent writes it back as an attribute.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued members use the named Load overload of their own type, which takes
            // either an attribute reference or a child element and returns null when neither
            // exists.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase",
                (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
            PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent",
                (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));
            RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            // Representation is a single collaboration use held apart from the CollaborationUse
            // list, even though both use the same loader.
            Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
            Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution",
                (file, parent, elem) => Uml.Substitution.Load(file, parent, elem));
            // Loaded as a classifier template parameter, the type that the IParameterableElement
            // setter also casts to.
            TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            UseCase = LoadList<IUseCase>(File, this, xelem, "useCase",
                (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport",
                (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember",
                (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = LoadList<INamedElement>(File, this, xelem, "member",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember",
                (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule",
                (file, parent, elem) => Constraint.Load(file, parent, elem));
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport",
                (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
            // The owning package is read from the XMI "package" entry like any other single
            // reference. It is not derived from Namespace or Owner.
            Package = Uml.Package.Load(File, this, xelem, "package");
            TemplateBinding =  LoadList<ITemplateBinding>(File, this, xelem, "templateBinding",
                (file, parent, elem) => Uml.TemplateBinding.Load(file, parent, elem));
            // IsLeaf follows the same attribute-or-element boolean rule as the two classifier
            // flags.
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",
                (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext",
                (file, parent, elem) => Classifier.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency",
                (file, parent, elem) => Dependency.Load(file, parent, elem));
            // The name is read as a plain string from an attribute or an element.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            // The qualified name is taken as stored in the file. Nothing here recomputes it from
            // Name and Namespace.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded as an object through its own Load, not parsed as a string.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment",
                (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",
                (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            // Owner comes only from the "owner" entry in the XMI, independent of the parent given
            // to the constructor.
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }

        /// <summary>
        /// Writes this artifact into the element that the writer currently has open: first the
        /// three flags as attributes, then the base content, then every other property as a child
        /// element, using the names LoadContent reads.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Attributes are written first because XmlTextWriter accepts attributes only while the
            // start tag is still open. If this came after any child element, WriteAttributeString
            // would throw InvalidOperationException.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

            // Base content follows the flags, so attributes the base class writes also come before
            // this class's child elements.
            base.SaveContent(xw);

            // FileName is written as an element only when set. A null FileName writes nothing and
            // reloads as whatever GetAttributeOrElementValue returns for an absent value.
            if (FileName != null)
                xw.WriteElementString("fileName", FileName);
            // Each list is handed to SaveArray under the same XMI name that LoadContent passes to
            // LoadList for it.
            SaveArray(xw, "manifestation", Manifestation);
            SaveArray(xw, "nestedArtifact", NestedArtifact);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            // Single-valued members are cast to IXmiElement to reach Save with an explicit element
            // name. The ?. skips null members, and casting null succeeds, so absent values write
            // nothing.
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
            // QualifiedName is written back exactly as stored, subject to the same null rule as
            // FileName.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility has its own Save and is skipped when null.
            Visibility?.Save(xw, "visibility");
            // The comment and owned-element lists come near the end, just ahead of the owner
            // references.
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
        }

        /// <summary>
        /// A file name, which explicitly points to the artifact’s realization.
        /// </summary>
        string _fileName;
        /// <summary>
        /// Plain storage with no validation. The value decides whether SaveContent emits a fileName
        /// element.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// The getter returns the live list rather than a copy, so a caller adding to it changes
        /// what SaveContent writes. The setter swaps in the given reference without copying it.
        /// </summary>
        public List<IManifestation> Manifestation
        {
            get
            {
                return _manifestation;
            }
            set
            {
                _manifestation = value;
            }
        }

        /// <summary>
        /// Nested artifacts are saved through SaveArray under "nestedArtifact", which is the same
        /// name LoadContent uses to rebuild them.
        /// </summary>
        public List<IArtifact> NestedArtifact
        {
            get
            {
                return _nestedArtifact;
            }
            set
            {
                _nestedArtifact = value;
            }
        }

        /// <summary>
        /// OwnedAttribute and Attribute are separate lists of the same element type. Each is loaded
        /// and saved only under its own name.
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

        /// <summary>
        /// Also exposed through IClassifier.Attribute, which forwards here.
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

        /// <summary>
        /// Also exposed through IClassifier.Feature. The list is filled by Feature.Load for each
        /// entry.
        /// </summary>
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

        /// <summary>
        /// Shares _general with the IClassifier view.
        /// </summary>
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
        /// Written as an attribute on save. Its value comes from XmlUtils.GetBoolean on load.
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

        /// <summary>
        /// Also exposed through IClassifier.IsFinalSpecialization, which forwards here.
        /// </summary>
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
        /// The same field backs ITemplateableElement.OwnedTemplateSignature, whose setter casts to
        /// this narrower type.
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

        /// <summary>
        /// A single collaboration use, kept apart from the CollaborationUse list.
        /// </summary>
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
        /// Reached through both IClassifier.TemplateParameter and
        /// IParameterableElement.TemplateParameter. The latter's setter casts its argument to this
        /// type.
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
        /// Member is stored, not computed. Adding to OwnedMember or ImportedMember does not change
        /// it.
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

        /// <summary>
        /// Also exposed through IType.Package, which forwards here.
        /// </summary>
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
        /// Written as an attribute on save, alongside IsAbstract and IsFinalSpecialization.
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
        /// Setting Namespace does not update QualifiedName; the two are stored independently.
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
        /// Holds whatever was loaded or assigned, and SaveContent writes it back unchanged.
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
        /// A null value means no visibility element is saved.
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
        /// Also exposed through IElement.OwnedElement, which forwards here.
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
        /// Only changed by LoadContent or a setter. The parent given to the constructor never flows
        /// into it.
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

        /// <summary>
        /// Also exposed through IParameterableElement.OwningTemplateParameter, which forwards here.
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
        /// (inherited) The properties of the instances of the Classifier. 
        /// A specification of the properties that instances of this 
        /// classifier may possess. A specification of a property denotes 
        /// the declaration of an attribute or the navigable binary associations 
        /// that are members of the classifier.  
        /// </summary>
        List<IProperty> IClassifier.Attribute
        {
            // The explicit interface member forwards to the public property, so both views share
            // the _attribute field.
            get
            {
                return this.Attribute;
            }
            set
            {
                this.Attribute = value;
            }
        }
        /// <summary>
        /// Explicit IClassifier member that forwards to the public General property and its backing
        /// list.
        /// </summary>
        List<IClassifier> IClassifier.General
        {
            get
            {
                return this.General;
            }
            set
            {
                this.General = value;
            }
        }
        /// <summary>
        /// (inherited) (redefined) Collaboration use describes the 
        /// relationship of roles when collaborating.
        /// </summary>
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
        /// <summary>
        /// (inherited) (redefined) Properties corresponding to Association 
        /// Ends that may be added to Classifier.
        /// </summary>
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
        /// <summary>
        /// (inherited) The heritage of the Classifier 
        /// (all Generalizations that this Classifier inherits from).
        /// </summary>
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
        /// <summary>
        /// (inherited) The NamedElements inherited by this Classifier 
        /// from its general Classifiers.
        /// </summary>
        List<INamedElement> IClassifier.InheritedMember
        {
            get
            {
                return this.InheritedMember;
            }
            set
            {
                this.InheritedMember = value;
            }
        }        
        /// <summary>
        /// (inherited) If true, the Classifier does not provide a complete description 
        /// for all Features required or may not be instantiated to create objects. 
        /// A Class may be defined as abstract as explained above. 
        /// A DataType may be defined as abstract comparably in the same semantic sense.
        /// </summary>
        bool IClassifier.IsAbstract
        {
            get
            {
                return this.IsAbstract;
            }
            set
            {
                this.IsAbstract = value;
            }
        }
        
        /// <summary>
        /// (inherited) If true, then the Classifier cannot be specialized by generalization. 
        /// Note in UML Superstructure is to define it as a NameList containing all the names 
        /// of the specific Classifiers that are allowed to be direct specializations. 
        /// Changed MofImpl as a boolean.  A boolean value true says that the classifier IS FINAL 
        /// and CANNOT be specialized.
        /// </summary>
        bool IClassifier.IsFinalSpecialization
        {
            get
            {
                return this.IsFinalSpecialization;
            }
            set
            {
                this.IsFinalSpecialization = value;
            }
        }
        /// <summary>
        /// (inherited) The formal TemplateParameters that can be used in the owned TemplateBinding 
        /// and that this Classifier is redefined from.
        /// </summary>
        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
        {
            get
            {
                return this.OwnedTemplateSignature;
            }
            set
            {
                this.OwnedTemplateSignature = value;
            }
        }
        /// <summary>
        /// (inherited) UseCases that have been defined to specify the behavior of the Classifier.
        /// </summary>
        List<IUseCase> IClassifier.OwnedUseCase
        {
            get
            {
                return this.OwnedUseCase;
            }
            set
            {
                this.OwnedUseCase = value;
            }
        }
        /// <summary>
        /// Explicit IClassifier member that forwards to PowertypeExtent. A list set through either
        /// view replaces the one shared reference.
        /// </summary>
        List<IGeneralizationSet> IClassifier.PowertypeExtent
        {
            get
            {
                return this.PowertypeExtent;
            }
            set
            {
                this.PowertypeExtent = value;
            }
        }
        /// <summary>
        /// (inherited) classifiers redefined by classifier->^
        /// </summary>
        List<IClassifier> IClassifier.RedefinedClassifier
        {
            get
            {
                return this.RedefinedClassifier;
            }
            set
            {
                this.RedefinedClassifier = value;
            }
        }        
        /// <summary>
        /// Explicit IClassifier member that forwards to the single Representation field, not to the
        /// CollaborationUse list.
        /// </summary>
        ICollaborationUse IClassifier.Representation
        {
            get
            {
                return this.Representation;
            }
            set
            {
                this.Representation = value;
            }
        }
        
        /// <summary>
        /// (inherited) Relationships to other Classifiers that are being substituted by this Classifier.
        /// </summary>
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
        /// Forwards to the same _templateParameter field that the IParameterableElement view uses.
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
        /// <summary>
        /// (inherited) UseCases that the Classifier is involved in.
        /// </summary>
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

        /// <summary>
        /// (inherited) The ElementImports owned by the Namespace.
        /// </summary>
        List<IElementImport> INamespace.ElementImport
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
        /// <summary>
        /// The set of PackageableElements that a Namespace may import.
        /// </summary>
        List<IPackageableElement> INamespace.ImportedMember
        {
            get
            {
                return this.ImportedMember;
            }
            set
            {
                this.ImportedMember = value;
            }
        }


        /// <summary>
        /// (inherited) A collection of NamedElements identifiable within the Namespace, 
        /// either by being owned or by being introduced by importing or inheritance.
        /// </summary>
        List<INamedElement> INamespace.Member
        {
            get
            {
                return this.Member;
            }
            set
            {
                this.Member = value;
            }
        }
        /// <summary>
        /// (inherited) (union) The NamedElements owned by the Namespace.
        /// </summary>
        List<INamedElement> INamespace.OwnedMember
        {
            get
            {
                return this.OwnedMember;
            }
            set
            {
                this.OwnedMember = value;
            }
        }
        /// <summary>
        /// (inherited) Specifies a set of Constraints owned by this Namespace.
        /// </summary>
        List<IConstraint> INamespace.OwnedRule
        {
            get
            {
                return this.OwnedRule;
            }
            set
            {
                this.OwnedRule = value;
            }
        }
        /// <summary>
        /// (inherited) The set of PackageImports owned by the Namespace.
        /// </summary>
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

        /// <summary>
        /// (inherited) The Package that owns this Classifier.
        /// </summary>
        IPackage IType.Package
        {
            // Forwards to the public Package property, so the IType view and the class view agree.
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
        /// (inherited) The ownedTemplateSignature of the redefining classifier must 
        /// specialize the ownedTemplateSignature of the redefined classifier.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get
            {
                return this.OwnedTemplateSignature;
            }
            set
            {
                // A value that is not an IRedefinableTemplateSignature makes this direct cast
                // throw InvalidCastException, while null passes through and clears the field.
                this.OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
            }
        }
        /// <summary>
        /// (inherited) (union) The bindings owned by a templateableElement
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

        /// <summary>
        /// (inherited) (redefined Element.isLeaf) 
        /// </summary>
        bool IRedefinableElement.IsLeaf
        {
            get
            {
                return this.IsLeaf;
            }
            set
            {
                this.IsLeaf = value;
            }
        }
        /// <summary>
        /// (inherited) (union) The RedefinableElements of the specific 
        /// Classifiers that the redefining Classifier is redefining.
        /// </summary>
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get
            {
                return this.RedefinedElement;
            }
            set
            {
                this.RedefinedElement = value;
            }
        }
        /// <summary>
        /// (inherited) (union) The Classifiers in which this RedefinableElement is redefined.
        /// </summary>
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            get
            {
                return this.RedefinitionContext;
            }
            set
            {
                this.RedefinitionContext = value;
            }
        }
        /// <summary>
        /// (inherited) (union) Refers to all Dependencies for which this NamedElement is a client.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            // Expression-bodied forwarding to ClientDependency, which SaveContent writes under
            // "clientDependency".
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }
        /// <summary>
        /// A name which allows the NamedElement to be identified within a namespace.
        /// </summary>
        string INamedElement.Name { get { return this.Name; } set { this.Name = value; } }
        /// <summary>
        /// A string expression used to define the name of this NamedElement.
        /// </summary>
        IStringExpression INamedElement.NameExpression { get { return this.NameExpression; } set { this.NameExpression = value; } }
        /// <summary>
        /// Explicit INamedElement member that forwards to the public Namespace property.
        /// </summary>
        INamespace INamedElement.Namespace { get { return this.Namespace; } set { this.Namespace = value; } }
        /// <summary>
        /// (inherited) A name which allows the NamedElement to be identified within a hierarchy of nested Namespace.
        /// </summary>
        string INamedElement.QualifiedName
        {
            get
            {
                return this.QualifiedName;
            }
            set
            {
                this.QualifiedName = value;
            }
        }
        /// <summary>
        /// (inherited) - determinnes where the namedElement appears within different namespaces within the overall model
        /// </summary>
        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }
        /// <summary>
        /// (inherited) (union) The Comments owned by the Element 
        /// A comment that is owned by an element has that element as its owner.
        /// </summary>
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return this.OwnedComment;
            }
            set
            {
                this.OwnedComment = value;
            }
        }
        /// <summary>
        /// (inherited) (union) The Elements owned by this element.
        /// </summary>
        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return this.OwnedElement;
            }
            set
            {
                this.OwnedElement = value;
            }
        }
        /// <summary>
        /// (inherited) The owner of the element, or OCL Undefined if no owner exists.
        /// </summary>
        IRedefinableElement IElement.Owner
        {
            get
            {
                return this.Owner;
            }
            set
            {
                this.Owner = value;
            }
        }
        /// <summary>
        /// (inherited) The template parameter that owns this ParameterableElement. 
        /// There are no template parameters for a tool.
        /// </summary>
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        { 
            // Forwards to the public OwningTemplateParameter, so both views read the same field.
            get { return this.OwningTemplateParameter; } 
            set { this.OwningTemplateParameter = value; } 
        }
        /// <summary>
        /// The template parameter that owns this TemplateParameterableElement 
        /// represents an optional ParameterableElement supplied when using this template.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            // A template parameter that is not an IClassifierTemplateParameter makes this direct
            // cast throw InvalidCastException. Null passes through and clears the shared field
            // that IClassifier.TemplateParameter also reads.
            set { this.TemplateParameter = (IClassifierTemplateParameter)value; }    
        }
    }
}
