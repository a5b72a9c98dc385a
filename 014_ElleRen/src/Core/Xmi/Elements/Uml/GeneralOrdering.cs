/*
 * Represents a UML general ordering that is read from and written to XMI. It holds the two
 * occurrence specifications it orders, plus named-element data. The static Load overloads either
 * reuse what XmiElement.Load resolves or build a new instance. A new instance is filled as a
 * reference from an attribute, or from a child element through LoadContent. LoadContent and
 * SaveContent each run the base version first and then this class's members.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// An ordering relationship between two occurrences in the execution of an interaction;
    /// the earlier occurrence executes before the later occurrence.
    /// </summary>
    public class GeneralOrdering : XmiElement, IGeneralOrdering
    {
        #region Private Members

        /// <summary>
        /// Null unless loaded or set; SaveContent writes each of the two occurrences only when it
        /// is non-null.
        /// </summary>
        private IOccurrenceSpecification _after;
        private IOccurrenceSpecification _before;
        /// <summary>
        /// Lists start empty, but LoadContent and the setters replace the list object instead of
        /// filling the existing one.
        /// </summary>
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Internal constructor that only tags the instance as UmlGeneralOrdering; members are
        /// filled later by LoadContent or the setters.
        /// </summary>
        internal GeneralOrdering(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlGeneralOrdering;
        }

        #endregion Constructors

        #region Properties

        public IOccurrenceSpecification After { get => _after; set => _after = value; }

        public IOccurrenceSpecification Before { get => _before; set => _before = value; }

        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

        public INamespace Namespace { get => _namespace; set => _namespace = value; }

        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        /// <summary>
        /// Explicit interface members forward to the public properties rather than to the fields,
        /// so code using INamedElement or IElement reads and writes the same state as code using
        /// the class directly.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

        string INamedElement.Name { get => Name; set => Name = value; }

        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Resolves a member called name under parentXElem. If XmiElement.Load returns null or an
        /// object that is not an IGeneralOrdering, the `as` cast gives null and the element is
        /// built here. With neither a child element nor an attribute of that name, the result is
        /// null. An attribute alone, as in &lt;p g="x1"/&gt; with name "g", makes a reference from
        /// the attribute value. A child element is parsed in full, even when an attribute is also
        /// present.
        /// </summary>
        public new static IGeneralOrdering Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            IGeneralOrdering ret = XmiElement.Load(file, owner, parentXElem, name) as IGeneralOrdering;

            if (ret == null)
            {
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                    return null;
                else
                {
                    ret = new GeneralOrdering(file, owner);
                    if (parentXElem.Element(name) == null &&
                        parentXElem.Attribute(name) != null)
                    {
                        ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                        ((GeneralOrdering)ret).LoadContent(parentXElem.Element(name));
                }
            }

            return ret;
        }

        /// <summary>
        /// For an element that is the general ordering itself, so there is no reference case: when
        /// the base lookup gives no IGeneralOrdering, a new instance is always parsed from xelem.
        /// </summary>
        public new static IGeneralOrdering Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IGeneralOrdering ret = XmiElement.Load(file, owner, xelem) as IGeneralOrdering;

            if (ret == null)
            {
                ret = new GeneralOrdering(file, owner);
                ((GeneralOrdering)ret).LoadContent(xelem);
            }

            return ret;
        }

        /// <summary>
        /// The base content is loaded first, then each member is read from the same element; every
        /// assignment replaces the current value, including the initial empty lists.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            After = OccurrenceSpecification.Load(File, this, xelem, "after");
            Before = OccurrenceSpecification.Load(File, this, xelem, "before");
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings, taken from either an attribute or a child
            // element of that name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem) as IRedefinableElement);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content, then the members in the order LoadContent reads them; null
        /// references are left out rather than written empty.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);

            if (After != null)
                After.Save(xw, "after");

            if (Before != null)
                Before.Save(xw, "before");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Always written as a child element, so a value that came in as an attribute goes out
            // as an element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion Methods
    }
}
