/*
 * Represents a UML Realization read from and written back to an XMI document. It holds the
 * dependency's mapping, its client and supplier ends, its directed source and target, and its
 * ownership, template and naming data. The static Load overloads first ask XmiElement.Load for an
 * existing IRealization. Failing that, they build a new instance and fill it through LoadContent,
 * which reads each property from a child element or attribute named after it. SaveContent writes
 * the same properties back in the same sequence, name aside, and every explicit interface member
 * forwards to the public property of the same name, so all views share one set of fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Each collection field starts as an empty list, so a Realization built by the constructor
    /// exposes non-null lists until LoadContent or a setter replaces them. The setters store
    /// whatever reference they receive, null included, and the getters hand out the live list, so a
    /// caller that adds to it changes this element directly.
    /// </summary>
    public class Realization : XmiElement, IRealization
    {
        /// <summary>
        /// Single-valued reference properties such as this one stay null until loaded or set;
        /// SaveContent skips any that are still null.
        /// </summary>
        private IOpaqueExpression _mapping;

        public IOpaqueExpression Mapping
        {
            get { return _mapping; }
            set
            {
                _mapping = value;
            }
        }
        private List<INamedElement> _client = new List<INamedElement>();

        public List<INamedElement> Client
        {
            get { return _client; }
            set { _client = value; }
        }
        private List<INamedElement> _supplier = new List<INamedElement>();

        public List<INamedElement> Supplier
        {
            get { return _supplier; }
            set { _supplier = value; }
        }
        private List<IRedefinableElement> _source = new List<IRedefinableElement>();

        public List<IRedefinableElement> Source
        {
            get { return _source; }
            set { _source = value; }
        }
        private List<IRedefinableElement> _target = new List<IRedefinableElement>();

        public List<IRedefinableElement> Target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// Loaded through VisibilityKind.Load and saved with a null-conditional call, so an unset
        /// visibility is simply not written.
        /// </summary>
        private VisibilityKind _visibility;

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }
        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> RelatedElement
        {
            get { return _relatedElement; }
            set { _relatedElement = value; }
        }
        private List<IComment> _ownedComment = new List<IComment>();

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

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
        private List<IDependency> _clientDependency = new List<IDependency>();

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
        /// Kept as plain text: LoadContent accepts it as either an attribute or an element value,
        /// while SaveContent writes it only as an element.
        /// </summary>
        private string _qualifiedName;

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        #region IAbstraction Members

        /// <summary>
        /// The explicit implementations here and in the following regions add no logic; each
        /// forwards to the public member of the same name, so a value set through an interface is
        /// the one the public property returns and the one SaveContent writes.
        /// </summary>
        IOpaqueExpression IAbstraction.Mapping
        {
            get
            {
                return this.Mapping;
            }
            set
            {
                this.Mapping = value;
            }
        }

        #endregion

        #region IDependency Members

        List<INamedElement> IDependency.Client
        {
            get
            {
                return this.Client;
            }
            set
            {
                this.Client = value;
            }
        }

        List<INamedElement> IDependency.Supplier
        {
            get
            {
                return this.Supplier;
            }
            set
            {
                this.Supplier = value;
            }
        }

        #endregion

        #region IDirectedRelationship Members

        List<IRedefinableElement> IDirectedRelationship.Source
        {
            get
            {
                return this.Source;
            }
            set
            {
                this.Source = value;
            }
        }

        List<IRedefinableElement> IDirectedRelationship.Target
        {
            get
            {
                return this.Target;
            }
            set
            {
                this.Target = value;
            }
        }

        #endregion

        #region IRelationship Members

        List<IRedefinableElement> IRelationship.RelatedElement
        {
            get
            {
                return this.RelatedElement;
            }
            set
            {
                this.RelatedElement = value;
            }
        }

        #endregion

        #region IElement Members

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

        #endregion

        #region IParameterableElement Members

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get
            {
                return this.OwningTemplateParameter;
            }
            set
            {
                this.OwningTemplateParameter = value;
            }
        }

        ITemplateParameter IParameterableElement.TemplateParameter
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

        #endregion

        #region INamedElement Members

        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return this.ClientDependency;
            }
            set
            {
                this.ClientDependency = value;
            }
        }

        /// <summary>
        /// Name is not declared in this class; this forwards to the Name member inherited through
        /// XmiElement, which LoadContent fills from the name attribute or element.
        /// </summary>
        string INamedElement.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get
            {
                return this.NameExpression;
            }
            set
            {
                this.NameExpression = value;
            }
        }

        INamespace INamedElement.Namespace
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

        #endregion

        /// <summary>
        /// Internal, so code outside the assembly obtains instances through the static Load
        /// methods; the parent goes to the base constructor and XmiType marks the element as a UML
        /// realization.
        /// </summary>
        internal Realization(XmiFile file, XmiElement parent) : base(file,parent)
        {
            XmiType = XmiType.UmlRealization;
        }
        /// <summary>
        /// Loads the realization stored under the child element or attribute called name on
        /// parentXElem. If the parent has only an attribute of that name, the new instance records
        /// a reference from the attribute text instead of loading content. If a child element
        /// exists, it is parsed fully, even when an attribute of the same name is also present.
        /// </summary>
        public static IRealization Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent yields null rather than an exception.
            if (parentXElem == null)
                return null;
            // XmiElement.Load is tried first; a result that is null or not an IRealization falls
            // through to building a new instance.
            IRealization elem = XmiElement.Load(file, owner, parentXElem, name) as IRealization;
            if (elem == null)
            {
                // Neither form being present means the property is absent, so null is returned and
                // no instance is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                elem = new Realization(file, owner);
                // The attribute path applies only when no child element exists; otherwise the
                // element wins.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // The attribute text is handed to SetReferenceFromAttribute instead of being
                    // parsed as content.
                    elem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                }
                else
                    ((Realization)elem).LoadContent(parentXElem.Element(name));
            }
            return elem;
        }
        /// <summary>
        /// Unlike the named overload there is no attribute case: any non-null element that
        /// XmiElement.Load does not resolve to an IRealization is parsed as content.
        /// </summary>
        public static IRealization Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            IRealization elem = XmiElement.Load(file, owner, xelem) as IRealization;
            if (elem == null)
            {
                elem = new Realization(file, owner);
                ((Realization)elem).LoadContent(xelem);
            }
            return elem;
        }
        /// <summary>
        /// Each list assignment below replaces the current list object with the one LoadList
        /// returns, so earlier contents and outside references to the old list no longer reflect
        /// this element.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves the instance as constructed, with empty lists and null
            // references.
            if (xelem == null)
                return;
            // Base content is read before this type's own properties.
            base.LoadContent(xelem);
            // This instance is passed as the owner of every nested element it loads, and each
            // property is looked up under its own name on xelem.
            this.Mapping = Xmi.Elements.Uml.OpaqueExpression.Load(this.File, this, xelem, "mapping");
            // The lambda supplies the per-item loader LoadList calls; Source, Target,
            // RelatedElement and OwnedElement use RedefinableElement.Load the same way, and the
            // other lists use their own element type's Load.
            this.Client = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "client", (file, parent, elem) => { return Xmi.Elements.Uml.NamedElement.Load(file, parent, elem); });
            this.Supplier = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "supplier", (file, parent, elem) => { return Xmi.Elements.Uml.NamedElement.Load(file, parent, elem); });
            this.Source = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "source", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            this.Target = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "target", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            this.Visibility = Xmi.Elements.Uml.VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.RelatedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "relatedElement", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            this.Owner = Xmi.Elements.Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
            this.OwningTemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
            this.TemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "templateParameter");
            this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings taken from either an attribute or a child
            // element of that name.
            this.Name = xelem.GetAttributeOrElementValue("name");
            this.NameExpression = Xmi.Elements.Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
            this.QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
        }

        /// <summary>
        /// Writes base content, then each property under the same name LoadContent reads it from.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // Base content goes first, matching the read order in LoadContent.
            base.SaveContent(xw);
            ((IXmiElement)this.Mapping)?.Save(xw, "mapping");
            // Lists go through SaveArray under their property names.
            SaveArray(xw, "client", this.Client);
            SaveArray(xw, "supplier", this.Supplier);
            SaveArray(xw, "source", this.Source);
            SaveArray(xw, "target", this.Target);
            // Single-valued members are written only when non-null, through the null-conditional
            // call; the element-typed ones are cast to IXmiElement to reach its Save method.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "relatedElement", this.RelatedElement);
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            ((IXmiElement)this.Owner)?.Save(xw, "owner");
            ((IXmiElement)this.OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            ((IXmiElement)this.TemplateParameter)?.Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", this.ClientDependency);
            ((IXmiElement)this.NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)this.Namespace)?.Save(xw, "namespace");
            // A null qualified name writes nothing, while an empty string still writes an empty
            // qualifiedName element.
            if (this.QualifiedName != null)
                xw.WriteElementString("qualifiedName", this.QualifiedName);
        }
    }
}
