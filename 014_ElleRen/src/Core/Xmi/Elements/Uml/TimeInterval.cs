/*
 * Models a UML time interval as an XMI element. It holds two time expressions as bounds, along
 * with the usual named-element, ownership and template-parameter properties. Instances come from
 * the two static Load methods. Each first tries the shared XmiElement loader, and otherwise builds
 * a new TimeInterval and either records a reference from an attribute or fills it through
 * LoadContent. LoadContent reads every property from XML with this instance as owner, and
 * SaveContent writes them back after the base class's output. The explicit interface members
 * forward to the public properties, so every view of the object shares one set of fields.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class TimeInterval : XmiElement, ITimeInterval
    {
        /// <summary>
        /// Upper bound of the interval, stored as ITimeExpression even though IInterval exposes it
        /// as the wider IValueSpecification; stays null when the XML has no max.
        /// </summary>
        private ITimeExpression _max = null;
        public ITimeExpression Max
        {
            get { return _max; }
            set { _max = value; }
        }

        private ITimeExpression _min = null;
        public ITimeExpression Min
        {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// Type is qualified with this wherever it is used because a class named Type is also
        /// referenced in this namespace.
        /// </summary>
        private IType _type = null;
        public IType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private VisibilityKind _visibility = null;
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>
        /// The collection properties start as empty lists, but their setters and LoadContent
        /// replace the whole list rather than adding to it, so a list reference held elsewhere can
        /// go stale after a load.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        private IStringExpression _nameExpression = null;
        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        private INamespace _namespace = null;
        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        private string _qualifiedName = null;
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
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

        private IRedefinableElement _owner = null;
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        private ITemplateParameter _owningTemplateParameter = null;
        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        private ITemplateParameter _templateParameter = null;
        public ITemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }

        /// <summary>
        /// The IInterval setters cast to ITimeExpression, so assigning any other
        /// IValueSpecification through the interface throws InvalidCastException; null passes the
        /// cast and clears the bound.
        /// </summary>
        IValueSpecification IInterval.Max
        {
            get { return Max; }
            set { Max = (ITimeExpression)value; }
        }

        IValueSpecification IInterval.Min
        {
            get { return Min; }
            set { Min = (ITimeExpression)value; }
        }

        IType ITypedElement.Type
        {
            get { return this.Type; }
            set { this.Type = value; }
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Name is not declared in this class, so this forwards to the Name inherited from
        /// XmiElement.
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

        /// <summary>
        /// Internal so that elements are made through the Load methods; the XmiType tag set here
        /// identifies the element kind to the shared XmiElement code.
        /// </summary>
        internal TimeInterval(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlTimeInterval;
        }

        /// <summary>
        /// Loads the member called name from parentXElem, and returns null when parentXElem is null
        /// or has neither a child element nor an attribute of that name.
        /// </summary>
        public static ITimeInterval Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // The shared loader is tried first; any result that is not an ITimeInterval becomes
            // null here and falls through to building a new instance.
            ITimeInterval elem = XmiElement.Load(file, owner, parentXElem, name) as ITimeInterval;
            if (elem == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                elem = new TimeInterval(file, owner);
                // An attribute alone is treated as a reference to another element rather than
                // inline content; when both an attribute and a child element exist, the child
                // element wins and is parsed in full.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                {
                    elem.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((TimeInterval)elem).LoadContent(parentXElem.Element(name));
                }
            }
            return elem;
        }

        /// <summary>
        /// Loads from an element that already is the time interval itself, as used for list items,
        /// so no name lookup or reference handling is needed.
        /// </summary>
        public static ITimeInterval Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            ITimeInterval elem = XmiElement.Load(file, owner, xelem) as ITimeInterval;
            if (elem == null)
            {
                elem = new TimeInterval(file, owner);
                ((TimeInterval)elem).LoadContent(xelem);
            }
            return elem;
        }

        /// <summary>
        /// Reads every property from xelem, with this instance as owner of the loaded children; a
        /// null xelem leaves the object untouched.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            // Base content is read before the UML properties, matching SaveContent, which also
            // writes the base first.
            base.LoadContent(xelem);

            Max = TimeExpression.Load(File, this, xelem, "max");
            Min = TimeExpression.Load(File, this, xelem, "min");
            this.Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings read from either an attribute or a child
            // element of that name, so both XML forms load.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        }

        /// <summary>
        /// Writes only child content for this element; each single-valued property is skipped when
        /// null, so an unset bound produces no max or min element.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);

            Max?.Save(xw, "max");
            Min?.Save(xw, "min");
            this.Type?.Save(xw, "type");
            Visibility?.Save(xw, "visibility");
            // The list properties are always handed to SaveArray, whether they are empty or not.
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            this.Namespace?.Save(xw, "namespace");
            // QualifiedName is written as a child element even when LoadContent read it from an
            // attribute.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            this.TemplateParameter?.Save(xw, "templateParameter");
        }
    }
}
