/*
 * Represents a UML image that is read from and written to XMI. It holds content, format and
 * location strings, plus owned comments, owned elements and an owner. The Load overloads reuse
 * what XmiElement.Load resolves or build a new instance. A new instance is filled as a reference
 * from an attribute, or from a child element; LoadContent and SaveContent run the base version
 * first and then this class's members.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// image of a model element
    /// 
    /// </summary>
    public class Image : XmiElement, IImage
    {
        #region Private Members

        private string _content;
        private string _format;
        private string _location;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Internal constructor that only tags the instance as UmlImage; members are filled later
        /// by LoadContent or the setters.
        /// </summary>
        internal Image(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlImage;
        }

        #endregion Constructors

        #region Properties

        public string Content { get => _content; set => _content = value; }

        public string Format { get => _format; set => _format = value; }

        public string Location { get => _location; set => _location = value; }

        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        /// <summary>
        /// Explicit IElement members forward to the public properties, so both views share the same
        /// fields.
        /// </summary>
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Resolves a member called name under parentXElem. The result is null when the parent is
        /// null, or when it has neither a child element nor an attribute of that name. An attribute
        /// alone gives a reference built from its value. Otherwise the child element is parsed in
        /// full, and it wins when both forms are present.
        /// </summary>
        public new static IImage Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            IImage ret = XmiElement.Load(file, owner, parentXElem, name) as IImage;

            if (ret == null)
            {
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                    return null;
                else
                {
                    ret = new Image(file, owner);
                    if (parentXElem.Element(name) == null &&
                        parentXElem.Attribute(name) != null)
                    {
                        ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                        ((Image)ret).LoadContent(parentXElem.Element(name));
                }
            }

            return ret;
        }

        /// <summary>
        /// Used when xelem is the image itself: when the base lookup gives nothing of type IImage,
        /// a new instance is always parsed from xelem.
        /// </summary>
        public new static IImage Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IImage ret = XmiElement.Load(file, owner, xelem) as IImage;

            if (ret == null)
            {
                ret = new Image(file, owner);
                ((Image)ret).LoadContent(xelem);
            }

            return ret;
        }

        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            // Each string may come from an attribute or from a child element with that name.
            Content = XmlUtils.GetAttributeOrElementValue(xelem, "content");
            Format = XmlUtils.GetAttributeOrElementValue(xelem, "format");
            Location = XmlUtils.GetAttributeOrElementValue(xelem, "location");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem) as IRedefinableElement);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Base content first, then the members in load order; null strings and a null owner are
        /// left out.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);

            // Strings are always written as child elements, whatever form they were read in, so an
            // attribute on input becomes an element on output.
            if (Content != null)
                xw.WriteElementString("content", Content);
            if (Format != null)
                xw.WriteElementString("format", Format);
            if (Location != null)
                xw.WriteElementString("location", Location);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion Methods
    }
}
