/*
 * Holds how a line end is drawn (a cap type, a size and an arrow angle) and moves it to and from
 * XML. Save writes one element with type, size and arrow-angle attributes, and GetFromXElement
 * reads those same attribute names back, so the two must change together.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    public class CapDefinition
    {

        private CapType type;
        private float size;
        private int arrowAngle;

        #region public properties

        public CapType Type
        {
            get { return type; }
            set { type = value; }
        }

        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        public int ArrowAngle
        {
            get { return arrowAngle; }
            set { arrowAngle = value; }
        }


        #endregion

        /// <summary>
        /// Writes an element whose name the caller chooses, so the same layout can be stored under
        /// different element names. Size and angle use the invariant number format, so the text
        /// matches the invariant parsers in GetFromXElement whatever the current culture.
        /// </summary>
        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteStartElement(elementName);
            xw.WriteAttributeString("type", this.type.ToString());
            xw.WriteAttributeString("size", this.size.ToString(ElleRen.Core.ProjectXml.SimXmlReader.invariantNumberFormat));
            xw.WriteAttributeString("arrow-angle", this.arrowAngle.ToString(ElleRen.Core.ProjectXml.SimXmlReader.invariantNumberFormat));
            xw.WriteEndElement();
        }

        /// <summary>
        /// Creates a cap definition from an XElement instance.
        /// </summary>
        /// <param name="xElement">The element to read; null yields null.</param>
        /// <returns>The cap definition read from the element.</returns>
        public static CapDefinition GetFromXElement(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }

            var newCapDef = new CapDefinition();
            string capTypeName = XmlUtils.GetValue(xElement.Attribute("type"));
            // Default to none
            if (string.IsNullOrEmpty(capTypeName))
            {
                newCapDef.type = CapType.None;
            }
            else
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for any name that
                // is not a CapType member. The name must therefore match what Save wrote with
                // ToString.
                newCapDef.type = (CapType)Enum.Parse(typeof(CapType), capTypeName);
            }
            newCapDef.size = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xElement.Attribute("size")), 1f);
            newCapDef.arrowAngle = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElement.Attribute("arrow-angle")), 25);
            return newCapDef;
        }
    }
}
