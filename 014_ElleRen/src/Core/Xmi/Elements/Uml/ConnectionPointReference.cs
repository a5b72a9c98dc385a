/*
 * Reads and writes a UML connection point reference in XMI. It holds entry and exit pseudostates,
 * the owning state and region, incoming and outgoing transitions, and naming and ownership data.
 * The static Load methods reuse the generic XmiElement.Load result when it implements
 * IConnectionPointReference. Otherwise they build a new instance that records an attribute
 * reference or parses its child element. LoadContent and SaveContent handle the members in the
 * same order after the base class, and the explicit IVertex, INamedElement and IElement members
 * forward to the public properties.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Acts as a vertex in a state machine region, and also carries the named-element and element
    /// members itself rather than delegating them elsewhere.
    /// </summary>
    public class ConnectionPointReference : XmiElement, IConnectionPointReference
    {
        #region Fields

        /// <summary>
        /// Every list starts empty, so a freshly constructed instance can be saved or appended to
        /// before any load. LoadContent swaps in new lists.
        /// </summary>
        private List<IPseudostate> _entry = new List<IPseudostate>();
        private List<IPseudostate> _exit = new List<IPseudostate>();
        private IState _state;
        private IRegion _container;
        private List<ITransition> _incoming = new List<ITransition>();
        private List<ITransition> _outgoing = new List<ITransition>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion

        #region Properties

        public List<IPseudostate> Entry { get => _entry; set => _entry = value; } // 0..*
        public List<IPseudostate> Exit { get => _exit; set => _exit = value; } // 0..*
        public IState State { get => _state; set => _state = value; } // 0..1
        public IRegion Container { get => _container; set => _container = value; } // 0..1
        public List<ITransition> Incoming { get => _incoming; set => _incoming = value; } // 0..*
        public List<ITransition> Outgoing { get => _outgoing; set => _outgoing = value; } // 0..*
        public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
        public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }
        public INamespace Namespace { get => _namespace; set => _namespace = value; }
        public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }
        public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        #endregion

        #region Construction

        /// <summary>
        /// Internal construction plus the XmiType assignment means every instance is tagged as this
        /// UML kind from the start, whichever Load path creates it.
        /// </summary>
        internal ConnectionPointReference(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlConnectionPointReference;
        }

        /// <summary>
        /// Resolves the member called name under parentXElem. A matching generic result is returned
        /// directly. Otherwise null is returned when neither a child element nor an attribute of
        /// that name exists.
        /// </summary>
        public static new IConnectionPointReference Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IConnectionPointReference xelem))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                xelem = new ConnectionPointReference(file, owner);
                // With only an attribute, the instance holds the attribute value as a reference
                // and no content is parsed. With a child element, that element is parsed even if
                // an attribute is also present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    xelem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((ConnectionPointReference)xelem).LoadContent(parentXElem.Element(name));
            }
            return xelem;
        }

        /// <summary>
        /// Overload for an already located element, used as the per-item factory of LoadList in
        /// other classes. A null element gives null.
        /// </summary>
        new public static IConnectionPointReference Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            if (!(XmiElement.Load(file, owner, xelem) is IConnectionPointReference connectionPointReference))
            {
                connectionPointReference = new ConnectionPointReference(file, owner);
                ((ConnectionPointReference)connectionPointReference).LoadContent(xelem);
            }
            return connectionPointReference;
        }

        /// <summary>
        /// Fills each member from xelem's attributes or children, passing this object as owner to
        /// every nested load. Each assignment replaces the earlier value, including the empty lists
        /// created with the fields.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // Ensure that the content has been loaded.
            if (xelem == null)
                return;

            // Load the content of the base classes.
            base.LoadContent(xelem);

            // Entry and Exit share Pseudostate.Load and differ only in the member name they read.
            // Swapping the strings would silently swap the two lists.
            Entry = LoadList<IPseudostate>(File, this, xelem, "entry", (file, parent, elem) => Pseudostate.Load(file, parent, elem));
            Exit = LoadList<IPseudostate>(File, this, xelem, "exit", (file, parent, elem) => Pseudostate.Load(file, parent, elem));
            // State and Container are single references loaded with this object as parent. They
            // are read from their own members, not derived from the transitions or pseudostates.
            State = ElleRen.Core.Xmi.Elements.Uml.State.Load(File, this, xelem, "state");
            Container = Region.Load(File, this, xelem, "container");
            // Incoming and Outgoing use Transition.Load per item and are read from separate member
            // names.
            Incoming = LoadList<ITransition>(File, this, xelem, "incoming", (file, parent, elem) => Transition.Load(file, parent, elem));
            Outgoing = LoadList<ITransition>(File, this, xelem, "outgoing", (file, parent, elem) => Transition.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is not declared here, so this sets the inherited property that the explicit
            // INamedElement.Name also forwards to. QualifiedName two lines below is read the same
            // way as a plain string.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility goes through VisibilityKind.Load, and the value is saved only when it is
            // non-null.
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the base content, then the members in exactly the order LoadContent reads them.
        /// Lists go to SaveArray unconditionally, while null single members are left out.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Save the content of the base classes.
            base.SaveContent(xw);

            SaveArray(xw, "entry", Entry);
            SaveArray(xw, "exit", Exit);
            State?.Save(xw, "state");
            Container?.Save(xw, "container");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Written as a child element only when set, though LoadContent also accepts it as an
            // attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            // Owner is written last, matching its position in LoadContent.
            Owner?.Save(xw, "owner");
        }
        #endregion

        #region Explicit Interface Implementation

        /// <summary>
        /// IVertex maps only Container, Incoming and Outgoing. Entry, Exit and State have no
        /// explicit counterpart here and are reached through the public properties.
        /// </summary>
        IRegion IVertex.Container { get => Container; set => Container = value; }
        List<ITransition> IVertex.Incoming { get => Incoming; set => Incoming = value; }
        List<ITransition> IVertex.Outgoing { get => Outgoing; set => Outgoing = value; }
        /// <summary>
        /// The INamedElement members forward without conversion, so a value set through the
        /// interface is what SaveContent writes.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
        /// <summary>
        /// IElement shares the same list instances as the public properties, so an edit through
        /// either view shows in both.
        /// </summary>
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
    }
}
