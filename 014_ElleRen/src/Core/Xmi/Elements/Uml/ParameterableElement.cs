/*
 * Maps a UML parameterable element between XMI XML and an in-memory element. The Load overloads
 * ask XmiElement.Load first and fall back to building a new ParameterableElement, filled from an
 * attribute reference or from element content. LoadContent reads the base data and then the
 * template parameter, comment, element and owner members, and SaveContent writes them back in that
 * same order after the base.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class ParameterableElement : XmiElement, IParameterableElement
    {
        /// <summary>
        /// This constructor is public and sets no XmiType itself, so the type stays whatever the
        /// base constructor leaves.
        /// </summary>
        public ParameterableElement(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }

        /// <summary>
        /// Returns null for a null parent or when the parent has neither a child element nor an
        /// attribute of that name. An attribute-only match becomes a reference, and a child element
        /// is read as content even if an attribute also exists.
        /// </summary>
        public static IParameterableElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;

            var obj = XmiElement.Load(file, owner, parentXElem, name) as IParameterableElement;
            if (obj == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                obj = new ParameterableElement(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    (obj as ParameterableElement).LoadContent(parentXElem.Element(name));
            }

            return obj;
        }

        /// <summary>
        /// Used where xelem is the element itself, for example one item inside a list, so only the
        /// content path applies.
        /// </summary>
        public static IParameterableElement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;

            var obj = XmiElement.Load(file, owner, xelem) as IParameterableElement;
            if (obj == null)
            {
                obj = new ParameterableElement(file, owner);
                (obj as ParameterableElement).LoadContent(xelem);
            }

            return obj;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;

            base.LoadContent(xelem);

            // The type is written as Uml.TemplateParameter because the bare name would mean this
            // class's TemplateParameter property. Both template parameter members share this
            // loader under different XML names.
            OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            // Lists are replaced by what LoadList returns rather than appended to.
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);

            // A null member is skipped, so an absent template parameter writes no element at all.
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        /// <summary>
        /// The lists start empty so they are non-null before any load, but their setters accept
        /// null.
        /// </summary>
        private ITemplateParameter _owningTemplateParameter;
        public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
        private ITemplateParameter _templateParameter;
        public ITemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        private IRedefinableElement _owner;
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }
    }
}
