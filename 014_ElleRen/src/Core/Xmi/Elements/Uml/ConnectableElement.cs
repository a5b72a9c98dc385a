/*
 * Reads a UML connectable element from XMI and writes it back. The static Load methods first try
 * the generic XmiElement.Load. If that yields nothing implementing IConnectableElement, they build
 * a new instance that either records a reference taken from an attribute or parses a child element
 * through LoadContent. LoadContent and SaveContent visit the same members in the same order, each
 * after its base call. The explicit interface members forward to the public properties, so every
 * interface view shares one set of fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Holds connector ends, typing, template-parameter links, naming data and ownership for one
    /// element. The properties are plain get/set wrappers, so assigning a list property replaces
    /// the list object rather than copying items into it.
    /// </summary>
    public class ConnectableElement : XmiElement, IConnectableElement
    {
        #region Fields

        /// <summary>
        /// Lists start empty rather than null, so code can add to them before any load. LoadContent
        /// later replaces each one with the list that LoadList returns.
        /// </summary>
        private List<IConnectorEnd> _end = new List<IConnectorEnd>();
        private IConnectableElementTemplateParameter _templateParameter;
        private IType _type;
        private ITemplateParameter _owningTemplateParameter;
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

        public List<IConnectorEnd> End { get => _end; set => _end = value; } // 0..*
        public IConnectableElementTemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; } // 0..1
        public IType Type { get => _type; set => _type = value; } // 0..1
        public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; } // 0..1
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
        /// Passes the file and parent to the base and nothing else; no member is read until
        /// LoadContent runs.
        /// </summary>
        public ConnectableElement(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
        }

        /// <summary>
        /// Resolves the member called name under parentXElem. The generic loader's result is kept
        /// when it implements IConnectableElement. Otherwise a new instance is built only if a
        /// child element or an attribute of that name exists, and null is returned when neither
        /// does.
        /// </summary>
        public static new IConnectableElement Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IConnectableElement xelem))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                xelem = new ConnectableElement(file, owner);
                // Attribute-only form, e.g. name "type" with type="T1" and no type child: the new
                // instance only stores the reference "T1" and its content stays unloaded. When a
                // child element exists it wins, even if an attribute of the same name is also
                // present.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    xelem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((ConnectableElement)xelem).LoadContent(parentXElem.Element(name));
            }
            return xelem;
        }

        /// <summary>
        /// Variant for an element that has already been located, such as one item handed over by
        /// LoadList. A null element gives null; otherwise a fresh instance parses xelem directly
        /// when the generic loader yields nothing of this interface.
        /// </summary>
        new public static IConnectableElement Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            if (!(XmiElement.Load(file, owner, xelem) is IConnectableElement connectableElement))
            {
                connectableElement = new ConnectableElement(file, owner);
                ((ConnectableElement)connectableElement).LoadContent(xelem);
            }
            return connectableElement;
        }

        /// <summary>
        /// Fills each member from xelem, passing this object as owner to every nested load, so
        /// children point back to this element. Each assignment replaces the previous value,
        /// including the initial empty lists.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // Ensure that the content has been loaded.
            if (xelem == null)
                return;

            // Load the content of the base classes.
            base.LoadContent(xelem);

            // The lambda is the per-item factory given to LoadList; each matched item is built
            // through ConnectorEnd.Load with this element as parent.
            End = LoadList<IConnectorEnd>(File, this, xelem, "end", (file, parent, elem) => ConnectorEnd.Load(file, parent, elem));
            TemplateParameter = ConnectableElementTemplateParameter.Load(File, this, xelem, "templateParameter");
            Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name and QualifiedName are plain strings, read from either an attribute or a child
            // element of that name rather than as nested XMI objects. Name is not declared in this
            // class, so the assignment sets the inherited property.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes members after the base content, in the same order LoadContent reads them. Null
        /// single-valued members are omitted, and QualifiedName is omitted when null, but the lists
        /// are always passed to SaveArray, even when they are empty.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Save the content of the base classes.
            base.SaveContent(xw);

            SaveArray(xw, "end", End);
            TemplateParameter?.Save(xw, "templateParameter");
            Type?.Save(xw, "type");
            OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // Always written as a child element, although LoadContent also accepts it as an
            // attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion

        #region Explicit Interface Implementation

        /// <summary>
        /// Each explicit member below only forwards to the public property, so reads and writes
        /// through any interface hit the same backing fields.
        /// </summary>
        IType ITypedElement.Type { get=> Type; set=> Type= value; }
        ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
        /// <summary>
        /// The interface setter accepts any ITemplateParameter, but the direct cast throws
        /// InvalidCastException for a value that is not an IConnectableElementTemplateParameter;
        /// null passes through unchanged.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IConnectableElementTemplateParameter)value; }

        List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
        string INamedElement.Name { get => Name; set => Name = value; }
        IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
        INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
        string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
        VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

        /// <summary>
        /// The IElement view exposes the same list instances as the public properties, so changes
        /// through either view are seen by both.
        /// </summary>
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
    }
}
