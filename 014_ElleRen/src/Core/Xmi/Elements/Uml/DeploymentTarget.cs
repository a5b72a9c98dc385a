/*
 * Reads a deployment target from XMI and writes it back. Two static Load overloads first try
 * XmiElement.Load and keep its result when it already implements IDeploymentTarget; otherwise they
 * build a new instance and fill it from XML. LoadContent runs the base parsing and then reassigns
 * each property from a same-named attribute or child element. SaveContent writes the base content
 * first and then the same members in the same order. The interface-qualified properties forward to
 * the public ones, so code typed against INamedElement or IElement reads and writes the same
 * backing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.Core.Xmi;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class DeploymentTarget : XmiElement, IDeploymentTarget
    {
        /// <summary>List of Uml.PackageableElements for this DeploymentTarget.UmlInterface.</summary>
        public List<IPackageableElement> DeployedElement
        {
            get { return _deployedElement; }
            set { _deployedElement = value; }
        }
        public List<IDeployment> Deployment
        {
            get { return _deployment; }
            set { _deployment = value; }
        }
        /// <summary>List of Uml.Dependencies for this DeploymentTarget.UmlInterface.</summary>
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }
        /// <summary>The element.NameExpression for this DeploymentTarget.UmlInterface.</summary>
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }
        /// <summary>The element.Namespace for this DeploymentTarget.UmlInterface.</summary>
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        /// <summary>The element.QualifiedName for this DeploymentTarget.UmlInterface.</summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        /// <summary>The element.Visibility for this DeploymentTarget.UmlInterface.</summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>List of Uml.Comments for this DeploymentTarget.UmlInterface.</summary>
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }
        /// <summary>List of Uml.Elements for this DeploymentTarget.UmlInterface.</summary>
        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        /// <summary>Element containing this element (if any) else the containing Package.</summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so this mapping forwards to the inherited Name
        /// member.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        /// <summary>
        /// These single references stay null until LoadContent or a caller sets them, and
        /// SaveContent skips the null ones.
        /// </summary>
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        /// <summary>
        /// List fields start empty, so a fresh instance can be enumerated or saved without null
        /// checks. The public setters and LoadContent can still replace them with any list,
        /// including null.
        /// </summary>
        private List<IPackageableElement> _deployedElement = new List<IPackageableElement>();
        private List<IDeployment> _deployment = new List<IDeployment>();

        private List<IDependency> _clientDependency = new List<IDependency>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;



        /// <summary>
        /// Initializes a new instance of the DeploymentTarget class.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="parent"></param>
        public DeploymentTarget(XmiFile file, XmiElement parent) : base(file, parent) { }
        /// <summary>
        /// Loads the member called name under parentXElem. It returns null when parentXElem is
        /// null. It also returns null when XmiElement.Load yields no IDeploymentTarget and
        /// parentXElem has neither a child element nor an attribute with that name.
        /// </summary>
        public static IDeploymentTarget Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) { return null; }
            // The pattern fails both on null and on an object of another type, and only then is a
            // new instance built here.
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IDeploymentTarget result))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) { return null; }
                result = new DeploymentTarget(file, owner);
                // An attribute on its own is treated as a reference: its value goes to
                // SetReferenceFromAttribute and no content is parsed. A child element wins when
                // one exists, even if a same-named attribute is also present. Example: for name
                // "owner", a parent carrying only owner="a1" takes the reference branch, while a
                // parent with an owner child element has that element parsed.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) { result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name))); }
                else { ((DeploymentTarget)result).LoadContent(parentXElem.Element(name)); }
            }
            return result;
        }
        /// <summary>
        /// Loads from xelem itself rather than from a named member. A null element gives null, and
        /// LoadContent runs only when XmiElement.Load returns nothing usable as IDeploymentTarget.
        /// </summary>
        public static IDeploymentTarget Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) { return null; }
            var result = XmiElement.Load(file, owner, xelem) as IDeploymentTarget;
            if (result == null)
            {
                result = new DeploymentTarget(file, owner);
                ((DeploymentTarget)result).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Parses XML element and contained elements into corresponding objects.
        /// </summary>
        /// <param name="xelem"></param>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) { return; }
            // Base parsing runs first. Each assignment below then overwrites its property, so the
            // initial empty lists are replaced by whatever LoadList returns.
            base.LoadContent(xelem);
            DeployedElement = XmiElement.LoadList(File, this, xelem, "deployedElement", (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });
            Deployment = XmiElement.LoadList(File, this, xelem, "deployment", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Deployment.Load(file, parent, elem); });
            ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName accept either an attribute or a child element of that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <summary>
        /// Serializes object and contained objects into XML.
        /// </summary>
        /// <param name="xw"></param>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Base content is written first, then the members in the order LoadContent reads them.
            // Lists go to SaveArray as they are, and single references are skipped via ?. when
            // null.
            base.SaveContent(xw);
            SaveArray(xw, "deployedElement", DeployedElement);
            SaveArray(xw, "deployment", Deployment);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element even when it was read from an attribute,
            // and only when it is non-null. Name is not written by this method.
            if (QualifiedName != null) { xw.WriteElementString("qualifiedName", QualifiedName); }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
