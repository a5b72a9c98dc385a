/*
 * Reads and writes a UML template signature as an XMI element. Each static Load overload first
 * asks XmiElement.Load for an existing ITemplateSignature, and only builds a new TemplateSignature
 * when that yields none. A new instance is then either turned into a reference from an attribute
 * value or filled from XML through LoadContent. LoadContent and SaveContent handle the same
 * properties in the same order, so a loaded element writes its fields back in that sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// UML TemplateSignature class.
    /// </summary>
    public class TemplateSignature : XmiElement, ITemplateSignature
    {
        #region Private Field Definitions

        /// <summary>
        /// Starts as an empty list so the property is non-null before LoadContent runs; LoadContent
        /// later replaces it with whatever LoadList returns.
        /// </summary>
        private List<ITemplateParameter> _ownedParameter =
            new List<ITemplateParameter>();
        private List<ITemplateParameter> _parameter =
            new List<ITemplateParameter>();
        /// <summary>
        /// No initializer, so this stays null until loaded or set; SaveContent writes nothing for
        /// it while it is null.
        /// </summary>
        private ITemplateableElement _template;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the ownedParameter.
        /// </summary>
        public List<ITemplateParameter> OwnedParameter
        {
            get { return _ownedParameter; }
            set { _ownedParameter = value; }
        }
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        public List<ITemplateParameter> Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        /// <summary>
        /// Gets or sets the template.
        /// </summary>
        public ITemplateableElement Template
        {
            get { return _template; }
            set { _template = value; }
        }
        /// <summary>
        /// Gets or sets the ownedComment.
        /// </summary>
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }
        /// <summary>
        /// Gets or sets the ownedElement.
        /// </summary>
        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }
        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <inheritdoc/>
        List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }
        /// <inheritdoc/>
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }
        /// <inheritdoc/>
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the TemplateSignature class.
        /// </summary>
        /// <param name="file">The file for the element.</param>
        /// <param name="parent">The parent element.</param>
        internal TemplateSignature(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its XMI type once the base constructor has stored the file
            // and parent.
            XmiType = XmiType.UmlTemplateSignature;
        }
        
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Loads an element from its XElement content.
        /// </summary>
        /// <param name="file">The file being loaded.</param>
        /// <param name="owner">The parenting XmiElement object.</param>
        /// <param name="parentXElem">The parent XML element.</param>
        /// <param name="name">The name of the element to load.</param>
        public static ITemplateSignature? Load(XmiFile file, XmiElement? owner, 
            XElement? parentXElem, string name)
        {
            // A missing parent element gives null without calling XmiElement.Load.
            if (parentXElem == null) { return null; }

            // The as-cast also yields null when the base loader returns an element of some other
            // type, and that case falls through to building a new TemplateSignature.
            ITemplateSignature? ret =
                XmiElement.Load(file, owner, parentXElem, name) as ITemplateSignature;
            if (ret == null)
            {
                // Neither a child element nor an attribute carries the name, so there is nothing
                // to load and null is returned.
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                { return null; }

                // The instance is created before the branch below decides whether it becomes a
                // reference or gets full content.
                ret = new TemplateSignature(file, owner);

                //If only the id was specified...
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) != null)
                {
                    // Attribute-only case: for a name of "signature", a parent with signature="x1"
                    // and no signature child stores "x1" as a reference. A signature child element
                    // takes the else branch, even when the attribute is also present.
                    ret.SetReferenceFromAttribute(
                        parentXElem.Attribute(name).GetValue());
                }
                else
                { ((TemplateSignature)ret).LoadContent(parentXElem.Element(name)); }
            }

            return ret;
        }
        /// <summary>
        /// Loads an element from its XElement content.
        /// </summary>
        /// <param name="file">The file being loaded.</param>
        /// <param name="owner">The parenting XmiElement object.</param>
        /// <param name="xelem">The XML element to load.</param>
        public static ITemplateSignature? Load(XmiFile file, XmiElement? owner,
            XElement? xelem)
        {
            // A null element returns null before any lookup.
            if (xelem == null) { return null; }

            // As in the named overload, the base loader is tried first, and a result of another
            // type counts as not found.
            ITemplateSignature? ret = XmiElement.Load(file, owner, xelem) as ITemplateSignature;
            if (ret == null)
            {
                // Unlike the named overload, no attribute or reference case exists here, because
                // the element itself is always loaded as content.
                ret = new TemplateSignature(file, owner);
                ((TemplateSignature)ret).LoadContent(xelem);
            }

            return ret;
        }
        
        #endregion

        #region Protected Methods
        
        /// <inheritdoc/>
        protected override void LoadContent(XElement? xelem)
        {
            // Guards the null the named Load can pass when an element is absent.
            if (xelem == null) { return; }

            // Base content is loaded first, so shared XMI data is in place before the UML-specific
            // properties are read.
            base.LoadContent(xelem);

            // Owned and non-owned parameters are read from different child names into separate
            // lists, with each child going through TemplateParameter.Load.
            OwnedParameter = XmiElement.LoadList<ITemplateParameter>(
                File, this, xelem, "ownedParameter",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return TemplateParameter.Load(file, parent, elem);
                });
            Parameter = XmiElement.LoadList<ITemplateParameter>(
                File, this, xelem, "parameter",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return TemplateParameter.Load(file, parent, elem);
                });
            // Uses the named overload, so the template may come back as a reference from an
            // attribute, as full content, or as null.
            Template = TemplateableElement.Load(File, this, xelem, "template");
            OwnedComment = XmiElement.LoadList<IComment>(
                File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return Comment.Load(file, parent, elem);
                });
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(
                File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return RedefinableElement.Load(file as XmiFile, parent, elem);
                });
            // Owner is loaded last; the order here matches the write order in SaveContent.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <inheritdoc/>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Base content is written first, matching the read order in LoadContent.
            base.SaveContent(xw);

            // Lists go through SaveArray, while single properties use ?. so a null value writes
            // nothing.
            SaveArray(xw, "ownedParameter", OwnedParameter);
            SaveArray(xw, "parameter", Parameter);
            Template?.Save(xw, "template");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion
    }
}
