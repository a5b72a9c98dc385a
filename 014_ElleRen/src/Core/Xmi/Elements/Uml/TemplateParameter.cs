using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// UML TemplateParameter class.
    /// </summary>
    public class TemplateParameter : XmiElement, ITemplateParameter
    {
        #region Private Field Definitions

        /// <summary>
        /// Single-valued members stay null until LoadContent finds them. A null one is skipped on
        /// save rather than written out empty.
        /// </summary>
        private IParameterableElement _default;
        private IParameterableElement _ownedDefault;
        private IParameterableElement _ownedParameteredElement;
        private IParameterableElement _parameteredElement;
        private ITemplateSignature _signature;
        private IRedefinableElement _owner;
        /// <summary>
        /// The lists start empty, so an instance built without loading still saves both collections
        /// without hitting a null.
        /// </summary>
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the default.
        /// </summary>
        public IParameterableElement Default
        {
            get { return _default; }
            set { _default = value; }
        }
        /// <summary>
        /// Gets or sets the ownedDefault.
        /// </summary>
        public IParameterableElement OwnedDefault
        {
            get { return _ownedDefault; }
            set { _ownedDefault = value; }
        }
        /// <summary>
        /// Gets or sets the ownedParameteredElement.
        /// </summary>
        public IParameterableElement OwnedParameteredElement
        {
            get { return _ownedParameteredElement; }
            set { _ownedParameteredElement = value; }
        }
        /// <summary>
        /// Gets or sets the parameteredElement.
        /// </summary>
        public IParameterableElement ParameteredElement
        {
            get { return _parameteredElement; }
            set { _parameteredElement = value; }
        }
        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        public ITemplateSignature Signature
        {
            get { return _signature; }
            set { _signature = value; }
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
            // The explicit IElement members forward to the public properties, so both views read
            // and write the same fields.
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
        /// Creates a new instance of the TemplateParameter class.
        /// </summary>
        /// <param name="file">The file for the element.</param>
        /// <param name="parent">The parent element.</param>
        internal TemplateParameter(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its UML kind. Every path that creates one goes through this
            // constructor, including a bare id reference.
            XmiType = XmiType.UmlTemplateParameter;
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
        public static ITemplateParameter? Load(XmiFile file, XmiElement? owner,
            XElement? parentXElem, string name)
        {
            if (parentXElem == null) { return null; }

            // The shared loader gets the first try. A new instance is built here only when it
            // returns nothing usable as an ITemplateParameter.
            ITemplateParameter? ret =
                XmiElement.Load(file, owner, parentXElem, name) as ITemplateParameter;
            if (ret == null)
            {
                // With neither a child element nor an attribute under this name, the property is
                // absent, so null is returned and nothing is created.
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                { return null; }

                ret = new TemplateParameter(file, owner);

                //If only the id was specified...
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) != null)
                {
                    // An attribute carries only the id of an element defined elsewhere, so the new
                    // instance stands as a reference and no content is read. If both a child
                    // element and an attribute are present, the child wins and is loaded in full.
                    ret.SetReferenceFromAttribute(
                        parentXElem.Attribute(name).GetValue());
                }
                else
                { ((TemplateParameter)ret).LoadContent(parentXElem.Element(name)); }
            }

            return ret;
        }
        /// <summary>
        /// Loads an element from its XElement content.
        /// </summary>
        /// <param name="file">The file being loaded.</param>
        /// <param name="owner">The parenting XmiElement object.</param>
        /// <param name="xelem">The XML element to load.</param>
        public static ITemplateParameter? Load(XmiFile file, XmiElement? owner,
            XElement? xelem)
        {
            if (xelem == null) { return null; }

            // Here xelem is the element itself rather than its parent, so there is no
            // reference-by-id case to handle.
            ITemplateParameter? ret = XmiElement.Load(file, owner, xelem) as ITemplateParameter;
            if (ret == null)
            {
                ret = new TemplateParameter(file, owner);
                ((TemplateParameter)ret).LoadContent(xelem);
            }

            return ret;
        }
        
        #endregion

        #region Protected Methods
        
        /// <inheritdoc/>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null) { return; }

            // Base content is read before the UML members, mirroring the order SaveContent writes
            // them.
            base.LoadContent(xelem);

            // Each member is reassigned on every load. A name missing from xelem makes its loader
            // return null, which overwrites any earlier value.
            Default = ParameterableElement.Load(File, this, xelem, "default");
            OwnedDefault = ParameterableElement.Load(File, this, xelem, "ownedDefault");
            OwnedParameteredElement =
                ParameterableElement.Load(File, this, xelem, "ownedParameteredElement");
            ParameteredElement = ParameterableElement.Load(File, this, xelem, "parameteredElement");
            Signature = TemplateSignature.Load(File, this, xelem, "signature");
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
            // Owner is read from the "owner" entry with this instance as parent. It does not come
            // from the parent given to the constructor.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <inheritdoc/>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Members are written in the same order LoadContent reads them. The null-conditional
            // calls leave out absent members entirely instead of emitting empty elements.
            base.SaveContent(xw);

            Default?.Save(xw, "default");
            OwnedDefault?.Save(xw, "ownedDefault");
            OwnedParameteredElement?.Save(xw, "ownedParameteredElement");
            ParameteredElement?.Save(xw, "parameteredElement");
            Signature?.Save(xw, "signature");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion
    }
}
