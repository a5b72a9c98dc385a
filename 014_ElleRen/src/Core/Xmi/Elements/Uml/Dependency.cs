/*
 * Models a UML dependency as an XMI element. It holds its client and supplier named elements, the
 * source, target and related element lists, its template parameter links and its named-element
 * data. Instances come from the static Load overloads. These reuse an IDependency from
 * XmiElement.Load, or else build a new Dependency and either pass an attribute value to
 * SetReferenceFromAttribute or run LoadContent on the child element. LoadContent reads every
 * property by XMI name after the base loader, and SaveContent writes them back in the same order
 * after the base writer. ClientDependency is itself a list of dependencies, so loading it calls
 * back into this type's Load.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Dependency : XmiElement, IDependency
    {
        /// <summary>
        /// Client and Supplier are filled from the client and supplier entries, one
        /// NamedElement.Load per item. Source, Target and RelatedElement are separate lists that
        /// are loaded on their own, not derived from these two.
        /// </summary>
        public List<INamedElement> Client
        {
            get { return _client; }
            set { _client = value; }
        }

        public List<INamedElement> Supplier
        {
            get { return _supplier; }
            set { _supplier = value; }
        }

        public List<IRedefinableElement> Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public List<IRedefinableElement> Target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Loaded through VisibilityKind.Load like an element reference; SaveContent skips it when
        /// it is null.
        /// </summary>
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        public List<IRedefinableElement> RelatedElement
        {
            get { return _relatedElement; }
            set { _relatedElement = value; }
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
        /// OwningTemplateParameter and TemplateParameter are independent fields, each loaded
        /// through TemplateParameter.Load from its own name. Nothing here keeps them in step.
        /// </summary>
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

        /// <summary>
        /// The explicit interface members forward to the public properties. The
        /// IDirectedRelationship, IRelationship, IElement, IParameterableElement and INamedElement
        /// views therefore share one set of fields.
        /// </summary>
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
            get => Owner;
            set => Owner = value;
        }

        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get => OwningTemplateParameter;
            set => OwningTemplateParameter = value;
        }

        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get => TemplateParameter;
            set => TemplateParameter = value;
        }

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
        /// Name is inherited rather than stored in this class; LoadContent sets it from the name
        /// attribute or element.
        /// </summary>
        System.String INamedElement.Name
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        IStringExpression INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }

        INamespace INamedElement.Namespace
        {
            get => Namespace;
            set => Namespace = value;
        }

        System.String INamedElement.QualifiedName
        {
            get
            {
                return QualifiedName;
            }
            set
            {
                QualifiedName = value;
            }
        }

        VisibilityKind INamedElement.Visibility
        {
            get
            {
                return Visibility;
            }
            set
            {
                Visibility = value;
            }
        }

        /// <summary>
        /// Lists begin empty, so a Dependency that is created but not yet loaded exposes non-null
        /// collections. Single references and QualifiedName begin as null.
        /// </summary>
        List<INamedElement> _client = new List<INamedElement>();
        List<INamedElement> _supplier = new List<INamedElement>();
        List<IRedefinableElement> _source = new List<IRedefinableElement>();
        List<IRedefinableElement> _target = new List<IRedefinableElement>();
        VisibilityKind _visibility;
        List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
        List<IComment> _ownedComment = new List<IComment>();
        List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        IRedefinableElement _owner;
        ITemplateParameter _owningTemplateParameter;
        ITemplateParameter _templateParameter;
        List<IDependency> _clientDependency = new List<IDependency>();
        IStringExpression _nameExpression;
        INamespace _namespace;
        string _qualifiedName;

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances through Load.
        /// The XmiType tag marks the element as UmlDependency.
        /// </summary>
        internal Dependency(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = global::ElleRen.Core.Xmi.Elements.XmiType.UmlDependency;
        }

        /// <summary>
        /// Loads the dependency stored under name on parentXElem. Example: the parent has a child
        /// element of that name and also an attribute of that name, and XmiElement.Load gives no
        /// IDependency. The child wins, and LoadContent reads it while the attribute is ignored.
        /// </summary>
        public static IDependency Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            // A result that is not an IDependency turns into null here and is replaced by a newly
            // built instance. A matching result is returned without being loaded again.
            IDependency loadedElement = XmiElement.Load(file, owner, parentXElem, name) as IDependency;
            if (loadedElement == null)
            {
                // When neither a child element nor an attribute has this name, the method returns
                // null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                loadedElement = new Dependency(file, owner);

                // The attribute path applies only when there is no child element. It passes the
                // attribute value to SetReferenceFromAttribute and skips LoadContent.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    loadedElement.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Dependency)loadedElement).LoadContent(parentXElem.Element(name));
                }
            }

            return loadedElement;
        }

        /// <summary>
        /// This overload is used by LoadList factories, including the one for ClientDependency in
        /// this class. It has no attribute case: a newly built instance always runs LoadContent on
        /// xelem.
        /// </summary>
        public static IDependency Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IDependency loadedElement = XmiElement.Load(file, owner, xelem) as IDependency;
            if (loadedElement == null)
            {
                loadedElement = new Dependency(file, owner);

                ((Dependency)loadedElement).LoadContent(xelem);
            }

            return loadedElement;
        }

        /// <summary>
        /// After base.LoadContent, each property is replaced from its XMI name. Entries that are
        /// absent are handled by the called loaders, and a null xelem changes nothing.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            Client = XmiElement.LoadList<INamedElement>(File, this, xelem, "client", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            Supplier = XmiElement.LoadList<INamedElement>(File, this, xelem, "supplier", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
            Source = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "source", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Target = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "target", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            RelatedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = global::ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = global::ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            // Each nested dependency is built by this same class through the three-argument Load,
            // so dependencies that list further client dependencies are loaded recursively.
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = global::ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            // Accepts the value as an attribute or an element, which covers the element form that
            // SaveContent writes.
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        }

        /// <summary>
        /// Starts with base.SaveContent because this method writes no attributes of its own.
        /// Everything after it is child content: every list goes to SaveArray, and single
        /// references are written only when they are non-null.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);

            SaveArray(xw, "client", Client);
            SaveArray(xw, "supplier", Supplier);
            SaveArray(xw, "source", Source);
            SaveArray(xw, "target", Target);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Only a null QualifiedName is left out; any other value, empty included, becomes a
            // qualifiedName element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
        }
    }
}
