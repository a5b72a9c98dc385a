using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// UML TemplateParameterSubstitution class.
    /// </summary>
    public class TemplateParameterSubstitution : XmiElement, ITemplateParameterSubstitution
    {
        #region Private Field Definitions

        /// <summary>
        /// Like TemplateParameter, single-valued members stay null until loaded, and null ones are
        /// left out on save.
        /// </summary>
        private IParameterableElement _actual;
        private ITemplateParameter _formal;
        private IParameterableElement _ownedActual;
        private ITemplateBinding _templateBinding;
        private IRedefinableElement _owner;
        /// <summary>
        /// Starting the lists empty means SaveArray always receives a list, even for an instance
        /// that was never loaded.
        /// </summary>
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the actual.
        /// </summary>
        public IParameterableElement Actual
        {
            get { return _actual; }
            set { _actual = value; }
        }
        /// <summary>
        /// Gets or sets the formal.
        /// </summary>
        public ITemplateParameter Formal
        {
            get { return _formal; }
            set { _formal = value; }
        }
        /// <summary>
        /// Gets or sets the ownedActual.
        /// </summary>
        public IParameterableElement OwnedActual
        {
            get { return _ownedActual; }
            set { _ownedActual = value; }
        }
        /// <summary>
        /// Gets or sets the templateBinding.
        /// </summary>
        public ITemplateBinding TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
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
            // These explicit IElement members pass straight through to the public properties, so
            // there is only one set of storage.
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
        /// Creates a new instance of the TemplateParameterSubstitution class.
        /// </summary>
        /// <param name="file">The file for the element.</param>
        /// <param name="parent">The parent element.</param>
        internal TemplateParameterSubstitution(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // The kind tag is set in the constructor, so reference-only instances created by Load
            // carry it as well.
            XmiType = XmiType.UmlTemplateParameterSubstitution;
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
        public static ITemplateParameterSubstitution? Load(XmiFile file, XmiElement? owner,
            XElement? parentXElem, string name)
        {
            if (parentXElem == null) { return null; }

            // A result from the shared loader is used as long as it casts to
            // ITemplateParameterSubstitution. Otherwise one is built from this parent's child
            // element or attribute.
            ITemplateParameterSubstitution? ret =
                XmiElement.Load(file, owner, parentXElem, name)
                as ITemplateParameterSubstitution;
            if (ret == null)
            {
                // Returning null here keeps an absent property null instead of producing an empty
                // substitution.
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                { return null; }

                ret = new TemplateParameterSubstitution(file, owner);

                //If only the id was specified...
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) != null)
                {
                    // Only the attribute is present, so its value is taken as an id reference and
                    // the instance's content is never loaded. A child element with the same name
                    // takes precedence over the attribute.
                    ret.SetReferenceFromAttribute(
                        parentXElem.Attribute(name).GetValue());
                }
                else
                { ((TemplateParameterSubstitution)ret)
                        .LoadContent(parentXElem.Element(name)); }
            }

            return ret;
        }
        /// <summary>
        /// Loads an element from its XElement content.
        /// </summary>
        /// <param name="file">The file being loaded.</param>
        /// <param name="owner">The parenting XmiElement object.</param>
        /// <param name="xelem">The XML element to load.</param>
        public static ITemplateParameterSubstitution? Load(XmiFile file,
            XmiElement? owner, XElement? xelem)
        {
            if (xelem == null) { return null; }

            // This overload receives the element itself, so only a full inline definition can come
            // through it.
            ITemplateParameterSubstitution? ret = XmiElement.Load(file, owner, xelem)
                as ITemplateParameterSubstitution;
            if (ret == null)
            {
                ret = new TemplateParameterSubstitution(file, owner);
                ((TemplateParameterSubstitution)ret).LoadContent(xelem);
            }

            return ret;
        }
        
        #endregion

        #region Protected Methods
        
        /// <inheritdoc/>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null) { return; }

            base.LoadContent(xelem);

            Actual = ParameterableElement.Load(File, this, xelem, "actual");
            // Formal goes through TemplateParameter.Load, so it may be a full inline parameter or
            // just an id reference.
            Formal = TemplateParameter.Load(File, this, xelem, "formal");
            OwnedActual = ParameterableElement.Load(File, this, xelem, "ownedActual");
            // The qualifier is needed because, inside this class, a bare TemplateBinding would
            // bind to the property of that name rather than the type.
            TemplateBinding = Uml.TemplateBinding.Load(File, this, xelem, "templateBinding");
            OwnedComment = XmiElement.LoadList<IComment>(
                File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return Comment.Load(file, parent, elem);
                });
            // The list loader is handed this instance as parent, so each owned element is created
            // under the substitution.
            OwnedElement = XmiElement.LoadList<IRedefinableElement>(
                File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, XElement elem) =>
                {
                    return RedefinableElement.Load(file, parent, elem);
                });
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        /// <inheritdoc/>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The write order matches the read order in LoadContent. Absent single values are
            // skipped, and the lists go through SaveArray.
            base.SaveContent(xw);

            Actual?.Save(xw, "actual");
            Formal?.Save(xw, "formal");
            OwnedActual?.Save(xw, "ownedActual");
            TemplateBinding?.Save(xw, "templateBinding");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion
    }
}
