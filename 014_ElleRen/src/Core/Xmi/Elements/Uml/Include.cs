/*
 * Represents a UML include relationship between use cases that is read from and written to XMI. It
 * holds the addition and including case, the directed-relationship source and target lists,
 * related elements and named-element data. The Load overloads reuse what XmiElement.Load resolves
 * or create a new instance. That instance is filled as a reference from an attribute, or by
 * LoadContent from a child element. LoadContent and SaveContent run the base version first and
 * then the members in one shared order. The explicit interface properties forward to the public
 * ones, so IDirectedRelationship, INamedElement, IRelationship and IElement all see the same
 * state.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// A relationship from a use case to the use case that it includes.
    /// </summary>
    public class Include : XmiElement, IInclude
    {
        #region Private Members

        /// <summary>
        /// The two use cases of the relationship; each is loaded from its own member and saved only
        /// when it is non-null.
        /// </summary>
        private IUseCase _addition;
        private IUseCase _includingCase;
        /// <summary>
        /// Lists start empty but are replaced wholesale by LoadContent and the setters, so a list a
        /// caller held before loading is not the one the object keeps afterwards.
        /// </summary>
        private List<IRedefinableElement> _source = new List<IRedefinableElement>();
        private List<IRedefinableElement> _target = new List<IRedefinableElement>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        /// <summary>
        /// A reference type with its own Load and Save; it stays null until set and is then skipped
        /// on save.
        /// </summary>
        private VisibilityKind _visibility;
        private List<IRedefinableElement> _relatedElement = new List<IRedefinableElement>();
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Internal constructor that only tags the instance as UmlInclude.
        /// </summary>
        internal Include(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlInclude;
        }

        #endregion Constructors

        #region Properties

        public IUseCase Addition { get => _addition; set => _addition = value; }

        public IUseCase IncludingCase { get => _includingCase; set => _includingCase = value; }

        public List<IRedefinableElement> Source { get => _source; set => _source = value; }

        public List<IRedefinableElement> Target { get => _target; set => _target = value; }

        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

        public INamespace Namespace { get => _namespace; set => _namespace = value; }

        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

        public List<IRedefinableElement> RelatedElement { get => _relatedElement; set => _relatedElement = value; }

        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        /// <summary>
        /// Forwarding to the public properties keeps one set of fields behind every interface view.
        /// </summary>
        List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }

        List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }

        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

        string INamedElement.Name { get => Name; set => Name = value; }

        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }

        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }

        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }

        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Resolves a member called name under parentXElem. A null parent, or one with neither a
        /// child element nor an attribute of that name, gives null. If XmiElement.Load returns
        /// something other than an IInclude, the `as` cast makes it null and a new Include is
        /// built. With only an attribute, as in &lt;p inc="u7"/&gt; with name "inc", it becomes a
        /// reference from the attribute value. With a child element, that element is parsed even if
        /// an attribute is also present.
        /// </summary>
        public new static IInclude Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            IInclude ret = XmiElement.Load(file, owner, parentXElem, name) as IInclude;

            if (ret == null)
            {
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null)
                    return null;
                else
                {
                    ret = new Include(file, owner);
                    if (parentXElem.Element(name) == null &&
                        parentXElem.Attribute(name) != null)
                    {
                        ret.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                        ((Include)ret).LoadContent(parentXElem.Element(name));
                }
            }

            return ret;
        }

        /// <summary>
        /// For an element that is the include itself, so there is no attribute form: when the base
        /// lookup gives no IInclude, a new instance is always parsed from xelem.
        /// </summary>
        public new static IInclude Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IInclude ret = XmiElement.Load(file, owner, xelem) as IInclude;

            if (ret == null)
            {
                ret = new Include(file, owner);
                ((Include)ret).LoadContent(xelem);
            }

            return ret;
        }

        /// <summary>
        /// The base is loaded before the members, and each assignment replaces the current value.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);

            Addition = UseCase.Load(File, this, xelem, "addition");
            IncludingCase = UseCase.Load(File, this, xelem, "includingCase");
            // Source, Target and RelatedElement are filled independently from their own child
            // members; nothing here derives RelatedElement from Source and Target or checks that
            // they agree.
            Source = LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Target = LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem) as IRedefinableElement);
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content and then the members in the order LoadContent reads them,
        /// omitting null references; lists go through SaveArray.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            base.SaveContent(xw);

            Addition?.Save(xw, "addition");
            IncludingCase?.Save(xw, "includingCase");
            SaveArray(xw, "source", Source);
            SaveArray(xw, "target", Target);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Written as an element even when it was read from an attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion Methods
    }
}
