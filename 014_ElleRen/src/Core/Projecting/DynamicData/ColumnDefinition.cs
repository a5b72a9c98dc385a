using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Projecting.DynamicData
{
    /// <summary>
    /// A column of a fixed-length-column file: its name and its width in characters; persisted
    /// as a "c" element inside its data source's "columns".
    /// </summary>
    [Serializable]
    public class ColumnDefinition
    {
        public const string XmlElementName = "c";

        public ColumnDefinition(string name, int length)
        {
            Name = name;
            Length = length;
        }

        public FixedColumnLengthFileDataSource Owner { get; set; }

        public string Name { get; set; }

        public int Length { get; set; }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlElementName);
            xw.WriteAttributeString("name", Name);
            xw.WriteAttributeString("length", Length.ToString(CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        public static ColumnDefinition Load(XElement elem)
        {
            return new ColumnDefinition(XmlUtils.GetValue(elem.Attribute("name")!), XmlUtils.GetIntValue(elem.Attribute("length")!, 0));
        }
    }
}
