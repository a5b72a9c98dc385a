/*
 * Reads and writes the SysML ConnectorProperty stereotype, which ties a property (base_Property)
 * to a connector. Loading goes through one of two static Load overloads into LoadContent, which
 * reads the base stereotype content before the two references. SaveContent keeps that same order,
 * so a saved element reads back into the same fields. CreateStereotypeInstance produces a diagram
 * stereotype without copying either reference.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Common;
using System.IO;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class ConnectorProperty : XmiStereotype, IConnectorProperty
    {
        private IProperty _base_Property;
        private IConnector _connector;

        public IProperty Base_Property
        {
            get
            {
                return _base_Property;
            }
            set
            {
                _base_Property = value;
            }
        }

        public IConnector Connector
        {
            get
            {
                return _connector;
            }
            set
            {
                _connector = value;
            }
        }

        internal ConnectorProperty(XmiFile file, XmiElement parent)
          : base(file, parent)
        {
        }

        /// <summary>
        /// Builds a new element from the child named name without consulting XmiElement.Load. Only
        /// a null parentElem returns null.
        /// </summary>
        public static IConnectorProperty Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            if (parentElem == null)
                return null;
            var element = new ConnectorProperty(file, owner);
            element.LoadContent(parentElem.Element(name));
            return element;
        }

        /// <summary>
        /// Reuses the XmiElement.Load result when it is already a ConnectorProperty. Otherwise it
        /// constructs and loads one from xelem.
        /// </summary>
        public static IConnectorProperty Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                return null;
            var element = XmiElement.Load(file, owner, xelem) as ConnectorProperty;
            if (element == null)
            {
                element = new ConnectorProperty(file, owner);
                element.LoadContent(xelem);
            }
            return element;
        }

        protected override void LoadContent(XElement xelem)
        {
            base.LoadContent(xelem);
            this.Base_Property = Property.Load(File, this, xelem, "base_Property");
            // The type is fully qualified because inside this class the simple name Connector
            // resolves to the IConnector property, not to the Uml.Connector type.
            this.Connector = ElleRen.Core.Xmi.Elements.Uml.Connector.Load(File, this, xelem, "connector");
        }

        public override void SaveContent(XmlTextWriter xw)
        {
            base.SaveContent(xw);
            Base_Property.Save(xw, "base_Property");
            // Both references are written after the base content, in the order LoadContent reads
            // them.
            Connector.Save(xw, "connector");
        }

        public override StereotypeInstance CreateStereotypeInstance(NewXmiImporter importer)
        {
            return new ConnectorPropertyStereotype();
        }
    }
}
