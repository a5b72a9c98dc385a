/*
 * Models a UML Expression element that is read from and written back to an XMI file. Each static
 * Load method first takes whatever XmiElement.Load returns. If that is not an IExpression, it
 * builds a new Expression that fills itself through LoadContent, or only stores a reference.
 * SaveContent writes the same fields back as child elements after the base class content. The
 * explicit interface members forward to the public auto-properties, so the class view and every
 * interface view share one set of values.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;


namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Expression : XmiElement, IExpression
    {
        /// <summary>
        /// Starts as an empty list, so a new Expression has no null operand list; LoadContent
        /// replaces it with the list LoadList builds from the "operand" entries.
        /// </summary>
        public List<IValueSpecification> Operand
        {
            get;
            set;
        } = new();

        public string? Symbol
        {
            get;
            set;
        }

        public IType? Type
        {
            get;
            set;
        }

        public VisibilityKind? Visibility
        {
            get;
            set;
        }

        public List<IDependency>? ClientDependency
        {
            get;
            set;
        } = new();

        #region IXmiElement
        /// <summary>
        /// Internal, so instances come from the Load methods or other code in this assembly;
        /// XmiType is set here so the base tag reads UmlExpression before any content is loaded.
        /// </summary>
        internal Expression(XmiFile file, XmiElement? parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlExpression;
        }

        /// <summary>
        /// Loads the property called name from a parent element. XmiElement.Load is tried first,
        /// and any result that is not an IExpression counts as null here. Only then is the parent
        /// searched for a child element or an attribute of that name, and null is returned when
        /// both are missing.
        /// </summary>
        public static IExpression? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            IExpression? elem = XmiElement.Load(file, owner, parentXElem, name) as IExpression;
            if (elem == null)
            {
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
                {
                    return null;
                }

                elem = new Expression(file, owner);

                // A child element wins when both forms exist. When only an attribute is present,
                // for example type="X1", the value "X1" is stored through
                // SetReferenceFromAttribute and no content is loaded.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                {
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)!));

                }
                else
                {
                    ((Expression)elem).LoadContent(parentXElem.Element(name));
                }
            }

            return elem;
        }

        /// <summary>
        /// Loads from the element itself rather than from a named child; a newly built instance
        /// reads its content straight from xelem.
        /// </summary>
        public static IExpression? Load(XmiFile file, XmiElement? owner, XElement? xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            IExpression? elem = XmiElement.Load(file, owner, xelem) as IExpression;
            if (elem == null)
            {
                elem = new Expression(file, owner);
                ((Expression)elem).LoadContent(xelem);
            }

            return elem;
        }

        /// <summary>
        /// Lets the base class read its part first, then assigns every property. Any value set
        /// earlier is replaced by whatever the loaders return, even when the XML lacks that entry.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null)
            {
                return;
            }

            base.LoadContent(xelem);

            // Each "operand" entry goes through ValueSpecification.Load; the null-forgiving
            // operator lets the lambda fit LoadList's non-null element type.
            Operand = LoadList(File, this, xelem, "operand", (XmiFile file, XmiElement? parent, XElement elem) => ValueSpecification.Load(file, parent, elem)!);
            // Symbol, Name and QualifiedName are read by their XMI names through
            // XmlUtils.GetAttributeOrElementValue.
            Symbol = XmlUtils.GetAttributeOrElementValue(xelem, "symbol");
            Type = Uml.Type.Load(File, this, xelem, "type");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement? parent, XElement elem) => Dependency.Load(file, parent, elem)!);
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement? parent, XElement elem) => Comment.Load(file, parent, elem)!);
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement? parent, XElement elem) => RedefinableElement.Load(file, parent, elem)!);
            // Owner comes from an "owner" entry in the XML, not from the owner argument passed to
            // Load.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
        }

        /// <summary>
        /// Writes the base content first, then each property in a fixed order. Null single values
        /// are skipped. Symbol and QualifiedName are written as child elements whichever form they
        /// were read from.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
        
            SaveArray(xw, "operand", Operand);
            if (Symbol != null)
            {
                xw.WriteElementString("symbol", Symbol);
            }
            ((IXmiElement?)Type)?.Save(xw, "type");
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement?)Namespace)?.Save(xw, "namespace");
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement?)Owner)?.Save(xw, "owner");
            ((IXmiElement?)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            ((IXmiElement?)TemplateParameter)?.Save(xw, "templateParameter");
        }
        #endregion

        #region ITypedElement

        /// <summary>
        /// Forwards to the public property, so a value set through ITypedElement and one set on the
        /// class are the same value.
        /// </summary>
        IType? ITypedElement.Type
        {
            get => Type; set => Type = value;
        }

        #endregion

        #region INamedElement

        List<IDependency>? INamedElement.ClientDependency
        {
            get => ClientDependency; set => ClientDependency = value;
        }

        string? INamedElement.Name
        {
            get => Name; set => Name = value;
        }

        IStringExpression? INamedElement.NameExpression
        {
            get => NameExpression; set => NameExpression = value;
        }

        INamespace? INamedElement.Namespace
        {
            get => Namespace; set => Namespace = value;
        }

        string? INamedElement.QualifiedName
        {
            get => QualifiedName; set => QualifiedName = value;
        }

        VisibilityKind? INamedElement.Visibility
        {
            get => Visibility; set => Visibility = value;
        }
        #endregion

        #region IElement

        List<IComment>? IElement.OwnedComment
        {
            get => OwnedComment; set => OwnedComment = value;
        }

        List<IRedefinableElement>? IElement.OwnedElement
        {
            get => OwnedElement; set => OwnedElement = value;
        }

        IRedefinableElement? IElement.Owner
        {
            get => Owner; set => Owner = value;
        }
        #endregion

        #region IParamterableElement

        ITemplateParameter? IParameterableElement.OwningTemplateParameter
        {
            get => OwningTemplateParameter; set => OwningTemplateParameter = value;
        }

        ITemplateParameter? IParameterableElement.TemplateParameter
        {
            get => TemplateParameter; set => TemplateParameter = value;
        }
        #endregion

        #region IExpression
        /// <summary>
        /// These public properties are the storage that the explicit INamedElement, IElement and
        /// IParameterableElement members above forward to.
        /// </summary>
        public IStringExpression? NameExpression
        {
            get;
            set;
        }

        public INamespace? Namespace
        {
            get;
            set;
        }

        public string? QualifiedName
        {
            get;
            set;
        }

        public List<IComment>? OwnedComment
        {
            get;
            set;
        } = new();

        public List<IRedefinableElement>? OwnedElement
        {
            get;
            set;
        } = new();

        public IRedefinableElement? Owner
        {
            get;
            set;
        }

        public ITemplateParameter? OwningTemplateParameter
        {
            get;
            set;
        }

        public ITemplateParameter? TemplateParameter
        {
            get;
            set;
        }
        #endregion
    }
}
