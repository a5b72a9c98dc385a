/*
 * Represents UML messages, message ends and message events, each able to read itself from XMI XML
 * and write itself back, along with MessageKind, a lookup of named kind values. Each element class
 * has two static Load entry points: one that takes a parent and a member name and picks out the
 * matching child element or attribute, and one that takes the element itself. Both ask
 * XmiElement.Load first and build a new instance only when that gives nothing of the wanted
 * interface type. LoadContent fills the properties after the base class has read its own part, and
 * SaveContent writes them in the same order after the base class. Message and MessageEnd refer to
 * each other, so loading nested XML can move back and forth between the two classes.
 */
using ElleRen.Core;
using GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    #region Class Message
    /// <summary>
    /// A UML message. Besides its own message fields it holds its own copies of the named-element
    /// and element members, and the explicit interface implementations below forward to them.
    /// </summary>
    public class Message : XmiElement, IMessage
    {
        #region Private Properties
        /// <summary>
        /// The collections start empty rather than null, so an unloaded message still has lists to
        /// add to. The public setters accept any list, null included, and LoadContent replaces
        /// these lists instead of adding to them.
        /// </summary>
        private List<IValueSpecification> _argument = new List<IValueSpecification>();
        private IConnector _connector = null;
        private IInteraction _interaction = null;
        /// <summary>
        /// Stays null until loaded, and also stays null when the XML text matches no known
        /// MessageKind, because Parse returns null for that case.
        /// </summary>
        private MessageKind _messageKind = null;
        private MessageSort _messageSort = null;
        private IMessageEnd _receiveEvent = null;
        private IMessageEnd _sendEvent = null;
        private INamedElement _signature = null;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        private string _qualifiedName = null;
        private VisibilityKind _visibility = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;
        #endregion
        #region Constructor
        /// <summary>
        /// Internal, so code outside this assembly gets messages only through the Load methods.
        /// Unlike the other two element classes in this file, the constructor tags the instance
        /// with its XmiType.
        /// </summary>
        internal Message(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlMessage;
        }
        /// <summary>
        /// Resolves the member called name under parentXElem. A child element is read in full, an
        /// attribute alone becomes a reference, and if neither is present the result is null.
        /// </summary>
        public static IMessage Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // The as cast turns a result of any other type into null, so a foreign element found
            // by the base loader is ignored and a fresh Message is built in its place.
            var result = XmiElement.Load(file, owner, parentXElem, name) as IMessage;
            if (result == null)
            {
                // If neither a child element nor an attribute has this name, the member is absent.
                // Returning null here means nothing is created and the caller's property stays
                // null.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new Message(file, owner);
                // Example: <m sendEvent="e1"/> has only an attribute, so the branch below stores
                // "e1" as a reference. For <m><sendEvent .../></m>, or when both forms are
                // present, the child element wins and is loaded in full.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // A reference-only message gets no content loaded, so every property other
                    // than the reference keeps its default: empty lists and null values.
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    (result as Message).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }
        /// <summary>
        /// Used when the caller already holds the message's own element, for example LoadList
        /// callbacks in other classes. Unlike the named overload, a non-null element always yields
        /// an instance.
        /// </summary>
        public static IMessage Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var result = XmiElement.Load(file, owner, xelem) as IMessage;
            if (result == null)
            {
                result = new Message(file, owner);
                (result as Message).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Fills every property from xelem. Each reference-type member goes through its own class's
        /// named Load, so the attribute-or-element rules above apply to each member.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            // The base class reads its own part first. Name is then set again here from the same
            // element.
            base.LoadContent(xelem);
            // Each LoadList result is assigned to the property, which replaces the list made by
            // the field initialiser.
            Argument= LoadList<IValueSpecification>(File, this, xelem, "argument", (file, parent, elem) => ValueSpecification.Load(file, parent, elem));
            this.Connector = ElleRen.Core.Xmi.Elements.Uml.Connector.Load(File, this, xelem, "connector");
            this.Interaction = ElleRen.Core.Xmi.Elements.Uml.Interaction.Load(File, this, xelem, "interaction");
            this.MessageKind = MessageKind.Load(File, this, xelem, "messageKind");
            this.MessageSort = MessageSort.Load(File, this, xelem, "messageSort");
            // These two calls enter MessageEnd.Load, whose LoadContent calls Message.Load for
            // "message". Nested XML therefore recurses between the two classes, while attribute
            // forms end the recursion as plain references.
            ReceiveEvent = MessageEnd.Load(File, this, xelem, "receiveEvent");
            SendEvent = MessageEnd.Load(File, this, xelem, "sendEvent");
            Signature = NamedElement.Load(File, this, xelem, "signature");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings read from an attribute or child element,
            // not objects with their own loaders.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment= LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement= LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Plain pass-through properties. Load and Save only read and write through them and do no
        /// checks of their own.
        /// </summary>
        public List<IValueSpecification> Argument { get { return _argument; } set { _argument = value; } }
        public IConnector Connector { get { return _connector; } set { _connector = value; } }
        public IInteraction Interaction { get { return _interaction; } set { _interaction = value; } }
        public MessageKind MessageKind { get { return _messageKind; } set { _messageKind = value; } }
        public MessageSort MessageSort { get { return _messageSort; } set { _messageSort = value; } }
        public IMessageEnd ReceiveEvent { get { return _receiveEvent; } set { _receiveEvent = value; } }
        public IMessageEnd SendEvent { get { return _sendEvent; } set { _sendEvent = value; } }
        public INamedElement Signature { get { return _signature; } set { _signature = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public ElleRen.Core.Xmi.Elements.Uml.VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        #endregion
        #region Implement Interface IMessage
        /// <summary>
        /// The explicit interface members forward to the public properties, so a value set through
        /// INamedElement or IElement is the same value seen through the class.
        /// </summary>
        List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
        string INamedElement.Name { get { return Name; } set { Name = value; } }
        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
        INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
        ElleRen.Core.Xmi.Elements.Uml.VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
        List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
        List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
        #endregion
        #region saving
        /// <summary>
        /// Writes the members in the order LoadContent reads them, after the base class's part.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            // SaveArray writes the named list. Whether it writes anything for an empty list
            // depends on SaveArray.
            SaveArray(xw, "argument", Argument);
            // The null-conditional calls write nothing for a missing member, so a member absent on
            // load is also absent on save.
            Connector?.Save(xw, "connector");
            Interaction?.Save(xw, "interaction");
            MessageKind?.Save(xw, "messageKind");
            MessageSort?.Save(xw, "messageSort");
            ReceiveEvent?.Save(xw, "receiveEvent");
            SendEvent?.Save(xw, "sendEvent");
            Signature?.Save(xw, "signature");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is always written as a child element, even if it was read from an
            // attribute, so a saved file can differ in form from the one loaded.
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
    #endregion
    #region Class MessageEnd
    /// <summary>
    /// A UML message end. It holds a back-reference to its message and the same named-element and
    /// element members as Message.
    /// </summary>
    public class MessageEnd : XmiElement, IMessageEnd
    {
        #region Private Properties
        /// <summary>
        /// Set from the "message" member during LoadContent and null when that member is absent.
        /// </summary>
        private IMessage _message = null;
        private INamespace _namespace = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private string _qualifiedName = null;
        private VisibilityKind _visibility = null;
        #endregion
        #region Constructor
        /// <summary>
        /// Public, unlike Message's constructor, and it sets no XmiType of its own.
        /// </summary>
        public MessageEnd(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }
        /// <summary>
        /// Same three-way rule as Message.Load: a child element is loaded, an attribute alone
        /// becomes a reference, and when both are absent the result is null.
        /// </summary>
        public static IMessageEnd Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            // A base result that is not an IMessageEnd becomes null through the as cast and is
            // replaced by a new MessageEnd.
            var result = XmiElement.Load(file, owner, parentXElem, name) as IMessageEnd;
            if (result == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new MessageEnd(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    (result as MessageEnd).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }
        /// <summary>
        /// Overload for an element already in hand. It returns null only when xelem is null.
        /// </summary>
        public static IMessageEnd Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var result = XmiElement.Load(file, owner, xelem) as IMessageEnd;
            if (result == null)
            {
                result = new MessageEnd(file, owner);
                (result as MessageEnd).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Reads the back-reference first, then the named-element and element members, after the
        /// base class's part.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);
            // Calls Message.Load, the counterpart of Message loading its send and receive events
            // here. A "message" attribute gives only a reference, while a nested element is loaded
            // in full.
            this.Message = ElleRen.Core.Xmi.Elements.Uml.Message.Load(File, this, xelem, "message");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Like Message, these public properties are the single store behind the explicit interface
        /// members below.
        /// </summary>
        public IMessage Message { get { return _message; } set { _message = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        #endregion
        #region Implement Interface IMessageEnd
        List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
        string INamedElement.Name { get { return Name; } set { Name = value; } }
        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
        INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
        VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
        List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
        List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
        #endregion
        #region saving
        /// <summary>
        /// Mirrors LoadContent's order. Members that are null are skipped, and QualifiedName is
        /// written as an element.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Message?.Save(xw, "message");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
    #endregion
    #region Class MessageEvent

    /// <summary>
    /// A UML message event. It adds the two template-parameter links of IParameterableElement to
    /// the named-element and element members.
    /// </summary>
    public class MessageEvent : XmiElement, IMessageEvent
    {
        #region Private Properties
        /// <summary>
        /// Visibility is declared and loaded first here, while the other two classes place it after
        /// the named-element members.
        /// </summary>
        private VisibilityKind _visibility = null;
        private ITemplateParameter _owningTemplateParameter = null;
        private ITemplateParameter _templateParameter = null;
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression = null;
        private INamespace _namespace = null;
        private string _qualifiedName = null;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner = null;
        #endregion
        #region Constructor
        public MessageEvent(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }
        /// <summary>
        /// Same attribute-or-element resolution as the other named Load methods, returning null
        /// when the member is missing from parentXElem.
        /// </summary>
        public static IMessageEvent Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null) return null;
            var result = XmiElement.Load(file, owner, parentXElem, name) as IMessageEvent;
            if (result == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                result = new MessageEvent(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    (result as MessageEvent).LoadContent(parentXElem.Element(name));
                }
            }
            return result;
        }
        /// <summary>
        /// Overload for a message event element already in hand. A non-null element always yields
        /// an instance, either the one from the base loader or a new one.
        /// </summary>
        public static IMessageEvent Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null) return null;
            var result = XmiElement.Load(file, owner, xelem) as IMessageEvent;
            if (result == null)
            {
                result = new MessageEvent(file, owner);
                (result as MessageEvent).LoadContent(xelem);
            }
            return result;
        }
        /// <summary>
        /// Loads visibility, then the two template-parameter members, then the named-element and
        /// element members, matching the order SaveContent writes them.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null) return;
            base.LoadContent(xelem);
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            // The owning and the plain template parameter come from separate member names and are
            // kept apart, even though both use TemplateParameter.Load.
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            this.TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        #endregion
        #region Public Properties
        public ElleRen.Core.Xmi.Elements.Uml.VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
        public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
        public ITemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }
        public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
        public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
        public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
        public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
        public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
        public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
        public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
        #endregion
        #region Implement Interface IMessageEvent
        /// <summary>
        /// The IParameterableElement members forward to the public properties just as the
        /// INamedElement and IElement ones do.
        /// </summary>
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return OwningTemplateParameter; } set { OwningTemplateParameter = value; } }
        ITemplateParameter IParameterableElement.TemplateParameter { get { return TemplateParameter; } set { TemplateParameter = value; } }
        List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
        string INamedElement.Name { get { return Name; } set { Name = value; } }
        IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
        INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
        string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
        VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
        List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
        List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
        IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
        #endregion
        #region saving
        /// <summary>
        /// Writes in LoadContent's order, skipping null members. Loading a saved message event
        /// therefore restores the same members.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Visibility?.Save(xw, "visibility");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            TemplateParameter?.Save(xw, "templateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion
    }
    #endregion
    #region MessageKind
    /// <summary>
    /// A named-value type: instances are matched by their name string, and Parse hands back the
    /// shared registered instance rather than a new one.
    /// </summary>
    public class MessageKind
    {
        private string name = null;

        /// <summary>
        /// This registry must be declared before the static instances below. Static initialisers
        /// run in text order, and each constructor adds itself to this list, so if the list came
        /// later it would still be null when the first instance was created.
        /// </summary>
        static List<MessageKind> items = new List<MessageKind>();

        /// <summary>
        /// The four built-in kinds are registered in this order, which is also the order Parse
        /// searches.
        /// </summary>
        public static readonly MessageKind Complete = new MessageKind("complete");
        public static readonly MessageKind Lost = new MessageKind("lost");
        public static readonly MessageKind Found = new MessageKind("found");
        public static readonly MessageKind Unknown = new MessageKind("unknown");

        public string Name { get { return name; } }

        /// <summary>
        /// Public, so any new instance also joins the registry. A second instance reusing a name
        /// such as "lost" is never returned by Parse, because the earlier one matches first.
        /// </summary>
        public MessageKind(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Trims the input and compares it exactly, so " lost " gives Lost while "Lost" gives null.
        /// Null input and unknown names also give null.
        /// </summary>
        public static MessageKind Parse(string name)
        {
            if (name == null) return null;
            name = name.Trim();
            foreach (var item in items)
                if (item.name == name)
                    return item;
            return null;
        }
        /// <summary>
        /// Ignores file and owner. It reads the text of the named attribute or child element and
        /// resolves it with Parse.
        /// </summary>
        public static MessageKind Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }
        /// <summary>
        /// Always writes a child element holding the name. Message skips this call when MessageKind
        /// is null.
        /// </summary>
        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }
    }
    #endregion
}
