/*
 * Models a UML package that is read from XMI and written back, keeping the package's own data
 * beside the named-element, namespace and templating data it also carries. The two static Load
 * overloads try the base loader first and build a new Package only when that yields nothing that
 * is an IPackage. The name-based overload also accepts a bare attribute, which gives a
 * reference-only package whose content is never loaded. LoadContent fills the properties from the
 * XML after the base class reads its part. SaveContent writes the declared properties out in the
 * same sequence LoadContent reads them, skipping single values that are null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Keeps one private field behind each public property. The explicit interface members further
    /// down forward to these properties, so code holding an IPackage, INamespace or INamedElement
    /// reads and writes the same state as code holding the class.
    /// </summary>
    public class Package : XmiElement, IPackage
    {
        #region Properties
        /// <summary>
        /// Read from the "URI" key during LoadContent and written back as a child element only when
        /// it is not null.
        /// </summary>
        public string URI
        {
            get { return _URI; }
            set { _URI = value; }
        }

        /// <summary>
        /// Starts as an empty list, but the setter takes any list, null included. LoadContent swaps
        /// in the list built from the "nestedPackage" entries rather than adding to the existing
        /// one.
        /// </summary>
        public List<IPackage> NestedPackage
        {
            get { return _nestedPackage; }
            set { _nestedPackage = value; }
        }

        /// <summary>
        /// Loaded through the name-based Package.Load, so this can be a reference-only Package made
        /// from a "nestingPackage" attribute instead of a fully loaded package.
        /// </summary>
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

        /// <summary>
        /// Each entry is built by PackageableElement.Load, so an entry the base loader does not
        /// resolve becomes a plain PackageableElement instead of a more specific type.
        /// </summary>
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
        /// VisibilityKind is a reference type here: the field starts as null, and SaveContent
        /// writes nothing for it while it stays null.
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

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

        /// <summary>
        /// Member and OwnedMember are filled from separate keys by the same NamedElement loader and
        /// are stored in unrelated lists; nothing here keeps one a subset of the other.
        /// </summary>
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

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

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

        /// <summary>
        /// Loaded last in LoadContent and written last in SaveContent, from and to the "owner" key.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        #endregion
        #region Interface Properties

        /// <summary>
        /// Each explicit member reads and writes the public property of the same name. A value set
        /// through an interface therefore lands in the same backing field that LoadContent and
        /// SaveContent use.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get { return this.OwnedTemplateSignature; }
            set { this.OwnedTemplateSignature = value; }
        }

        List<ITemplateBinding> ITemplateableElement.TemplateBinding
        {
            get { return TemplateBinding; }
            set { TemplateBinding = value; }
        }

        List<IElementImport> INamespace.ElementImport
        {
            get { return ElementImport; }
            set { ElementImport = value; }
        }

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

        List<IPackageImport> INamespace.PackageImport
        {
            get { return PackageImport; }
            set { PackageImport = value; }
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return this.OwningTemplateParameter; }
            set { this.OwningTemplateParameter = value; }
        }

        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return TemplateParameter; }
            set { TemplateParameter = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }

        /// <summary>
        /// This class declares no Name, so this forwards to the member inherited through the base
        /// type, which LoadContent sets from the "name" key.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { this.Name = value; }
        }

        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }

        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }

        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }
        #endregion
        #region Member Variables
        /// <summary>
        /// List fields start as empty lists and single-valued fields as null. A Package that never
        /// goes through LoadContent, such as a reference-only one, therefore has empty collections
        /// and no linked elements.
        /// </summary>
        private string _URI = null;
        private List<IPackage> _nestedPackage = new List<IPackage>();
        private IPackage _nestingPackage = null;
        private List<IStereotype> _ownedStereotype = new List<IStereotype>();
        private List<IType> _ownedType = new List<IType>();
        private List<IPackageMerge> _packageMerge = new List<IPackageMerge>();
        private List<IPackageableElement> _packagedElement = new List<IPackageableElement>();
        private List<IProfileApplication> _profileApplication = new List<IProfileApplication>();
        private VisibilityKind _visibility = null;
        private ITemplateSignature _ownedTemplateSignature = null;
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private ITemplateParameter _owningTemplateParameter = null;
        private ITemplateParameter _templateParameter = null;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        private string _qualifiedName = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;
        #endregion
        #region Constructors
        /// <summary>
        /// Internal, so code outside the assembly obtains packages through the Load methods. Sets
        /// XmiType so the instance identifies itself as a UML package.
        /// </summary>
        internal Package(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = Xmi.Elements.XmiType.UmlPackage;
        }

        /// <summary>
        /// Resolves the entry called name under parentXElem. A child element wins over an attribute
        /// of the same name, and with neither present the result is null. Example: parentXElem has
        /// a nestingPackage attribute and no nestingPackage child, so xelem is null, a new Package
        /// gets the attribute's value as its reference, and it is returned without LoadContent.
        /// </summary>
        public static new IPackage Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // The "as" cast turns a base result that is not an IPackage into null, which sends
            // control down the creation path below.
            IPackage elem = XmiElement.Load(file, owner, parentXElem, name) as IPackage;
            if (elem == null)
            {
                //Check for the element definition
                XElement xelem = parentXElem.Element("" + name);
                // Null is returned only when both the child element and the attribute are missing.
                // If either exists, execution goes on to build a Package.
                if (xelem == null)
                {
                    if (parentXElem.Attribute("" + name) == null)
                    {
                        return null;
                    }
                }
                // Created before the branch because both the reference path and the content path
                // need an instance.
                elem = new Package(file, owner);
                //Check for element as an attribute
                if (xelem == null && parentXElem.Attribute("" + name) != null)
                {
                    // Returns before LoadContent, so this package holds only the reference taken
                    // from the attribute and keeps its default empty lists.
                    elem.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute("" + name)));
                    return elem;
                }
                ((Package)elem).LoadContent(xelem);
            }
            // This is either the base loader's result, returned unchanged, or a Package whose
            // content was loaded from the child element.
            return elem;
        }

        /// <summary>
        /// Loads from the given element itself rather than from a named child, so there is no
        /// attribute path. A null element gives null. Otherwise the result is the base-resolved
        /// package or a new Package filled by LoadContent.
        /// </summary>
        public static new IPackage Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            IPackage package = XmiElement.Load(file, owner, xelem) as IPackage;
            if (package == null)
            {
                package = new Package(file, owner);
                ((Package)package).LoadContent(xelem);
            }
            return package;
        }
        #endregion
        #region File Management
        /// <summary>
        /// The null guard makes a missing element a no-op instead of an exception on the XML access
        /// below.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            // Runs first so the state read by the base class is in place before the
            // package-specific properties are filled.
            base.LoadContent(xelem);
            URI = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "URI");
            // Each list property is replaced by the list LoadList builds for its key, and the
            // delegate picks the loader used for every entry. The cast needs LoadList to return
            // that exact list type, or it throws InvalidCastException.
            NestedPackage = (List<IPackage>)LoadList(File, this, xelem, "nestedPackage", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Package.Load(file2, parent, elem);
            }
            );
            // Unlike the list entries, which are loaded from their own elements, this single value
            // uses the name-based overload, so it may come from an attribute as a reference only.
            NestingPackage = (IPackage)Package.Load(File, this, xelem, "nestingPackage");
            OwnedStereotype = (List<IStereotype>)LoadList(File, this, xelem, "ownedStereotype", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Stereotype.Load(file2, parent, elem);
            }
            );
            OwnedType = (List<IType>)LoadList(File, this, xelem, "ownedType", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Type.Load(file2, parent, elem);
            }
            );
            PackageMerge = (List<IPackageMerge>)LoadList(File, this, xelem, "packageMerge", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                // Fully qualified because inside this class the simple name PackageMerge binds to
                // the property of that name, not to the type. The same reason applies to
                // ProfileApplication, TemplateBinding, ElementImport, PackageImport,
                // TemplateParameter and Namespace below.
                return ElleRen.Core.Xmi.Elements.Uml.PackageMerge.Load(file2, parent, elem);
            }
            );
            PackagedElement = (List<IPackageableElement>)LoadList(File, this, xelem, "packagedElement", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                // PackagedElement and ImportedMember use the same loader and differ only in the
                // key they read.
                return PackageableElement.Load(file2, parent, elem);
            }
            );
            ProfileApplication = (List<IProfileApplication>)LoadList(File, this, xelem, "profileApplication", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return ElleRen.Core.Xmi.Elements.Uml.ProfileApplication.Load(file2, parent, elem);
            }
            );
            // The cast to VisibilityKind throws if the loader returns a different type. A null
            // result casts without error and leaves Visibility null.
            Visibility = (VisibilityKind)VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedTemplateSignature = (ITemplateSignature)TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
            TemplateBinding = (List<ITemplateBinding>)LoadList(File, this, xelem, "templateBinding", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file2, parent, elem);
            }
            );
            ElementImport = (List<IElementImport>)LoadList(File, this, xelem, "elementImport", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file2, parent, elem);
            }
            );
            ImportedMember = (List<IPackageableElement>)LoadList(File, this, xelem, "importedMember", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return PackageableElement.Load(file2, parent, elem);
            }
            );
            Member = (List<INamedElement>)LoadList(File, this, xelem, "member", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return NamedElement.Load(file2, parent, elem);
            }
            );
            OwnedMember = (List<INamedElement>)LoadList(File, this, xelem, "ownedMember", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return NamedElement.Load(file2, parent, elem);
            }
            );
            OwnedRule = (List<IConstraint>)LoadList(File, this, xelem, "ownedRule", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Constraint.Load(file2, parent, elem);
            }
            );
            PackageImport = (List<IPackageImport>)LoadList(File, this, xelem, "packageImport", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file2, parent, elem);
            }
            );
            // Both template-parameter properties use the same loader with different keys, so each
            // is loaded independently of the other.
            OwningTemplateParameter = (ITemplateParameter)ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = (ITemplateParameter)ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            ClientDependency = (List<IDependency>)LoadList(File, this, xelem, "clientDependency", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Dependency.Load(file2, parent, elem);
            }
            );
            // Name, URI and QualifiedName are plain strings read with the same helper instead of
            // through an element loader.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = (IStringExpression)StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = (INamespace)ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = (List<IComment>)LoadList(File, this, xelem, "ownedComment", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Comment.Load(file2, parent, elem);
            }
            );
            OwnedElement = (List<IRedefinableElement>)LoadList(File, this, xelem, "ownedElement", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return RedefinableElement.Load(file2, parent, elem);
            }
            );
            // Loaded through the name-based overload like the other single-valued links, with this
            // package passed as the owner of what is created.
            Owner = (IRedefinableElement)RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base class's content first, then the package properties in the sequence
        /// LoadContent reads them. Single values are written only when they are not null, so an
        /// absent value leaves no element. Lists are always handed to SaveArray, whether or not
        /// they hold any entries.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);
            if(URI != null)
            {
                // URI is always written as a child element named "URI".
                xw.WriteElementString("URI", URI);
            }
            SaveArray(xw, "nestedPackage", NestedPackage);
            if(NestingPackage != null)
            {
                // The linked element writes itself under the tag name given here, which matches
                // the key LoadContent reads.
                NestingPackage.Save(xw, "nestingPackage");
            }
            SaveArray(xw, "ownedStereotype", OwnedStereotype);
            SaveArray(xw, "ownedType", OwnedType);
            SaveArray(xw, "packageMerge", PackageMerge);
            SaveArray(xw, "packagedElement", PackagedElement);
            SaveArray(xw, "profileApplication", ProfileApplication);
            if(Visibility != null)
            {
                Visibility.Save(xw, "visibility");
            }
            if(OwnedTemplateSignature != null)
            {
                OwnedTemplateSignature.Save(xw, "ownedTemplateSignature");
            }
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            if(OwningTemplateParameter != null)
            {
                OwningTemplateParameter.Save(xw, "owningTemplateParameter");
            }
            if(TemplateParameter != null)
            {
                TemplateParameter.Save(xw, "templateParameter");
            }
            SaveArray(xw, "clientDependency", ClientDependency);
            if(NameExpression != null)
            {
                NameExpression.Save(xw, "nameExpression");
            }
            if(Namespace != null)
            {
                Namespace.Save(xw, "namespace");
            }
            if(QualifiedName != null)
            {
                // Written as a plain element string, just like URI, and only when set.
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            if(Owner != null)
            {
                // Last write, matching Owner being the last property LoadContent reads.
                Owner.Save(xw, "owner");
            }
        }
        #endregion
    }
}
