/*
 * Represents a UML enumeration that is read from and written back to an XMI document. The static
 * Load methods first ask the shared XmiElement.Load for an element. Only when that gives no
 * IEnumeration do they build a new Enumeration, either as a reference taken from an attribute or
 * by running LoadContent on a child element. LoadContent fills every public property from
 * same-named XML attributes or child elements after the base class reads its own part, and
 * SaveContent writes them back under the same names. The explicit interface members all forward to
 * the public properties, so every interface view shares one store.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Enumeration
    /// </summary>
    public class Enumeration : XmiElement, IEnumeration
    {
        /// <summary>
        /// Literals are read from "ownedLiteral" children and are the first list that SaveContent
        /// writes.
        /// </summary>
        public List<IEnumerationLiteral> OwnedLiteral { get; set; } = new List<IEnumerationLiteral>();

        /// <summary>
        /// Every list starts empty, so code can add to it before any load. LoadContent then
        /// replaces each list with whatever LoadList returns rather than appending to it.
        /// </summary>
        public List<IProperty> OwnedAttribute { get; set; } = new List<IProperty>();

        public List<IOperation> OwnedOperation { get; set; } = new List<IOperation>();

        public List<IProperty> Attribute { get; set; } = new List<IProperty>();

        public List<ICollaborationUse> CollaborationUse { get; set; } = new List<ICollaborationUse>();

        public List<IFeature> Feature { get; set; } = new List<IFeature>();

        public List<IClassifier> General { get; set; } = new List<IClassifier>();

        public List<IGeneralization> Generalization { get; set; } = new List<IGeneralization>();

        public List<INamedElement> InheritedMember { get; set; } = new List<INamedElement>();

        /// <summary>
        /// IsAbstract, IsFinalSpecialization and IsLeaf default to false, and SaveContent always
        /// writes them as attributes, even when they are false.
        /// </summary>
        public bool IsAbstract { get; set; }

        public bool IsFinalSpecialization { get; set; }

        /// <summary>
        /// Backs both IClassifier.OwnedTemplateSignature and
        /// ITemplateableElement.OwnedTemplateSignature, so the two views share one value.
        /// </summary>
        public IRedefinableTemplateSignature? OwnedTemplateSignature { get; set; }

        public List<IUseCase> OwnedUseCase { get; set; } = new List<IUseCase>();

        public List<IGeneralizationSet> PowertypeExtent { get; set; } = new List<IGeneralizationSet>();

        public List<IClassifier> RedefinedClassifier { get; set; } = new List<IClassifier>();

        public ICollaborationUse? Representation { get; set; }

        public List<ISubstitution> Substitution { get; set; } = new List<ISubstitution>();

        /// <summary>
        /// Backs both IClassifier.TemplateParameter and IParameterableElement.TemplateParameter:
        /// one stored value seen at two types.
        /// </summary>
        public IClassifierTemplateParameter? TemplateParameter { get; set; }

        public List<IUseCase> UseCase { get; set; } = new List<IUseCase>();

        public List<IElementImport> ElementImport { get; set; } = new List<IElementImport>();

        public List<IPackageableElement> ImportedMember { get; set; } = new List<IPackageableElement>();

        public List<INamedElement> Member { get; set; } = new List<INamedElement>();

        public List<INamedElement> OwnedMember { get; set; } = new List<INamedElement>();

        public List<IConstraint> OwnedRule { get; set; } = new List<IConstraint>();

        public List<IPackageImport> PackageImport { get; set; } = new List<IPackageImport>();

        public IPackage? Package { get; set; }

        public List<ITemplateBinding> TemplateBinding { get; set; } = new List<ITemplateBinding>();

        public bool IsLeaf { get; set; }

        public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

        public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();

        public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

        public IStringExpression? NameExpression { get; set; }

        public INamespace? Namespace { get; set; }

        /// <summary>
        /// On load this may come from an attribute or a child element, but on save it is always
        /// written as a child element, and only when it is not null.
        /// </summary>
        public string? QualifiedName { get; set; }

        public VisibilityKind? Visibility { get; set; }

        public List<IComment> OwnedComment { get; set; } = new List<IComment>();

        public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

        public IRedefinableElement? Owner { get; set; }

        public ITemplateParameter? OwningTemplateParameter { get; set; }

        /// <summary>
        /// Same-named members from several interfaces are implemented explicitly, and each one
        /// forwards to the public property. Reading or assigning through IDataType, IClassifier,
        /// INamespace or the others therefore touches the same list or value the class exposes.
        /// Assigning a list through an interface swaps the whole list, not its contents.
        /// </summary>
        List<IProperty> IDataType.OwnedAttribute
        {
            get { return OwnedAttribute; }
            set { OwnedAttribute = value; }
        }

        List<IOperation> IDataType.OwnedOperation
        {
            get { return OwnedOperation; }
            set { OwnedOperation = value; }
        }

        List<IProperty> IClassifier.Attribute
        {
            get { return Attribute; }
            set { Attribute = value; }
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
            get { return General; }
            set { General = value; }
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

        IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature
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

        ICollaborationUse? IClassifier.Representation
        {
            get { return Representation; }
            set { Representation = value; }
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

        IClassifierTemplateParameter? IClassifier.TemplateParameter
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
            get
            {
                return this.PackageImport;
            }
            set
            {
                this.PackageImport = value;
            }
        }

        IPackage? IType.Package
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
        /// The getter widens to ITemplateSignature, but the setter casts back. Assigning any
        /// signature that is not an IRedefinableTemplateSignature throws InvalidCastException,
        /// while null passes through.
        /// </summary>
        ITemplateSignature? ITemplateableElement.OwnedTemplateSignature
        {
            get { return OwnedTemplateSignature;}
            set { OwnedTemplateSignature = (IRedefinableTemplateSignature?)value; }
        }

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

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so this view and LoadContent both use the inherited
        /// Name.
        /// </summary>
        string? INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        IStringExpression? INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }

        INamespace? INamedElement.Namespace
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

        string? INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }

        VisibilityKind? INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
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

        IRedefinableElement? IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        ITemplateParameter? IParameterableElement.OwningTemplateParameter
        {
            get { return OwningTemplateParameter; }
            set { OwningTemplateParameter = value; }
        }

        /// <summary>
        /// The setter accepts only an IClassifierTemplateParameter or null; any other
        /// ITemplateParameter makes the cast throw InvalidCastException.
        /// </summary>
        ITemplateParameter? IParameterableElement.TemplateParameter
        {
            get
            {
                return this.TemplateParameter;
            }
            set
            {
                this.TemplateParameter = (IClassifierTemplateParameter?)value;
            }
        }

        /// <summary>
        /// Internal, so new instances come only from inside this assembly, as the Load methods do.
        /// It marks the element kind as UmlEnumeration before any content is loaded.
        /// </summary>
        internal Enumeration(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = Xmi.Elements.XmiType.UmlEnumeration;
        }

        /// <summary>
        /// Loads the enumeration stored under a named child element or attribute of parentXElem,
        /// with owner as its parent. A null parent gives null straight away.
        /// </summary>
        public static IEnumeration? Load(XmiFile file, XmiElement owner, XElement? parentXElem,  string name)
        {
            if (parentXElem == null)
                return null;

            // The shared loader is asked first. The as cast turns a result of some other element
            // kind into null, which falls through to building a new Enumeration.
            IEnumeration? elem = XmiElement.Load(file, owner, parentXElem, name) as IEnumeration;
            if (elem == null)
            {
                // If there is neither a child element nor an attribute with this name, the
                // property is unset, so null is returned instead of an empty enumeration.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                elem = new Enumeration(file, owner);
                // An attribute on its own is treated as a reference: for parent name "general" and
                // <x general="_42"/>, "_42" goes to SetReferenceFromAttribute. When a child
                // element exists it wins, even if an attribute with the same name is also present,
                // and its content is parsed in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Enumeration)elem).LoadContent(parentXElem.Element(name));
                }
            }

            return elem;
        }

        /// <summary>
        /// Loads from an element that is itself the enumeration node, so there is no name lookup.
        /// If XmiElement.Load gives null or a non-IEnumeration, a fresh instance is built and
        /// filled from xelem.
        /// </summary>
        public static IEnumeration? Load(XmiFile file, XmiElement owner, XElement? xelem)
        {
            if (xelem == null)
                return null;

            IEnumeration? elem = XmiElement.Load(file, owner, xelem) as IEnumeration;
            if (elem == null)
            {
                // The cast is needed because elem is typed as the interface, and LoadContent is a
                // protected member of Enumeration.
                elem = new Enumeration(file, owner);
                ((Enumeration)elem).LoadContent(xelem);
            }

            return elem;
        }

        /// <summary>
        /// Null input leaves every property unchanged. Base content is read first, then each
        /// property is filled from xelem. Lists use LoadList with the child name and a factory for
        /// each item. Single values use their type's named Load. Flags and strings use
        /// GetAttributeOrElementValue, so either XML form is accepted.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            // This enumeration is passed to LoadList as the owner argument, together with a
            // factory that builds each item.
            OwnedLiteral = LoadList(File, this, xelem, "ownedLiteral", (file, parent, elem) => EnumerationLiteral.Load(file, parent, elem));
            OwnedAttribute = LoadList(File, this, xelem, "ownedAttribute", (file, parent, elem) => Property.Load(file, parent, elem));
            OwnedOperation = LoadList(File, this, xelem, "ownedOperation", (file, parent, elem) => Operation.Load(file, parent, elem));

            Attribute = LoadList(File, this, xelem, "attribute", (file, parent, elem) => Property.Load(file, parent, elem));
            // The loader type is written with its full namespace because, inside this class, the
            // simple name CollaborationUse means the list property, whose type is different.
            // CollaborationUse.Load would therefore not reach the static loader, and the same
            // holds for the other fully qualified loaders below.
            this.CollaborationUse = LoadList(File, this, xelem, "collaborationUse", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));
            this.Feature = LoadList(File, this, xelem, "feature", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));
            General = LoadList(File, this, xelem, "general", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            this.Generalization = LoadList(File, this, xelem, "generalization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));
            InheritedMember = LoadList(File, this, xelem, "inheritedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            // A flag may come from an attribute or from a child element of the same name. What a
            // missing value becomes is left to XmlUtils.GetBoolean.
            IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued members use the named Load overload, which takes the parent node and a
            // name, and the nullable property can end up null.
            OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            OwnedUseCase = LoadList(File, this, xelem, "ownedUseCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
            PowertypeExtent = LoadList(File, this, xelem, "powertypeExtent", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem));
            RedefinedClassifier = LoadList(File, this, xelem, "redefinedClassifier", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
            this.Substitution = LoadList(File, this, xelem, "substitution", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
            this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
            this.UseCase = LoadList(File, this, xelem, "useCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
            this.ElementImport = LoadList(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = LoadList(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = LoadList(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
            this.PackageImport = LoadList(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
            this.Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
            this.TemplateBinding = LoadList(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are taken as plain strings, from either an attribute or a
            // child element.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

        }

        /// <summary>
        /// Writes this enumeration's attributes and children onto an element that must already be
        /// open on xw, since WriteAttributeString needs an open start tag.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // Attributes are written before base.SaveContent and every child element, because
            // XmlTextWriter throws InvalidOperationException if an attribute follows element
            // content.
            xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(IsAbstract));
            xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(IsFinalSpecialization));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(IsLeaf));

            base.SaveContent(xw);

            // Each list is passed to SaveArray under the same name that LoadContent reads it from.
            SaveArray(xw, "ownedLiteral", OwnedLiteral);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", this.CollaborationUse);
            SaveArray(xw, "feature", this.Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", this.Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // Single-valued members are written only when set, under the same name LoadContent
            // looks up.
            OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            Representation?.Save(xw, "representation");
            SaveArray(xw, "substitution", this.Substitution);
            this.TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "useCase", this.UseCase);
            SaveArray(xw, "elementImport", this.ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", this.PackageImport);
            this.Package?.Save(xw, "package");
            SaveArray(xw, "templateBinding", this.TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            this.Namespace?.Save(xw, "namespace");
            // This is saved as a child element rather than an attribute, and LoadContent reads
            // either form.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner and OwningTemplateParameter are written last, in the same order that ends
            // LoadContent.
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }
    }
}
