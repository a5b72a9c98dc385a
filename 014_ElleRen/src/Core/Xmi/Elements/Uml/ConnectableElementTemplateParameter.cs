/*
 * Represents a UML template parameter whose parametered element is a connectable element, and
 * moves it between XMI and objects. The constructor tags each instance with its XmiType. The two
 * static Load methods keep the generic XmiElement.Load result when it already implements
 * IConnectableElementTemplateParameter. Otherwise they create an instance that holds an attribute
 * reference or parses a child element. LoadContent and SaveContent process the same members in the
 * same order after their base calls, and the explicit ITemplateParameter and IElement members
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
    /// Links a connectable element to a template signature together with its default values. It
    /// also carries the common comment and ownership members of an element.
    /// </summary>
    public class ConnectableElementTemplateParameter : XmiElement, IConnectableElementTemplateParameter
    {
        #region Fields

        /// <summary>
        /// Typed as IConnectableElement rather than the broader IParameterableElement that the
        /// interface exposes, so setters through ITemplateParameter must supply a connectable
        /// element.
        /// </summary>
        private IConnectableElement _parameteredElement;
        private IParameterableElement _default;
        private IParameterableElement _ownedDefault;
        private IParameterableElement _ownedParameteredElement;
        private ITemplateSignature _signature;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;

        #endregion

        #region Properties

        public IConnectableElement ParameteredElement { get => _parameteredElement; set => _parameteredElement = value; } // 0..1
        public IParameterableElement Default { get => _default; set => _default = value; } // 0..1
        public IParameterableElement OwnedDefault { get => _ownedDefault; set => _ownedDefault = value; } // 0..1
        public IParameterableElement OwnedParameteredElement { get => _ownedParameteredElement; set => _ownedParameteredElement = value; } // 0..1

        public ITemplateSignature Signature { get => _signature; set => _signature = value; } // 0..1
        public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
        public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
        public IRedefinableElement Owner { get => _owner; set => _owner = value; }

        #endregion

        #region Construction

        /// <summary>
        /// Internal, so code outside the assembly obtains instances only through the static Load
        /// methods. The XmiType assigned here marks the object as this UML kind before any content
        /// is read.
        /// </summary>
        internal ConnectableElementTemplateParameter(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlConnectableElementTemplateParameter;
        }

        /// <summary>
        /// Looks up the member called name under parentXElem. A matching result from the generic
        /// loader is returned as is. Without one, null is returned unless a child element or
        /// attribute of that name exists.
        /// </summary>
        public static new IConnectableElementTemplateParameter Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            if (!(XmiElement.Load(file, owner, parentXElem, name) is IConnectableElementTemplateParameter xelem))
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    return null;
                xelem = new ConnectableElementTemplateParameter(file, owner);
                // An attribute alone means a reference: the instance stores the attribute value
                // and LoadContent is skipped. A child element takes precedence over an attribute
                // of the same name.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    xelem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                else
                    ((ConnectableElementTemplateParameter)xelem).LoadContent(parentXElem.Element(name));
            }
            return xelem;
        }

        /// <summary>
        /// Used when the element itself is already known, for example as a LoadList factory. A null
        /// element yields null instead of an empty instance.
        /// </summary>
        new public static IConnectableElementTemplateParameter Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            if (!(XmiElement.Load(file, owner, xelem) is IConnectableElementTemplateParameter connectableElementTemplateParameter))
            {
                connectableElementTemplateParameter = new ConnectableElementTemplateParameter(file, owner);
                ((ConnectableElementTemplateParameter)connectableElementTemplateParameter).LoadContent(xelem);
            }
            return connectableElementTemplateParameter;
        }

        /// <summary>
        /// Reads every member from xelem with this object as owner. ParameteredElement goes through
        /// ConnectableElement.Load, whose LoadContent in turn loads TemplateParameter through this
        /// class. The two classes therefore recurse into each other whenever a document nests one
        /// inside the other.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // Ensure that the content has been loaded.
            if (xelem == null)
                return;

            // Load the content of the base classes.
            base.LoadContent(xelem);

            ParameteredElement = ElleRen.Core.Xmi.Elements.Uml.ConnectableElement.Load(File, this, xelem, "parameteredElement");
            // Default, OwnedDefault and OwnedParameteredElement all use the same general loader
            // and differ only by member name, so renaming one string moves data to another
            // property.
            Default = ElleRen.Core.Xmi.Elements.Uml.ParameterableElement.Load(File, this, xelem, "default");
            OwnedDefault = ElleRen.Core.Xmi.Elements.Uml.ParameterableElement.Load(File, this, xelem, "ownedDefault");
            OwnedParameteredElement = ElleRen.Core.Xmi.Elements.Uml.ParameterableElement.Load(File, this, xelem, "ownedParameteredElement");
            // Signature is read after the parameter-related members; the order matches SaveContent
            // so a save-then-load keeps the members in place.
            Signature = TemplateSignature.Load(File, this, xelem, "signature");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Emits the base content first and then each member in the order LoadContent reads them.
        /// Null single members are skipped entirely rather than written empty.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Save the content of the base classes.
            base.SaveContent(xw);

            ParameteredElement?.Save(xw, "parameteredElement");
            Default?.Save(xw, "default");
            OwnedDefault?.Save(xw, "ownedDefault");
            OwnedParameteredElement?.Save(xw, "ownedParameteredElement");
            Signature?.Save(xw, "signature");
            // Lists are always passed to SaveArray, even when empty.
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }
        #endregion

        #region Explicit Interface Implementation

        /// <summary>
        /// Default, OwnedDefault, OwnedParameteredElement and Signature forward to properties of
        /// the same interface type, so no conversion happens in either direction.
        /// </summary>
        IParameterableElement ITemplateParameter.Default { get => Default; set => Default = value; }
        IParameterableElement ITemplateParameter.OwnedDefault { get => OwnedDefault; set => OwnedDefault = value; }
        IParameterableElement ITemplateParameter.OwnedParameteredElement { get => OwnedParameteredElement; set => OwnedParameteredElement = value; }
        /// <summary>
        /// The getter widens to IParameterableElement freely. The setter casts back to
        /// IConnectableElement and throws InvalidCastException for any other non-null parameterable
        /// element.
        /// </summary>
        IParameterableElement ITemplateParameter.ParameteredElement { get => ParameteredElement; set => ParameteredElement = (IConnectableElement)value; }
        ITemplateSignature ITemplateParameter.Signature { get => Signature; set => Signature = value; }
        List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
        List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
        IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }
        #endregion
    }
}
