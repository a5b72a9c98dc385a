/*
 * Represents a UML namespace read from and written back to XMI. It carries the named-element
 * properties together with element and package imports, imported members, members, owned members
 * and owned rules. Loading uses one pattern: a static Load overload lets XmiElement.Load supply
 * the object when it can. Otherwise it creates a Namespace that is either a reference from an
 * attribute or filled from a child element by LoadContent. LoadContent reads every property from
 * the same XElement after the base content, passing nested items to the Load methods of their own
 * types. For the enclosing namespace that includes Namespace.Load itself. SaveContent writes the
 * base content, then the collections and non-null single values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Namespace : XmiElement, INamespace
    {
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

        /// <summary>
        /// The owning namespace is exposed as NamespaceValue because C# does not allow a member to
        /// have the same name as its enclosing type. The explicit INamedElement.Namespace below
        /// maps onto it.
        /// </summary>
        public INamespace NamespaceValue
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

        /// <summary>
        /// These explicit implementations let callers that hold the object as INamedElement reach
        /// the public properties. The Name entry forwards to the inherited Name property, since
        /// this class declares none of its own.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency
        {
            get => ClientDependency;
            set => ClientDependency = value;
        }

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
            get => NamespaceValue;
            set => NamespaceValue = value;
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

        /// <summary>
        /// As with the INamedElement members, these IElement members forward to the public
        /// properties and share their backing fields.
        /// </summary>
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
        /// <summary>
        /// Lists start empty and single references start null, so a Namespace that was never loaded
        /// still exposes non-null collections.
        /// </summary>
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        private string _qualifiedName = null;
        private VisibilityKind _visibility = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;

        public Namespace(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// A null parent, or no child element or attribute named name, gives null. An attribute
        /// alone is stored as a reference via SetReferenceFromAttribute. A child element is loaded
        /// through LoadContent even when an attribute of the same name also exists.
        /// </summary>
        public static new INamespace Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The base result counts only if it implements INamespace; a null or any other type
            // leads to a new Namespace being built here.
            INamespace t = XmiElement.Load(file, owner, parentXElem, name) as INamespace;
            if (t != null)
                return t;
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
                t = new Namespace(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    ((Namespace)t).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else
                {
                    ((Namespace)t).LoadContent(parentXElem.Element(name));
                }
            
            return t;
        }

        /// <summary>
        /// Loads xelem directly instead of looking up a named child, and returns null for a null
        /// element.
        /// </summary>
        public static new INamespace Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            INamespace t = XmiElement.Load(file, owner, xelem) as INamespace;
            if (t != null)
                return t;
                t = new Namespace(file, owner);
                ((Namespace)t).LoadContent(xelem);
            return t;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            // Base content goes first so inherited state is set before the properties below are
            // read from the same element.
            base.LoadContent(xelem);
            // The full type name is needed because inside this class the simple name ElementImport
            // means the list property, not the type. PackageImport below is written the same way
            // for the same reason.
            ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load);
            ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", PackageableElement.Load);
            // Member and OwnedMember both load entries through NamedElement.Load. Each entry is
            // whatever INamedElement XmiElement.Load gives, or else a plain NamedElement.
            Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", NamedElement.Load);
            OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", NamedElement.Load);
            OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", Constraint.Load);
            PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load);
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", Dependency.Load);
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // There is no member called Namespace here, so the name resolves to this class and the
            // call recurses into Namespace.Load, with this object as owner of the loaded enclosing
            // namespace.
            NamespaceValue = Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", Comment.Load);
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", RedefinableElement.Load);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Collections are written through SaveArray under the same names LoadContent reads them
        /// by. Single-valued properties are written only when they are not null.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            NamespaceValue?.Save(xw, "namespace");
            // QualifiedName is written as a child element, and only when it is set.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
