/*
 * Represents a UML usage relationship that is read from and written to an XMI document. The static
 * Load overloads first let the shared XmiElement loader resolve the node. Only when that yields no
 * IUsage do they build a new Usage, either as a bare reference taken from an attribute or filled
 * in through LoadContent. LoadContent reads each relationship, ownership, template and naming
 * property from the XML under its UML name and passes this instance as the owner of nested
 * elements. SaveContent writes the same properties back in much the same order, and the explicit
 * interface members forward to the public properties, so every interface view shares one set of
 * backing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Usage : XmiElement, IUsage
    {
        /// <summary>
        /// Code outside this assembly cannot call this constructor directly. It tags the element
        /// with XmiType.UmlUsage before any content is read, so even a reference-only instance
        /// carries its type.
        /// </summary>
        internal Usage(XmiFile file, XmiElement parent) : base(file, parent)
        {
            this.XmiType = XmiType.UmlUsage;
        }

        /// <summary>
        /// Loads the usage stored under name beneath parentXElem. It returns null when parentXElem
        /// is null, or when the base loader gives no IUsage and there is neither a child element
        /// nor an attribute called name. If only the attribute exists, its value is kept as a
        /// reference. If the child element exists, it is parsed fully, even when an attribute of
        /// the same name is also present.
        /// </summary>
        public static IUsage Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;

            // The "as" cast turns a result of another type into null, so a node the base loader
            // resolves to a non-usage falls through to building a fresh Usage here.
            var item = XmiElement.Load(file, owner, parentXElem, name) as IUsage;
            if (item == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                item = new Usage(file, owner);
                // Example: a parent with attribute usage="u1" and no usage child, loaded with name
                // "usage", takes the reference branch; a parent with a usage child element takes
                // the LoadContent branch.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    item.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((Usage)item).LoadContent(parentXElem.Element(name));
            }
            return item;
        }

        /// <summary>
        /// Loads a usage from xelem itself rather than from a named child. Null input gives null,
        /// and any base-loader result that is not an IUsage leads to a new Usage filled from xelem.
        /// </summary>
        public static IUsage Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            var item = XmiElement.Load(file, owner, xelem) as IUsage;
            if (item == null)
            {
                item = new Usage(file, owner);
                ((Usage)item).LoadContent(xelem);
            }
            return item;
        }

        /// <summary>
        /// Null input leaves the element unchanged. The base content is read first, then every
        /// property below is assigned, so values set before the call are overwritten and the list
        /// fields end up holding whatever LoadList returns in place of their initial empty lists.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);

            // Each nested loader is given this instance as parent, so elements created here belong
            // to this usage; the lambda adapts the type-specific Load to the delegate shape
            // LoadList expects.
            this.Client = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "client", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            this.Supplier = XmiElement.LoadList<INamedElement>(this.File, this, xelem, "supplier", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            this.Source = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.Target = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
            this.RelatedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
            this.OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
            this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(this.File, this, xelem, "templateParameter");
            this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and qualifiedName are plain strings, taken from either an attribute or a child
            // element with that name.
            this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
            this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        }

        #region IDependency Members

        public List<INamedElement> Client { get { return _client; } set { _client = value; } }
        public List<INamedElement> Supplier { get { return _supplier; } set { _supplier = value; } }

        /// <summary>
        /// Explicit interface members forward to the public properties, so setting Client through
        /// IDependency or directly updates the same field.
        /// </summary>
        List<INamedElement> IDependency.Client
        {
            get { return this.Client; }
            set { this.Client = value; }
        }
        
        List<INamedElement> IDependency.Supplier
        {
            get { return this.Supplier; }
            set { this.Supplier = value; }
        }

        #endregion

        #region IDirectedRelationship Members

        public List<IRedefinableElement> Source { get { return _source; } set { _source = value; } }
        public List<IRedefinableElement> Target { get { return _target; } set { _target = value; } }

        List<IRedefinableElement> IDirectedRelationship.Source
        {
            get { return this.Source; }
            set { this.Source = value; }
        }
        
        List<IRedefinableElement> IDirectedRelationship.Target
        {
            get { return this.Target; }
            set { this.Target = value; }
        }
        #endregion

        #region IRelationship Members

        /// <summary>
        /// Visibility serves two interfaces: IRelationship uses it directly, and
        /// INamedElement.Visibility below forwards to this same property.
        /// </summary>
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public List<IRedefinableElement> RelatedElement { get { return _relatedElement; } set { _relatedElement = value; } }

        List<IRedefinableElement> IRelationship.RelatedElement
        {
            get { return this.RelatedElement; }
            set { this.RelatedElement = value; }
        }
        #endregion

        #region IElement Members

        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }
        #endregion

        #region IParameterableElement Members

        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
        public ITemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return this.OwningTemplateParameter; }
            set { this.OwningTemplateParameter = value; }
        }
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return this.TemplateParameter; }
            set { this.TemplateParameter = value; }
        }
        #endregion

        #region INamedElement Members

        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }
        string INamedElement.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }
        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }
        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }
        /// <summary>
        /// Backed by the same field as the public Visibility, so a change made through
        /// INamedElement is also seen through IRelationship.
        /// </summary>
        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }
        #endregion

        /// <summary>
        /// Writes the base content first, then each property under the same XML name that
        /// LoadContent reads it from. Single references are written only when non-null and when the
        /// object implements IXmiElement, because the cast yields null otherwise and the ?.
        /// operator skips the call.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);

            SaveArray(xw, "client", this.Client);
            SaveArray(xw, "supplier", this.Supplier);
            SaveArray(xw, "source", this.Source);
            SaveArray(xw, "target", this.Target);
            // A null Visibility writes nothing at all for this property.
            this.Visibility?.Save(xw, "visibility");
            SaveArray(xw, "relatedElement", this.RelatedElement);
            SaveArray(xw, "ownedComment", this.OwnedComment);
            SaveArray(xw, "ownedElement", this.OwnedElement);
            (this.Owner as IXmiElement)?.Save(xw, "owner");
            (this.OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
            (this.TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", this.ClientDependency);
            (this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (this.Namespace as IXmiElement)?.Save(xw, "namespace");
            // QualifiedName is written as a child element, not an attribute, and only when
            // non-null; an empty string still produces an empty element.
            if (this.QualifiedName != null)
                xw.WriteElementString("qualifiedName", this.QualifiedName);
        }

        /// <summary>
        /// Lists start empty so that a Usage created only as an attribute reference, which never
        /// runs LoadContent, still exposes non-null collections to callers and to SaveArray.
        /// </summary>
        private List<INamedElement> _client = new List<INamedElement>();
        private List<INamedElement> _supplier = new List<INamedElement>();
        private List<IRedefinableElement> _source = new List<IRedefinableElement>();
        private List<IRedefinableElement> _target = new List<IRedefinableElement>();
        /// <summary>
        /// Scalar references start null, and SaveContent skips each of them while they stay null.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;
        private ITemplateParameter _templateParameter;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
    }
}
