/*
 * Represents a UML named element that is read from and written back to an XMI document. The static
 * Load overloads first let XmiElement.Load supply the object. Only when that gives no
 * INamedElement do they build a NamedElement here, either as a reference taken from an attribute
 * or by reading a child element through LoadContent. LoadContent and SaveContent each run the
 * base-class step first. They then handle this class's own properties: client dependencies, name
 * expression, owning namespace, qualified name, visibility, owned comments, owned elements and
 * owner.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class NamedElement : XmiElement, INamedElement
    {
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
        /// These explicit IElement members forward to the public properties, so a caller holding
        /// the object as IElement reads and writes the same backing fields.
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
        /// Lists start empty and single references start null, so a NamedElement that was built but
        /// never loaded still has non-null collections.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        private string _qualifiedName = null;
        private VisibilityKind _visibility = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;

        public NamedElement(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the property called name under parentXElem. A child element of that name wins
        /// even if an attribute of that name also exists. An attribute on its own becomes a
        /// reference, and finding neither gives null.
        /// </summary>
        public static new INamedElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The result of XmiElement.Load is kept only if it is an INamedElement; a null or any
            // other type falls through to building one here.
            INamedElement t = XmiElement.Load(file, owner, parentXElem, name) as INamedElement;
            if (t != null)
                return t;
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;
                t = new NamedElement(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    ((NamedElement)t).SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else
                {
                    ((NamedElement)t).LoadContent(parentXElem.Element(name));
                }
            
            return t;
        }

        /// <summary>
        /// Reads xelem itself rather than a named child of it, and a null element gives null.
        /// </summary>
        public static new INamedElement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            INamedElement t = XmiElement.Load(file, owner, xelem) as INamedElement;
            if (t != null)
                return t;
                t = new NamedElement(file, owner);
                ((NamedElement)t).LoadContent(xelem);
            return t;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;
            // Base content is loaded first, so inherited state is in place before this class's
            // properties are filled from the same element.
            base.LoadContent(xelem);
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", Dependency.Load);
            // Name is not declared in this class; the inherited property is set here.
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            // The type is written out in full because inside this class the simple name Namespace
            // means the property, whose type is INamespace, not the Namespace class.
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", Comment.Load);
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", RedefinableElement.Load);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content first, then each collection through SaveArray, and each single
        /// value only when it is not null.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
