/*
 * Models a UML relationship as an XMI element holding its related elements together with its
 * comments, owned elements and owner. The two static Load overloads reuse any IRelationship that
 * XmiElement.Load returns, and otherwise build a Relationship filled either from an attribute
 * reference or by LoadContent. SaveContent writes the same features back under the names
 * LoadContent reads.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Relationship : XmiElement,
        IRelationship
    {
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

        /// <summary>
        /// Sets no XmiType of its own, leaving whatever the base constructor assigns.
        /// </summary>
        public Relationship(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// Returns null when parentXElem is null or has neither a child element nor an attribute
        /// called name. An attribute alone gives a Relationship whose only content is the value
        /// passed to SetReferenceFromAttribute; a child element is parsed in full, even when an
        /// attribute of the same name is also present.
        /// </summary>
        public static IRelationship Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            IRelationship newObj = XmiElement.Load(file, owner, parentXElem, name) as IRelationship;
            if (newObj == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                newObj = new Relationship(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    newObj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Relationship)newObj).LoadContent(parentXElem.Element(name));
                }
            }
            return newObj;
        }

        /// <summary>
        /// For an element the caller has already selected: an IRelationship from XmiElement.Load is
        /// returned unchanged, and otherwise a new Relationship is filled from xelem.
        /// </summary>
        public static IRelationship Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            IRelationship newObj = XmiElement.Load(file, owner, xelem) as IRelationship;
            if (newObj == null)
            {
                newObj = new Relationship(file, owner);
                ((Relationship)newObj).LoadContent(xelem);
            }
            return newObj;
        }

        /// <summary>
        /// A null element leaves all features unchanged. The base loads first, then each list is
        /// replaced by what LoadList builds, so references to the previous lists stop tracking this
        /// object.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            base.LoadContent(xelem);
            RelatedElement = LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes no attribute itself, so order matters only among child elements: base content
        /// first, then related elements, comments and owned elements, and finally the owner, which
        /// is skipped when null.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        //Inherited from Element
        List<IComment> IElement.OwnedComment
        {
            // These explicit IElement members forward to the public properties, so both views
            // share the same fields.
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
    }
}
