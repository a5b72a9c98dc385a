using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml.Timing
{
    /// <summary>
    /// A tick mark on the time axis of a timing frame: its position (0 at the start of the axis,
    /// 1 at its end) and the label shown under it.
    /// </summary>
    [Serializable]
    public class UmlTickMarkValue
    {
        public UmlTickMarkValue(string label, float position)
        {
            Label = label;
            Position = position;
        }

        public UmlTickMarkValue(UmlTickMarkValue tickMarkValue) : this(tickMarkValue.Label, tickMarkValue.Position)
        {
        }

        public string Label { get; set; }
        public float Position { get; set; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("tick-mark-value");
            xw.WriteAttributeString("label", Label ?? "");
            xw.WriteAttributeString("position", XmlConvert.ToString(Position));
            xw.WriteEndElement();
        }

        public static UmlTickMarkValue FromXElement(XElement elem)
        {
            return new UmlTickMarkValue((string)elem.Attribute("label") ?? "", (float?)elem.Attribute("position") ?? 0f);
        }
    }
}
