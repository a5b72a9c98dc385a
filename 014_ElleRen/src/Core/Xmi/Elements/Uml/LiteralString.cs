/*
 * Represents a string literal in an XMI model. It is built from XML by the static Load overloads,
 * filled by LoadContent and written back by SaveContent. Each Load first asks XmiElement.Load for
 * an element and creates a new LiteralString only when that lookup gives nothing castable to
 * ILiteralString. A new instance is either made a reference from an attribute value or filled from
 * a child element, never both. The public properties and the explicit interface members share the
 * same backing fields, so a value set through one is seen through the other.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Defined as sequence of character with an optional language specification.
    /// </summary>    
    public class LiteralString : XmiElement, ILiteralString
    {
        #region Fields
        /// <summary>
        /// Text of the literal. It stays null until LoadContent assigns it, and SaveContent writes
        /// no value element while it is null.
        /// </summary>
        private string _value;
        private IType _type;
        /// <summary>
        /// The list fields start empty, so a fresh instance can be appended to or saved before any
        /// load. LoadContent then replaces each list with the one LoadList builds.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private ITemplateParameter _owningTemplateParameter;
        private ITemplateParameter _templateParameter;
        #endregion
        #region Properties
        #region Public Properties

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        public IType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// An auto-property, so it has no field above; both it and INamedElement.Visibility use its
        /// automatic storage.
        /// </summary>
        public VisibilityKind Visibility { get; set; }
        /// <summary>
        /// The setter swaps the whole list instance. Code still holding the old list will not see
        /// items added through this property afterwards.
        /// </summary>
        public List<IDependency> ClientDependency
        {
            get
            {
                return _clientDependency;
            }
            set
            {
                _clientDependency = value;
            }
        }
        public IStringExpression NameExpression
        {
            get
            {
                return _nameExpression;
            }
            set
            {
                _nameExpression = value;
            }
        }
        public INamespace Namespace
        {
            get
            {
                return _namespace;
            }
            set
            {
                _namespace = value;
            }
        }
        public string QualifiedName
        {
            get
            {
                return _qualifiedName;
            }
            set
            {
                _qualifiedName = value;
            }
        }
        public List<IComment> OwnedComment
        {
            get
            {
                return _ownedComment;
            }
            set
            {
                _ownedComment = value;
            }
        }
        public List<IRedefinableElement> OwnedElement
        {
            get
            {
                return _ownedElement;
            }
            set
            {
                _ownedElement = value;
            }
        }
        public IRedefinableElement Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
        public ITemplateParameter OwningTemplateParameter
        {
            get
            {
                return _owningTemplateParameter;
            }
            set
            {
                _owningTemplateParameter = value;
            }
        }
        public ITemplateParameter TemplateParameter
        {
            get
            {
                return _templateParameter;
            }
            set
            {
                _templateParameter = value;
            }
        }
        #endregion
        #region Explicitly Implemented Interface Properties

        /// <summary>
        /// Each explicitly implemented member below only forwards to the matching public member, so
        /// callers holding an interface type and callers holding LiteralString read and write
        /// identical state.
        /// </summary>
        IType ITypedElement.Type
        {
            get
            {
                return this.Type;
            }
            set
            {
                this.Type = value;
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
        List<IDependency> INamedElement.ClientDependency
        {
            get
            {
                return ClientDependency;
            }
            set
            {
                ClientDependency = value;
            }
        }
        string INamedElement.Name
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
            get
            {
                return NameExpression;
            }
            set
            {
                NameExpression = value;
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
                return QualifiedName;
            }
            set
            {
                QualifiedName = value;
            }
        }
        List<IComment> IElement.OwnedComment
        {
            get
            {
                return OwnedComment;
            }
            set
            {
                OwnedComment = value;
            }
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get
            {
                return OwnedElement;
            }
            set
            {
                OwnedElement = value;
            }
        }
        IRedefinableElement IElement.Owner
        {
            get
            {
                return Owner;
            }
            set
            {
                Owner = value;
            }
        }
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get
            {
                return OwningTemplateParameter;
            }
            set
            {
                OwningTemplateParameter = value;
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
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is internal, so outside this assembly instances come only from the Load
        /// methods. The XmiType tag is set here, so the object is marked as a UML LiteralString
        /// from construction onward.
        /// </summary>
        internal LiteralString(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            this.XmiType = XmiType.UmlLiteralString;
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Resolves the member called name under parentXElem, and a null parent gives null. If
        /// XmiElement.Load yields an ILiteralString, that instance is returned without reloading.
        /// Otherwise a child element or an attribute with that name decides what is built.
        /// </summary>
        public static ILiteralString Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            ILiteralString result = XmiElement.Load(file, owner, parentXElem, name) as ILiteralString;
            if (result == null)
            {
                // Neither a child element nor an attribute carries the name, so null is returned
                // rather than an empty literal.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                result = new LiteralString(file, owner);
                // Only the case of an attribute without an element becomes a reference. When both
                // exist, the else branch loads the child element and the attribute is ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // The attribute text is passed to SetReferenceFromAttribute, so the new object
                    // points at another element instead of holding its own content.
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((LiteralString)result).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }
        /// <summary>
        /// Loads straight from xelem instead of from a named member of a parent. A null element
        /// gives null, and an ILiteralString found by XmiElement.Load is returned without calling
        /// LoadContent.
        /// </summary>
        public static ILiteralString Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            ILiteralString result = XmiElement.Load(file, owner, xelem) as ILiteralString;
            if (result == null)
            {
                result = new LiteralString(file, owner);
                ((LiteralString)result).LoadContent(xelem);
            }
            return result;
        }
        #endregion
        #region Load/Save

        /// <summary>
        /// Runs base.LoadContent and then reads each member of this class from xelem. Every typed
        /// member is delegated to that type's own Load with this object passed as owner, so nested
        /// elements are parented to this literal.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);
            Value = XmlUtils.GetAttributeOrElementValue(xelem, "value");
            Type = Uml.Type.Load(File, this, xelem, "type");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            // The lambda adapts Uml.Dependency.Load to the three-argument shape LoadList takes.
            // Its file and parent come from LoadList and are not captured from this method.
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        }
        /// <summary>
        /// Writes base content first, then this class's members in the order LoadContent reads
        /// them. Null objects are skipped by the null-conditional calls. A non-null member whose
        /// object does not implement IXmiElement makes the cast throw InvalidCastException.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // A null Value writes nothing, but an empty string still writes an empty value
            // element, so null and "" stay distinct on save.
            if (Value != null)
            {
                xw.WriteElementString("value", Value);
            }
            ((IXmiElement)Type)?.Save(xw, "type");
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // Follows the same rule as Value: a null QualifiedName leaves no element, while an
            // empty one writes an empty qualifiedName element.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            ((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
        }
        #endregion

    }
}
