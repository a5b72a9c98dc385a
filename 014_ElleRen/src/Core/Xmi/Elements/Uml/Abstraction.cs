/*
 * Represents a UML abstraction element that is read from and written to an XMI document. Both
 * static Load overloads first ask the base XmiElement.Load for an element. Only when that yields
 * nothing usable do they build a new Abstraction and fill it, either from a reference attribute or
 * by parsing child content through LoadContent. LoadContent sets every property from the given
 * XElement by delegating to the Load methods of the referenced element types. SaveContent writes
 * the base content first and then the properties in a fixed order. The explicit interface members
 * forward to the public properties, so both views share one set of backing fields.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// The explicit interface members below compile only because IDependency,
    /// IDirectedRelationship, IRelationship, IElement, IParameterableElement and INamedElement are
    /// reachable through IAbstraction or the XmiElement base.
    /// </summary>
    public class Abstraction : XmiElement, IAbstraction
    {
        private IOpaqueExpression _mapping;
        public IOpaqueExpression Mapping
        {
            get { return this._mapping; }
            set { this._mapping = value; }
        }

        /// <summary>
        /// List fields start as empty lists so a new instance never exposes null collections, but
        /// LoadContent replaces each one with the result of LoadList, and every setter swaps the
        /// list reference rather than copying items.
        /// </summary>
        private List<INamedElement> _client = new List<INamedElement>();
        public List<INamedElement> Client
        {
            get { return this._client; }
            set { this._client = value; }
        }

        private List<INamedElement> _supplier = new List<INamedElement>();
        public List<INamedElement> Supplier
        {
            get { return this._supplier; }
            set { this._supplier = value; }
        }

        private List<IRedefinableElement> _source = new List<IRedefinableElement>();
        public List<IRedefinableElement> Source
        {
            get { return this._source; }
            set { this._source = value; }
        }

        private List<IRedefinableElement> _target = new List<IRedefinableElement>();
        public List<IRedefinableElement> Target
        {
            get { return this._target; }
            set { this._target = value; }
        }

        /// <summary>
        /// SaveContent compares this with null, so VisibilityKind is a reference type and stays
        /// null until LoadContent or a caller sets it.
        /// </summary>
        private VisibilityKind _visibility;
        public VisibilityKind Visibility
        {
            get { return this._visibility; }
            set { this._visibility = value; }
        }

        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> RelatedElement
        {
            get { return this._relatedElement; }
            set { this._relatedElement = value; }
        }

        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment
        {
            get { return this._ownedComment; }
            set { this._ownedComment = value; }
        }

        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement
        {
            get { return this._ownedElement; }
            set { this._ownedElement = value; }
        }

        private IRedefinableElement _owner;
        public IRedefinableElement Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        private ITemplateParameter _owningTemplateParameter;
        public ITemplateParameter OwningTemplateParameter
        {
            get { return this._owningTemplateParameter; }
            set { this._owningTemplateParameter = value; }
        }

        private ITemplateParameter _templateParameter;
        public ITemplateParameter TemplateParameter
        {
            get { return this._templateParameter; }
            set { this._templateParameter = value; }
        }

        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency
        {
            get { return this._clientDependency; }
            set { this._clientDependency = value; }
        }

        private IStringExpression _nameExpression;
        public IStringExpression NameExpression
        {
            get { return this._nameExpression; }
            set { this._nameExpression = value; }
        }

        private INamespace _namespace;
        public INamespace Namespace
        {
            get { return this._namespace; }
            set { this._namespace = value; }
        }

        private string _qualifiedName;
        public string QualifiedName
        {
            get { return this._qualifiedName; }
            set { this._qualifiedName = value; }
        }

        /// <summary>
        /// Each explicit member reads and writes through the matching public property, so a value
        /// set through the interface is the same value seen through the class, and setting a list
        /// through either replaces the shared list.
        /// </summary>
        List<INamedElement> IDependency.Client
        {
            get { return Client; }
            set { Client = value; }
        }
        List<INamedElement> IDependency.Supplier
        {
            get { return Supplier; }
            set { Supplier = value; }
        }

        List<IRedefinableElement> IDirectedRelationship.Source
        {
            get { return Source; }
            set { Source = value; }
        }
        List<IRedefinableElement> IDirectedRelationship.Target
        {
            get { return Target; }
            set { Target = value; }
        }

        List<IRedefinableElement> IRelationship.RelatedElement
        {
            get { return RelatedElement; }
            set { RelatedElement = value; }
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

        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return OwningTemplateParameter; }
            set { OwningTemplateParameter = value; }
        }
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }
        /// <summary>
        /// Name is not declared in this class, so these accessors resolve to an inherited member.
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
            get { return this.Namespace; }
            set { this.Namespace = value; }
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


        /// <summary>
        /// Internal, so instances come only from code in this assembly such as the Load methods;
        /// setting XmiType marks the instance as a UML abstraction.
        /// </summary>
        internal Abstraction(XmiFile file, XmiElement parent)
            :base(file, parent)
        {
            XmiType = XmiType.UmlAbstraction;
        }

        /// <summary>
        /// Looks up the child or attribute called name under parentXElem and returns null when
        /// parentXElem is null or when neither form is present.
        /// </summary>
        public static IAbstraction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            // The as cast turns a found element of some other kind into null, which leads to a
            // fresh Abstraction being built instead.
            IAbstraction e = XmiElement.Load(file, owner, parentXElem, name) as IAbstraction;
            if (e == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                e = new Abstraction(file, owner);
                // A child element takes precedence over an attribute of the same name; for
                // example, with both client="id1" and a client child present, the child is parsed
                // and the attribute is ignored. An attribute alone is stored as a reference to be
                // resolved elsewhere.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    e.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((Abstraction)e).LoadContent(parentXElem.Element(name));
            }
            return e;
        }
        /// <summary>
        /// Unlike the named overload, this one skips the existence check, so for any non-null xelem
        /// it returns the base lookup result or a new, loaded Abstraction.
        /// </summary>
        public static IAbstraction Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IAbstraction e = XmiElement.Load(file, owner, xelem) as IAbstraction;
            if (e == null)
            {
                e = new Abstraction(file, owner);
                ((Abstraction)e).LoadContent(xelem);
            }
            return e;
        }

        /// <summary>
        /// Base content is loaded first, then every property is overwritten, so values set before
        /// the call are lost. Passing this as the owner makes this abstraction the parent of each
        /// loaded child.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);
            Mapping = OpaqueExpression.Load(File, this, xelem, "mapping");
            // Each list element is produced by the given lambda, which chooses the Load overload
            // that takes the element itself, one element at a time.
            Client = LoadList(File, this, xelem, "client", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            Supplier = LoadList(File, this, xelem, "supplier", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            Source = LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Target = LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            // Single-valued references use the named overload, so each comes back null when xelem
            // has neither a child element nor an attribute with that name.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings taken from either an attribute or a child
            // element of the same name, whichever XmlUtils finds.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        }

        /// <summary>
        /// Output order follows the statement order after the base content. Single-valued members
        /// are written only when non-null. Lists are handed to SaveArray whether empty or not, so
        /// what an empty list produces depends on SaveArray.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            if (Mapping != null)
                ((IXmiElement)Mapping).Save(xw, "mapping");
            SaveArray(xw, "client", Client);
            SaveArray(xw, "supplier", Supplier);
            SaveArray(xw, "source", Source);
            SaveArray(xw, "target", Target);
            // Visibility is written through its own Save method rather than through the
            // IXmiElement cast used for the other references.
            if (Visibility != null)
                Visibility.Save(xw, "visibility");
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            if (Owner != null)
                ((IXmiElement)Owner).Save(xw, "owner");
            if (OwningTemplateParameter != null)
                ((IXmiElement)OwningTemplateParameter).Save(xw, "owningTemplateParameter");
            if (TemplateParameter != null)
                ((IXmiElement)TemplateParameter).Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            if (NameExpression != null)
                ((IXmiElement)NameExpression).Save(xw, "nameExpression");
            if (Namespace != null)
                ((IXmiElement)Namespace).Save(xw, "namespace");
            // QualifiedName is always written as a child element with text content, even when it
            // was read from an attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
        }
    }
}
