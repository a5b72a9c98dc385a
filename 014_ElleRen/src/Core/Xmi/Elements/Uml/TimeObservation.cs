/*
 * Models a UML time observation as an XMI element. It holds an observed event and a firstEvent
 * flag, along with the named-element, ownership and template-parameter properties. Construction
 * follows the same path as TimeInterval: the static Load methods try the shared XmiElement loader,
 * then either record a reference taken from an attribute or build a new TimeObservation and fill
 * it through LoadContent. SaveContent writes firstEvent as an attribute of the current element and
 * the rest as content after the base output, so the order of its calls matters. The explicit
 * interface members forward to the public properties, so every view of the object shares one set
 * of fields.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class TimeObservation : XmiElement, ITimeObservation
    {
        /// <summary>
        /// The observed event, loaded as any INamedElement; null when the XML has none.
        /// </summary>
        private INamedElement _event = null;
        public INamedElement Event
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// Starts as true; LoadContent passes the same true to GetBoolean, and SaveContent writes
        /// the flag whatever its value.
        /// </summary>
        private bool _firstEvent = true;
        public bool FirstEvent
        {
            get { return _firstEvent; }
            set { _firstEvent = value; }
        }

        /// <summary>
        /// Like the other single-valued properties, these stay null unless LoadContent finds a
        /// matching attribute or element.
        /// </summary>
        private VisibilityKind _visibility = null;
        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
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
        /// The list setters and LoadContent replace the whole list, so a list reference taken
        /// before a load does not see the loaded items.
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
        /// Forwards to the Name inherited from XmiElement, since this class declares no Name of its
        /// own.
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

        /// <summary>
        /// Internal so that instances are made through the Load methods; the XmiType tag marks the
        /// element kind for the shared XmiElement code.
        /// </summary>
        internal TimeObservation(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlTimeObservation;
        }

        /// <summary>
        /// Returns null when parentXElem is null or has neither a child element nor an attribute
        /// called name, so absent members load as null.
        /// </summary>
        public static ITimeObservation Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // A result from the shared loader that is not an ITimeObservation is treated the same
            // as no result.
            ITimeObservation elem = XmiElement.Load(file, owner, parentXElem, name) as ITimeObservation;
            if (elem == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                elem = new TimeObservation(file, owner);
                // An attribute with no child element of the same name is kept as a reference; if
                // both exist, the child element is loaded as full content instead.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                {
                    elem.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((TimeObservation)elem).LoadContent(parentXElem.Element(name));
                }
            }
            return elem;
        }

        /// <summary>
        /// Used when xelem is the observation element itself, as for list items, so there is no
        /// name lookup or reference path.
        /// </summary>
        public static ITimeObservation Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            ITimeObservation elem = XmiElement.Load(file, owner, xelem) as ITimeObservation;
            if (elem == null)
            {
                elem = new TimeObservation(file, owner);
                ((TimeObservation)elem).LoadContent(xelem);
            }
            return elem;
        }

        /// <summary>
        /// Fills the properties from xelem with this instance as owner; a null xelem returns early
        /// and leaves the defaults, including FirstEvent true.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            // The base content is read first, matching the order used by SaveContent.
            base.LoadContent(xelem);

            this.Event = ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(File, this, xelem, "event");
            // firstEvent may be an attribute or a child element; the true argument matches the
            // field's default.
            FirstEvent = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "firstEvent"), true);
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are plain strings read from either an attribute or a child
            // element of that name.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes this observation's attributes and child content into the element already open on
        /// the writer.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only before any content of the open element, so
            // firstEvent must be written before base.SaveContent and the child elements; moving it
            // later makes the writer throw.
            xw.WriteAttributeString("firstEvent", GarreTix.Common.Utils.XmlUtils.BooleanToString(_firstEvent));

            base.SaveContent(xw);

            // Null single-valued properties are skipped, so an unset event or template parameter
            // writes no element.
            this.Event?.Save(xw, "event");
            Visibility?.Save(xw, "visibility");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            this.TemplateParameter?.Save(xw, "templateParameter");
            // Lists go to SaveArray whether they are empty or not.
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            this.Namespace?.Save(xw, "namespace");
            // QualifiedName is saved as a child element even when it was read from an attribute.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
    }
}
