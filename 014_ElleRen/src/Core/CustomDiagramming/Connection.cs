using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomDiagramming
{
    /// <summary>
    /// A pair of element definitions of a custom diagram that may be connected, from the first to
    /// the second. Two connections with the same ends are equal, so that they key the diagram's
    /// connection permissions.
    /// </summary>
    [Serializable]
    public class Connection
    {
        public Connection(ElementDefinition fromElement, ElementDefinition toElement)
        {
            FromElement = fromElement;
            ToElement = toElement;
        }

        public ElementDefinition FromElement { get; }

        public ElementDefinition ToElement { get; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("connection");
            xw.WriteAttributeString("from-ref", FromElement?.ID);
            xw.WriteAttributeString("to-ref", ToElement?.ID);
            xw.WriteEndElement();
        }

        public static Connection FromXElement(XElement xelem, CustomDiagramDefinition diagram)
        {
            return new Connection(
                diagram.GetElementDefinition(XmlUtils.GetValue(xelem?.Attribute("from-ref"))),
                diagram.GetElementDefinition(XmlUtils.GetValue(xelem?.Attribute("to-ref"))));
        }

        public override bool Equals(object obj)
        {
            return obj is Connection other && Equals(FromElement, other.FromElement) && Equals(ToElement, other.ToElement);
        }

        public override int GetHashCode()
        {
            return (FromElement?.GetHashCode() ?? 0) * 31 + (ToElement?.GetHashCode() ?? 0);
        }
    }
}
