/*
 * Reads and writes one UML state-machine vertex from XMI, using the same pattern as the other UML
 * element classes. Two static Load overloads resolve an instance from a named property or a direct
 * element, and fall back to a new Vertex when the shared XmiElement loader returns nothing of this
 * type. LoadContent fills the region container, the incoming and outgoing transitions and the
 * named-element properties. SaveContent writes them back in the same order after the base class
 * has written its part.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Every property is a plain field accessor. Assigning a transition to Incoming or Outgoing
    /// does not touch the transition object, so both ends have to be kept consistent by the caller.
    /// </summary>
    public class Vertex : XmiElement, IVertex
    {
        /// <summary>
        /// Single-valued fields default to null. A null _visibility means no recognised visibility
        /// was loaded or set.
        /// </summary>
        private IRegion _container;

        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private IRedefinableElement _owner;

        public IRegion Container
        {
            get { return _container; }
            set { _container = value; }
        }

        /// <summary>
        /// The transition lists start empty so callers can add items directly. LoadContent replaces
        /// them with the lists LoadList returns.
        /// </summary>
        private List<ITransition> _incoming = new List<ITransition>();
        public List<ITransition> Incoming
        {
            get { return _incoming; }
            set { _incoming = value; }
        }

        private List<ITransition> _outgoing = new List<ITransition>();
        public List<ITransition> Outgoing
        {
            get { return _outgoing; }
            set { _outgoing = value; }
        }

        private List<IDependency> _clientDependency = new List<IDependency>();
        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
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

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// The explicit INamedElement and IElement members forward to the public properties, so
        /// both access paths share the same state. Name is inherited from the base type.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }


        #region XMI Methods

        public Vertex(XmiFile file, XmiElement parent) : base(file, parent)
        {
        }
        /// <summary>
        /// Returns null when the parent is null, or when it has neither a child element nor an
        /// attribute called name. When only the attribute exists, a new Vertex gets a reference
        /// from the attribute value. When a child element exists, it is parsed in full, even if an
        /// attribute of the same name is also present.
        /// </summary>
        public static new IVertex Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }

            var baseElem = XmiElement.Load(file, owner, parentXElem, name) as IVertex;

            if (baseElem == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }

                baseElem = new Vertex(file, owner);

                // The reference case needs the attribute present and the child element absent. Any
                // other remaining case parses the child element.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    baseElem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Vertex)baseElem).LoadContent(parentXElem.Element(name));
                }
            }

            return baseElem;
        }

        /// <summary>
        /// Element-based overload used by list delegates. It has no reference branch: either the
        /// shared loader supplies the instance, or a new Vertex is filled from xelem straight away.
        /// </summary>
        public static new IVertex Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }

            var baseElem = XmiElement.Load(file, owner, xelem) as IVertex;

            if (baseElem == null)
            {
                baseElem = new Vertex(file, owner);
                ((Vertex)baseElem).LoadContent(xelem);
            }

            return baseElem;
        }

        /// <summary>
        /// The base class loads first. Each UML property is then read with its type's Load, and
        /// both transition lists are built through Transition.Load per item.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }

            base.LoadContent(xelem);

            Container = ElleRen.Core.Xmi.Elements.Uml.Region.Load(File, this, xelem, "container");
            Incoming = LoadList<ITransition>(File, this, xelem, "incoming", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Transition.Load(file, parent, elem); });
            Outgoing = LoadList<ITransition>(File, this, xelem, "outgoing", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Transition.Load(file, parent, elem); });
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility becomes null when the value is missing or not one of the registered kind
            // names.
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", delegate(XmiFile file, XmiElement parent, XElement elem) { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Vertex writes no attributes of its own, so base.SaveContent can go first. Null
        /// single-valued members are skipped, and QualifiedName is always written as a child
        /// element.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Container?.Save(xw, "container");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        #endregion
    }
}
