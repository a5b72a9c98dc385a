/*
 * Represents a UML model that is read from and written back to an XMI document, holding its
 * package, namespace, template and named-element data in plain get/set properties. Either static
 * Load overload first asks XmiElement.Load for an element and keeps it only if that element
 * implements IModel. Otherwise it builds a new Model, which is either a reference taken from an
 * attribute value or filled by LoadContent from a child element. LoadContent and SaveContent both
 * run the base class first and then walk this class's properties in a fixed order. The explicit
 * interface members forward to the public properties, so every interface view of the object shares
 * one set of backing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Controls;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Property values are kept in fields with no validation or copying, so a list passed to a
    /// setter is stored as is and shared with the caller.
    /// </summary>
    public class Model : XmiElement, IModel
    {
        /// <summary>
        /// The list fields start empty, so a Model that is built by the constructor without
        /// LoadContent still exposes usable collections. LoadContent replaces every one of these
        /// lists with whatever LoadList returns. A list reference taken from a getter before
        /// loading therefore no longer points at the model's data afterwards.
        /// </summary>
        private List<IPackage> _nestedPackage = new List<IPackage>();
        private List<IStereotype> _ownedStereotype = new List<IStereotype>();
        private List<IType> _ownedType = new List<IType>();
        private List<IPackageMerge> _packageMerge = new List<IPackageMerge>();
        private List<IPackageableElement> _packagedElement = new List<IPackageableElement>();
        private List<IProfileApplication> _profileApplication = new List<IProfileApplication>();
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        /// <summary>
        /// Viewpoint and URI are plain strings, and null suppresses their element on save.
        /// </summary>
        private string _viewpoint;

        public string Viewpoint
        {
            get { return _viewpoint; }
            set { _viewpoint = value; }
        }

        private string _URI;

        public string URI
        {
            get { return _URI; }
            set { _URI = value;}
        }


        public List<IPackage> NestedPackage
        {
            get { return _nestedPackage; }
            set { _nestedPackage = value; }
        }

        /// <summary>
        /// Single-valued references such as this one hold whatever their Load call returned or a
        /// caller assigned, and SaveContent skips any that are null.
        /// </summary>
        private IPackage _nestingPackage;

        public IPackage NestingPackage
        {
            get { return _nestingPackage; }
            set { _nestingPackage = value; }
        }

        public List<IStereotype> OwnedStereotype
        {
            get { return _ownedStereotype; }
            set { _ownedStereotype = value; }
        }

        public List<IType> OwnedType
        {
            get { return _ownedType; }
            set { _ownedType = value; }
        }

        public List<IPackageMerge> PackageMerge
        {
            get { return _packageMerge; }
            set { _packageMerge = value; }
        }

        public List<IPackageableElement> PackagedElement
        {
            get { return _packagedElement; }
            set { _packagedElement = value; }
        }

        public List<IProfileApplication> ProfileApplication
        {
            get { return _profileApplication; }
            set { _profileApplication = value; }
        }

        /// <summary>
        /// VisibilityKind is loaded through its own Load and saved behind a null-conditional call.
        /// It is therefore a reference that may be null, and a null value means no visibility
        /// element is written.
        /// </summary>
        private VisibilityKind _visibility;

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        private ITemplateSignature _ownedTemplateSignature;

        public ITemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }

        public List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
        }

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        private ITemplateParameter _owningTemplateParameter;

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        private ITemplateParameter _templateParameter;

        public ITemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        private IStringExpression _nameExpression;

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        private INamespace _namespace;

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// Stored exactly as read or assigned; it is never recomputed from Name or Namespace, so
        /// changing those leaves this value as it was.
        /// </summary>
        private string _qualifiedName;

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        private IRedefinableElement _owner;

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }



        #region Bridge for IPackage.URI ...
        /// <summary>
        /// Each bridge region implements one interface member explicitly and forwards both get and
        /// set to the public property of the same name. Code holding an IPackage, INamespace or
        /// other interface reference therefore reads and writes the same fields as code holding a
        /// Model.
        /// </summary>
        string IPackage.URI { get => URI; set => URI = value; }
        #endregion
        #region Bridge for IPackage.NestedPackage ...
        List<IPackage> IPackage.NestedPackage { get => NestedPackage; set => NestedPackage = value; }
        #endregion
        #region Bridge for IPackage.NestingPackage ...
        IPackage IPackage.NestingPackage { get => NestingPackage; set => NestingPackage = value; }
        #endregion
        #region Bridge for IPackage.OwnedStereotype ...
        List<IStereotype> IPackage.OwnedStereotype { get => OwnedStereotype; set => OwnedStereotype = value; }
        #endregion
        #region Bridge for IPackage.OwnedType ...
        List<IType> IPackage.OwnedType { get => OwnedType; set => OwnedType = value; }
        #endregion
        #region Bridge for IPackage.PackageMerge ...
        List<IPackageMerge> IPackage.PackageMerge { get => PackageMerge; set => PackageMerge = value; }
        #endregion
        #region Bridge for IPackage.PackagedElement ...
        List<IPackageableElement> IPackage.PackagedElement { get => PackagedElement; set => PackagedElement = value; }
        #endregion
        #region Bridge for IPackage.ProfileApplication ...
        List<IProfileApplication> IPackage.ProfileApplication { get => ProfileApplication; set => ProfileApplication = value; }
        #endregion
        #region Bridge for ITemplateableElement.OwnedTemplateSignature ...
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
        #endregion
        #region Bridge for ITemplateableElement.TemplateBinding ...
        List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }
        #endregion
        #region Bridge for INamespace.ElementImport ...
        List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
        #endregion
        #region Bridge for INamespace.ImportedMember ...
        List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
        #endregion
        #region Bridge for INamespace.Member ...
        List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
        #endregion
        #region Bridge for INamespace.OwnedMember ...
        List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
        #endregion
        #region Bridge for INamespace.OwnedRule ...
        List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
        #endregion
        #region Bridge for INamespace.PackageImport ...
        List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }
        #endregion
        #region Bridge for IParameterableElement.OwningTemplateParameter ...
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        #endregion
        #region Bridge for IParameterableElement.TemplateParameter ...
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
        #endregion
        #region Bridge for INamedElement.ClientDependency ...
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        #endregion
        #region Bridge for INamedElement.Name ...
        /// <summary>
        /// Name is not declared in this class, so this bridge forwards to the Name member inherited
        /// from XmiElement, which LoadContent also assigns.
        /// </summary>
        string INamedElement.Name { get => Name; set => Name = value; }
        #endregion
        #region Bridge for INamedElement.NameExpression ...
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        #endregion
        #region Bridge for INamedElement.Namespace ...
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        #endregion
        #region Bridge for INamedElement.QualifiedName ...
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        #endregion
        #region Bridge for INamedElement.Visibility ...
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        #endregion
        #region Bridge for IElement.OwnedComment ...
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        #endregion
        #region Bridge for IElement.OwnedElement ...
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        #endregion
        #region Bridge for IElement.Owner ...
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances only through
        /// the static Load overloads. Setting XmiType records the UmlModel kind on every instance,
        /// whichever path creates it.
        /// </summary>
        internal Model(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlModel;
        }

        /// <summary>
        /// Loads the member called name from parentXElem, where the value may be a nested element
        /// or an attribute, and returns null at once for a null parent. Example: for a
        /// nestingPackage attribute with value A1 and no nestingPackage child element, the base
        /// lookup runs first. If it gives no IModel, a new Model is created whose reference is set
        /// from A1 and whose content stays unloaded.
        /// </summary>
        public static IModel Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // The as cast turns any result that is not an IModel into null, so a base element of
            // another kind is ignored and replaced by a fresh Model instead of raising an
            // InvalidCastException.
            IModel result = XmiElement.Load(file, owner, parentXElem, name) as IModel;

            if (result == null)
            {
                // With neither a child element nor an attribute of that name there is nothing to
                // load, so no Model is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

                result = new Model(file, owner);
                // The attribute is used only when no child element exists; when both are present,
                // the child element wins and is loaded in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((Model)result).LoadContent(parentXElem.Element(name));
            }
            return result;
        }

        /// <summary>
        /// Takes xelem as the model's own XML, the same element-based form that the LoadList
        /// callbacks in LoadContent use for other types. Unlike the named overload, it never treats
        /// the data as an attribute reference.
        /// </summary>
        public static IModel Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IModel result = XmiElement.Load(file, owner, xelem) as IModel;
            if (result == null)
            {
                // When the base gives nothing usable, the whole element is parsed into a new Model
                // owned by owner.
                result = new Model(file, owner);
                ((Model)result).LoadContent(xelem);
            }
            return result;
        }

        /// <summary>
        /// Assigns every property from xelem even when the source has no entry for it. Calling this
        /// on an already loaded Model therefore overwrites earlier values instead of merging with
        /// them.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves all current state untouched, including the lists created at
            // construction.
            if (xelem == null)
                return;

            base.LoadContent(xelem);
            Viewpoint = xelem.GetAttributeOrElementValue("viewpoint");
            URI = xelem.GetAttributeOrElementValue("URI");

            // Each LoadList call passes this Model as the parent, so loaded items know their
            // owner. The lambda picks the three-argument Load overload, which parses one item from
            // its own element.
            NestedPackage = LoadList<IPackage>(File, this, xelem, "nestedPackage", (file, parent, elem) => Package.Load(file, parent, elem));

            NestingPackage = Package.Load(File, this, xelem, "nestingPackage");

            OwnedStereotype = LoadList<IStereotype>(File, this, xelem, "ownedStereotype", (file, parent, elem) => Stereotype.Load(file, parent, elem));

            OwnedType = LoadList<IType>(File, this, xelem, "ownedType", (file, parent, elem) => Type.Load(file, parent, elem));

            // The fully qualified class names are needed because this class has properties named
            // PackageMerge, ProfileApplication, TemplateBinding, ElementImport and PackageImport.
            // Inside the class an unqualified name would bind to the property, whose type is a
            // list, not to the element class.
            PackageMerge = LoadList<IPackageMerge>(File, this, xelem, "packageMerge", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageMerge.Load(file, parent, elem));

            PackagedElement = LoadList<IPackageableElement>(File, this, xelem, "packagedElement", (file, parent, elem) => PackageableElement.Load(file, parent, elem));

            ProfileApplication = LoadList<IProfileApplication>(File, this, xelem, "profileApplication", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ProfileApplication.Load(file, parent, elem));

            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

            OwnedTemplateSignature = TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

            TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));

            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));

            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));

            Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));

            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));

            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));

            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));

            // TemplateParameter is fully qualified for the same reason, since the property of that
            // name would otherwise be found first.
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");

            TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");

            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));

            Name = xelem.GetAttributeOrElementValue("name");

            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

            // Namespace is qualified because the Namespace property would otherwise hide the
            // class.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

            Owner = RedefinableElement.Load(File, this, xelem, "owner");

        }

        /// <summary>
        /// Writes the base content first and then this class's values as child elements named after
        /// their properties. Strings are written only when not null, lists go through SaveArray,
        /// and single references call their own Save with the element name.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            if (Viewpoint != null)
                xw.WriteElementString("viewpoint", Viewpoint);
            if (URI != null)
                xw.WriteElementString("URI", URI);

            SaveArray(xw, "nestedPackage", NestedPackage);
            // The null-conditional call skips a null reference, so an unset nestingPackage
            // produces no element at all rather than an empty one.
            NestingPackage?.Save(xw, "nestingPackage");
            SaveArray(xw, "ownedStereotype", OwnedStereotype);
            SaveArray(xw, "ownedType", OwnedType);
            SaveArray(xw, "packageMerge", PackageMerge);
            SaveArray(xw, "packagedElement", PackagedElement);
            SaveArray(xw, "profileApplication", ProfileApplication);
            Visibility?.Save(xw, "visibility");
            OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Written as stored, independent of the current Name and Namespace.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");

        }

    }
}
