/*
 * Holds the UML message occurrence specification that is read from and written to XMI, along with
 * a small closed set of message sorts. Both Load factories first use whatever XmiElement.Load
 * returns if it has this type. Otherwise they build a new instance and fill it through
 * LoadContent, or, in the by-name overload, record a reference taken from an attribute.
 * LoadContent and SaveContent handle the properties in the same order, and the explicit interface
 * members forward to the public properties, so every view reads and writes the same fields.
 * MessageSort keeps a static registry that its constructor fills and that Parse searches by
 * trimmed name.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Plain property bag plus XMI load and save logic; it has no validation, so any value,
    /// including null, can be assigned to every property.
    /// </summary>
    public class MessageOccurrenceSpecification : XmiElement, IMessageOccurrenceSpecification
    {
        private IMessage _message;
        /// <summary>
        /// Stored as a single lifeline even though the IInteractionFragment view exposes a list;
        /// see the adapter below.
        /// </summary>
        private ILifeline _covered;

        /// <summary>
        /// The lists start empty, but LoadContent overwrites every one of them with the result of
        /// LoadList, and the public setters accept any list, null included.
        /// </summary>
        private List<IGeneralOrdering> _toAfter = new List<IGeneralOrdering>();
        private List<IGeneralOrdering> _toBefore = new List<IGeneralOrdering>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        private IInteraction _enclosingInteraction;
        private IInteractionOperand _enclosingOperand;
        private List<IGeneralOrdering> _generalOrdering = new List<IGeneralOrdering>();

        public IMessage Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public ILifeline Covered
        {
            get { return _covered; }
            set { _covered = value; }
        }

        public List<IGeneralOrdering> ToAfter
        {
            get { return _toAfter; }
            set { _toAfter = value; }
        }

        public List<IGeneralOrdering> ToBefore
        {
            get { return _toBefore; }
            set { _toBefore = value; }
        }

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

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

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

        public IInteraction EnclosingInteraction
        {
            get { return _enclosingInteraction; }
            set { _enclosingInteraction = value; }
        }

        public IInteractionOperand EnclosingOperand
        {
            get { return _enclosingOperand; }
            set { _enclosingOperand = value; }
        }

        public List<IGeneralOrdering> GeneralOrdering
        {
            get { return _generalOrdering; }
            set { _generalOrdering = value; }
        }

        /// <summary>
        /// Each explicit member only forwards to the same-named public property, so a change
        /// through the class or through any interface ends up in the same backing field.
        /// </summary>
        IMessage IMessageEnd.Message
        {
            get { return this.Message; }
            set { this.Message = value; }
        }
        ILifeline IOccurrenceSpecification.Covered
        {
            get { return this.Covered; }
            set { this.Covered = value; }
        }
        List<IGeneralOrdering> IOccurrenceSpecification.ToAfter
        {
            get { return this.ToAfter; }
            set { this.ToAfter = value; }
        }
        List<IGeneralOrdering> IOccurrenceSpecification.ToBefore
        {
            get { return this.ToBefore; }
            set { this.ToBefore = value; }
        }
        List<IDependency> INamedElement.ClientDependency
        {
            get { return this.ClientDependency; }
            set { this.ClientDependency = value; }
        }
        /// <summary>
        /// Name is not declared in this class; this forwards to the inherited Name property.
        /// </summary>
        string INamedElement.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        IStringExpression INamedElement.NameExpression
        {
            get { return this.NameExpression; }
            set { this.NameExpression = value; }
        }
        INamespace INamedElement.Namespace
        {
            get { return this.Namespace; }
            set { this.Namespace = value; }
        }
        string INamedElement.QualifiedName
        {
            get { return this.QualifiedName; }
            set { this.QualifiedName = value; }
        }
        VisibilityKind INamedElement.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }
        List<IComment> IElement.OwnedComment
        {
            get { return this.OwnedComment; }
            set { this.OwnedComment = value; }
        }
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return this.OwnedElement; }
            set { this.OwnedElement = value; }
        }
        IRedefinableElement IElement.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value; }
        }
        /// <summary>
        /// Adapts the single Covered lifeline to a list: the getter builds a new one-element list
        /// each time, which is [null] when Covered is unset, and changes to that list do not reach
        /// Covered. The setter keeps only the first entry, so setting [a, b] stores a and a later
        /// get returns [a]; an empty list stores null, and a null list makes FirstOrDefault throw.
        /// </summary>
        List<ILifeline> IInteractionFragment.Covered
        {
            get { return [this.Covered]; }
            set { this.Covered = value.FirstOrDefault(); }
        }
        IInteraction IInteractionFragment.EnclosingInteraction
        {
            get { return this.EnclosingInteraction; }
            set { this.EnclosingInteraction = value; }
        }
        IInteractionOperand IInteractionFragment.EnclosingOperand
        {
            get { return this.EnclosingOperand; }
            set { this.EnclosingOperand = value; }
        }
        List<IGeneralOrdering> IInteractionFragment.GeneralOrdering
        {
            get { return this.GeneralOrdering; }
            set { this.GeneralOrdering = value; }
        }

        /// <summary>
        /// Internal so that only the Load factories and this assembly create instances; the XmiType
        /// tag marks the element kind for the shared XmiElement machinery.
        /// </summary>
        internal MessageOccurrenceSpecification(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            this.XmiType = XmiType.UmlMessageOccurrenceSpecification;
        }

        /// <summary>
        /// Loads the property called name under parentXElem, returning null when the parent is null
        /// or has neither a child element nor an attribute of that name.
        /// </summary>
        public static IMessageOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;

            // The as cast turns a result of another type into null, so that case falls through to
            // building a fresh instance here.
            IMessageOccurrenceSpecification elem = XmiElement.Load(file, owner, parentXElem, name) as IMessageOccurrenceSpecification;
            if (elem == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;

                elem = new MessageOccurrenceSpecification(file, owner);
                // A child element takes precedence: the attribute is read as a reference only when
                // no element with that name exists, so when both are present the element content
                // is loaded.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((MessageOccurrenceSpecification)elem).LoadContent(parentXElem.Element(name));
            }

            return elem;
        }

        /// <summary>
        /// Overload for when xelem is itself the element's node rather than its parent; it does no
        /// name lookup and never takes the reference path.
        /// </summary>
        public static IMessageOccurrenceSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;

            IMessageOccurrenceSpecification elem = XmiElement.Load(file, owner, xelem) as IMessageOccurrenceSpecification;
            if (elem == null)
            {
                elem = new MessageOccurrenceSpecification(file, owner);
                ((MessageOccurrenceSpecification)elem).LoadContent(xelem);
            }

            return elem;
        }

        /// <summary>
        /// Base content is loaded first, then each property in turn, with this passed as owner so
        /// that nested elements are parented to this occurrence.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
                return;

            base.LoadContent(xelem);
            Message = Uml.Message.Load(File, this, xelem, "message");
            Covered = Uml.Lifeline.Load(File, this, xelem, "covered");
            // The lambdas adapt each type's three-argument Load to the factory signature that
            // LoadList expects; the list properties follow this pattern.
            ToAfter = LoadList(File, this, xelem, "toAfter", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
            ToBefore = LoadList(File, this, xelem, "toBefore", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
            ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings that can come from either an attribute or a
            // child element of the same name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // VisibilityKind is loaded like an object and saved with a null check, so a missing
            // visibility can leave this null.
            Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
            EnclosingInteraction = Uml.Interaction.Load(File, this, xelem, "enclosingInteraction");
            EnclosingOperand = Uml.InteractionOperand.Load(File, this, xelem, "enclosingOperand");
            GeneralOrdering = LoadList(File, this, xelem, "generalOrdering", (file, parent, elem) => Uml.GeneralOrdering.Load(file, parent, elem));
        }

        /// <summary>
        /// Writes the same properties in the order LoadContent reads them, after the base content;
        /// each object reference is saved only when non-null, via its IXmiElement.Save under the
        /// given element name.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            ((IXmiElement)Message)?.Save(xw, "message");
            ((IXmiElement)Covered)?.Save(xw, "covered");
            SaveArray(xw, "toAfter", ToAfter);
            SaveArray(xw, "toBefore", ToBefore);
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // Always written as a child element even though loading also accepts an attribute;
            // only null is skipped, so an empty string still produces an empty element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)EnclosingInteraction)?.Save(xw, "enclosingInteraction");
            ((IXmiElement)EnclosingOperand)?.Save(xw, "enclosingOperand");
            SaveArray(xw, "generalOrdering", GeneralOrdering);
        }
    }

    /// <summary>
    /// Closed set of message sorts modelled as shared instances: the six static fields are the
    /// predefined values, and Parse maps a text name back to one of them.
    /// </summary>
    public class MessageSort
    {
        /// <summary>
        /// Must stay declared above the static fields, because static initializers run in text
        /// order and each constructor call adds to this list; moved below them, the list would
        /// still be null at those calls.
        /// </summary>
        private static List<MessageSort> items = new List<MessageSort>();
        public static readonly MessageSort SynchCall = new MessageSort("synchCall");
        public static readonly MessageSort AsynchCall = new MessageSort("asynchCall");
        public static readonly MessageSort AsynchSignal = new MessageSort("asynchSignal");
        public static readonly MessageSort CreateMessage = new MessageSort("createMessage");
        public static readonly MessageSort DeleteMessage = new MessageSort("deleteMessage");
        public static readonly MessageSort Reply = new MessageSort("reply");

        private string name;

        public string Name { get { return name; } }

        /// <summary>
        /// The constructor is public, so any new instance also joins the shared registry and
        /// becomes visible to Parse; with duplicate names, Parse returns the one registered first.
        /// </summary>
        public MessageSort(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Returns null for a null name or an unknown name. Matching is exact and case-sensitive
        /// after trimming, so " reply " yields Reply while "Reply" yields null.
        /// </summary>
        public static MessageSort Parse(string name)
        {
            if (name == null)
                return null;
            name = name.Trim();

            foreach (MessageSort item in items)
                if (item.name == name)
                    return item;
            return null;
        }

        /// <summary>
        /// Ignores file and owner; the text is read from an attribute or child element of that name
        /// and then parsed, so an unrecognised value gives null.
        /// </summary>
        public static MessageSort Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return MessageSort.Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        /// <summary>
        /// Writes the sort's name as the text of an element, which Load reads back through the
        /// element branch of GetAttributeOrElementValue.
        /// </summary>
        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, this.name);
        }
    }
}
