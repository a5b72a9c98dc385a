/*
 * Models a UML packageable element that is read from XMI and written back, holding the
 * named-element, templating and ownership data shared by everything a package can contain. Package
 * uses its Load overloads for the packagedElement and importedMember entries, so this type is what
 * such entries become when the base loader does not return a more specific element. Loading
 * follows the same pattern as Package: the base loader first, then a new instance that either
 * holds only a reference from an attribute or is filled by LoadContent. SaveContent writes the
 * declared properties in the order LoadContent reads them.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each public property has its own private field. The explicit interface members forward to
    /// these properties, so every view of the object shares one set of fields.
    /// </summary>
    public class PackageableElement : XmiElement, IPackageableElement
    {
        #region Properties
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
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

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        #endregion
        #region Interface Properties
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
        /// This class declares no Name, so this forwards to the inherited member that LoadContent
        /// sets from the "name" key.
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
        /// Single-valued fields start as null and lists as empty lists. A reference-only instance
        /// keeps these defaults because LoadContent is never run on it.
        /// </summary>
        private VisibilityKind _visibility = null;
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
        /// Unlike Package's internal constructor, this one is public and does not assign XmiType.
        /// </summary>
        public PackageableElement(XmiFile file, XmiElement parent) : base(file, parent) { }

        /// <summary>
        /// Same resolution as Package.Load by name: the base loader is tried first, then a child
        /// element, then an attribute of that name. Null is returned when parentXElem is null or
        /// when neither the element nor the attribute is found.
        /// </summary>
        public static new IPackageableElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // A base result that is not an IPackageableElement becomes null through the "as" cast
            // and falls through to creating a new instance.
            IPackageableElement elem = XmiElement.Load(file, owner, parentXElem, name) as IPackageableElement;
            if (elem == null)
            {
                //Check for the element definition
                XElement xelem = parentXElem.Element("" + name);
                if (xelem == null)
                {
                    // Reached only when there is no child element, and it returns null only if the
                    // attribute is missing as well.
                    if(parentXElem.Attribute("" + name) == null)
                    {
                        return null;
                    }
                }
                elem = new PackageableElement(file, owner);
                //Check for element as an attribute
                if (xelem == null && parentXElem.Attribute("" + name) != null)
                {
                    // Reference-only result: the attribute value is stored and the method returns
                    // before any content is loaded.
                    elem.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute("" + name)));
                    return elem;
                }
                ((PackageableElement)elem).LoadContent(xelem);
            }
            return elem;
        }

        /// <summary>
        /// Element-based overload with no attribute fallback. It returns null for a null element,
        /// otherwise the base-resolved element or a new PackageableElement loaded from xelem.
        /// </summary>
        public static new IPackageableElement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            IPackageableElement packageableElement = XmiElement.Load(file, owner, xelem) as IPackageableElement;
            if (packageableElement == null)
            {
                // The new instance is owned by the owner argument, the same element the base
                // loader was asked about.
                packageableElement = new PackageableElement(file, owner);
                ((PackageableElement)packageableElement).LoadContent(xelem);
            }
            return packageableElement;
        }
        #endregion
        #region File Management
        /// <summary>
        /// Does nothing for a null element. Otherwise the base content is loaded before these
        /// properties, as in Package.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            base.LoadContent(xelem);
            // Uses the same loaders and keys as the matching properties in Package.LoadContent, so
            // a given XML fragment fills these fields the same way in both classes.
            Visibility = (VisibilityKind)VisibilityKind.Load(File, this, xelem, "visibility");
            OwningTemplateParameter = (ITemplateParameter)ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = (ITemplateParameter)ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            ClientDependency = (List<IDependency>)LoadList(File, this, xelem, "clientDependency", delegate (XmiFile file2, XmiElement parent, XElement elem)
            {
                return Dependency.Load(file2, parent, elem);
            }
            );
            // Name and QualifiedName are read as plain strings, while the other properties go
            // through element loaders.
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
            // Loaded last, matching its position at the end of SaveContent.
            Owner = (IRedefinableElement)RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content first. Single values are written only when not null, and both
        /// lists always go to SaveArray.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);
            if(Visibility != null)
            {
                Visibility.Save(xw, "visibility");
            }
            if(OwningTemplateParameter != null)
            {
                OwningTemplateParameter.Save(xw, "owningTemplateParameter");
            }
            if(TemplateParameter != null)
            {
                TemplateParameter.Save(xw, "templateParameter");
            }
            // The list is passed as it stands. A list replaced through the setter is written
            // exactly as it was assigned.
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
                // QualifiedName is written as a child element only when it is set.
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            if(Owner != null)
            {
                Owner.Save(xw, "owner");
            }
        }
        #endregion
    }
}
