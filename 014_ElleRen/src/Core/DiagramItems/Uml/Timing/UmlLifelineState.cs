using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    /// <summary>
    /// A state (or value) that a timing lifeline can be in; its events refer to it by name.
    /// </summary>
    [Serializable]
    public class UmlLifelineState
    {
        public UmlLifelineState(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("state");
            xw.WriteAttributeString("name", Name ?? "");
            xw.WriteEndElement();
        }

        public static UmlLifelineState FromXElement(XElement elem)
        {
            return new UmlLifelineState((string)elem.Attribute("name") ?? "");
        }
    }
}
